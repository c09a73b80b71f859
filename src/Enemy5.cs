using UnityEngine;

public class Enemy5 : UnitParent
{
	private void OnDisable()
	{
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// Override of the UnitParent hook; keep this exact signature or the base call will not reach
	/// it.
	/// </summary>
	public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
	{
	}

	private void AppearEnemy(int typeAppear)
	{
	}

	private void Update()
	{
	}

	private void Movement()
	{
	}

	private void CheckMove()
	{
	}

	private bool IsStopSpecialMove()
	{
		return default(bool);
	}

	private void AttackEne()
	{
	}

	private void FreezeAppear()
	{
	}

	public void EventAppear()
	{
	}

	public void Reset_BackIdle()
	{
	}

	/// <summary>
	/// Unity finds OnCollisionEnter2D and OnTriggerEnter2D by name and signature, so renaming
	/// either stops the engine from calling it.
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

	public override void SetDieAllEnemySummon()
	{
	}

	private void Particle_collision(Transform _pos)
	{
	}

	public void FalseObject()
	{
	}

	private void InssBloodCollision()
	{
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

	private bool isDie;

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
