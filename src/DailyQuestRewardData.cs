/*
 * Holds a Unity asset listing entries, each with a Point value, a Reward string and a
 * RewardDailyQuest struct naming a type, an index and a number.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/DailyQuestReward",fileName = "DailyQuestReward")]
public class DailyQuestRewardData : ScriptableObject
{
    public List<DataRewardDailyQuestReadJson> dataRewardDailyQuest;
    [System.Serializable]
    public class DataRewardDailyQuestReadJson{
        public int Point;
        public string Reward;
        public RewardDailyQuest rewardDailyQuest;
    }

    [System.Serializable]
    public struct RewardDailyQuest{
        public string Name; //type reward chest
        public int indexInData;
        public int Number; // number reward chest
    }
    
}
