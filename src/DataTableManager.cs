using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the last instance that ran Awake, so only one should exist in a scene.
/// </summary>
public class DataTableManager : MonoBehaviour
{
	private void Awake()
	{
		DataTableManager.instance = this;
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(ENEMYTABLE).text, this);
		new DataTableManager(DataManager.LEVEL).LoadData<DataLevel>();
		new DataTableManager(DataManager.LEVEL_NORMAL).LoadData<DataLevel_Normal>();
		new DataTableManager(DataManager.LEVEL_HARD).LoadData<DataLevel_Hard>();
	}

	public static DataTableManager instance;

	public Mission_Easy mission_easy;

	public Mission_Normal mission_normal;

	public Mission_Hard mission_hard;

	public Enemy_Data enemy_easy;

	public Miniboss_Data miniboss_easy;

	public Boss_Data boss_easy;

	public Sprite_Container sprite_container;

	/// <summary>
	/// Name of the scene object holding this component (the DataController object).
	/// </summary>
	public const string NameObject = "DataController";

	/// <summary>
	/// Resources path of the enemy balance table (effchar, balEne, healthEne*), read in Awake.
	/// </summary>
	public const string ENEMYTABLE = "Data/EnemyTable";

	/// <summary>
	/// The loaded tables by type, shared by every DataTableManager (the scene's and those made with
	/// a table name), so a table loaded in the Loading scene is still there in battle.
	/// </summary>
	private static Dictionary<Type, object> tables = new Dictionary<Type, object>();

	private string nameTable;

	public DataTableManager()
	{
	}

	public DataTableManager(string _nameTable)
	{
		nameTable = _nameTable;
	}

	/// <summary>
	/// Reads table T from the JSON text asset named by this manager's table name.
	/// </summary>
	public void LoadData<T>()
	{
		tables[typeof(T)] = JsonUtility.FromJson<T>(Resources.Load<TextAsset>(nameTable).text);
	}

	/// <summary>
	/// The loaded table T; an empty one when none was loaded.
	/// </summary>
	public T GetData<T>() where T : new()
	{
		if (!tables.ContainsKey(typeof(T)))
		{
			tables[typeof(T)] = new T();
		}
		return (T)tables[typeof(T)];
	}

	/// <summary>
	/// Editor tool: keeps the loaded enemy, miniboss and boss stats in this manager's tables, one
	/// type per entry (the rows of a type follow each other, as many per type).
	/// </summary>
	public void SaveToScriptableObject()
	{
		if (enemy_easy == null)
		{
			enemy_easy = ScriptableObject.CreateInstance<Enemy_Data>();
		}
		if (miniboss_easy == null)
		{
			miniboss_easy = ScriptableObject.CreateInstance<Miniboss_Data>();
		}
		if (boss_easy == null)
		{
			boss_easy = ScriptableObject.CreateInstance<Boss_Data>();
		}
		enemy_easy.enemy_Easy = Split(EnemyController.dataEnemy, 8, rows => new Enemy_Data.TypeEnemy { inforEnemy = rows });
		miniboss_easy.miniboss_Easy = Split(MinibossController.dataMiniBoss, 8, rows => new Miniboss_Data.TypeMiniboss { inforMiniboss = rows });
		boss_easy.boss_Easy = Split(BossController.dataBoss, 2, rows => new Boss_Data.TypeBoss { inforBoss = rows });
	}

	private static List<TType> Split<TRow, TType>(List<TRow> rows, int types, Func<List<TRow>, TType> make)
	{
		List<TType> list = new List<TType>();
		int count = rows.Count / types;
		for (int i = 0; i < types; i++)
		{
			list.Add(make(rows.GetRange(i * count, count)));
		}
		return list;
	}

	/// <summary>
	/// One stat of an enemy type (0 to 7) at a level (0-based), from EnemyController.dataEnemy.
	/// Keys: Damage_Ene, Deffensive_Ene, MoveSpeed, Hp_Health, AttackSpeed, Critical_Rate,
	/// Critical_Damage, AttackRange.
	/// </summary>
	public float EnemyTableProperties(int _typeEne, int _levelEne, string _nameProperties)
	{
		Enemy_Data.InfoEnemy enemy = EnemyController.dataEnemy[_typeEne * (EnemyController.dataEnemy.Count / 8) + _levelEne];
		switch (_nameProperties)
		{
			case "Damage_Ene": return (float)enemy.Damage;
			case "Deffensive_Ene": return (float)enemy.Def;
			case "MoveSpeed": return (float)enemy.SpeedMove;
			case "Hp_Health": return (float)enemy.Hp;
			case "AttackSpeed": return (float)enemy.Attack_speed;
			case "Critical_Rate": return (float)enemy.Critical_rate;
			case "Critical_Damage": return (float)enemy.Critical_damage;
			case "AttackRange": return (float)enemy.AttackRange;
		}
		return 0f;
	}

	/// <summary>
	/// Every stat of an enemy type at a level at once (see EnemyTableProperties).
	/// </summary>
	public void LoadDataEnemy(int _typeEne, int _levelEne, ref float _damage, ref float _def, ref float _health, ref float _attackSpeed,
		ref float _criticalRate, ref float _criticalDamage, ref float _speedMove)
	{
		_damage = EnemyTableProperties(_typeEne, _levelEne, "Damage_Ene");
		_def = EnemyTableProperties(_typeEne, _levelEne, "Deffensive_Ene");
		_health = EnemyTableProperties(_typeEne, _levelEne, "Hp_Health");
		_attackSpeed = EnemyTableProperties(_typeEne, _levelEne, "AttackSpeed");
		_criticalRate = EnemyTableProperties(_typeEne, _levelEne, "Critical_Rate");
		_criticalDamage = EnemyTableProperties(_typeEne, _levelEne, "Critical_Damage");
		_speedMove = EnemyTableProperties(_typeEne, _levelEne, "MoveSpeed");
	}

	/// <summary>
	/// A miniboss multiplies damage, defense, speed and health by Target_miniboss.x.
	/// </summary>
	public Vector2 Target_miniboss = new Vector2(2f, 2f);

	/// <summary>
	/// The damage of a hit whose damage does not exceed the target's defense.
	/// </summary>
	public float HalfDef_Value = 1f;

	/// <summary>
	/// One stat per level: value[level].
	/// </summary>
	[Serializable]
	public class ValueTable
	{
		public float[] value;
	}

	/// <summary>
	/// Per-level balance columns: effchar[10] damage and [11] defense; balEne[8] move speed, [9]
	/// attack speed, [10] critical rate and [11] critical damage.
	/// </summary>
	public ValueTable[] effchar;

	public ValueTable[] balEne;

	public ValueTable healthEne1;

	public ValueTable healthEne3;

	public ValueTable healthEne3_Min;

	public ValueTable healthEne3_Max;
}
