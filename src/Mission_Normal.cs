using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Normal mission table, with the same chapter, map, level, wave, turn nesting as the other
/// difficulties.
/// </summary>
[CreateAssetMenu]
public class Mission_Normal : ScriptableObject
{
    [System.Serializable]
    public class InfoLevelNormal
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

        public List<InfoWaveNormal> wave;

        /// <summary>
        /// Runtime flag of a level row; LoadDataIngame clears it on rows read from a fresh table.
        /// </summary>
        public bool isOpening;

    }

    [System.Serializable]
    public class InfoWaveNormal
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

        public List<InfoTurnNormal> turn; // xuất hiện theo số turn
    }

    [System.Serializable]
    public class InfoTurnNormal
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
    public class InfoChapter_Normal
    {
        public List<InfoMapNormal> dataMap;

        /// <summary>
        /// Filled by LoadDataIngame: the level rows, the waves and the turns read from the text
        /// assets. A chapter of DataWave_Normal.inforChapter holds one level: levelIndex is its row and
        /// _TotalCurrentStageStart its number of turns.
        /// </summary>
        public List<InfoLevelNormal> _datalevel = new List<InfoLevelNormal>();
        public List<InfoWaveNormal> listWave = new List<InfoWaveNormal>();
        public List<InfoTurnNormal> listTurn = new List<InfoTurnNormal>();
        public int levelIndex;
        public int _TotalCurrentStageStart;
    }

    [System.Serializable]
    public class InfoMapNormal
    {
        public List<InfoLevelNormal> dataLevel;

        /// <summary>
        /// The wave text asset's content: one JSON string per wave.
        /// </summary>
        public List<string> inforWave;
    }

    /// <summary>
    /// Turn text asset.
    /// </summary>
    [System.Serializable]
    public class InfoMapTurnNormal
    {
        public List<InfoTurnNormal> inforTurn;
    }

    /// <summary>
    /// Root of the hierarchy; the list stays empty until chapters are added.
    /// </summary>
    public List<InfoChapter_Normal> dataChapter;
}
