using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses the same menu path and file name as Enemy_Data, so both assets are created as EnemyData.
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
