using System.Collections.Generic;
using static Mission_Easy;
using static Mission_Normal;
using static Mission_Hard;

/// <summary>
/// Level table of the easy missions ({"inforLevel":[...]}), read by DataTableManager.
/// </summary>
[System.Serializable]
public class DataLevel
{
    public List<InfoLevelEasy> inforLevel;
}

[System.Serializable]
public class DataLevel_Normal
{
    public List<InfoLevelNormal> inforLevel;
}

[System.Serializable]
public class DataLevel_Hard
{
    public List<InfoLevelHard> inforLevel;
}
