using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset type for miniboss stat tables; create instances through the Unity asset menu.
/// </summary>
[CreateAssetMenu]
public class Miniboss_Data : ScriptableObject
{
    [System.Serializable]
    public class TypeMiniboss
    {
        public List<InfoMiniboss> inforMiniboss;
        /// <summary>
        /// The miniboss text assets hold each entry as a JSON string; LoadDataIngame parses them.
        /// </summary>
        public List<string> infoMinibosses;
    }
    [System.Serializable]
    public class InfoMiniboss
    {
        /// <summary>
        /// Hidden in the Inspector, so Level is not edited there with the other stats.
        /// </summary>
        [HideInInspector]
        public int Level;
        public double Hp;
        public double SpeedMove;
        public double Damage;
        public double Def;

        public double Attack_speed;
        public double Critical_rate;
        public double Critical_damage;

    }

    /// <summary>
    /// Nested lists: the outer list holds miniboss types, the inner list holds per-level stats.
    /// </summary>
    public List<TypeMiniboss> miniboss_Easy;
}
