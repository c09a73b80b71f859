using System.Collections.Generic;
using System.Linq;
using static Mission_Easy;
using static Mission_Normal;
using static Mission_Hard;

/// <summary>
/// The easy missions as the battle reads them: inforChapter[i] is level row i with its waves and
/// turns (set by LoadDataIngame through SetChapter); inforWave holds every wave.
/// </summary>
public class DataWave
{
    public List<InfoWaveEasy> inforWave = new List<InfoWaveEasy>();
    public List<InfoChapter_Easy> inforChapter = new List<InfoChapter_Easy>();

    /// <summary>
    /// Splits a loaded chapter by level: level i takes the next TotalWave waves of its row and the
    /// next turns, as many as those waves' TotalTurn.
    /// </summary>
    public void SetChapter(InfoChapter_Easy chapter)
    {
        inforWave = chapter.listWave;
        inforChapter = new List<InfoChapter_Easy>();
        int wave = 0;
        int turn = 0;
        for (int i = 0; i < chapter._datalevel.Count; i++)
        {
            InfoChapter_Easy level = new InfoChapter_Easy { levelIndex = i, _datalevel = chapter._datalevel };
            level.listWave = chapter.listWave.Skip(wave).Take(chapter._datalevel[i].TotalWave).ToList();
            int turns = level.listWave.Sum(w => w.TotalTurn);
            level.listTurn = chapter.listTurn.Skip(turn).Take(turns).ToList();
            level._TotalCurrentStageStart = level.listTurn.Count;
            wave += level.listWave.Count;
            turn += turns;
            inforChapter.Add(level);
        }
    }
}

/// <summary>
/// The normal missions as the battle reads them: inforChapter[i] is level row i with its waves and
/// turns (set by LoadDataIngame through SetChapter); inforWave holds every wave.
/// </summary>
public class DataWave_Normal
{
    public List<InfoWaveNormal> inforWave = new List<InfoWaveNormal>();
    public List<InfoChapter_Normal> inforChapter = new List<InfoChapter_Normal>();

    /// <summary>
    /// Splits a loaded chapter by level: level i takes the next TotalWave waves of its row and the
    /// next turns, as many as those waves' TotalTurn.
    /// </summary>
    public void SetChapter(InfoChapter_Normal chapter)
    {
        inforWave = chapter.listWave;
        inforChapter = new List<InfoChapter_Normal>();
        int wave = 0;
        int turn = 0;
        for (int i = 0; i < chapter._datalevel.Count; i++)
        {
            InfoChapter_Normal level = new InfoChapter_Normal { levelIndex = i, _datalevel = chapter._datalevel };
            level.listWave = chapter.listWave.Skip(wave).Take(chapter._datalevel[i].TotalWave).ToList();
            int turns = level.listWave.Sum(w => w.TotalTurn);
            level.listTurn = chapter.listTurn.Skip(turn).Take(turns).ToList();
            level._TotalCurrentStageStart = level.listTurn.Count;
            wave += level.listWave.Count;
            turn += turns;
            inforChapter.Add(level);
        }
    }
}

/// <summary>
/// The hard missions as the battle reads them: inforChapter[i] is level row i with its waves and
/// turns (set by LoadDataIngame through SetChapter); inforWave holds every wave.
/// </summary>
public class DataWave_Hard
{
    public List<InfoWaveHard> inforWave = new List<InfoWaveHard>();
    public List<InfoChapter_Hard> inforChapter = new List<InfoChapter_Hard>();

    /// <summary>
    /// Splits a loaded chapter by level: level i takes the next TotalWave waves of its row and the
    /// next turns, as many as those waves' TotalTurn.
    /// </summary>
    public void SetChapter(InfoChapter_Hard chapter)
    {
        inforWave = chapter.listWave;
        inforChapter = new List<InfoChapter_Hard>();
        int wave = 0;
        int turn = 0;
        for (int i = 0; i < chapter._datalevel.Count; i++)
        {
            InfoChapter_Hard level = new InfoChapter_Hard { levelIndex = i, _datalevel = chapter._datalevel };
            level.listWave = chapter.listWave.Skip(wave).Take(chapter._datalevel[i].TotalWave).ToList();
            int turns = level.listWave.Sum(w => w.TotalTurn);
            level.listTurn = chapter.listTurn.Skip(turn).Take(turns).ToList();
            level._TotalCurrentStageStart = level.listTurn.Count;
            wave += level.listWave.Count;
            turn += turns;
            inforChapter.Add(level);
        }
    }
}
