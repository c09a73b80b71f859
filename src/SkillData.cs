/*
 * Unity asset listing skills: names and descriptions, an unlock level and diamond cost, and arrays
 * of damage, upgrade gold and cooldown values.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SkillData : ScriptableObject
{
    public List<DataSkillReadJson> dataSkill;
    [System.Serializable]
    public struct DataSkillReadJson
    {
        public string Name;
        public string Des;
        public string Des_upgrade;
        public double[] Damage;
        public int[] Gold_upgrade;
        public double[] Count_down;
        public int Level_unlock;
        public int Diamond_unlock;
    }
}
