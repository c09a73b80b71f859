using UnityEngine;

public class Enemy5 : UnitParent
{
	private void OnDisable()
	{
		// Only a dead enemy is counted off and pays its reward when it goes.
		if (isDie)
		{
			gamecontrol.EneDie(this);
		}
	}

	private void OnEnable()
	{
		timeDelayAttack = 0;
	}

	private void Start()
	{
		boxAtk_normal1.enabled = false;
		boxAtk_normal2.enabled = false;
		boxAtk_thrownaway.enabled = false;
		boxAtk_circle.enabled = false;
	}

	/// <summary>
	/// Override of the UnitParent hook; keep this exact signature or the base call will not reach
	/// it.
	/// </summary>
	public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
	{
		gamecontrol = Gamecontroller.instance;
		_datacontrol = DataTableManager.instance;
		_datacontrol.LoadDataEnemy(_typeEne, _levelEne, ref damage_Ene, ref def_Ene, ref totalHealth, ref attackSpeed,
			ref critical_rate, ref critical_damage, ref speedMove);
		distanceEnd = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		if (_isMiniboss)
		{
			damage_Ene *= _datacontrol.Target_miniboss.x;
			def_Ene *= _datacontrol.Target_miniboss.x;
			speedMove *= _datacontrol.Target_miniboss.x;
			totalHealth *= _datacontrol.Target_miniboss.x;
		}
		// The special charge runs at three times the walk.
		speedMovespecial = speedMove * 3;
		typeSummon = _typeSummon;
		currentHealth = totalHealth;
		old_healthbar = 1;
		isDie = false;
		isAttack = false;
		indexAttack = 0;
		total_attackNormal = 0;
		AppearEnemy(typeAppear);
	}

	/// <summary>
	/// Plays the appear clip; the enemy stands still and cannot be hit until EventAppear.
	/// </summary>
	private void AppearEnemy(int typeAppear)
	{
		FreezeAppear();
		anitor_anim.Play(typeAppear == 0 ? "Appear" : "Appear2", 0, 0);
	}

	private void Update()
	{
		if (Gamecontroller.stategame != StateGame.GamePlay || isDie || !isCompletedAnim)
		{
			return;
		}
		timeDelayAttack = Mathf.Max(0, timeDelayAttack - Time.deltaTime);

		Movement();
		AttackEne();
	}

	/// <summary>
	/// Walks toward the hero until it is within distanceEnd; during special attack 2 it charges
	/// instead.
	/// </summary>
	private void Movement()
	{
		if (moveSpecialAtk2)
		{
			CheckMove();
			return;
		}
		if (isAttack)
		{
			return;
		}
		faceEne = Mapcontroller.instance.targetHero.position - transform.position;
		walk = faceEne.magnitude > distanceEnd;
		ri2d.velocity = walk ? faceEne.normalized * speedMove : Vector2.zero;
		anitor_anim.SetBool("Walk", walk);
		Flip();
	}

	/// <summary>
	/// The charge goes straight ahead until the stop ray meets the hero or a wall.
	/// </summary>
	private void CheckMove()
	{
		if (IsStopSpecialMove())
		{
			moveSpecialAtk2 = false;
			ri2d.velocity = Vector2.zero;
			boxAtk_circle.enabled = false;
			GetComponent<BoxCollider2D>().sharedMaterial = null;
		}
		else
		{
			ri2d.velocity = new Vector2(Mathf.Sign(transform.localScale.x) * speedMovespecial, 0);
		}
	}

	private bool IsStopSpecialMove()
	{
		rayStop = Physics2D.Raycast(rayStart.position, rayEnd.position - rayStart.position, Vector2.Distance(rayStart.position, rayEnd.position));
		return rayStop.collider != null;
	}

	/// <summary>
	/// In reach and rested, two normal attacks (1 or 2) come before a special one: 3 throws the
	/// hero away, 4 charges.
	/// </summary>
	private void AttackEne()
	{
		if (isAttack || timeDelayAttack > 0 || walk)
		{
			return;
		}
		isAttack = true;
		if (total_attackNormal < 2)
		{
			indexAttack = Random.Range(1, 3);
			total_attackNormal += 1;
		}
		else
		{
			indexAttack = Random.Range(3, 5);
			total_attackNormal = 0;
		}
		anitor_anim.SetInteger("IndexAttack", indexAttack);
	}

	private void FreezeAppear()
	{
		isCompletedAnim = false;
		ri2d.velocity = Vector2.zero;
		boxHit.enabled = false;
	}

	/// <summary>
	/// The appear clip has ended: the enemy starts to fight.
	/// </summary>
	public void EventAppear()
	{
		isCompletedAnim = true;
		boxHit.enabled = true;
	}

