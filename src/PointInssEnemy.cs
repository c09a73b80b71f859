using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Spawn point for one enemy; the fields below are public so other components can set them, and
/// HideInInspector keeps them out of the Inspector.
/// </summary>
public class PointInssEnemy : MonoBehaviour
{
	private void OnEnable()
	{
		posSpawn = transform.position;
	}

	private void Start()
	{
	}

	private void Update()
	{
		// The enemy comes _timeInss seconds after the point is enabled, once.
		_timeInss -= Time.deltaTime;
		if (_timeInss <= 0)
		{
			enabled = false;
			InssEnemy();
		}
	}

	public void InssEnemy()
	{
		// Types 0 to 7 are Enemy1 to Enemy8, 8 and 9 the bosses of maps 1 and 2.
		enemy = Instantiate(Resources.Load<GameObject>(_typeEnemy < 8 ? "Enemy/Enemy" + (_typeEnemy + 1) : "Enemy/Boss_Map" + (_typeEnemy - 7)), posSpawn, Quaternion.identity).GetComponent<UnitParent>();
		Mapcontroller.instance.allEnemySummon.Add(enemy);
		if (enemy is Enemy3)
			enemy.LoadBaseDataEnemy3(_typeEnemy, _levelEne, false, 1, -1);
		else if (enemy is Enemy7)
			// A spawned Enemy7 is the kind that explodes when it dies (summon type -2).
			enemy.LoadBaseDataEnemy7(_typeEnemy, _levelEne, false, transform, -2);
		else if (_typeEnemy >= 8)
			enemy.LoadBaseDataBoss(_typeEnemy - 8, _levelEne);
		else
			enemy.LoadBaseDataEnemy(_typeEnemy, _levelEne, false, -1);
		Instantiate(Resources.Load<GameObject>("Enemy/AppearEffect"), posSpawn, Quaternion.identity).GetComponent<UnitParent>().ApearEffect1(0);
	}

	[HideInInspector]
	public int _typeEnemy;

	[HideInInspector]
	public float _timeInss;

	[HideInInspector]
	public int _levelEne;

	private UnitParent enemy;

	/// <summary>
	/// Only the x and y axes are kept.
	/// </summary>
	private Vector2 localScale;

	private Vector2 posSpawn;
}
