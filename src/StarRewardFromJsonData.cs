/*
 * Unity asset listing star-reward rows, each pairing an int Star array with a string Reward array.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StarRewardFromJsonData : ScriptableObject
{
    [System.Serializable]
    public struct StarRewardInfo
    {
        public int[] Star;
        public string[] Reward;
    }
    public List<StarRewardInfo> starRewardInfo;
}
