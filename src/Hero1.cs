using UnityEngine;
using Spine.Unity.Examples;
using Spine.Unity;
using UnityEngine.Events;

/// <summary>
/// Controls one hero in combat; it holds the stats, hit boxes and effect references, and receives
/// Unity's lifecycle and 2D physics messages.
/// </summary>
public class Hero1 : Herocontroller, ISkillbaseHero1
{
    public static Hero1 hero1;
    public SkeletonMecanim meanim_hero1;
    public bool comboattack { get; set; }
    public bool isAttack { get; set; }
    public bool isJump { get; set; }
    public int numberJump { get; set; }
    public bool isSkill { get; set; }
    public bool lockHit;
    private float timeLockHit;
    /// <summary>
    /// Stays serialized but is hidden from the Inspector, so its value is meant to be set from
    /// code.
    /// </summary>
    [HideInInspector]
    public int appear;           
    [HideInInspector]
    public int indexSkill;
    [HideInInspector]
    public int indexAttack;
    public Animator animtor_hero1;   
    public Rigidbody2D ri2d;
    public Transform posDoubleJump;
    public GameObject effectIdle;
    public GameObject effectFlash;
    public SkeletonGhost ghostHero;
    /// <summary>
    /// This field is private to code yet still saved by Unity and editable in the Inspector.
    /// </summary>
    [SerializeField]
    private bool isthrownFly;
    /// <summary>
    /// Hit boxes are kept separate for the normal, held-in-air and thrown states, so each state can
    /// carry its own reach.
    /// </summary>
    public BoxCollider2D box_attack_normal;
    public BoxCollider2D box_attack_holdfly;
    public BoxCollider2D box_attack_thrown;
    public BoxCollider2D box_skill2_normal;
    public BoxCollider2D box_skill2_holdfly;
    public BoxCollider2D box_skill4_normal;
    public BoxCollider2D box_skill4_holdfly;
    public BoxCollider2D box_skill4_thrown;    
    public UnityEvent onAttack;
    public bool isThrownaway { get; set; }
    public bool isFaraway { get; set; }
    public bool isDie { get; set; }
    public bool isDash { get; set; }
    /// <summary>
    /// These stats are hidden from the Inspector and are expected to be filled from code rather
    /// than set by hand.
    /// </summary>
    [HideInInspector]
    public float damage_Hero;
    [HideInInspector]
    public float hp_Hero;
    [HideInInspector]
    public float currenHp_hero;
    [HideInInspector]
    public float def_Hero;
    [HideInInspector]
    public float critrate_Hero;
    [HideInInspector]
    public float critdamage_Hero;
    [HideInInspector]
    public float atkspeed_Hero;
    [HideInInspector]
    public float movespeed_Hero;
    [HideInInspector]
    public float combatpower_Hero;
    [HideInInspector]
    public float exp_Hero;
    private int countComboAtkMax;
    [SerializeField]
    private int indexFlash;
    public float timeFlash;
    private float speedDash;
    private float reduceDamage;
    private float blockDamage;
    [HideInInspector]
    public Gamecontroller gamecontrol;
    private float damageDeal;
    [HideInInspector]
    public Mapcontroller mapcontrol;
    private int begin;
    private float timeAppear;
    public SkeletonMecanim allSkin;
    private Vector2 _dirDash;
    private float timeclick;
    private Vector2 direction;
    private GameObject bloodCollision;
    private Vector2 posBlood;
    private int ranBlood;
    private float pieceDamage;
    private float totalDamage;
    private float lifeSteal;
    private float damageSkill;
    private float damageSkill1;
    private float damageSkill2;
    private float damageSkill3;
    private float damageSkill4;
    private float damageSkill5;
    private float damageSkill6;
    private float numberHitSkill;
    private UnitParent textDisplay;
    private Vector2 crrPos;
    private float damageHit;
   
    /// <summary>
    /// Unity calls this each time the object is enabled, which can happen more than once, unlike
    /// Start.
    /// </summary>
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void LoadDataBase()
    {
    }

    public void SetSkinHero()
    {
    }

    public void Revive(bool setHealthBar)
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
    }

    void CheckTimeFlash()
    {
    }

    void Attack()
    {
    }

    void Jump()
    {
    }

    public void StopFlash(int typeStop)
    {
    }

    public void Flash()
    {
    }

    public void HeroMove()
    {
    }

    public void TypeEventDown(int _typeEvent)
    {
    }

    public void ResetComboAtk()
    {
    }

    public void TypeEventUp(int _typeEvent)
    {
    }

    /// <summary>
    /// Unity calls this only for non-trigger 2D contacts with this object's colliders.
    /// </summary>
    void OnCollisionExit2D(Collision2D other)
    {
    }

    void OnCollisionEnter2D(Collision2D other)
    {
    }

    /// <summary>
    /// This is public, so other code can also call it directly besides Unity's trigger message.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
    }

    public void HeroCollision(int typeCollision, Transform other, int direction)
    {
    }

    public void ResetJumpAttack()
    {
    }

    public void ResetThrownFar()
    {
    }

    public void ResetStandup()
    {
    }

    void InssBloodCollision()
    {
    }

    /// <summary>
    /// This always returns 0, whatever the damage type, the enemy's defence or the text position.
    /// </summary>
    public float MinusHpEne(string typeDamage, float def_Ene, Transform posShowText)
    {
        return 0f;
    }

    public void SetHpHero1(float damageEne)
    {
    }
}
