/// <summary>
/// Names of the tables DataTableManager loads: Resources paths of their JSON text assets.
/// </summary>
public class DataManager
{
    public const string LEVEL = "Mission/level_easy";
    public const string LEVEL_NORMAL = "Mission/level_normal";
    public const string LEVEL_HARD = "Mission/level_hard";
    public const string WAVE = "Mission/wave_easy";
    public const string WAVE_NORMAL = "Mission/wave_normal";
    public const string WAVE_HARD = "Mission/wave_hard";
}
