/*
 * Saved state per chest: silver and gold video-open counts, an end time, a free flag and a time
 * counter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class SaveChest
{
    public List<InfoChest> infoChest;


    public class InfoChest
    {
        public int countOpenVideoSilver, countOpenVideoGold;
        public DateTime endTime;
        public bool free;
        public double timeCount;
    }
}
