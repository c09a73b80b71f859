using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Explosion1 : UnitParent
{
	private void OnEnable()
	{
	}

	private void FalseBox()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void SetEffectBossMap1(float _damage)
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
	}

	private float damage_explosion;

	/// <summary>
	/// SerializeField lets this private collider be assigned in the Inspector without making it
	/// public.
	/// </summary>
	[SerializeField]
	private BoxCollider2D boxExplosion;
}
