/*
 * Saved daily-quest state: each quest's progress against its maximum, the points it grants, and
 * its done and claimed flags, together with the running point total.
 */
using System;
using System.Collections.Generic;

public class SaveDailyQuest
{
    public List<InfoDailyQuest> infoDailyQuest;
    [System.Serializable]
    public class InfoDailyQuest
    {
        public int index;
        public int currentProcess;
        public int maxProcess;
        public int numberPointReward;
        public bool claim;
        public bool done;
        public string Name;
    }
    /// <summary>
    /// Point-milestone reward entries, each with its own done and claimed flags.
    /// </summary>
    public List<InfoRewardDailyQuestPoint> infoRewardDailyQuestPoint;
    [System.Serializable]
    public class InfoRewardDailyQuestPoint
    {
        public bool claim;
        public bool done;
    }
    public int totalPoint;
    /// <summary>
    /// The day the daily quests and video rewards were last renewed.
    /// </summary>
    public DateTime dateReset;
}
