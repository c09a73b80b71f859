using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has the same default file name as Enemy_Data (EnemyData), under its own menu entry.
/// </summary>
[CreateAssetMenu(menuName = "SO_FILE/EnemyData", fileName = "EnemyData")]
public class EnemyData : ScriptableObject {
    public List<DataEnemyReadJson> dataEnemy;
    [System.Serializable]
    public struct DataEnemyReadJson{
        public int Crit_rate;
        public int Crit_damage;
        public double Atk_speed;
        public double Move_speed;
        /// <summary>
        /// Damage, Hp and Combat_power are parallel arrays; nothing here enforces equal length.
        /// </summary>
        public int[] Damage;
        public int[] Hp;
        public int[] Combat_power;
    }
}
