/*
 * Unity asset listing starter packs, each with gold, stone, rune, sliver_key, gold_key and item
 * counts plus a double price.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StarterPackData : ScriptableObject
{
    [System.Serializable]
    public struct InfoStarterPack
    {
        public int gold;
        public int stone;
        public int rune;
        public int sliver_key;
        public int gold_key;
        public int item;
        public double price;
    }
    public List<InfoStarterPack> infoStarterPack;
}
