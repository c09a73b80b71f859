/*
 * Holds a Unity asset listing costumes with name, integer class and currency type, a double price,
 * and arrays of description strings and stats.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "SO_FILE/CostumeData", fileName = "CostumeData")]
public class CostumeData : ScriptableObject {
    public List<CostumeDataReadJson> costumeData;
    [System.Serializable]
    public struct CostumeDataReadJson{
        public string Name;
        public int Class;
        public int Type_currency;
        public double Price;
        public string[] Des;
        public int[] Stats;
    }
}
