/*
 * Holds a Unity asset listing evolve entries, each with double values for damage, defense, hp,
 * critical rate and critical damage, plus an integer soul_evolution.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(menuName = "SO_FILE/EvolveData", fileName = "EvolveData")]
public class EvolveData : ScriptableObject {
    public List<EvolveDataReadJson> evolveData;

        [System.Serializable]
    public struct EvolveDataReadJson
    {
        public double Damage;
        public double Defense;
        public double Hp;
        public double Critical_rate;
        public double Critical_damage;
        public int soul_evolution;
    }
}
