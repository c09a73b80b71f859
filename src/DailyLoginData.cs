/*
 * Holds a Unity asset listing daily-login reward entries, each with integer Type, Count and
 * Videobonus plus an integer heso array.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/DailyLoginData",fileName = "DailyLoginData")]
public class DailyLoginData : ScriptableObject
{
   public List<InfoRewardDailyLogin> infoRewardDailyLogin;
   [System.Serializable]
   public struct InfoRewardDailyLogin{
        public int Type;
        public int Count;
        public int Videobonus;
        public int[] heso;
   }
}
