/*
 * Unity asset listing support-rune slot rows, each holding arrays of unlock levels and diamond
 * unlock costs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SlotRuneSupportData : ScriptableObject
{
    public List<DataSlotRuneSupportReadJson> dataSlotRuneSupport;
    [System.Serializable]
    public struct DataSlotRuneSupportReadJson
    {
        public int[] Level_unlock;
        public int[] Diamond_unlock;
    }
}
