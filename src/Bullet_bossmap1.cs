using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stone and effect setters override UnitParent, so callers can reach them through a UnitParent
/// reference.
/// </summary>
public class Bullet_bossmap1 : UnitParent
{
	private void Start()
	{
	}

	public override void SetStoneBossMap1(int typeStone, int distanceMove)
	{
	}

	public override void SetEffectBossMap1(float _damage)
	{
	}

	private void Update()
	{
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
	}

	public void InssPolosion()
	{
	}

	public Material stone1;

	public Material stone2;

	public Material stone3;

	public ParticleSystemRenderer stoneBl;

	public Rigidbody2D ri2d;

	private float damageBl;

	private Vector2 posMove;

	private UnitParent _unitparent;
}
