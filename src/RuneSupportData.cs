/*
 * Unity asset listing support runes, with field names following JSON keys; each rune has a name,
 * description, type, color and class, plus a stat array and an upgrade gold array.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class RuneSupportData : ScriptableObject
{
    public List<DataRuneSupportReadJson> dataRune;
    [System.Serializable]
    public struct DataRuneSupportReadJson
    {
        public string Name;
        public double[] Stats;
        public int[] Gold_upgrade;
        public int Type_rune;
        public int Color;
        public int Class;
        public string Des;
    }
}
