/*
 * Unity asset of shop rows, with field names following JSON keys; each row stores names, purchase
 * ids, prices, values, daily values, bonuses, VIP points, buy limits and item types as arrays.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class ShopData : ScriptableObject
{
    public List<DataShopReadJson> dataShop;
    [System.Serializable]
    public struct DataShopReadJson
    {
        public string[] Name;
        public string[] Id_buy;
        public double[] Price;
        public int[] Value;
        public int[] Daily_value;
        public int[] Bonus;
        public int[] Vip_point;
        public int[] Limited_buy;
        public int[] Type_items;
    }
}
