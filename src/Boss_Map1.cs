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
	}

	private void OnEnable()
	{
	}

	public override void LoadBaseDataBoss(int _typeBoss, int _levelBoss)
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// Unity calls Update once per frame even when the body is empty, so the method still costs a
	/// call each frame while it is declared.
	/// </summary>
	private void Update()
	{
	}

	public void SetAttack()
	{
	}

	public void Appear()
	{
	}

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

	private void Particle_collision(Transform _pos)
	{
	}

	private void InssBloodCollision()
	{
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

	private bool isDie;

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
