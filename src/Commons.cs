/// <summary>
/// Values shared by the effects.
/// </summary>
public static class Commons
{
    /// <summary>
    /// Speed of the effects: 1 is normal (Time.timeScale already slows or speeds the game).
    /// </summary>
    public static float speedtime = 1f;
}
