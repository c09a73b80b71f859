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
    }
}
