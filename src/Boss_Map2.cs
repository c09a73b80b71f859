using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// LoadBaseDataBoss overrides the UnitParent hook, so code holding a UnitParent reference reaches
/// this class's version for Boss_Map2.
/// </summary>
public class Boss_Map2 : UnitParent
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
	/// boss health bar and plays the appearance; it does not attack until SetKeyBossMap2.EndAppear.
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
		appear = 0;
		isAttack = true;
		anitor_boss.Play("Appear", 0, 0);
	}

	private void Start()
	{
		_musiccontrol = Gamecontroller.instance._musicgameplay;
	}

	/// <summary>
	/// Unity invokes Update every frame even with an empty body, so it keeps a per-frame call while
	/// declared.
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
	/// Picks attack 1 (falling rocks), 2 (aimed shot) or 3 (fan of shots), never the one it just
	/// made; the attack clip ends in SetKeyBossMap2.EndAttack.
	/// </summary>
	public void SetAttack()
	{
		do
		{
			randomAtk = Random.Range(1, 4);
		}
		while (randomAtk == oldAtk);
		oldAtk = randomAtk;
		isAttack = true;
		anitor_boss.SetInteger("Attack", randomAtk);
		onAttack.Invoke();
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
	/// A hero attack takes its hit, less def_boss, from the boss's health; every fifth hit shocks
	/// the boss for two seconds, and at 0 it dies (the die clip ends in SetKeyBossMap2.SetEventDie).
	/// </summary>
	public void FunctionTrigger2d(Collider2D _other)
	{
		if (isDie || Gamecontroller.stategame != StateGame.GamePlay || !IsHeroHit(_other))
		{
			return;
		}
		currentHealth -= DamageFromHero(_other, def_boss, pos_collision);
		Gamecontroller.instance.SetHealthBar_Enemy(currentHealth, totalHealth, true);
		InssBloodCollision();
		if (currentHealth <= 0)
		{
			isDie = true;
			GetComponent<BoxCollider2D>().enabled = false;
			anitor_boss.SetTrigger("Die");
			Gamecontroller.instance.EneDie(this);
			return;
		}
		old_healthbar = currentHealth / totalHealth;
		Particle_collision(pos_collision.position);
		numberShocked += 1;
		if (numberShocked >= 5)
		{
			numberShocked = 0;
			isShocked = true;
			timeShock = 2;
			anitor_boss.SetBool("Shocked", true);
		}
	}

	private void Particle_collision(Vector2 _pos)
	{
		ranType = Random.Range(0, 2);
		effectcollision = Instantiate(Resources.Load<GameObject>("particle_charcollision/particle_" + ranType), _pos, Quaternion.identity);
		_musiccontrol.Boss2_hurt();
	}

	private void InssBloodCollision()
	{
		ranBlood = Random.Range(0, 2);
		posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
		bloodCollision = Instantiate(Resources.Load<GameObject>("enemy_die_blood/particle_" + ranBlood), posBlood, Quaternion.identity);
	}

	/// <summary>
	/// Static, so all Boss_Map2 objects share this one reference.
	/// </summary>
	public static Boss_Map2 instance;

	public UnityEvent onAttack;

	public Animator anitor_boss;

	/// <summary>
	/// Hidden from the Inspector but still public and serialized.
	/// </summary>
	[HideInInspector]
	public int appear;

	[HideInInspector]
	public float timeDelayAttack;

	[HideInInspector]
	public bool isAttack;

	private float def_boss;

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

	public Transform pos_collision;

	[HideInInspector]
	public int numberShocked;

	[HideInInspector]
	public bool isShocked;

	[HideInInspector]
	public float timeShock;

	public MusicControlGameplay _musiccontrol;

	private DataTableManager _datacontrol;

	private int randomAtk;

	private int oldAtk;

	private GameObject effectcollision;

	private int ranType;

	private GameObject bloodCollision;

	private Vector2 posBlood;

	private int ranBlood;
}
