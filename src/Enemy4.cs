/*
 * An enemy that walks toward a hero within 3 units, strikes with a head attack or fires a bullet,
 * takes the hero's hits and dissolves when it dies. Update runs every frame while the game is in
 * play: it handles death, sets aggro and direction, and then calls Movement. Movement sets the run
 * parameters, the velocity for the current indexAttack and isMove from the Gamecontroller
 * sandstorm flags, and may call AttackEne; it then writes isHeadatk and indexAttack to the
 * Animator. A boss shares state flags with Gamecontroller and is moved under
 * gameobj_insideSandstorm when it dies or is reset. OnDisable and FalseObject hide the Animator
 * and mesh, and OnEnable turns them back on.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;

public class Enemy4 : UnitParent
{
    private float totalHealth, currentHealth;
    private float old_healthbar = 1;
    public Rigidbody2D ri2d;
    public Animator anitor_anim;
    private float speedMove;
    private float damage_Ene, def_Ene;
    [HideInInspector]
    public float attackSpeed;
    private float critical_rate, critical_damage;
    [HideInInspector]
    public int typeAppear = 0;
    public MeshRenderer mesh;
    private float distanceStart = 0.2f;
    [HideInInspector]
    public bool isMove;
    [HideInInspector]
    public int indexAttack = -1;
    [HideInInspector]
    public int typeMove;
    [HideInInspector]
    public bool isAttack = false;
    [HideInInspector]
    public float timeDelayAttack;
    // มาโจมตีLeader
    private bool isHeadatk = false;
    private bool isThrown = false;
    private bool isFaraway = false;
    DataTableManager _datacontrol;
    /// <summary>
    /// Movement lets a boss charge at full speed only while this stays below
    /// gamecontrol.number_attack. AttackEne sets it back to 0.
    /// </summary>
    private int numberAtk_near = 0;
    public _2DC_ShaderLerpDemo _shader_die;
    private float run_distance = 1f;
    private Gamecontroller gamecontrol;
    public UnityEngine.BoxCollider2D boxAtk, boxHit;
    private int typeSummon;
    [HideInInspector]
    public bool isMoveAI = false;
    /// <summary>
    /// In Movement, 0 faces right with a scale x of 1 and 1 faces left with -1.
    /// </summary>
    int ranDirection;
    private Vector2 faceEne;
    int ranFacebullet;
    private UnitParent bulletEne4;
    private GameObject effectcollision;
    private int ranType;
    private GameObject bloodCollision;
    private Vector2 posBlood;
    private int ranBlood;
    public Transform[] spawnBl;
    public Transform pos_collision;
    /// <summary>
    /// Shows the rig that OnDisable or FalseObject hid.
    /// </summary>
    void OnEnable()
    {
        ResetStandup();

        anitor_anim.enabled = true;
        mesh.enabled = true;
    }
    void OnDisable()
    {
        // Skips the work if either component has already been destroyed, as when the scene
        // unloads.
        if (anitor_anim && mesh)
        {
            anitor_anim.enabled = false;
            mesh.enabled = false;
        }
    }
    void Start()
    {
    }
    /// <summary>
    /// Here the miniboss flag is checked before the summon type. Speed, attack speed and critical
    /// rate are fixed values. Health comes from healthEne1 without any random spread, and the enemy
    /// starts with all of it.
    /// </summary>
    public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
    {
        if (!gamecontrol)
            gamecontrol = Gamecontroller.instance;
        if (!_datacontrol)
            _datacontrol = DataTableManager.instance;

        typeSummon = _typeSummon;
        // แยกความเป็น miniboss กับ normal
        if (_isMiniboss)
        {
            gameObject.tag = "Miniboss";
            // For example, 40 rows gives 5 levels per type, so type 1 at level 2 reads row 7.
            damage_Ene = (float)MinibossController.dataMiniBoss[_typeEne * (MinibossController.dataMiniBoss.Count / 8) + _levelEne].Damage;
            def_Ene = (float)MinibossController.dataMiniBoss[_typeEne * (MinibossController.dataMiniBoss.Count / 8) + _levelEne].Def;
        }
        else
        {
            if (typeSummon > -1)
            {
                gameObject.tag = "Enemy_summon";
                damage_Ene = _datacontrol.effchar[10].value[_levelEne];
                def_Ene = _datacontrol.effchar[11].value[_levelEne];
            }
            else
            {
                gameObject.tag = "Enemy";
                damage_Ene = _datacontrol.effchar[10].value[_levelEne];
                def_Ene = _datacontrol.effchar[11].value[_levelEne];
            }
        }
        // A patrol walk uses half of this, so 0.35 units per second.
        speedMove = 0.7f;
        attackSpeed = 0.5f;
        critical_rate = 25f;
        critical_damage = _datacontrol.balEne[11].value[_levelEne];
        totalHealth = _datacontrol.healthEne1.value[_levelEne];
        currentHealth = _datacontrol.healthEne1.value[_levelEne];

        // คิดVelocity ของ S_Aureatus
        if (_typeEne == 0)
        {
            ri2d.mass = 0.5f;
            boxAtk.size = new Vector2(0.7f, 1f);
            boxHit.size = new Vector2(0.2f, 1f);

            anitor_anim.speed = 0.9f;
        }
        else if (_typeEne == 1)
        {
            ri2d.mass = 0.5f;
            boxAtk.size = new Vector2(0.7f, 1f);
            boxHit.size = new Vector2(0.2f, 1f);

            anitor_anim.speed = 0.9f;
        }
        else if (_typeEne == 2)
        {
            ri2d.mass = 0.5f;
            boxAtk.size = new Vector2(0.7f, 1f);
            boxHit.size = new Vector2(0.2f, 1f);

            anitor_anim.speed = 0.9f;
        }
        else if (_typeEne == 3)
        {
            ri2d.mass = 0.5f;
            boxAtk.size = new Vector2(0.7f, 1f);
            boxHit.size = new Vector2(0.2f, 1f);

            anitor_anim.speed = 0.9f;
        }

        anitor_anim.Play("isAppear");
        anitor_anim.SetBool("isHit", false);
        anitor_anim.SetBool("isAttack", false);
        // -1 matches the indexAttack that means no attack is chosen.
        anitor_anim.SetInteger("typeAttack", -1);
        anitor_anim.SetBool("isStandup", false);
        anitor_anim.SetBool("isDie", false);
        anitor_anim.SetFloat("idle", 0);
    }
    void Update()
    {
        if (Gamecontroller.instance)
        {
            faceEne = anitor_anim.transform.localScale;

            // isDie keeps this branch to one run per life, until ResetStandup clears it.
            if (currentHealth <= 0 && !isDie)
            {
                isDie = true;
                ri2d.simulated = true;
                ri2d.velocity = new Vector2(0f, 0f);
                anitor_anim.SetBool("isDie", true);
                _shader_die.gameObject.SetActive(true);
                // Counted off its wave with its reward at once; the body dissolves and goes after 8 s.
                gamecontrol.EneDie(this);
                Invoke("FalseObject", 8);
                //งานที่จะให้Enemyทำเมื่อตาย //
                SetItemEne(Random.Range(1, 80), true);
                // The integer Random.Range leaves out its upper end: 1–79, 1–99 and 1–799.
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
                // Outside gameplay the AI is skipped, but the body is not put to sleep; its
                // velocity stays as it was.
                isMove = false;
                return;
            }
            // The hero within 3 units draws its aggro and its attacks, and it walks toward it.
            isAggro = isAttack = Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) <= 3f;
            if (isAggro)
                ranDirection = Mapcontroller.instance.targetHero.position.x > transform.position.x ? 0 : 1;
            // Unlike a timed AI, this runs every frame, so AttackEne can roll again each frame
            // while the hero stays in range.
            Movement();
        }
    }
    public void Movement()
    {
        if (!isDie)
        {
            // typeAppear 2 uses run levels 2 and 4 with a run distance of 1; any other value uses
            // 1 and 5 with 1.5.
            if (typeAppear == 2)
            {
                distanceStart = 0.25f;

                if (boss)
                    anitor_anim.SetFloat("run_level", 2);
                else
                    anitor_anim.SetFloat("run_level", 4);

                run_distance = 1f;
                isThrown = false;
            }
            else
            {
                distanceStart = 0.25f;

                if (boss)
                    anitor_anim.SetFloat("run_level", 1);
                else
                    anitor_anim.SetFloat("run_level", 5);

                run_distance = 1.5f;
                isThrown = true;
            }
            switch (indexAttack)
            {
                // With no attack chosen, it walks at half speed and keeps any vertical speed.
                case -1:
                    if (ranDirection == 0)
                    {
                        anitor_anim.transform.localScale = new Vector2(1, 1);
                        ri2d.velocity = new Vector2(speedMove * 0.5f, ri2d.velocity.y);
                    }
                    else if (ranDirection == 1)
                    {
                        anitor_anim.transform.localScale = new Vector2(-1, 1);
                        ri2d.velocity = new Vector2(-speedMove * 0.5f, ri2d.velocity.y);
                    }
                    break;
                case 1:
                    // Only a boss charges at full speed during attack 1. A non-boss keeps the
                    // velocity it already had.
                    if (boss && numberAtk_near < gamecontrol.number_attack)
                    {
                        if (ranDirection == 0)
                        {
                            anitor_anim.transform.localScale = new Vector2(1, 1);
                            ri2d.velocity = new Vector2(speedMove, ri2d.velocity.y);
                        }
                        else if (ranDirection == 1)
                        {
                            anitor_anim.transform.localScale = new Vector2(-1, 1);
                            ri2d.velocity = new Vector2(-speedMove, ri2d.velocity.y);
                        }
                    }
                    break;
                default:
                    break;
            }

            // A boss stops when there is neither a sandstorm nor isState. A non-boss stops during
            // a sandstorm unless a map boss exists. Update sets isMove to true each frame, so this
            // check runs again every frame.
            if (boss)
            {
                if (gamecontrol.isSpawnsandstorm == false && gamecontrol.isState == false)
                {
                    isMove = false;
                }
            }
            else
            {
                if (gamecontrol.isSpawnsandstorm == true)
                {
                    if (Gamecontroller.instance)
                        if (Boss_Map1.instance == null && Boss_Map2.instance == null)
                            isMove = false;
                        else
                            isMove = true;
                }
            }
            if (isMove)
            {
                anitor_anim.SetFloat("idle", 1);
                if (isAttack)
                {
                    if (isAggro)
                    {
                        if (indexAttack == -1)
                            AttackEne();
                    }
                }
                else
                    indexAttack = -1;
            }
            else
            {
                anitor_anim.SetFloat("idle", 0);

                ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
            }
            anitor_anim.SetBool("isAttack", isHeadatk);
            anitor_anim.SetInteger("typeAttack", indexAttack);
        }
    }
    /// <summary>
    /// A boss always gets -1, which clears its aggro until the next Update sets it. A non-boss
    /// rolls 1 or 2. A roll of 1 starts the head attack; a roll of 2 clears the head attack and
    /// goes back to -1, so the next in-range frame rolls again.
    /// </summary>
    public void AttackEne()
    {
        if (boss)
            indexAttack = -1;
        else
            indexAttack = Random.Range(1, 3);

        switch (indexAttack)
        {
            case -1:
                isAggro = false;
                numberAtk_near = 0;
                break;
            case 1: // โจมตี ett
                isHeadatk = true;
                numberAtk_near = 0;
                break;
            default: // บุก
                isHeadatk = false;
                indexAttack = -1;
                break;
        }
    }
    public void BulletEnemy() // เอาpacticle_effect พุ่งใส่ Player
    {
        // Creates the bullet prefab and sets it up with this transform. Bullet type 0 is used for
        // a normal unit and type 2 for a boss.
        ranBlood = Random.Range(0, 3);
        // Makes a new bullet, which is then parented and placed at a fixed local offset of 1.35
        // above this enemy.
        bulletEne4 = Instantiate(Resources.Load<GameObject>("Enemy/BulletEne4")).GetComponent<UnitParent>();
        if (!boss)
        {
            bulletEne4.typeEne = 0;
            bulletEne4.LoadBaseData_Bullet(gameObject.transform, typeAppear, boss);
        }
        else
        {
            bulletEne4.typeEne = 2;
            bulletEne4.LoadBaseData_Bullet(gameObject.transform, typeAppear, boss);
        }
        // It flies the way the rig walks and carries this enemy's hit.
        bulletEne4.transform.localScale = new Vector3(Mathf.Sign(faceEne.x), 1, 1);
        // Damage, critical hits included, is rolled once, when the bullet is fired.
        bulletEne4.BulletEnemy(TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage));

        bulletEne4.transform.localPosition = new Vector2(0, 1.35f);
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "StageBlockTilemap" || other.gameObject.name == "BarrierTilemap")
        {
            // Hitting the stage block or the barrier picks a random new direction. Aggro replaces
            // it on the next frame while the hero is in range.
            ranDirection = Random.Range(0, 2);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (Gamecontroller.stategame != StateGame.GamePlay || isDie)
            return;

        if (other)
        {
            ExceptBlood(other, 1);
            // Its attack box reaching the hero's body hits the hero.
            if (AttackHero(other, TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage), boxAtk))
                return;
            if (IsHeroHit(other))
            {
                // The hero's hit, less this enemy's defence, is taken from its health; at zero or
                // below, the next Update runs the death branch.
                currentHealth -= DamageFromHero(other, def_Ene, pos_collision);
                gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, false);
                // For example, 45 health left of 60 gives 0.75 as the dissolve start.
                old_healthbar = currentHealth / totalHealth;
                if (old_healthbar > 0)
                {
                    _shader_die._fillAmountStart = old_healthbar;
                    _shader_die.gameObject.SetActive(true);
                }

                gamecontrol._musicgameplay.Enemy_hitted();
                Particle_collision(pos_collision);
            }
            else if (other.gameObject.tag.Equals("Extinguisher"))
            {
                float _pos = Mathf.Abs(transform.position.x - other.transform.position.x);

                // Only the horizontal gap counts. At 1.5 units or less it turns to direction 0;
                // above 1.5 and up to 2.5 it turns to 1; beyond that nothing changes.
                if (_pos >= 0 && _pos <= 1.5f)
                {
                    ranDirection = 0;
                    isThrown = false;
                    isFaraway = true;
                }
                else if (_pos > 1.5f && _pos <= 2.5f)
                {
                    ranDirection = 1;
                    isThrown = true;
                    isFaraway = false;
                }
            }
        }
        // The dissolve plays and health drops to 0, so the next Update also runs the death branch,
        // and FalseObject is scheduled from both places.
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
    /// Loads particle_0 or particle_1 at the given point, with no parent.
    /// </summary>
    private void Particle_collision(Transform _pos)
    {
        ranType = Random.Range(0, 2);
        effectcollision = Instantiate(Resources.Load("particle_charcollision/particle_" + ranType)) as GameObject;
        effectcollision.transform.position = _pos.position;
    }
    /// <summary>
    /// The tag picks the sound. Any tag not listed plays the death sound and disables the enemy at
    /// once.
    /// </summary>
    public void FunctionTrigger2d(Collider2D _other)
    {
        if (_other.gameObject.tag == "Slipgun")
        {
            gamecontrol._musicgameplay.Ene4_AtkNormal();
        }
        else if (_other.gameObject.tag == "Firegun")
        {
            gamecontrol._musicgameplay.Ene4_AtkSpecial();
        }
        else if (_other.gameObject.tag == "Machinegun")
        {
            gamecontrol._musicgameplay.Ene4_Growl();
        }
        else
        {
            gamecontrol._musicgameplay.Ene4_HurtDie();
            FalseObject();
        }
    }
    public override void SetDieAllEnemySummon()
    {
        // A dying boss clears Gamecontroller's state flags and is moved under
        // gameobj_insideSandstorm before it dissolves.
        if (boss)
        {
            gamecontrol.state_check = false;
            gamecontrol.isState = false;
            transform.SetParent(gamecontrol.gameobj_insideSandstorm);
            gamecontrol.check_backpackbossdie = false;
        }

        _shader_die._state = _2DC_ShaderLerpDemo.E_STATE.Forward;
        _shader_die.gameObject.SetActive(true);
        _shader_die._fillAmountEmit = 0.5f;
        _shader_die._fillAmountStart = 0;
        gamecontrol._musicgameplay.Ene4_HurtDie();
        InssBloodCollision();

        SetItemEne(Random.Range(1, 800), false);
        SetItemEne(Random.Range(1, 800), false);
        SetItemEne(Random.Range(1, 800), false);

        Invoke("FalseObject", 8);
    }
    /// <summary>
    /// Clears the attack and animation state so a pooled enemy starts clean. A boss goes back under
    /// gameobj_insideSandstorm; a normal enemy gets its movement back and loses its aggro.
    /// </summary>
    public void FalseObject()
    {
        //รีเซ็ตข้อมูล แล้ว ปิด Object
        // The clip is queued before the Animator is disabled, so it is reset for the next use.
        anitor_anim.Play("isAppear");
        gameObject.SetActive(false);

        mesh.enabled = false;
        anitor_anim.enabled = false;
        anitor_anim.SetBool("isHit", false);
        anitor_anim.SetBool("isAttack", false);
        anitor_anim.SetInteger("typeAttack", -1);
        anitor_anim.SetBool("isStandup", false);
        anitor_anim.SetBool("isDie", false);
        anitor_anim.SetFloat("idle", 0);
        indexAttack = -1;
        counter = 0;

        if (boss)
        {
            gamecontrol.isState = false;
            transform.SetParent(gamecontrol.gameobj_insideSandstorm);
        }
        else
        {
            isMove = true;
            isAggro = false;
        }
    }
    /// <summary>
    /// Flips the root transform, not the rig, picks a random direction, clears isDie and hides the
    /// dissolve.
    /// </summary>
    public void ResetStandup()
    {
        isDie = false;
        ranDirection = Random.Range(0, 2);

        if (ranDirection == 1)
        {
            transform.localScale = new Vector2(1, 1);
        }
        else if (ranDirection == 0)
        {
            transform.localScale = new Vector2(-1, 1);
        }

        _shader_die.gameObject.SetActive(false);

        isMove = true;
    }
    /// <summary>
    /// A single blood prefab, parented to this enemy 0.5 units above it.
    /// </summary>
    private void InssBloodCollision()
    {
        bloodCollision = Instantiate(Resources.Load("enemy_die_blood/enemy_bloodround")) as GameObject;
        bloodCollision.transform.SetParent(transform);
        posBlood = new Vector2(transform.position.x, transform.position.y + 0.5f);
        bloodCollision.transform.position = posBlood;
    }
}
