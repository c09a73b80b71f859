/*
 * Stores a nested hierarchy as a Unity asset: modes hold maps, maps hold levels, and each level
 * carries its reward numbers plus two reward lists of typed entries.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu (menuName = "SO_FILE/ChapterData",fileName = "ChapterData")]
public class ChapterData : ScriptableObject
{
    public List<DataModeReadJson> dataMode;
    
    /// <summary>
    /// RewardLevel, DataMapReadJson, InfoRewardLevel and DataModeReadJson are structs, so reading
    /// one from a list yields a copy that must be written back to keep edits.
    /// </summary>
    [System.Serializable]
    public struct RewardLevel{
        public  List<InfoRewardLevel> infoRewardCampain;
    }

    [System.Serializable]
    public struct DataMapReadJson{
        public string Name;
        public List<DataLevelReadJson> dataLevel;
    }

    /// <summary>
    /// The only nested class here, so levels are shared by reference.
    /// </summary>
    [System.Serializable]
    public class DataLevelReadJson{
        public string Name;
        public int Level;
        public int Exp_user;
        public int Gold;
        public int Exp_hero;
        public int Stamina;
        public int Diamond;
        public int soulReward;
        public int rateTakeSoulReward;
        public int[] Quest;
        public int[] Count_quest;
        public RewardLevel firstReward;
        public RewardLevel secondReward;
    }

    [System.Serializable]
    public struct InfoRewardLevel
    {
        public string Name; //type reward level
        public int indexInData;
        public int Number; // number reward lavel
        public int rateForSecondReward;
    }

    [System.Serializable]
    public struct DataModeReadJson{
        public string Name;
        public List<DataMapReadJson> dataMap;
    }
}
