using UnityEngine;

public class Enemy6 : UnitParent
{
	private void OnEnable()
	{
		timeDelayAttack = 0;
	}

	private void OnDisable()
	{
		// Only a dead enemy is counted off and pays its reward when it goes.
		if (isDie)
		{
			gamecontrol.EneDie(this);
		}
	}

	private void Start()
	{
		boxAttack1.enabled = false;
		boxAttack2.enabled = false;
	}

	private void Update()
	{
		if (Gamecontroller.stategame != StateGame.GamePlay || isDie)
		{
			return;
		}
		timeDelayAttack = Mathf.Max(0, timeDelayAttack - Time.deltaTime);

		Movement();
		AttackEne();
	}

	/// <summary>
	/// Override of the UnitParent hook; the signature must match the base declaration.
	/// </summary>
	public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
	{
		gamecontrol = Gamecontroller.instance;
		_datacontrol = DataTableManager.instance;
		_datacontrol.LoadDataEnemy(_typeEne, _levelEne, ref damage_Ene, ref def_Ene, ref totalHealth, ref attackSpeed,
			ref critical_rate, ref critical_damage, ref speedMove);
		distanceStart = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		if (_isMiniboss)
		{
			damage_Ene *= _datacontrol.Target_miniboss.x;
			def_Ene *= _datacontrol.Target_miniboss.x;
			speedMove *= _datacontrol.Target_miniboss.x;
			totalHealth *= _datacontrol.Target_miniboss.x;
		}
		// The run attack goes at two and a half times the walk.
		speedRunAtk = speedMove * 2.5f;
		typeSummon = _typeSummon;
		currentHealth = totalHealth;
		old_healthbar = 1;
		isDie = false;
		isAttack = false;
		indexAttack = 0;
	}

	/// <summary>
	/// Walks toward the hero until within distanceStart; a run attack keeps its line for one
	/// second and then ends.
	/// </summary>
	public void Movement()
	{
		if (isAttack)
		{
			if (indexAttack == 1)
			{
				ri2d.velocity = faceEne * speedRunAtk;
				timeDelayRun += Time.deltaTime;
				if (timeDelayRun >= 1f)
				{
					Reset_BackIdle();
				}
			}
			return;
		}
		Vector2 toHero = Mapcontroller.instance.targetHero.position - transform.position;
		isMove = toHero.magnitude > distanceStart;
		ri2d.velocity = isMove ? toHero.normalized * speedMove : Vector2.zero;
		MoveAnim = isMove ? 1 : 0;
		anitor_anim.SetInteger("MoveAnim", MoveAnim);
		Flip();
	}

	/// <summary>
	/// Rested, it slams the hero in reach (attack 2, circle box) or runs at a hero within
	/// distanceEnd (attack 1, polygon box on for the whole run).
	/// </summary>
	public void AttackEne()
	{
		if (isAttack || timeDelayAttack > 0)
		{
			return;
		}
		Vector2 toHero = Mapcontroller.instance.targetHero.position - transform.position;
		if (!isMove)
		{
			indexAttack = 2;
			boxAttack2.enabled = true;
			ri2d.velocity = Vector2.zero;
		}
		else if (toHero.magnitude <= distanceEnd)
		{
			indexAttack = 1;
			faceEne = new Vector2(Mathf.Sign(toHero.x), 0);
			timeDelayRun = 0;
			boxAttack1.enabled = true;
			gamecontrol._musicgameplay.Ene6_AtkSpecial();
		}
		else
		{
			return;
		}
		isAttack = true;
		anitor_anim.SetInteger("IndexAttack", indexAttack);
	}

	/// <summary>
	/// The attack has ended (clip event, or the run's second): the boxes go off and the next attack
	/// waits attackSpeed seconds.
	/// </summary>
	public void Reset_BackIdle()
	{
		isAttack = false;
		indexAttack = 0;
		anitor_anim.SetInteger("IndexAttack", 0);
		ri2d.velocity = Vector2.zero;
		boxAttack1.enabled = false;
		boxAttack2.enabled = false;
		timeDelayAttack = attackSpeed;
	}

	/// <summary>
	/// Unity calls OnCollisionEnter2D and OnTriggerEnter2D by name and signature, so renaming
	/// either breaks collision handling.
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
			if (AttackHero(_other, TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage), boxAttack1, boxAttack2))
			{
				gamecontrol._musicgameplay.Ene6_AtkNormal();
			}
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
			isDie = true;
			Reset_BackIdle();
			boxHit.enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;
			anitor_anim.SetTrigger("GoDie");
		}
		else
		{
			old_healthbar = currentHealth / totalHealth;
			Particle_collision(pos_collision);
		}
	}

	private void InssBloodCollision()
	{
		ranBlood = Random.Range(0, 2);
		posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
		bloodCollision = Instantiate(Resources.Load<GameObject>("enemy_die_blood/particle_" + ranBlood), posBlood, Quaternion.identity);
	}

	private void Particle_collision(Transform _pos)
	{
		ranType = Random.Range(0, 2);
		effectcollision = Instantiate(Resources.Load<GameObject>("particle_charcollision/particle_" + ranType), _pos.position, Quaternion.identity);
		gamecontrol._musicgameplay.Enemy_hitted();
	}

	/// <summary>
	/// Called at the end of the die clip: the enemy vanishes, which counts it off in OnDisable.
	/// </summary>
	public void ResetStandup()
	{
		if (isDie)
		{
			Instantiate(Resources.Load<GameObject>("Enemy/AppearEffect"), transform.position, Quaternion.identity).GetComponent<UnitParent>().ApearEffect1(1);
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Public component references are assigned in the Inspector.
	/// </summary>
	public Rigidbody2D ri2d;

	public Animator anitor_anim;

	private Gamecontroller gamecontrol;

	[HideInInspector]
	public int typeAppear;

	public MeshRenderer mesh;

	private float distanceStart;

	/// <summary>
	/// SerializeField keeps this private distance editable and saved per prefab; renaming it loses
	/// the stored value.
	/// </summary>
	[SerializeField]
	private float distanceEnd;

	[HideInInspector]
	public bool isAttack;

	[HideInInspector]
	public bool isMove;

	[HideInInspector]
	public float timeDelayAttack;

	[HideInInspector]
	public float timeDelayMove;

	private int typeSummon;

	private DataTableManager _datacontrol;

	private float totalHealth;

	private float currentHealth;

	private float old_healthbar;

	private float speedMove;

	private float damage_Ene;

	private float def_Ene;

	[HideInInspector]
	public float attackSpeed;

	private float critical_rate;

	private float critical_damage;

	[HideInInspector]
	public int indexAttack;

	public Transform pos_collision;

	private bool isThrown;

	private bool isFaraway;

	public BoxCollider2D boxHit;

	[HideInInspector]
	public bool standUpHit;

	public PolygonCollider2D boxAttack1;

	public CircleCollider2D boxAttack2;

	private Vector2 faceEne;

	private float timeDelayRun;

	[HideInInspector]
	public int typeMove;

	[HideInInspector]
	public bool isMoveAI;

	[HideInInspector]
	public float timeMoveAI;

	private int ranDirection;

	[HideInInspector]
	public float speedRunAtk;

	private int ranHit;

	private GameObject bloodCollision;

	private Vector2 posBlood;

	private int ranBlood;

	private GameObject effectcollision;

	private int ranType;
}
