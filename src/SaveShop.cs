/*
 * Saved shop state per pack: a first-time flag, a bought flag and a purchase count, beside the
 * daily-pack tracking fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class SaveShop
{
    public List<InfoShop> infoShop;


    [System.Serializable]
    public class InfoShop
    {
        public bool isFirstTime;
        public bool bought;
        public int countBuy;
        /// <summary>
        /// When a daily pack was bought (DateTime.MinValue: never) and how many of its daily
        /// rewards were granted since.
        /// </summary>
        public DateTime timeBuy;
        public int dayReceived;
    }
}
