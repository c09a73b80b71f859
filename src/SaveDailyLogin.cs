/// <summary>
/// Saved daily-login record: an int type, a number and a video bonus.
/// </summary>
public class SaveDailyLogin
{
    public int type;
    public int number;
    public int videoBonus;
}
