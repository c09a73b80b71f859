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
			// Direction comes from the sign of localScale.x; at speed 3 and scale 1, one second
			// moves 3 units right.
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
			Hero1 unitMove = other.transform.GetComponent<Hero1>();
			if (unitMove)
			{
				// An invulnerable (lockHit) or dead hero is passed through.
				if (!unitMove.lockHit && !unitMove.isDie)
				{
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("TxtHit"), other.transform.position, Quaternion.identity);
					unitMove.SetHpHero1(this.damageBl);
					// FalseObj spawns another FxHit_Enemy, so each hit shows two of them at the
					// bullet.
					this.FalseObj();
					return;
				}
			}
			else
			{
				Hero2 charController = other.transform.GetComponent<Hero2>();
				if (charController)
				{
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("FxHit_Enemy"), base.transform.position, Quaternion.identity);
					UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("TxtHit"), other.transform.position, Quaternion.identity);
					charController.SetHpHero2(this.damageBl);
					this.FalseObj();
				}
			}
		}
	}

	private void FalseObj()
	{
		// Stops movement before hiding; OnEnable turns it back on when reused.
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
