/*
 * Moves an enemy bullet along x each frame and keeps the damage passed in through BulletEnemy. On
 * touching a hero, it spawns hit and text effects, applies the damage and deactivates itself.
 * OnEnable resets movement, so a reused bullet flies again at speed 3.
 */
using UnityEngine;

public class BulletEne2 : UnitParent
{
	private void OnEnable()
	{
		this.isMove = true;
		this.speedMove = 3f;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.isMove)
		{
			// The direction comes from the sign of localScale.x: with speed 3, scale.x -1 and a
			// 0.02 s frame, the bullet moves 0.06 units left; y is kept and z becomes 0.
			base.transform.position = new Vector3(base.transform.position.x + this.speedMove * Time.deltaTime * base.transform.localScale.x, base.transform.position.y);
		}
	}

	public override void BulletEnemy(float damage)
	{
		this.damageBl = damage;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other)
		{
			Hero1 hero1 = other.transform.GetComponent<Hero1>();
			if (hero1)
			{
				// An invulnerable (lockHit) or dead hero is passed through, and the bullet keeps flying.
				if (!hero1.lockHit && !hero1.isDie)
				{
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("TxtHit"), other.transform.position, Quaternion.identity);
					hero1.SetHpHero1(this.damageBl);
					this.FalseObj();
					return;
				}
			}
			else
			{
				// Hero2 is checked only when the collider has no Hero1, and it gets no lockHit or
				// isDie check.
				Hero2 hero2 = other.transform.GetComponent<Hero2>();
				if (hero2)
				{
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("TxtHit"), other.transform.position, Quaternion.identity);
					hero2.SetHpHero2(this.damageBl);
					this.FalseObj();
				}
			}
		}
	}

	private void FalseObj()
	{
		base.gameObject.SetActive(false);
	}

	public BulletEne2()
	{
	}

	[HideInInspector]
	public float speedMove;

	private float damageBl;

	[HideInInspector]
	public bool isMove;

	public BoxCollider2D boxCollision;
}
