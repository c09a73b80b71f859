/*
 * Holds a Unity asset with a list of entries, each pairing an integer Time and Gem with float
 * rates per item and stone colour, string forms of those rates, and five double rates.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/AfkRewardData", fileName = "AfkRewardData")]
public class AfkRewardData : ScriptableObject
{
    public List<DataAfkRewardReadJson> dataAfkReward;
    /// <summary>
    /// Needed so Unity saves the list's entries inside the asset.
    /// </summary>
    [System.Serializable]
    public class DataAfkRewardReadJson{
        public int Time;
        public string rate_item_string;
        public string rate_stone_string;
        public int Gem;
        public float rateItemWhite;
        public float rateItemGreen;
        public float rateItemBlue;
        public float rateItemPurple;
        public float rateItemRed;
        public float rateItemOrange;
        public float rateStoneWhite;
        public float rateStoneGreen;
        public float rateStoneBlue;
        public float rateStonePurple;
        public float rateStoneRed;
        public float rateStoneOrange;
        public double rate_other;
        public double rate_empty;
        public double rate_item;
        public double rate_stone;
        public double rate_gem;
    }
}
