/*
 * Unity asset of star rewards grouped by mode, then by map; each map holds an int Star array and
 * reward entries giving a name, an index into data and a number.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StarRewardData : ScriptableObject
{
    [System.Serializable]
    public struct StarRewardMode
    {
        public List<StarRewardMap> starRewardMap;
    }
    [System.Serializable]
    public class StarRewardMap
    {
        public int[] Star;
        public List<InfoRewardStar> infoRewardStar;
    }
    [System.Serializable]
    public struct InfoRewardStar
    {
        public string Name;
        public int indexInData;
        public int Number;
    }
    public List<StarRewardMode> dataStarRewardMode;
}
