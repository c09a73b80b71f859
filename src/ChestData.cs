/*
 * Holds a Unity asset listing chests, each with a name, a price array and two separate arrays of
 * double rates.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/ChestData", fileName = "ChestData")] 
public class ChestData : ScriptableObject {
    public List<DataChestReadJson> dataChest;
     [System.Serializable]
    public struct DataChestReadJson{
        public string Name_chest;
        public double[] Rate_items;
        public double[] Rate_items_Fake;
        public int[] Price;
    }
}
