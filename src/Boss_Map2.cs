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
	/// Unity invokes Update every frame even with an empty body, so it keeps a per-frame call while
	/// declared.
	/// </summary>
	private void Update()
	{
	}

	public void SetAttack()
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

	private void Particle_collision(Vector2 _pos)
	{
	}

	private void InssBloodCollision()
	{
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

	private bool isDie;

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

	private Vector2 effectBloos;

	private GameObject effectcollision;

	private int ranType;

	private GameObject bloodCollision;

	private Vector2 posBlood;

	private int ranBlood;
}
