/*
 * Saved state of one achievement: level, progress, and done and claimed flags.
 */
using Newtonsoft.Json;

public class SaveAchievment
{
    public int currentLevel;
    public int currentProcess;
    public bool done;
    public bool claim;
}
