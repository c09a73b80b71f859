using System.Collections;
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
    /// Combo and control state the rig's animation events (SetkeyHero1) read and write.
    /// </summary>
    [HideInInspector]
    public int animPreatk;
    [HideInInspector]
    public bool confirmAtack, confirmJump, facingRight, isMove, jumpover, upBotY, dashAroundCount, isDashAtk, active;
    public AudioSource audioContinueAttack;
    /// <summary>
    /// Combo hit boxes 0 to 4 (5 is the one moved when facing left) and skill boxes 0 to 3, with
    /// their effects.
    /// </summary>
    public GameObject[] boxAttackCombo;
    public ParticleSystem[] Effect_Attack_Combo;
    public GameObject[] skillBoxs;
    public ParticleSystem[] Effect_Attack_Skill;
    /// <summary>
    /// The last lightning of skill 3, turned toward the stick.
    /// </summary>
    [HideInInspector]
    public GameObject Skill3Ins;
    public float jumpForce = 12f;
    /// <summary>
    /// The names the rig's events (SetkeyHero1) use for members above: the combo step, the dash,
    /// the body, the dash effect, the stick (for moving and aiming) and the skills' owner.
    /// </summary>
    public int attackCombo { get { return indexAttack; } set { indexAttack = value; } }
    public bool isdashBegin { get { return isDash; } set { isDash = value; } }
    public Rigidbody2D rb { get { return ri2d; } }
    public GameObject spriteFlash { get { return effectFlash; } }
    public FixedJoystick joystickMove { get { return joystick; } }
    public FixedJoystick joystickSkill { get { return joystick; } }
    public Hero1 skillController { get { return this; } }
   
    /// <summary>
    /// Unity calls this each time the object is enabled, which can happen more than once, unlike
    /// Start.
    /// </summary>
    void OnEnable()
    {
        hero1 = this;
        instance = this;
        Mapcontroller.instance.targetHero = transform;
    }

    void OnDisable()
    {
        ri2d.velocity = Vector2.zero;
    }

    /// <summary>
    /// Stats of the hero in use, from its save (level, stars and equipment already counted).
    /// </summary>
    void LoadDataBase()
    {
        gamecontrol = Gamecontroller.instance;
        mapcontrol = Mapcontroller.instance;
        _dataMain = DataController.instance;
        _dataIngame = DataTableManager.instance;
        _musiccontrol = gamecontrol._musicgameplay;
        indexHero = GameData.Instance.indexHero;
        SaveHero save = _dataMain.saveHero[indexHero];
        damage_Hero = (float)save.damageHero;
        hp_Hero = (float)save.hpHero;
        currenHp_hero = hp_Hero;
        def_Hero = (float)save.defHero;
        critrate_Hero = (float)save.critRateHero;
        critdamage_Hero = (float)save.critDamageHero;
        atkspeed_Hero = (float)save.attackSpeedHero;
        movespeed_Hero = (float)save.moveSpeedHero;
        combatpower_Hero = (float)save.combatPowerHero;
        exp_Hero = (float)save.currentExp;
        lifeSteal = (float)save.lifeStealHero;
        pieceDamage = (float)save.pieceArmorEnemy;
        reduceDamage = (float)save.decreaDamageEnemy;
        blockDamage = (float)save.blockDamage;
        countComboAtkMax = 5;
        speedDash = 18f;
    }

    public void SetSkinHero()
    {
        meanim_hero1.Skeleton.SetSkin("skin" + _dataMain.saveHero[indexHero].costumeSelect);
    }

    public void Revive(bool setHealthBar)
    {
        isDie = false;
        currenHp_hero = hp_Hero;
        isSkill = false;
        isDash = false;
        ResetComboAtk();
        ResetStandup();
        if (setHealthBar)
        {
            gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
        }
    }

    /// <summary>
    /// Joins the battle: stats, joystick, skill buttons and HP bar, then appears and the fight
    /// begins.
    /// </summary>
    void Start()
    {
        LoadDataBase();
        SetSkinHero();
        SetJoystick(gamecontrol._joystick);
        joystick.setPlayer(gameObject);
        gamecontrol.lstHero.Add(gameObject);
        gamecontrol.procam.AddCameraTarget(transform);
        SkillManager.instance.SetActiveHero(gameObject, indexHero);
        gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
        facingRight = true;
        ResetStandup();
        animtor_hero1.Play("Appear");
        gamecontrol.SetGamePlay();
    }

    void Update()
    {
        if (isDie || Gamecontroller.stategame != StateGame.GamePlay)
        {
            return;
        }
        CheckTimeFlash();
        if (lockHit)
        {
            timeLockHit -= Time.deltaTime;
            lockHit = timeLockHit > 0;
        }
        // Holding the attack button chains the combo; a pause ends it.
        timeclick += Time.deltaTime;
        if (comboattack && confirmAtack && !isAttack)
        {
            Attack();
        }
        else if (indexAttack > 0 && !isAttack && timeclick > 0.8f)
        {
            ResetComboAtk();
        }
    }

    void FixedUpdate()
    {
        if (!isDie && Gamecontroller.stategame == StateGame.GamePlay)
        {
            HeroMove();
        }
    }

    void CheckTimeFlash()
    {
        if (timeFlash > 0)
        {
            timeFlash -= Time.deltaTime;
        }
    }

    /// <summary>
    /// The next step of the combo (1 to countComboAtkMax), or the air attack while jumping.
    /// </summary>
    void Attack()
    {
        if (!confirmAtack || isSkill || isDash || isThrownaway)
        {
            return;
        }
        confirmAtack = false;
        isAttack = true;
        timeclick = 0;
        if (isJump)
        {
            jumpover = true;
            upBotY = true;
            ri2d.gravityScale = 0f;
            ri2d.velocity = Vector2.zero;
            animtor_hero1.Play("JumpAttack");
            return;
        }
        ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
        indexAttack = indexAttack % countComboAtkMax + 1;
        animtor_hero1.Play("Attack" + indexAttack);
    }

    /// <summary>
    /// Jumps, and once more in the air.
    /// </summary>
    void Jump()
    {
        if (!confirmJump || numberJump >= 2 || isSkill || isDash)
        {
            return;
        }
        numberJump += 1;
        isJump = true;
        ri2d.velocity = new Vector2(ri2d.velocity.x, jumpForce);
        animtor_hero1.Play(numberJump == 1 ? "Jump" : "DoubleJump");
    }

    /// <summary>
    /// Ends the dash (an animation event).
    /// </summary>
    public void StopFlash(int typeStop)
    {
        isDash = false;
        ri2d.gravityScale = 1f;
        ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
        effectFlash.SetActive(false);
        isMove = false;
        animtor_hero1.Play(isJump ? "Jump2" : "Idle");
    }

    /// <summary>
    /// Dashes ahead, once per cooldown.
    /// </summary>
    public void Flash()
    {
        if (timeFlash > 0 || isDash || isSkill)
        {
            return;
        }
        isDash = true;
        isDashAtk = false;
        timeFlash = 1.5f;
        gamecontrol.numberUseFlash += 1;
        effectFlash.SetActive(true);
        ri2d.gravityScale = 0f;
        ri2d.velocity = new Vector2((facingRight ? 1 : -1) * speedDash, 0f);
        animtor_hero1.Play("Dash");
    }

    /// <summary>
    /// Runs with the stick's sideways push and turns to face it; stands when it is let go.
    /// </summary>
    public void HeroMove()
    {
        if (isDash || isSkill || isThrownaway || (isAttack && !isJump))
        {
            return;
        }
        direction = joystick.Direction;
        if (Mathf.Abs(direction.x) > 0.1f)
        {
            facingRight = direction.x > 0;
            transform.localScale = new Vector3(facingRight ? 1 : -1, 1, 1);
            ri2d.velocity = new Vector2(direction.x * movespeed_Hero * controllerSpeedHero, ri2d.velocity.y);
            if (!isMove && !isJump)
            {
                isMove = true;
                animtor_hero1.Play("Run");
            }
        }
        else
        {
            ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
            if (isMove && !isJump)
            {
                isMove = false;
                animtor_hero1.Play("Idle");
            }
        }
    }

    /// <summary>
    /// A button pressed: 0 attack (held, it goes on), 1 jump, 2 dash, 3 and up the skills.
    /// </summary>
    public void TypeEventDown(int _typeEvent)
    {
        if (isDie || Gamecontroller.stategame != StateGame.GamePlay)
        {
            return;
        }
        switch (_typeEvent)
        {
            case 0:
                comboattack = true;
                Attack();
                break;
            case 1:
                Jump();
                break;
            case 2:
                Flash();
                break;
            default:
                Skill(_typeEvent - 3);
                break;
        }
    }

    /// <summary>
    /// Casts skill index (0-based) if it is unlocked and the hero is free.
    /// </summary>
    void Skill(int index)
    {
        SaveSkill.InfoSkill skill = _dataMain.saveSkill[indexHero].infoSaveSkill[index];
        if (!skill.unlock || isSkill || isDash || isThrownaway)
        {
            return;
        }
        isSkill = true;
        active = false;
        confirmAtack = false;
        indexSkill = index + 1;
        damageSkill = (float)(skill.Damage / 100 * (1 + _dataMain.saveHero[indexHero].skillDamageHero / 100));
        gamecontrol.numberUseSkill += 1;
        ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
        animtor_hero1.Play("Skill" + indexSkill);
    }

    public void ResetComboAtk()
    {
        indexAttack = 0;
        isAttack = false;
        confirmAtack = true;
        audioContinueAttack.Stop();
    }

    public void TypeEventUp(int _typeEvent)
    {
        if (_typeEvent == 0)
        {
            comboattack = false;
        }
    }

    /// <summary>
    /// Skill 1: the hero slides ahead with skill box 0 open.
    /// </summary>
    public void playSkill1()
    {
        skillBoxs[0].GetComponent<BoxCollider2D>().enabled = true;
        ri2d.velocity = new Vector2((facingRight ? 1 : -1) * speedDash, 0f);
        Invoke("EndSkill1", 0.3f);
    }

    void EndSkill1()
    {
        skillBoxs[0].GetComponent<BoxCollider2D>().enabled = false;
        ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
    }

    /// <summary>
    /// Skill 3: a lightning bolt ahead of the hero (skill box 3's place) that strikes for a moment.
    /// </summary>
    public void Skill3()
    {
        Skill3Ins = skillBoxs[3];
        Skill3Ins.GetComponent<BoxCollider2D>().enabled = true;
        Effect_Attack_Skill[2].Play();
        Invoke("EndSkill3", 0.4f);
    }

    void EndSkill3()
    {
        Skill3Ins.GetComponent<BoxCollider2D>().enabled = false;
    }

    public void ChangingAnimation(int typeAnim)
    {
        animtor_hero1.Play(new[] { "Idle", "Run", "Jump", "Standup" }[typeAnim]);
    }

    /// <summary>
    /// Run by the die animation's last event: the revive popup follows.
    /// </summary>
    public IEnumerator isDead()
    {
        yield return new WaitForSeconds(0.5f);
        gamecontrol.HeroDie();
    }

    /// <summary>
    /// Tutorial steps 4 (double jump) and 5 (jump attack) end when the hero does them.
    /// </summary>
    public void TutorialDoubleJump()
    {
        EndTutorial(4);
    }

    public void TutorialAttackJump()
    {
        EndTutorial(5);
    }

    void EndTutorial(int step)
    {
        TutorialIngame tuto = TutorialIngame.instance;
        if (tuto != null && step < tuto.allStepTutorial.Count && tuto.allStepTutorial[step].activeSelf)
        {
            tuto.EndStepTutorial(step);
        }
    }

    /// <summary>
    /// Unity calls this only for non-trigger 2D contacts with this object's colliders.
    /// </summary>
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Ground") && !isJump)
        {
            isJump = true;
            numberJump = 1;
        }
    }

    /// <summary>
    /// Landing on the ground ends a jump; running into an enemy while dashing is a dash attack.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Ground"))
        {
            HeroCollision(0, other.transform, 0);
        }
        else if (isDash && !isDashAtk && other.gameObject.CompareTag("Enemy"))
        {
            isDashAtk = true;
            gamecontrol.numberUseFlashattack += 1;
        }
    }

    /// <summary>
    /// This is public, so other code can also call it directly besides Unity's trigger message.
    /// One of the hero's boxes reached an enemy: blood where it was hit.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (IsEnemy(other))
        {
            posBlood = other.transform.position;
            InssBloodCollision();
        }
    }

    /// <summary>
    /// typeCollision 0: landed on the ground; 1: knocked back by a hit from an enemy at other,
    /// direction the side (-1 left, 1 right) it pushes to; 2: thrown away that way.
    /// </summary>
    public void HeroCollision(int typeCollision, Transform other, int direction)
    {
        if (isDie)
        {
            return;
        }
        switch (typeCollision)
        {
            case 0:
                if (isJump && ri2d.velocity.y <= 0)
                {
                    numberJump = 0;
                    isJump = false;
                    jumpover = false;
                    upBotY = false;
                    ri2d.gravityScale = 1f;
                    _musiccontrol.Hero1_land();
                    if (!isDash && !isSkill && !isThrownaway)
                    {
                        ResetComboAtk();
                        ChangingAnimation(isMove ? 1 : 0);
                    }
                }
                break;
            case 1:
                ri2d.velocity = new Vector2(direction * 4f, ri2d.velocity.y);
                break;
            case 2:
                isThrownaway = true;
                isFaraway = true;
                ri2d.velocity = new Vector2(direction * 8f, 6f);
                GetComponentInChildren<SetkeyHero1>().SetThrownAway();
                break;
        }
    }

    public void ResetJumpAttack()
    {
        jumpover = false;
        upBotY = false;
        ri2d.gravityScale = 1f;
        isAttack = false;
        confirmAtack = true;
    }

    public void ResetThrownFar()
    {
        isThrownaway = false;
        isFaraway = false;
    }

    /// <summary>
    /// Back on its feet: every control answers again.
    /// </summary>
    public void ResetStandup()
    {
        isThrownaway = false;
        isFaraway = false;
        confirmAtack = true;
        confirmJump = true;
        active = true;
        animPreatk = 0;
        animtor_hero1.Play("Idle");
    }

    /// <summary>
    /// One of the pooled blood effects at posBlood.
    /// </summary>
    void InssBloodCollision()
    {
        ranBlood = Random.Range(0, ObjectPoolerManager.Instance.unitPooler.Length);
        ObjectPoolerManager.Instance.SpawnUnit(ranBlood, posBlood);
    }

    /// <summary>
    /// The damage an enemy with defence def_Ene takes from this hero's collider typeDamage (its
    /// name; the skill's share when it has "Skill"), see DamageToEnemy. Each hit counts in the
    /// combo and heals by the life steal.
    /// </summary>
    public float MinusHpEne(string typeDamage, float def_Ene, Transform posShowText)
    {
        damageDeal = DamageToEnemy(typeDamage.Contains("Skill") ? damage_Hero * damageSkill : damage_Hero, def_Ene, pieceDamage, critrate_Hero, critdamage_Hero, posShowText);
        totalDamage += damageDeal;
        if (lifeSteal > 0)
        {
            currenHp_hero = Mathf.Min(hp_Hero, currenHp_hero + damageDeal * lifeSteal / 100f);
            gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
        }
        gamecontrol.ComHit();
        _musiccontrol.Enemy_hitted();
        return damageDeal;
    }

    /// <summary>
    /// An enemy's hit: lessened by the damage reduction, sometimes blocked by 30%, less the
    /// defence (at least 1); a short guard follows. At 0 HP the hero dies.
    /// </summary>
    public void SetHpHero1(float damageEne)
    {
        if (isDie || lockHit)
        {
            return;
        }
        damageHit = damageEne * (1 - reduceDamage / 100f);
        if (Random.Range(0f, 100f) < blockDamage)
        {
            damageHit *= 0.7f;
        }
        damageHit = Mathf.Max(damageHit - def_Hero, 1f);
        currenHp_hero = Mathf.Max(currenHp_hero - damageHit, 0f);
        gamecontrol.totalHitHero += 1;
        lockHit = true;
        timeLockHit = 0.3f;
        gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
        posBlood = transform.position;
        InssBloodCollision();
        if (currenHp_hero <= 0)
        {
            isDie = true;
            ri2d.velocity = Vector2.zero;
            animtor_hero1.Play("Die");
        }
        else if (!isAttack && !isSkill && !isDash && !isJump)
        {
            animtor_hero1.Play("Hurt");
        }
    }
}
