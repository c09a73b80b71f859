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
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void InssEnemy()
	{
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
