using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Both setup hooks override UnitParent, so callers holding a UnitParent reference reach this
/// class's version of LoadBaseDataBoss.
/// </summary>
public class Boss_Map1 : UnitParent
{
	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Reads the boss's row for this type and level (the same number of levels per boss), fills the
	/// boss health bar and plays the appearance.
	/// </summary>
	public override void LoadBaseDataBoss(int _typeBoss, int _levelBoss)
	{
		_datacontrol = DataTableManager.instance;
		Boss_Data.InfoBoss info = BossController.dataBoss[_typeBoss * (BossController.dataBoss.Count / 2) + _levelBoss];
		totalHealth = (float)info.Hp;
		speedMove = (float)info.SpeedMove;
		damage_boss = (float)info.Damage;
		def_boss = def_Ene = (float)info.Def;
		attackSpeed = (float)info.Attack_speed;
		critical_rate = (float)info.Critical_rate;
		critical_damage = (float)info.Critical_damage;
		currentHealth = totalHealth;
		old_healthbar = 1;
		isDie = false;
		numberShocked = 0;
		isShocked = false;
		Gamecontroller.instance.SetHealthBar_Enemy(currentHealth, totalHealth, true);
		Appear();
	}

	private void Start()
	{
		boxAtk_right.enabled = false;
		boxAtk_left.enabled = false;
	}

	/// <summary>
	/// Unity calls Update once per frame even when the body is empty, so the method still costs a
	/// call each frame while it is declared.
	/// </summary>
	private void Update()
	{
		if (Gamecontroller.stategame != StateGame.GamePlay || isDie)
		{
			return;
		}
		// A shocked boss stands still until its shock time is over.
		if (isShocked)
		{
			timeShock -= Time.deltaTime;
			if (timeShock <= 0)
			{
				isShocked = false;
				anitor_boss.SetBool("Shocked", false);
			}
			return;
		}
		if (!isAttack)
		{
			Flip();
			timeDelayAttack -= Time.deltaTime;
			if (timeDelayAttack <= 0)
			{
				SetAttack();
			}
		}
	}

	/// <summary>
	/// Picks attack 1 (hands and fire), 2 (leap and stones) or 3 (explosion on the hero); the
	/// attack clip ends in SetKeyBossMap1.EndAttack.
	/// </summary>
	public void SetAttack()
	{
		randomAtk = Random.Range(1, 4);
		isAttack = true;
		anitor_boss.SetInteger("Attack", randomAtk);
		onAttack.Invoke();
	}

	/// <summary>
	/// The boss comes in: it does not attack until its appear clip ends (SetKeyBossMap1.EndAppear).
	/// </summary>
	public void Appear()
	{
		appear = 0;
		isAttack = true;
		anitor_boss.Play("Appear", 0, 0);
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.CompareTag("Enemy"))
		{
			Physics2D.IgnoreCollision(other.collider, GetComponent<BoxCollider2D>());
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		ExceptBlood(other, 0);
		FunctionTrigger2d(other);
	}

	public void ExceptBlood(Collider2D _other, int _typeHero)
	{
	}

	/// <summary>
	/// A hand box reaching the hero's body hits the hero. A hero attack takes its hit, less
	/// def_boss, from the boss's health; every fifth hit shocks the boss for two seconds, and at 0
	/// it dies (the die clip ends in SetKeyBossMap1.SetEventDie).
	/// </summary>
	public void FunctionTrigger2d(Collider2D _other)
	{
		if (isDie || Gamecontroller.stategame != StateGame.GamePlay)
		{
			return;
		}
		if (_other.CompareTag("Hero"))
		{
			AttackHero(_other, TakeFinalDamage(out int criDMG, damage_boss, critical_rate, critical_damage), boxAtk_right, boxAtk_left);
			return;
		}
		if (!IsHeroHit(_other))
		{
			return;
		}
		currentHealth -= DamageFromHero(_other, def_boss, pos_collision);
		Gamecontroller.instance.SetHealthBar_Enemy(currentHealth, totalHealth, true);
		InssBloodCollision();
		if (currentHealth <= 0)
		{
			isDie = true;
			boxAtk_right.enabled = false;
			boxAtk_left.enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			ri2d.velocity = Vector2.zero;
			anitor_boss.SetTrigger("Die");
			Gamecontroller.instance.EneDie(this);
			return;
		}
		old_healthbar = currentHealth / totalHealth;
		Particle_collision(pos_collision);
		numberShocked += 1;
		if (numberShocked >= 5)
		{
			numberShocked = 0;
			isShocked = true;
			timeShock = 2;
			anitor_boss.SetBool("Shocked", true);
		}
	}

	private void Particle_collision(Transform _pos)
	{
		ranType = Random.Range(0, 2);
		effectcollision = Instantiate(Resources.Load<GameObject>("particle_charcollision/particle_" + ranType), _pos.position, Quaternion.identity);
		Gamecontroller.instance._musicgameplay.BossHurt();
	}

	private void InssBloodCollision()
	{
		ranBlood = Random.Range(0, 2);
		posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
		bloodCollision = Instantiate(Resources.Load<GameObject>("enemy_die_blood/particle_" + ranBlood), posBlood, Quaternion.identity);
	}

	/// <summary>
	/// Static field, so every Boss_Map1 object reads and writes this same single reference.
	/// </summary>
	public static Boss_Map1 instance;

	public UnityEvent onAttack;

	public Animator anitor_boss;

	/// <summary>
	/// HideInInspector only hides the field in the Inspector; it stays public and serialized, so a
	/// saved value still applies.
	/// </summary>
	[HideInInspector]
	public int appear;

	public Rigidbody2D ri2d;

	public bool isAttack;

	[HideInInspector]
	public float timeDelayAttack;

	private float def_boss;

	public Transform pos_collision;

	[HideInInspector]
	public int numberShocked;

	[HideInInspector]
	public bool isShocked;

	[HideInInspector]
	public float timeShock;

	public GameObject particelEffect;

	private float totalHealth;

	private float currentHealth;

	private float old_healthbar;

	private float speedMove;

	[HideInInspector]
	public float damage_boss;

	private float def_Ene;

	[HideInInspector]
	public float attackSpeed;

	private float critical_rate;

	private float critical_damage;

	public PolygonCollider2D boxAtk_right;

	public PolygonCollider2D boxAtk_left;

	private DataTableManager _datacontrol;

	private int randomAtk;

	private GameObject effectcollision;

	private int ranType;

	private GameObject bloodCollision;

	private Vector2 posBlood;

	private int ranBlood;
}
