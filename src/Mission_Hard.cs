using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hard mission table, with the same chapter, map, level, wave, turn nesting as the Easy asset.
/// </summary>
[CreateAssetMenu]
public class Mission_Hard : ScriptableObject
{
    [System.Serializable]
    public class InfoLevelHard
    {
        [HideInInspector]
        public string Name;
        [HideInInspector]
        public int Index;
        /// <summary>
        /// Nothing in this class ties TotalWave to wave.Count, so the two can differ.
        /// </summary>
        [HideInInspector]
        public int TotalWave; // tổng số wave

        public List<InfoWaveHard> wave;

        /// <summary>
        /// Runtime flag of a level row; LoadDataIngame clears it on rows read from a fresh table.
        /// </summary>
        public bool isOpening;

    }

    [System.Serializable]
    public class InfoWaveHard
    {
        [HideInInspector]
        public string Name;
        [HideInInspector]
        public int Index;
        /// <summary>
        /// Nothing in this class ties TotalTurn to turn.Count.
        /// </summary>
        [HideInInspector]
        public int TotalTurn; // tổng số turn

        public List<InfoTurnHard> turn; // xuất hiện theo số turn
    }

    [System.Serializable]
    public class InfoTurnHard
    {
        [HideInInspector]
        public string Name;
        /// <summary>
        /// These four arrays are sized separately; nothing here makes their lengths equal.
        /// </summary>
        public int[] TypeEnemy;
        public int[] LevelEnemy;
        public double[] TimeAppear;
        public string[] LocationAppear;
    }

    [System.Serializable]
    public class InfoChapter_Hard
    {
        public List<InfoMapHard> dataMap;

        /// <summary>
        /// Filled by LoadDataIngame: the level rows, the waves and the turns read from the text
        /// assets. A chapter of DataWave_Hard.inforChapter holds one level: levelIndex is its row and
        /// _TotalCurrentStageStart its number of turns.
        /// </summary>
        public List<InfoLevelHard> _datalevel = new List<InfoLevelHard>();
        public List<InfoWaveHard> listWave = new List<InfoWaveHard>();
        public List<InfoTurnHard> listTurn = new List<InfoTurnHard>();
        public int levelIndex;
        public int _TotalCurrentStageStart;
    }

    [System.Serializable]
    public class InfoMapHard
    {
        public List<InfoLevelHard> dataLevel;

        /// <summary>
        /// The wave text asset's content: one JSON string per wave.
        /// </summary>
        public List<string> inforWave;
    }

    /// <summary>
    /// Turn text asset.
    /// </summary>
    [System.Serializable]
    public class InfoMapTurnHard
    {
        public List<InfoTurnHard> inforTurn;
    }

    /// <summary>
    /// Root of the hierarchy; the list stays empty until chapters are added.
    /// </summary>
    public List<InfoChapter_Hard> dataChapter;
}