	/// <summary>
	/// The attack has ended: every attack box goes off and the next attack waits attackSpeed
	/// seconds.
	/// </summary>
	public void Reset_BackIdle()
	{
		isAttack = false;
		indexAttack = 0;
		anitor_anim.SetInteger("IndexAttack", 0);
		moveSpecialAtk2 = false;
		ri2d.velocity = Vector2.zero;
		boxAtk_normal1.enabled = false;
		boxAtk_normal2.enabled = false;
		boxAtk_thrownaway.enabled = false;
		boxAtk_circle.enabled = false;
		timeDelayAttack = attackSpeed;
	}

	/// <summary>
	/// Unity finds OnCollisionEnter2D and OnTriggerEnter2D by name and signature, so renaming
	/// either stops the engine from calling it.
	/// </summary>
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
	/// An attack box reaching the hero's body hits the hero; a hero attack takes the hit, less
	/// def_Ene, from this enemy's health.
	/// </summary>
	public void FunctionTrigger2d(Collider2D _other)
	{
		if (isDie || Gamecontroller.stategame != StateGame.GamePlay)
		{
			return;
		}
		if (_other.CompareTag("Hero"))
		{
			AttackHero(_other, TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage), boxAtk_normal1, boxAtk_normal2, boxAtk_thrownaway, boxAtk_circle);
			return;
		}
		if (!IsHeroHit(_other))
		{
			return;
		}
		currentHealth -= DamageFromHero(_other, def_Ene, pos_collision);
		gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, false);
		InssBloodCollision();
		if (currentHealth <= 0)
		{
			SetDieAllEnemySummon();
		}
		else
		{
			old_healthbar = currentHealth / totalHealth;
			Particle_collision(pos_collision);
		}
	}

	/// <summary>
	/// Dies where it stands: every box goes off, the body dissolves and the die clip ends in
	/// FalseObject.
	/// </summary>
	public override void SetDieAllEnemySummon()
	{
		if (isDie)
		{
			return;
		}
		isDie = true;
		currentHealth = 0;
		Reset_BackIdle();
		boxHit.enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;
		_shader_die.gameObject.SetActive(true);
		_shader_die.isRun = true;
		anitor_anim.SetTrigger("GoDie");
	}

	private void Particle_collision(Transform _pos)
	{
		ranType = Random.Range(0, 2);
		effectcollision = Instantiate(Resources.Load<GameObject>("particle_charcollision/particle_" + ranType), _pos.position, Quaternion.identity);
		gamecontrol._musicgameplay.Enemy_hitted();
	}

	/// <summary>
	/// Called by the die clip: the enemy goes, which counts it off in OnDisable.
	/// </summary>
	public void FalseObject()
	{
		gameObject.SetActive(false);
	}

	private void InssBloodCollision()
	{
		ranBlood = Random.Range(0, 2);
		posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
		bloodCollision = Instantiate(Resources.Load<GameObject>("enemy_die_blood/particle_" + ranBlood), posBlood, Quaternion.identity);
	}

	/// <summary>
	/// Public component references are assigned in the Inspector.
	/// </summary>
	public Rigidbody2D ri2d;

	public Animator anitor_anim;

	public MeshRenderer mesh;

	private Gamecontroller gamecontrol;

	public int typeAppear;

	private float distanceStart;

	private float distanceEnd;

	/// <summary>
	/// SerializeField exposes this private flag in the Inspector and saves it with the prefab, so
	/// renaming it drops the stored value.
	/// </summary>
	[SerializeField]
	private bool walk;

	public bool isAttack;

	private float speedMove;

	public float timeDelayAttack;

	public bool isCompletedAnim;

	public int indexAttack;

	private DataTableManager _datacontrol;

	public Transform pos_collision;

	public _2DC_ShaderLerpDemo _shader_die;

	private float damage_Ene;

	private float totalHealth;

	private float currentHealth;

	private float old_healthbar;

	private float def_Ene;

	[HideInInspector]
	public float attackSpeed;

	private float critical_rate;

	private float critical_damage;

	public Transform rayStart;

	public Transform rayEnd;

	private RaycastHit2D rayStop;

	[HideInInspector]
	public bool moveSpecialAtk2;

	[HideInInspector]
	public float speedMovespecial;

	public BoxCollider2D boxAtk_normal1;

	public BoxCollider2D boxAtk_normal2;

	public CircleCollider2D boxAtk_thrownaway;

	public CircleCollider2D boxAtk_circle;

	public PhysicsMaterial2D bouncingEne;

	public BoxCollider2D boxHit;

	private int typeSummon;

	private Vector2 faceEne;

	private int total_attackNormal;

	private GameObject effectcollision;

	private int ranType;

	private GameObject bloodCollision;

	private Vector2 posBlood;

	private int ranBlood;
}
