/*
 * Unity asset type that nests survival levels into waves and waves into turns; each turn holds
 * arrays of enemy types, enemy levels, appearance times and location strings. The class declares
 * only these nested types and no field of its own.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class Survival_Data : ScriptableObject
{
    [System.Serializable]
    public class InfoLevel
    {
        /// <summary>
        /// Name, Index and TotalWave are hidden from the Inspector, so only the wave list is edited
        /// there.
        /// </summary>
        [HideInInspector]
        public string Name;
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public int TotalWave;
        public List<InfoWave_Survival> wave_survival;
    }
    [System.Serializable]
    public class InfoWave_Survival
    {
        [HideInInspector]
        public string Name;
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public int TotalTurn;
        public List<InfoTurn_Survival> turn_survival;
    }
    [System.Serializable]
    public class InfoTurn_Survival
    {
        [HideInInspector]
        public string Name;
        public int[] TypeEnemy;
        public int[] LevelEnemy;
        public double[] TimeAppear;
        public string[] LocationAppear;
    }
}
