/*
 * Enemy bullet that flies along x at speedMove, reset to 3 on each enable, in the direction of its
 * localScale.x sign. BulletEnemy stores the damage it carries. On touching a hittable Hero1 or any
 * Hero2, it spawns hit and text effects, applies the damage and calls FalseObj.
 */
using UnityEngine;

public class BulletEne4 : UnitParent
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
			// Each frame x grows by speedMove × deltaTime × localScale.x and y is kept; for
			// example 3 × 0.02 × 1 moves the bullet 0.06 units right.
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
				// An invulnerable (lockHit) or dead hero is passed through.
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
		// Movement stops first, then one more hit effect spawns where the bullet stands before the
		// object is deactivated, in addition to the one from OnTriggerEnter2D.
		this.isMove = false;
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
		base.gameObject.SetActive(false);
	}

	public BulletEne4()
	{
	}

	[HideInInspector]
	public float speedMove;

	private float damageBl;

	[HideInInspector]
	public bool isMove;

	public CircleCollider2D circleCollision;

	private GameObject _unit;
}
