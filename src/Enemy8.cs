/*
 * A melee enemy whose moves vary with typeEnemy. It walks toward the first hero, turns to face it
 * while the hero is roughly level with it, and once in range either wanders (typeMove 2) or
 * attacks on a timer. LoadBaseDataEnemy copies stats from DataTableManager before Start. Each
 * frame in GamePlay, Update counts timeDelayAttack down, clears isAttack at zero and calls
 * Movement. Movement calls AttackEne, which sets animator triggers and spawns prefabs, some of
 * them delayed through DOTween. In the same frame it damages the target hero through
 * FunctionTrigger2d if the hero's centre lies inside Pos_collision. Hero hits arrive in
 * OnTriggerEnter2D and lower health, and ResetStandup kills the enemy only once.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class Enemy8 : UnitParent {
    private DataTableManager _datacontrol;
    public Rigidbody2D ri2d;
    [HideInInspector] public int typeAppear;
    /// <summary>
    /// With 2, the enemy wanders left and right when in range and never attacks.
    /// </summary>
    public int typeMove;
    /// <summary>
    /// 0 or 1, choosing between two moves for Pla_4, Zom_1, Bul_4 and Zom_4. Movement rerolls it on
    /// each attack except for Zom_6, Rac3, Bul_1 and Bul_2.
    /// </summary>
    [HideInInspector] public int indexAttack;
    public bool isAttack;
    public bool isMove;
    /// <summary>
    /// Movement resets this countdown to attackSpeed on each attack. Update clears isAttack once it
    /// reaches 0.
    /// </summary>
    [HideInInspector] public float timeDelayAttack;
    [HideInInspector] public float timeDelayMove;
    private int typeSummon;

    private float totalHealth;
    private float currentHealth;
    private float old_healthbar;

    private float speedMove;
    private float damage_Ene;
    private float def_Ene;
    [HideInInspector] public float attackSpeed;
    private float critical_rate;
    private float critical_damage;

    private Gamecontroller gamecontrol;
    [HideInInspector] public float distanceEnd;
    [HideInInspector] public float distanceStart;
    /// <summary>
    /// The enemy table's AttackRange. Within it the enemy stands and acts, and beyond it the enemy
    /// runs toward the hero.
    /// </summary>
    [HideInInspector] public float distanceTarget;
    public Animator anitor_anim;
    /// <summary>
    /// While true, Movement still turns the enemy and updates the boss display but skips moving,
    /// wandering and attacking.
    /// </summary>
    public bool runStop;

    public Transform pos_collision;

    public BoxCollider2D boxHit;
    /// <summary>
    /// The hit window of the smash attack. It is enabled for 0.05 s, and while it is on, no new
    /// SmashCircle starts.
    /// </summary>
    public CircleCollider2D boxAttack1;
    public BoxCollider2D boxAttack2;
    public BoxCollider2D boxAttack3;
    [HideInInspector] public int numberAtk;

    private Vector2 faceEne;
    /// <summary>
    /// Time spent standing in range before a wander starts. It is compared with 2.5 s.
    /// </summary>
    private float timeDelayRun;
    /// <summary>
    /// 0 walks along negative local x and 1 along positive local x.
    /// </summary>
    private int ranDirection;
    [HideInInspector] public bool isMoveAI;
    /// <summary>
    /// Time into the current wander: walking until 2.1 s, standing until 5 s, then reset.
    /// </summary>
    [HideInInspector] public float timeMoveAI;

    private GameObject bloodCollision;
    private Vector2 posBlood;
    private int ranBlood;
    private GameObject effectcollision;
    private int ranType;

    /// <summary>
    /// On each enable once gamecontrol is set, this clears isDie and restores full health, then
    /// sends the boss health bar call with mode 1.
    /// </summary>
    private void OnEnable() {
        if (gamecontrol == null) return;
        isDie = false;
        currentHealth = totalHealth;
        gamecontrol.SetValueHealthBoss(currentHealth, totalHealth, this, 1);
    }

    private void Start() {
        ri2d = GetComponent<Rigidbody2D>();
        _datacontrol = GameObject.FindWithTag("Datacontrol").GetComponent<DataTableManager>();
        // The Animator sits on the child named TUG2_G. The name must match, or this line throws.
        anitor_anim = transform.Find("TUG2_G").GetComponent<Animator>();
        gamecontrol = GameObject.FindWithTag("GameController").GetComponent<Gamecontroller>();
    }

    /// <summary>
    /// The spawner calls this before Start, so it reads the singleton instances directly.
    /// </summary>
    public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon) {
        float _damageEne = 0;
        float _defEne = 0;
        float _healthEne = 0;
        // Start has not run yet when the spawner loads the enemy.
        _datacontrol = DataTableManager.instance;
        gamecontrol = Gamecontroller.instance;
        // LoadDataEnemy fills the locals and also writes attackSpeed, critical_rate,
        // critical_damage and speedMove directly.
        _datacontrol.LoadDataEnemy(_typeEne, _levelEne, ref _damageEne, ref _defEne, ref _healthEne, ref attackSpeed,
            ref critical_rate, ref critical_damage, ref speedMove);
        typeEnemy = _typeEne;
        levelEnemy = _levelEne;
        this.typeSummon = _typeSummon;
        saveTransformEnemy = this.transform;

        totalHealth = _healthEne;
        currentHealth = totalHealth;
        def_Ene = _defEne;
        damage_Ene = _damageEne;
        isDie = false;
        distanceTarget = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");

        // Only types other than Bul_3 have their wander state cleared. Bul_3 keeps whatever
        // isMoveAI and timeMoveAI values it already holds.
        if (_typeEne != (int)Enemy.Bul_3) {
            isMoveAI = false;
            timeMoveAI = 0;
        }

        //boss
        isMiniboss = _isMiniboss;
        //chay speed to chuot
        if (isMiniboss == true) {
            // A miniboss adds 4 to the table speed, so a table speed of 3 becomes 7 units per
            // second.
            speedMove = speedMove + 4f;
        }

        //zombi de len 1 doan
        if (typeEnemy == 15) {
            // Type 15 always starts at y = -2.9, whatever its spawn height.
            transform.position = new Vector2(transform.position.x, -2.9f); //start from ground
        }

        // Summon type 2 keeps its scale and colliders unchanged.
        if (typeSummon == 2) return;

        // Only these six enemy types get a random appearance.
        switch (_typeEne) {
            //kiem ha man
            case 1: case 9: case 21: case 12: case 30: case 32:
                // The result is 0, 1 or 2. Case 0 changes nothing, case 1 mirrors the enemy only
                // at x <= 0, and case 2 mirrors it only at x >= 0. Both of those also turn the
                // BoxCollider2D into a trigger.
                typeAppear = Random.Range(0, 3);
                switch (typeAppear) {
                    case 1:
                        GetComponent<BoxCollider2D>().isTrigger = true;
                        if (transform.position.x > 0) break;
                        transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
                        break;
                    case 2:
                        GetComponent<BoxCollider2D>().isTrigger = true;
                        if (transform.position.x < 0) break;
                        transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
                        break;
                }

                break;
        }
    }

    private void Update() {
        if (isDie) return;
        if (Gamecontroller.stategame != StateGame.GamePlay) return;
        // An attack holds for attackSpeed seconds before the next may start.
        timeDelayAttack -= Time.deltaTime;
        // isAttack is cleared here, not in Movement, so the timer still runs out while the enemy
        // is moving.
        if (timeDelayAttack <= 0) isAttack = false;
        Movement();
    }


    public void Movement() {
        var target = new Vector3(gamecontrol.pos_hero[0].transform.position.x,
            gamecontrol.pos_hero[0].transform.position.y, 0);
        var dirToTarget = (target - transform.position).normalized;
        // This 2D direction is used only for the angle test below.
        Vector2 dirToTarget2D = (new Vector2(target.x, target.y) - new Vector2(transform.position.x, transform.position.y))
            .normalized;

        // It turns to the hero while the hero is within 30 degrees of level with it, not above or below.
        if ((Mathf.Abs(Vector2.SignedAngle(Vector2.up, dirToTarget2D)) > 60 &&
             (Mathf.Abs(Vector2.SignedAngle(Vector2.up, dirToTarget2D)) < 120))) {
            Vector3 scale = transform.localScale;
            scale.x = Mathf.Sign(dirToTarget.x);
            transform.localScale = scale;
        }

        // Every frame a boss resends its health with mode 0 and places the boss icon 3.6 units
        // left and 7 units above itself.
        if (role == RoleEnemy.Boss) {
            gamecontrol.SetValueHealthBoss(currentHealth, totalHealth, this, 0);

            Vector3 posBoss = new Vector3();
            posBoss.x = transform.position.x - 3.6f;
            posBoss.y = transform.position.y + 7f;
            gamecontrol.iconBoss1.transform.position = posBoss;
        }

        if (runStop) return;
        // Standing in range sets isMove true and stops the run animation. Out of range the enemy
        // runs toward the hero, and MoveTowards never overshoots.
        if (Vector2.Distance(target, transform.position) <= distanceTarget) {
            isMove = true;
            anitor_anim.SetBool("RUN", false);
        }
        else {
            isMove = false;
            anitor_anim.SetBool("RUN", true);
            transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * speedMove);
        }

        if (isMove == false) return;

        // Wander trace: standing in range adds frame time to timeDelayRun. Once it reaches 2.5 s,
        // a direction is picked, the enemy walks for 2.1 s at speedMove, stands until timeMoveAI
        // passes 5 s, and then every counter resets.
        if (typeMove == 2) {
            if (timeDelayRun >= 2.5f && isMoveAI == false) {
                isMoveAI = true;
                ranDirection = Random.Range(0, 2);
            }
            else if (isMoveAI == false && timeDelayRun <= 2.5f) timeDelayRun += Time.deltaTime;

            if (isMoveAI != true) return;
            timeMoveAI += Time.deltaTime;
            if (timeMoveAI < 2.1) {
                if (ranDirection == 0) {
                    // Translate defaults to Space.Self, so the step follows the transform's local
                    // x axis.
                    transform.Translate(-speedMove * Time.deltaTime, 0, 0);
                    anitor_anim.SetBool("RUN", true);
                }
                else if (ranDirection == 1) {
                    transform.Translate(speedMove * Time.deltaTime, 0, 0);
                    anitor_anim.SetBool("RUN", true);
                }
            }
            else if (timeMoveAI > 2.1 && timeMoveAI < 5) {
                anitor_anim.SetBool("RUN", false);
            }
            else if (timeMoveAI > 5) {
                isMoveAI = false;
                timeMoveAI = 0;
                timeDelayRun = 0;
            }

            // The return here means an enemy with typeMove 2 never reaches the attack code.
            return;
        }

        //attack
        if (isAttack == true) return;

        // These four types keep their current indexAttack. Every other type rerolls it as 0 or 1.
        if (typeEnemy != (int)Enemy.Zom_6 && typeEnemy != (int)Enemy.Rac3 && typeEnemy != (int)Enemy.Bul_1 &&
            typeEnemy != (int)Enemy.Bul_2) {
            indexAttack = Random.Range(0, 2);
        }

        isAttack = true;
        // With attackSpeed 1.5, the next attack can start 1.5 s later, provided the hero is still
        // in range.
        timeDelayAttack = attackSpeed;
        AttackEne();
        // The strike lands on the hero whose centre is inside Pos_collision.
        var heroBody = Mapcontroller.instance.targetHero.GetComponent<Collider2D>();
        // Damage lands in the frame the attack starts, before any animation plays, and needs a
        // Pos_collision child with a CapsuleCollider2D.
        if (transform.Find("Pos_collision").GetComponent<CapsuleCollider2D>().bounds.Contains(heroBody.bounds.center))
            FunctionTrigger2d(heroBody);
    }

    /// <summary>
    /// Most types only fire the ATTACK trigger. Rac3 also sets Dash, Mum_3 picks int_atk, Rac6
    /// fires steal, and the default case also sets Skill, which Reset_BackIdle clears.
    /// </summary>
    public void AttackEne() {
        switch (typeEnemy) {
            case (int)Enemy.Rac1:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Rac2:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Rac3: //lao den
                anitor_anim.SetTrigger("ATTACK");
                anitor_anim.SetBool("Dash", true);
                break;

            case (int)Enemy.Bul_1: //envicious
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Bul_2: //liar
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Zom_6:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Pla_4:
                if (indexAttack == 0) {
                    anitor_anim.SetTrigger("ATTACK");
                    // The x offset is 0.1 × -scale.x, so with scale.x = 1 the punch appears 0.1
                    // units to the left of the enemy.
                    Instantiate(Resources.Load<GameObject>("PlaKing_Punch"), new Vector3(
                        transform.position.x + (0.1f * -transform.localScale.x), transform.position.y,
                        transform.position.z), transform.localRotation);
                }
                //SmashCircle
                else if (indexAttack == 1) {
                    // A smash starts only while boxAttack1 is off, which means no other smash
                    // window is open. Its x is random in [-3.85, 2.95] world units and its height
                    // is 1.2 above the enemy.
                    switch (boxAttack1.enabled) {
                        case false:
                        {
                            float randomX;
                            randomX = Random.Range(-3.85f, 2.95f);
                            Instantiate(Resources.Load<GameObject>("SmashCircle"), new Vector3(
                                    randomX,
                                    transform.position.y + 1.2f, transform.position.z),
                                transform.localRotation);
                            // One second later, StatueLight appears at the same x, 1 unit below
                            // the enemy's current y, if the box is still off. boxAttack1 is then
                            // on for 0.05 s as the hit window.
                            DOVirtual.DelayedCall(1.0f, () => {
                                switch (boxAttack1.enabled) {
                                    case false: Instantiate(Resources.Load<GameObject>("StatueLight"), new Vector3(
                                            randomX,
                                            transform.position.y - 1f, transform.position.z),
                                        Quaternion.Euler(0, 0, -90)); break;
                                }

                                boxAttack1.enabled = true;
                                DOVirtual.DelayedCall(0.05f, () => { boxAttack1.enabled = false; });
                            });
                            break;
                        }
                    }
                }

                break;

            case (int)Enemy.Mum_3:
                // Random.Range(1, 3) gives 1 or 2.
                anitor_anim.SetInteger("int_atk", Random.Range(1, 3));
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Uni_5:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Zom_1:
                if (indexAttack == 0) {
                    anitor_anim.SetTrigger("ATTACK");
                    Instantiate(Resources.Load<GameObject>("StrikeImpact"), new Vector3(
                        transform.position.x + (0.1f * -transform.localScale.x), transform.position.y,
                        transform.position.z), transform.localRotation);
                }
                else if (indexAttack == 1) {
                    // This is the same smash sequence as Pla_4: the circle now, then one second
                    // later the light and the 0.05 s hit window.
                    switch (boxAttack1.enabled) {
                        case false:
                        {
                            float randomX;
                            randomX = Random.Range(-3.85f, 2.95f);
                            Instantiate(Resources.Load<GameObject>("SmashCircle"), new Vector3(
                                    randomX,
                                    transform.position.y + 1.2f, transform.position.z),
                                transform.localRotation);
                            DOVirtual.DelayedCall(1.0f, () => {
                                switch (boxAttack1.enabled) {
                                    case false: Instantiate(Resources.Load<GameObject>("StatueLight"), new Vector3(
                                            randomX,
                                            transform.position.y - 1f, transform.position.z),
                                        Quaternion.Euler(0, 0, -90)); break;
                                }

                                boxAttack1.enabled = true;
                                DOVirtual.DelayedCall(0.05f, () => { boxAttack1.enabled = false; });
                            });
                            break;
                        }
                    }
                }

                break;

            case (int)Enemy.Zom_2:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Zom_3:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Bul_3:
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Bul_4:
                if (indexAttack == 0) {
                    anitor_anim.SetTrigger("ATTACK");
                }
                else if (indexAttack == 1) {
                    // This is the same smash sequence as Pla_4, used when indexAttack is 1.
                    switch (boxAttack1.enabled) {
                        case false:
                        {
                            float randomX;
                            randomX = Random.Range(-3.85f, 2.95f);
                            Instantiate(Resources.Load<GameObject>("SmashCircle"), new Vector3(
                                    randomX,
                                    transform.position.y + 1.2f, transform.position.z),
                                transform.localRotation);
                            DOVirtual.DelayedCall(1.0f, () => {
                                switch (boxAttack1.enabled) {
                                    case false: Instantiate(Resources.Load<GameObject>("StatueLight"), new Vector3(
                                            randomX,
                                            transform.position.y - 1f, transform.position.z),
                                        Quaternion.Euler(0, 0, -90)); break;
                                }

                                boxAttack1.enabled = true;
                                DOVirtual.DelayedCall(0.05f, () => { boxAttack1.enabled = false; });
                            });
                            break;
                        }
                    }
                }

                break;

            case (int)Enemy.Zom_4:
                //Scatter
                if (indexAttack == 0) {
                    anitor_anim.SetTrigger("ATTACK");
                    // The JigsawPiece spawns 0.5 s after the trigger. Its position is read when
                    // the delay ends, so it follows the enemy's movement in the meantime.
                    DOVirtual.DelayedCall(0.5f, () => {
                        Instantiate(Resources.Load<GameObject>("JigsawPiece"),
                            new Vector3(transform.position.x + (0.1f * -transform.localScale.x) - 0.23f,
                                transform.position.y - 0.15f, transform.position.z),
                            Quaternion.Euler(0, 0, 90));
                    });

                    DOVirtual.DelayedCall(0.8f, () => {
                        // If the enemy is still in range after 0.8 s, isAttack clears early, so
                        // the next attack can begin before timeDelayAttack runs out.
                        if (isMove) isAttack = false;
                    });
                }
                //SmashCircle
                else if (indexAttack == 1) {
                    switch (boxAttack1.enabled) {
                        case false:
                        {
                            float randomX;
                            randomX = Random.Range(-3.85f, 2.95f);
                            Instantiate(Resources.Load<GameObject>("SmashCircle"), new Vector3(
                                    randomX,
                                    transform.position.y + 1.2f, transform.position.z),
                                transform.localRotation);
                            DOVirtual.DelayedCall(1.0f, () => {
                                switch (boxAttack1.enabled) {
                                    case false: Instantiate(Resources.Load<GameObject>("StatueLight"), new Vector3(
                                            randomX,
                                            transform.position.y - 1f, transform.position.z),
                                        Quaternion.Euler(0, 0, -90)); break;
                                }

                                boxAttack1.enabled = true;
                                DOVirtual.DelayedCall(0.05f, () => { boxAttack1.enabled = false; });
                            });
                            break;
                        }
                    }
                }

                break;

            case (int)Enemy.Rac5: //cat
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Rac4: //hangry
                anitor_anim.SetTrigger("ATTACK");
                break;

            case (int)Enemy.Rac6: //servi
                anitor_anim.SetTrigger("steal");
                break;

            default:
                anitor_anim.SetTrigger("ATTACK");
                // The default case leaves Skill set until Reset_BackIdle clears it.
                anitor_anim.SetBool("Skill", true);
                break;
        }
    }

    /// <summary>
    /// Fires ATTACK again and clears the Skill flag that the default case of AttackEne sets.
    /// </summary>
    public void Reset_BackIdle() {
        anitor_anim.SetTrigger("ATTACK");
        anitor_anim.SetBool("Skill", false);
    }

    /// <summary>
    /// Dies once: counted off its wave with its reward, plays the death pose and goes a second
    /// later.
    /// </summary>
    public void ResetStandup() {
        if (isDie) return;
        if (isDie == false) {
            isDie = true;
            gamecontrol.EneDie(this);
            // Destroy is only queued here. The object stays for one second, while the lines below
            // set the DIE pose and freeze physics.
            Destroy(gameObject, 1f);
            anitor_anim.SetBool("DIE", true);
            //die1
            GetComponent<BoxCollider2D>().isTrigger = true;

            ri2d.isKinematic = true;
            ri2d.gravityScale = 0;
            ri2d.velocity = Vector2.zero;
            ri2d.bodyType = RigidbodyType2D.Kinematic;

            // This object needs at least three BoxCollider2D components, and the indexes follow
            // their component order. With fewer, the first of these lines throws.
            transform.GetComponents<BoxCollider2D>()[2].isTrigger = true;
            transform.GetComponents<BoxCollider2D>()[1].isTrigger = true;
            transform.GetComponents<BoxCollider2D>()[0].isTrigger = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.CompareTag("BGA")) anitor_anim.SetBool("JUMP", false);
    }

    /// <summary>
    /// A hero touching it is hurt; a hero attack takes its hit, less def_Ene, from this enemy's
    /// health, and at 0 it dies.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if (isDie) return;
        // The lookup runs on every trigger and needs a Pos_collision child with a
        // CapsuleCollider2D.
        var positionCollision = transform.Find("Pos_collision").GetComponent<CapsuleCollider2D>().bounds;
        Gizmos.DrawSphere(positionCollision.center, 10f);
        if (other.CompareTag("Hero") || other.CompareTag("Hero7") || other.CompareTag("Hero8") ||
            other.CompareTag("Hero13")) {
            // A hero whose centre lies outside the capsule is ignored, even though its collider
            // overlaps this trigger.
            if (!positionCollision.Contains(other.bounds.center)) return;
            ExceptBlood(other, typeHero);
            switch (damageType) {
                case DamageType.Dame:
                    // This contact damage is the raw damage_Ene. The Movement path applies
                    // critical hits through FunctionTrigger2d.
                    AttackHero(other, damage_Ene);
                    break;
            }
        }
        else if (IsHeroHit(other)) {
            // Health can drop below zero. Any value of 0 or less calls ResetStandup, so there is
            // no explosion step as there is in Enemy7.
            currentHealth -= DamageFromHero(other, def_Ene, pos_collision);
            gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, role == RoleEnemy.Boss);
            Particle_collision(pos_collision);
            if (currentHealth <= 0) ResetStandup();
        }
    }

    /// <summary>
    /// blood_target is looked up directly under this transform. Orange is used for typeHero 13,
    /// purple for 8 and green otherwise, and without the child nothing is tinted.
    /// </summary>
    public void ExceptBlood(Collider2D _other, int _typeHero) {
        //change color here
        var bloodChange = transform.Find("blood_target");
        if (bloodChange == null) return;
        SpriteRenderer spriteChange = bloodChange.GetComponent<SpriteRenderer>();

        if (_typeHero == 13) {
            //Orange
            for (int i = 0; i < 10; i++) spriteChange.color = new Color(255 / 255f, 128 / 255f, 6 / 255f, 0.7f);
        }
        else if (_typeHero == 8) {
            //Purple
            for (int i = 0; i < 10; i++) spriteChange.color = new Color(194 / 255f, 0 / 255f, 255 / 255f, 0.7f);
        }
        else {
            // Green
            for (int i = 0; i < 10; i++) spriteChange.color = new Color(32 / 255f, 205 / 255f, 16 / 255f, 1f);
        }
    }

    public void FunctionTrigger2d(Collider2D _other) {
        // The damage goes through TakeFinalDamage, so it can crit. The sound plays only when
        // AttackHero reports true.
        if (!AttackHero(_other, TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage)))
            return;
        else {
            if (gamecontrol != null) gamecontrol._musicgameplay.Ene8_AtkNormal();
        }
    }


    /// <summary>
    /// A blood splat is spawned at posBlood under poolGround. Type 8 uses Bloodsplat and the others
    /// use BloodCollideHero3, each with the same fixed scale.
    /// </summary>
    private void InssBloodCollision() {
        if (gamecontrol == null) return;
        if (typeHero == 13) {
            bloodCollision = Instantiate(Resources.Load<GameObject>("BloodCollideHero3"), posBlood,
                Quaternion.identity, gamecontrol.poolGround.transform);
        }
        else if (typeHero == 8) {
            bloodCollision = Instantiate(Resources.Load<GameObject>("Bloodsplat"), posBlood, Quaternion.identity,
                gamecontrol.poolGround.transform);
        }
        else {
            bloodCollision = Instantiate(Resources.Load<GameObject>("BloodCollideHero3"), posBlood,
                Quaternion.identity, gamecontrol.poolGround.transform);
        }

        bloodCollision.transform.localScale = new Vector3(0.035972f, 0.016413f, 0.035972f);
    }

    /// <summary>
    /// A skill hit picks one skill particle by typeHero. A normal hit picks one of two variants at
    /// random. The 0.01 scale is set for type 13 and the default branch, but not for type 8.
    /// </summary>
    private void Particle_collision(Transform _pos) {
        if (gamecontrol == null) return;
        if (Gamecontroller.instance.isHitSkill) {
            if (typeHero == 13) {
                effectcollision = Instantiate(Resources.Load<GameObject>("SkillParticle_Concon(Clone)"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }
            else if (typeHero == 8) {
                effectcollision = Instantiate(Resources.Load<GameObject>("SkillParticle_Linh(Clone)"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }
            else {
                effectcollision = Instantiate(Resources.Load<GameObject>("SkillParticle_Hero3(Clone)"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }
        }
        else {
            if (typeHero == 13) {
                ranType = UnityEngine.Random.Range(0, 2);
                if (ranType == 0) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.1_1(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
                else if (ranType == 1) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.1_2(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }

                effectcollision.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            }
            else if (typeHero == 8) {
                ranType = Random.Range(0, 2);
                if (ranType == 0) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("webHero8Particle1(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
                else if (ranType == 1) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("webHero8Particle2(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
            }
            else {
                ranType = Random.Range(0, 2);
                if (ranType == 0) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero3.1_1(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
                else if (ranType == 1) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero3.1_2(Clone)"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }

                effectcollision.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            }
        }
    }
}
