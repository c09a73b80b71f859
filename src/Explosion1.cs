using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Explosion1 : UnitParent
{
	private void OnEnable()
	{
		// The blast can hit only in its first moment.
		boxExplosion.enabled = true;
		Invoke("FalseBox", 0.2f);
	}

	private void FalseBox()
	{
		boxExplosion.enabled = false;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void SetEffectBossMap1(float _damage)
	{
		damage_explosion = _damage;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// It hits the hero once.
		if (AttackHero(other, damage_explosion))
			FalseBox();
	}

	private float damage_explosion;

	/// <summary>
	/// SerializeField lets this private collider be assigned in the Inspector without making it
	/// public.
	/// </summary>
	[SerializeField]
	private BoxCollider2D boxExplosion;
}
