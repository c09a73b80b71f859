/*
 * Holds a Unity asset listing quests by name, each with arrays of integer counts and points.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/DailyQuestData",fileName = "DailyQuestData")]
public class DailyQuestData : ScriptableObject
{
    public List<DataDailyQuestReadJson> dataDailyQuest;
    [System.Serializable]
    public struct DataDailyQuestReadJson{
        public string Name;
        public int[] Count;
        public int[] Point;
    } 
}
