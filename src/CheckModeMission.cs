/// <summary>
/// The difficulty a level is played in; Story plays without the stage-clear black mask.
/// </summary>
public enum CheckModeMission
{
    Easy,
    Normal,
    Hard,
    Story
}
