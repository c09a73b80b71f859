using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/Enemy_Data",fileName = "EnemyData")]
public class Enemy_Data : ScriptableObject
{
   [System.Serializable]
   public class InfoEnemy
   {
       /// <summary>
       /// Hidden in the Inspector, so Level can only be set from code.
       /// </summary>
       [HideInInspector] public int Level;
       public double Hp;
       public double SpeedMove;
       public double Damage;
       public double Def;
       public double Attack_speed;
       public double Critical_rate;
       public double Critical_damage;
       public double AttackRange;
   }

   [System.Serializable]
   public class TypeEnemy
   {
      public List<InfoEnemy> inforEnemy;
      /// <summary>
      /// The enemy text assets hold each entry as a JSON string; LoadDataIngame parses them.
      /// </summary>
      public List<string> infoEnemy;
   }

   public List<TypeEnemy> enemy_Easy;
}
