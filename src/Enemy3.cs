/*
 * An enemy that patrols within 1.5 units of its spawn point, turns toward the hero when it comes
 * close, attacks on random rolls, takes the hero's hits and dissolves when it dies. Its two
 * Animators are reset together, but only currentAnim gets the per-frame parameters. Update handles
 * death and pause each frame and calls Movement once a second while statusEnemy is 0. Movement
 * calls AttackEne, which sets indexAttack and statusEnemy, and Reset_BackIdle puts them back to
 * idle. ResetStandup, run from OnEnable, schedules that reset; FalseObject clears the state and
 * disables the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy3 : UnitParent
{
    /// <summary>
    /// OnEnable overwrites this on every enable, so with several Enemy3 active it holds the one
    /// enabled most recently.
    /// </summary>
    public static Enemy3 instance;
    public Animator anim1, anim2;
    [HideInInspector]
    public Animator currentAnim;
    public Rigidbody2D ri2d;
    /// <summary>
    /// 0 is the patrol and chase state and 1 the attacking state. AttackEne sets it to 1 on an
    /// attack roll; a roll of 1, Reset_BackIdle and FalseObject set it back to 0.
    /// </summary>
    private int statusEnemy;
    DataTableManager _datacontrol;
    private Gamecontroller gamecontrol;
    public _2DC_ShaderLerpDemo _shader_die, _shader_die2;
    private float totalHealth, currentHealth;
    /// <summary>
    /// The fraction of health left after the last hit, where 1 is full. It is the start fill of
    /// both dissolve shaders.
    /// </summary>
    private float old_healthbar = 1;
    private float speedMove;
    private float damage_Ene, def_Ene;
    [HideInInspector]
    public float attackSpeed;
    private float critical_rate, critical_damage;
    public int typeAppear = 0;
    private float distanceStart = 0.5f;
    /// <summary>
    /// The aggro radius: the hero counts as in range at 3 units or less.
    /// </summary>
    private float distanceEnd = 3f;
    [HideInInspector]
    public bool isAttack = false;
    [SerializeField]
    private bool isMove = true;
    [HideInInspector]
    public int indexAttack = -1;
    [HideInInspector]
    public float timeDelayAttack;
    private bool isCompletedAttack = false;
    private bool isThrown = false, isFaraway = false;
    public Transform pos_collision;
    private int crrTypeEne, crrLevelEne;
    private bool crrIsMiniboss;
    public BoxCollider2D status1_box1, status1_box2, status2_box;
    private int typeSummon;
    private Vector2 faceEne;
    [HideInInspector]
    public bool isMoveAI = false;
    /// <summary>
    /// 1 moves right with a positive scale x; 0 moves left with a negative scale x.
    /// </summary>
    int ranDirection;
    [HideInInspector]
    public int total_attackNormal = 0;
    private GameObject effectcollision;
    private int ranType;
    private GameObject bloodCollision;
    private Vector2 posBlood;
    private int ranBlood;
    private GameObject aggroHero;
    private Vector2 localScale;
    /// <summary>
    /// The centre of the patrol band. Movement clamps x to 1.5 units on either side of it.
    /// </summary>
    private Vector2 posSpawn;
    /// <summary>
    /// Runs on every reuse from the pool.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        // ResetStandup reads currentAnim and speedMove; speedMove is only set by LoadBaseDataEnemy3,
        // so on the first enable, before any load, it still holds its default.
        currentAnim = anim1;
        ResetStandup();
    }
    /// <summary>
    /// The damage source depends on the kind of unit: summons and normal enemies read effchar rows
    /// 10 and 11, and a miniboss reads the miniboss table. _levelEne indexes every table, so it
    /// must be a valid level for all of them.
    /// </summary>
    public override void LoadBaseDataEnemy3(int _typeEne, int _levelEne, bool _isMiniboss, int _statusEne3, int _typeSummon)
    {
        if (!gamecontrol)
            gamecontrol = Gamecontroller.instance;
        if (!_datacontrol)
            _datacontrol = DataTableManager.instance;
        typeSummon = _typeSummon;
        isMove = true;
        crrTypeEne = _typeEne;
        crrLevelEne = _levelEne;
        crrIsMiniboss = _isMiniboss;
        // Each spawn patrols around where it is spawned, a pooled enemy too.
        posSpawn = transform.position;

        // This is checked before _isMiniboss, so a summon flagged as a miniboss still gets the
        // summon tag and the normal stat rows.
        if (typeSummon > -1)
        {
            gameObject.tag = "Enemy_summon";
            damage_Ene = _datacontrol.effchar[10].value[_levelEne];
            def_Ene = _datacontrol.effchar[11].value[_levelEne];
        }
        else
        {
            // แยกความเป็น miniboss กับ normal
            if (_isMiniboss)
            {
                gameObject.tag = "Miniboss";
                // Miniboss damage and defense come from the miniboss table's row for this type and
                // level (the same number of levels per type).
                damage_Ene = (float)MinibossController.dataMiniBoss[_typeEne * (MinibossController.dataMiniBoss.Count / 8) + _levelEne].Damage;
                def_Ene = (float)MinibossController.dataMiniBoss[_typeEne * (MinibossController.dataMiniBoss.Count / 8) + _levelEne].Def;
            }
            else
            {
                gameObject.tag = "Enemy";
                damage_Ene = _datacontrol.effchar[10].value[_levelEne];
                def_Ene = _datacontrol.effchar[11].value[_levelEne];
            }
        }
        // balEne rows 8 to 11 give the move speed, attack speed, critical rate and critical damage
        // for this level.
        speedMove = _datacontrol.balEne[8].value[_levelEne];
        attackSpeed = _datacontrol.balEne[9].value[_levelEne];
        critical_rate = _datacontrol.balEne[10].value[_levelEne];
        critical_damage = _datacontrol.balEne[11].value[_levelEne];
        // totalHealth is a random value between the min and max tables, and the enemy starts with
        // all of it.
        totalHealth = Random.Range(_datacontrol.healthEne3_Min.value[_levelEne], _datacontrol.healthEne3_Max.value[_levelEne]);
        currentHealth = totalHealth;
        anim1.speed = anim2.speed = GetAnimSpeed();
        ri2d.gravityScale = GetGravityScale();
        anim1.SetBool("isStandup", false);
        anim1.SetBool("isHit", false);
        anim1.SetBool("isDie", false);
        // Restarts the appear clip from time 0 on layer 0, even if that clip is already playing.
        anim1.Play("isAppear", 0, 0);

        anim2.SetBool("isStandup", false);
        anim2.SetBool("isHit", false);
        anim2.SetBool("isDie", false);
        anim2.Play("isAppear", 0, 0);
        currentAnim = anim1;
    }
    void Start()
    {
    }
    void Update()
    {
        if (Gamecontroller.instance)
        {
            faceEne = currentAnim.transform.localScale;

            // isDie makes this branch run once per life. Only ResetStandup clears it, on the next
            // enable.
            if (currentHealth <= 0 && !isDie)
            {
                isDie = true;
                // Counted off its wave with its reward at once; the die clip hides the body.
                gamecontrol.EneDie(this);
                isMove = false;
                ri2d.Sleep();
                currentAnim.SetBool("isDie", true);
                _shader_die.gameObject.SetActive(true);
                _shader_die2.gameObject.SetActive(true);

                //งานที่จะให้Enemyทำเมื่อตาย //
                SetItemEne(Random.Range(1, 80), true);
                SetItemEne(Random.Range(1, 100), false);
                SetItemEne(Random.Range(1, 800), false);
                return;
            }
            else if (!isDie && Gamecontroller.stategame == StateGame.GamePlay) // กรณีอยู่ในสถานะMainGame
            {
                isMove = true;
            }
            else
            {
                // In any state other than gameplay, and after death, the body sleeps and no AI
                // runs this frame.
                isMove = false;
                ri2d.Sleep();
                return;
            }
            // The hero within distanceEnd draws its aggro and its attacks. While it patrols
            // (status 0) it decides again every second; an attack decides again when its clip ends.
            isAggro = isAttack = Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) <= distanceEnd;
            if (statusEnemy == 0)
            {
                // At 60 fps, for example, about 60 frames pass between Movement calls.
                timeDelayAttack -= Time.deltaTime;
                if (timeDelayAttack <= 0)
                {
                    timeDelayAttack = 1;
                    Movement();
                }
            }
            else
                ri2d.velocity = Vector2.zero;
            // The target is picked again unless it is already the hero in play (the one the enemies
            // chase). Once that hero is chosen, the method returns early.
            if (isAggro)
            {
                if (Mapcontroller.instance) // กรณีอยู่ในสถานะMainGame
                {
                    if (!aggroHero)
                        aggroHero = Mapcontroller.instance.targetHero.gameObject;
                    else if (aggroHero != Mapcontroller.instance.targetHero.gameObject)
                        aggroHero = Mapcontroller.instance.targetHero.gameObject;
                    else
                        return;

                }
            }
        }
    }
    /// <summary>
    /// Update calls this only while statusEnemy is 0, so case 1 runs only when another caller
    /// reaches it.
    /// </summary>
    public void Movement()
    {
        switch (statusEnemy)
        {
            case 0:
                // A new random direction is picked at each decision only while no attack is
                // chosen. Aggro can override it further down.
                if (indexAttack < 0)
                {
                    ranDirection = Random.Range(0, 2);
                    currentAnim.SetInteger("PushAway", 0);
                }

                currentAnim.enabled = false;
                currentAnim.enabled = true;

                status1_box1.enabled = true;
                status1_box2.enabled = true;
                status2_box.enabled = false;
                // The spot where hit particles appear: half a unit left of the first sword box.
                pos_collision.position = new Vector2(status1_box1.transform.position.x - 0.5f, status1_box1.transform.position.y);

                // A boss stands still, with playermove at 0, and only attacks. It never sets a
                // velocity here.
                if (boss)
                {
                    currentAnim.SetFloat("playermove", 0);
                    if (isAttack)
                    {
                        if (isAggro)
                        {
                            if (indexAttack < 0)
                                AttackEne();
                        }
                    }
                }
                else
                {
                    currentAnim.SetFloat("playermove", 1);
                    currentAnim.SetBool("isMove", isMove);
                    if (isAttack)
                    {
                        if (isAggro)
                        {
                            if (indexAttack < 0)
                                AttackEne();
                        }
                    }
                    // With aggro it turns toward the hero it picked.
                    if (isAggro && aggroHero)
                        ranDirection = aggroHero.transform.position.x > transform.position.x ? 1 : 0;
                    if (ranDirection == 1)
                    {
                        // Patrol uses half of speedMove; a speedMove of 2 moves it 1 unit per
                        // second.
                        ri2d.velocity = new Vector2(speedMove * 0.5f, 0);
                        localScale = currentAnim.transform.localScale;
                        localScale.x = Mathf.Abs(localScale.x);
                        // For example, a spawn x of 10 keeps the position within 8.5 to 11.5. Only
                        // the position is clamped, so the velocity keeps pushing at the edge until
                        // the next decision.
                        transform.position = new Vector2(Mathf.Clamp(transform.position.x, posSpawn.x - 1.5f, posSpawn.x + 1.5f), transform.position.y);

                        currentAnim.transform.localScale = localScale;
                    }
                    else if (ranDirection == 0)
                    {
                        ri2d.velocity = new Vector2(-(speedMove * 0.5f), 0);
                        localScale = currentAnim.transform.localScale;
                        localScale.x = -(Mathf.Abs(localScale.x));
                        transform.position = new Vector2(Mathf.Clamp(transform.position.x, posSpawn.x - 1.5f, posSpawn.x + 1.5f), transform.position.y);
                        currentAnim.transform.localScale = localScale;
                    }
                }
                break;
            // Swaps to the attack hit box and stops the horizontal motion, keeping any vertical
            // speed.
            case 1:
                currentAnim.enabled = false;
                currentAnim.enabled = true;

                status1_box1.enabled = false;
                status1_box2.enabled = false;
                status2_box.enabled = true;
                ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
                if (indexAttack > -1)
                {
                    AttackEne();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// For example, a roll of 4 on a normal unit sets PushAway to 4 and statusEnemy to 1, and adds
    /// one to total_attackNormal. A roll of 1 goes back to patrol.
    /// </summary>
    public void AttackEne()
    {
        // Random.Range(1, 7) gives a value from 1 to 6. A miniboss has no attack 6, so 6 counts
        // as its roll of 1.
        indexAttack = Random.Range(1, 7);

        if (crrIsMiniboss)
        {
            // For a miniboss, rolls 2, 3 and 5 reset the count and 4 adds one. Rolls 1 and 6
            // attack nothing.
            switch (indexAttack)
            {
                case 1:
                default:
                    total_attackNormal = 0;
                    statusEnemy = 0;
                    indexAttack = -1;
                    break;
                case 2:
                    currentAnim.SetInteger("PushAway", indexAttack);
                    statusEnemy = 1;
                    timeDelayAttack = 1;
                    total_attackNormal = 0;
                    break;
                case 3:
                    currentAnim.SetInteger("PushAway", indexAttack);
                    statusEnemy = 1;
                    timeDelayAttack = 1;
                    total_attackNormal = 0;
                    break;
                case 4:
                    currentAnim.SetInteger("PushAway", indexAttack);
                    statusEnemy = 1;
                    timeDelayAttack = 1;
                    total_attackNormal += 1;
                    break;
                case 5:
                    currentAnim.SetInteger("PushAway", indexAttack);
                    statusEnemy = 1;
                    timeDelayAttack = 1;
                    total_attackNormal = 0;
                    break;
            }
        }
        else
        {
            //แยกความเป็นชนิดปกติ กับ ลูกบอล
            switch (typeSummon)
            {
                case -1: // ยูนิตธรรมดา
                    switch (indexAttack)
                    {
                        case 1:
                            total_attackNormal = 0;
                            statusEnemy = 0;
                            indexAttack = -1;
                            break;
                        default:
                            currentAnim.SetInteger("PushAway", indexAttack);
                            statusEnemy = 1;
                            timeDelayAttack = 1;
                            total_attackNormal += 1;
                            break;
                    }
                    break;
                case 4: // สิ่งเดียวกันกับ กรณี-1 แต่เอาไว้ต่างกัน เพราะค่าที่ใส่ตัวQuest จะใช้ typeSummon+1
                    switch (indexAttack)
                    {
                        case 1:
                            total_attackNormal = 0;
                            statusEnemy = 0;
                            indexAttack = -1;
                            break;
                        default:
                            currentAnim.SetInteger("PushAway", indexAttack);
                            statusEnemy = 1;
                            timeDelayAttack = 1;
                            total_attackNormal += 1;
                            break;
                    }
                    break;
                default:
                    switch (indexAttack)
                    {
                        case 1:
                            total_attackNormal = 0;
                            statusEnemy = 0;
                            indexAttack = -1;
                            break;
                        default:
                            currentAnim.SetInteger("PushAway", indexAttack);
                            total_attackNormal = 0;
                            statusEnemy = 1;
                            timeDelayAttack = 1;
                            break;
                    }
                    break;
            }
        }
        // Every roll ends here, whether or not it started an attack.
        isCompletedAttack = false;
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        // Hitting the stage block or the barrier turns it left until the next decision rolls again
        // or aims at the hero.
        if (other.gameObject.name == "StageBlockTilemap" || other.gameObject.name == "BarrierTilemap")
        {
            ranDirection = 0;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // This early return also skips the Credit_slave check below.
        if (Gamecontroller.stategame != StateGame.GamePlay || isDie)
            return;

        if (other)
        {
            ExceptBlood(other, 1);
            // Its sword boxes reaching the hero's body hit the hero.
            if (AttackHero(other, TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage), status1_box1, status1_box2, status2_box))
                return;
            if (IsHeroHit(other))
            {
                // The hero's hit, less this enemy's defence, is taken from its health.
                currentHealth -= DamageFromHero(other, def_Ene, pos_collision);
                gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, false);
                // For example, 30 health left of 120 gives 0.25 as the dissolve start.
                old_healthbar = currentHealth / totalHealth;
                // At 0 or below the shaders are left alone here; Update's death branch shows them
                // on the next frame.
                if (old_healthbar > 0)
                {
                    _shader_die._fillAmountStart = old_healthbar;
                    _shader_die2._fillAmountStart = old_healthbar;
                    _shader_die.gameObject.SetActive(true);
                    _shader_die2.gameObject.SetActive(true);
                }

                gamecontrol._musicgameplay.Enemy_hitted();
                Particle_collision(pos_collision);
            }
            else if (other.gameObject.tag.Equals("Extinguisher"))
            {
                // Only the horizontal gap counts. At 1 unit or less it turns left; above 1 and up
                // to 2.5 it turns right; beyond that nothing changes.
                float _pos = Mathf.Abs(transform.position.x - other.transform.position.x);

                if (_pos >= 0 && _pos <= 1f)
                {
                    ranDirection = 0;
                    isThrown = false;
                    isFaraway = true;
                }
                else if (_pos > 1f && _pos <= 2.5f)
                {
                    ranDirection = 1;
                    isThrown = true;
                    isFaraway = false;
                }
            }
        }
        // The dissolve plays and health drops to 0, so the next Update also runs the death branch,
        // with EneDie and the drops.
        if (other.gameObject.tag == "Credit_slave")
        {
            SetDieAllEnemySummon();

            currentHealth = 0;
        }
    }
    public void ExceptBlood(Collider2D _other, int _typeHero)
    {
    }
    /// <summary>
    /// The tag picks the sound. Any tag not listed also disables the enemy at once through
    /// FalseObject.
    /// </summary>
    public void FunctionTrigger2d(Collider2D _other)
    {
        if (_other.gameObject.tag == "Slipgun")
        {
            gamecontrol._musicgameplay.Ene3_AtkNormal();
        }
        else if (_other.gameObject.tag == "Firegun")
        {
            gamecontrol._musicgameplay.Ene3_AtkSpecial();
        }
        else if (_other.gameObject.tag == "Machinegun")
        {
            gamecontrol._musicgameplay.Ene3_AtkGrowl();
        }
        else
        {
            gamecontrol._musicgameplay.Ene3_Scream();
            FalseObject();
        }
    }
    /// <summary>
    /// Both branches run the dissolve forward from an empty fill, with an emit of 0.5.
    /// </summary>
    public override void SetDieAllEnemySummon()
    {
        if (typeSummon != -1)
        {
            _shader_die._state = _2DC_ShaderLerpDemo.E_STATE.Forward;
            _shader_die.gameObject.SetActive(true);
            _shader_die._fillAmountEmit = 0.5f;
            _shader_die._fillAmountStart = 0;

            _shader_die2._state = _2DC_ShaderLerpDemo.E_STATE.Forward;
            _shader_die2.gameObject.SetActive(true);
            _shader_die2._fillAmountEmit = 0.5f;
            _shader_die2._fillAmountStart = 0;
        }
        else
        {
            _shader_die._state = _2DC_ShaderLerpDemo.E_STATE.Forward;
            _shader_die.gameObject.SetActive(true);
            _shader_die._fillAmountEmit = 0.5f;
            _shader_die._fillAmountStart = 0;

            _shader_die2._state = _2DC_ShaderLerpDemo.E_STATE.Forward;
            _shader_die2.gameObject.SetActive(true);
            _shader_die2._fillAmountEmit = 0.5f;
            _shader_die2._fillAmountStart = 0;
        }
        gamecontrol._musicgameplay.Ene3_HurtDie();
        // Two delays start here: InssEne3_status2 after 2 s and FalseObject after 8 s.
        Invoke("InssEne3_status2", 2);
        InssBloodCollision();

        SetItemEne(Random.Range(1, 800), false);
        SetItemEne(Random.Range(1, 800), false);
        SetItemEne(Random.Range(1, 800), false);

        Invoke("FalseObject", 8);
    }
    /// <summary>
    /// Loads particle_0 or particle_1 at the given point. The effect is not parented, so it stays
    /// where it was made.
    /// </summary>
    private void Particle_collision(Transform _pos)
    {
        ranType = Random.Range(0, 2);
        effectcollision = Instantiate(Resources.Load("particle_charcollision/particle_" + ranType)) as GameObject;
        effectcollision.transform.position = _pos.position;
    }
    /// <summary>
    /// The Animator values are reset while the object is still active, and then it is disabled.
    /// </summary>
    public void FalseObject()
    {
        //รีเซ็ตข้อมูล แล้ว ปิด Object
        statusEnemy = 0;
        total_attackNormal = 0;
        anim1.SetBool("isStandup", false);
        anim1.SetBool("isHit", false);
        anim1.SetBool("isDie", false);
        anim1.Play("isAppear", 0, 0);

        anim2.SetBool("isStandup", false);
        anim2.SetBool("isHit", false);
        anim2.SetBool("isDie", false);
        anim2.Play("isAppear", 0, 0);
        indexAttack = -1;
        counter = 0;
        aggroHero = null;
        isMove = true;
        isAggro = false;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Wakes the body that Update put to sleep, goes back to patrol with no attack chosen, and
    /// restores the animation speed and gravity.
    /// </summary>
    public void Reset_BackIdle()
    {
        isCompletedAttack = false;
        ri2d.WakeUp();
        statusEnemy = 0;
        indexAttack = -1;
        total_attackNormal = 0;
        anim1.speed = anim2.speed = GetAnimSpeed();
        ri2d.gravityScale = GetGravityScale();
        currentAnim.SetInteger("PushAway", 0);
        currentAnim.SetBool("isStandup", false);
    }
    /// <summary>
    /// Only currentAnim is switched to the stand-up clip; the other Animator is left as it is.
    /// </summary>
    public void SetCrazyAnim()
    {
        currentAnim.SetBool("isStandup", true);
        currentAnim.SetBool("isHit", false);
        currentAnim.SetBool("isDie", false);
        currentAnim.Play("isStandup", 0, 0);
    }
    /// <summary>
    /// Picks a random facing and a starting push at half speed, hides both dissolves, and returns
    /// the AI to idle 2 s later through Reset_BackIdle.
    /// </summary>
    public void ResetStandup()
    {
        isDie = false;
        ranDirection = Random.Range(0, 2);
        if (ranDirection == 1)
        {
            ri2d.velocity = new Vector2(speedMove * 0.5f, 0);
            localScale = currentAnim.transform.localScale;
            localScale.x = Mathf.Abs(localScale.x);
            currentAnim.transform.localScale = localScale;
        }
        else if (ranDirection == 0)
        {
            ri2d.velocity = new Vector2(-(speedMove * 0.5f), 0);
            localScale = currentAnim.transform.localScale;
            localScale.x = -(Mathf.Abs(localScale.x));
            currentAnim.transform.localScale = localScale;
        }
        _shader_die.gameObject.SetActive(false);
        _shader_die2.gameObject.SetActive(false);
        total_attackNormal = 0;
        Invoke("Reset_BackIdle", 2);
        isMove = true;
    }
    /// <summary>
    /// One of two blood prefabs, parented to this enemy 0.5 units above it, so it is disabled along
    /// with it.
    /// </summary>
    private void InssBloodCollision()
    {
        ranBlood = Random.Range(0, 2);
        bloodCollision = Instantiate(Resources.Load("enemy_die_blood/particle_" + ranBlood)) as GameObject;
        bloodCollision.transform.SetParent(transform);
        posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
        bloodCollision.transform.position = posBlood;
    }
    private void InssEne3_status2()
    {
    }
}
