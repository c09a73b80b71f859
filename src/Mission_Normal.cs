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
    }

    [System.Serializable]
    public class InfoMapNormal
    {
        public List<InfoLevelNormal> dataLevel;
    }

    /// <summary>
    /// Root of the hierarchy; the list stays empty until chapters are added.
    /// </summary>
    public List<InfoChapter_Normal> dataChapter;
}
