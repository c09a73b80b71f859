/*
 * Lists quests, each with a type plus current and maximum progress counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestLevel
{
    public List<InfoQuest> infoQuest;
    [System.Serializable]
    public class InfoQuest
    {
        public int type;
        public int maxNumber;
        public int currentNumber;
    }
}
