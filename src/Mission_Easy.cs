using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Easy mission table, nested as chapter, map, level, wave, turn.
/// </summary>
[CreateAssetMenu]
public class Mission_Easy : ScriptableObject
{
    [System.Serializable]
    public class InfoLevelEasy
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

        public List<InfoWaveEasy> wave;

        /// <summary>
        /// Runtime flag of a level row; LoadDataIngame clears it on rows read from a fresh table.
        /// </summary>
        public bool isOpening;

    }

    [System.Serializable]
    public class InfoWaveEasy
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

        public List<InfoTurnEasy> turn; // xuất hiện theo số turn
    }

    [System.Serializable]
    public class InfoTurnEasy
    { 
        [HideInInspector]
        public string Name; 
        /// <summary>
        /// These four arrays are sized separately in the Inspector; nothing here makes their
        /// lengths equal.
        /// </summary>
        public int[] TypeEnemy;
        public int[] LevelEnemy;
        public double[] TimeAppear;
        public string[] LocationAppear;
    }

    [System.Serializable]
    public class InfoChapter_Easy
    {
        public List<InfoMapEasy> dataMap;

        /// <summary>
        /// Filled by LoadDataIngame: the level rows, the waves and the turns read from the text
        /// assets. A chapter of DataWave.inforChapter holds one level: levelIndex is its row and
        /// _TotalCurrentStageStart its number of turns.
        /// </summary>
        public List<InfoLevelEasy> _datalevel = new List<InfoLevelEasy>();
        public List<InfoWaveEasy> listWave = new List<InfoWaveEasy>();
        public List<InfoTurnEasy> listTurn = new List<InfoTurnEasy>();
        public int levelIndex;
        public int _TotalCurrentStageStart;
    }

    [System.Serializable]
    public class InfoMapEasy
    {
        public List<InfoLevelEasy> dataLevel;

        /// <summary>
        /// The wave text asset's content: one JSON string per wave.
        /// </summary>
        public List<string> inforWave;
    }

    /// <summary>
    /// Turn text asset.
    /// </summary>
    [System.Serializable]
    public class InfoMapTurnEasy
    {
        public List<InfoTurnEasy> inforTurn;
    }

    /// <summary>
    /// Root of the hierarchy; the list stays empty until chapters are added to the asset.
    /// </summary>
    public List<InfoChapter_Easy> dataChapter;
}
