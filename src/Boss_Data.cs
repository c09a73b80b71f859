using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "SO_FILE/BossData",fileName = "BossData")]
public class Boss_Data : ScriptableObject
{
   /// <summary>
   /// Must stay Serializable, or Unity drops the nested lists from the asset.
   /// </summary>
   [System.Serializable]
   public class InfoBoss
   {
       /// <summary>
       /// Hidden in the Inspector, so Level can only be set from code, not edited by hand.
       /// </summary>
       [HideInInspector] public int Level;
       public double Hp;
       public double SpeedMove;
       public double Damage;
       public double Def;
       public double Attack_speed;
       public double Critical_rate;
       public double Critical_damage;
   }

   [System.Serializable]
   public class TypeBoss
   {
      public List<InfoBoss> inforBoss;
      /// <summary>
      /// The boss text assets hold each entry as a JSON string; LoadDataIngame parses them.
      /// </summary>
      public List<string> infoBoss;
   }

   public List<TypeBoss> boss_Easy;
}
