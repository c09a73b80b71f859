using UnityEngine;

public class Enemy6 : UnitParent
{
	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Override of the UnitParent hook; the signature must match the base declaration.
	/// </summary>
	public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
	{
	}

	public void Movement()
	{
	}

	public void AttackEne()
	{
	}

	public void Reset_BackIdle()
	{
	}

	/// <summary>
	/// Unity calls OnCollisionEnter2D and OnTriggerEnter2D by name and signature, so renaming
	/// either breaks collision handling.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other)
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
	}

	public void ExceptBlood(Collider2D _other, int _typeHero)
	{
	}

	public void FunctionTrigger2d(Collider2D _other)
	{
	}

	private void InssBloodCollision()
	{
	}

	private void Particle_collision(Transform _pos)
	{
	}

	public void ResetStandup()
	{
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

	private bool isDie;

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
