/*
 * Enemy bullet that moves along x at a fixed 2.5 units per second times localScale.x; OnEnable
 * turns movement back on, so a reused copy flies again. BulletEnemy sets the damage. Contact with
 * a hittable Hero1 or any Hero2 spawns effects, applies that damage and ends the bullet through
 * FalseObj.
 */
using UnityEngine;

public class BulletEne7 : UnitParent
{
	private void OnEnable()
	{
		this.isMove = true;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.isMove)
		{
			base.transform.position = new Vector3(base.transform.position.x + 2.5f * Time.deltaTime * base.transform.localScale.x, base.transform.position.y);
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
			// The Hero1 branch returns only after a hit; a locked or dead Hero1 leaves the bullet
			// moving, and the Hero2 lookup is skipped.
			Hero1 hero1 = other.transform.GetComponent<Hero1>();
			if (hero1)
			{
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
		// Movement stops before deactivation, so the bullet stays still until the next OnEnable.
		this.isMove = false;
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
		base.gameObject.SetActive(false);
	}

	public BulletEne7()
	{
	}

	private float damageBl;

	[HideInInspector]
	public bool isMove;

	private GameObject _unit;
}
