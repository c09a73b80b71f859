/*
 * Holds a Unity asset with a flat list of levels, each carrying reward numbers, quest and count
 * arrays, and First_reward, Second_reward and Soul kept as strings.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenuAttribute(menuName = "SO_FILE/DataChapterFromJson", fileName = "DataChapterFromJson")]
public class DataChapterFromJson : ScriptableObject
{
    public List<LevelInfo> levelInfo;

    [System.Serializable]
    public struct LevelInfo{
        public int Level;
        public int Exp_user;
        public int Gold;
        public int Exp_hero;
        public int Stamina;
        public int Diamond;
        public int[] Quest;
        public int[] Count_quest;
        public string First_reward;
        public string[] Second_reward;
        public string Soul;
    }
}
