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
		// The stone's kind picks its look; it flies distanceMove units along x (negative is left).
		stoneBl.material = typeStone == 1 ? stone1 : typeStone == 2 ? stone2 : stone3;
		posMove = new Vector2(transform.position.x + distanceMove, transform.position.y);
	}

	public override void SetEffectBossMap1(float _damage)
	{
		damageBl = _damage;
	}

	private void Update()
	{
		// It lands where it was sent and bursts there.
		transform.position = Vector2.MoveTowards(transform.position, posMove, 5f * Time.deltaTime);
		if ((Vector2)transform.position == posMove)
			InssPolosion();
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		// A stone that strikes the hero on its way is spent.
		if (AttackHero(other, damageBl))
			gameObject.SetActive(false);
	}

	public void InssPolosion()
	{
		// The landed stone bursts into an explosion carrying its damage.
		_unitparent = Instantiate(Resources.Load<GameObject>("Enemy/Explosion1"), transform.position, Quaternion.identity).GetComponent<UnitParent>();
		_unitparent.SetEffectBossMap1(damageBl);
		gameObject.SetActive(false);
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
