/*
 * Unity asset holding a list of player rows, each with experience, stamina and three float
 * idle-reward rates.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class PlayerData : ScriptableObject
{
    public List<InfoPlayer> infoPlayer;
    [System.Serializable]
    public struct InfoPlayer
    {
        public int Exp;
        public int Stamina;
        public float ExpAfk;
        public float GoldAfk;
        public float ExpHeroAfk;
    }
}
