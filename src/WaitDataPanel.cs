/// <summary>
/// A popup that adds no members to PropertiesForPopUp.
/// </summary>
public class WaitDataPanel : PropertiesForPopUp
{
}
