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
    }

    [System.Serializable]
    public class InfoMapHard
    {
        public List<InfoLevelHard> dataLevel;
    }

    /// <summary>
    /// Root of the hierarchy; the list stays empty until chapters are added.
    /// </summary>
    public List<InfoChapter_Hard> dataChapter;
}
