/*
 * An enemy that walks toward the first hero in gamecontrol.pos_hero, stands once it is within its
 * attack range, and fires a bullet each attack cycle. A spawner calls LoadBaseDataEnemy7 before
 * Start to copy its stats from DataTableManager. After that, Update calls Movement every frame
 * during GamePlay, and Movement starts the INs_attack coroutine whenever the enemy stands in range
 * with no cycle already running. Hero attacks reach it through OnTriggerEnter2D. They lower
 * currentHealth, and at zero InsExplosion hands over to ResetStandup, which reports the death to
 * gamecontrol once and picks one of three ways to remove the body. CreatePath and
 * CalculateCubicBezierPoint sample a four-point Bézier curve into weapoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Unity adds a Rigidbody2D when this component is added, so the GetComponent call in Start has one
/// to find.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Enemy7 : UnitParent {
    public Rigidbody2D ri2d;
    public Animator anitor_anim;
    /// <summary>
    /// Both Start and LoadBaseDataEnemy7 set this. OnEnable returns early while it is still null,
    /// so an enable that happens before either of them skips the health reset.
    /// </summary>
    private Gamecontroller gamecontrol;
    /// <summary>
    /// True while the hero is within distanceTarget, which means the enemy is standing still.
    /// Movement starts attacks only while it is true.
    /// </summary>
    public bool isMove;
    /// <summary>
    /// INs_attack holds this true for a whole cycle, so Movement never stacks a second attack
    /// coroutine.
    /// </summary>
    public bool isAttack;
    private Transform transGround;
    /// <summary>
    /// With 2 or -2, LoadBaseDataEnemy7 skips the appear setup, and -2 also selects the exploding
    /// death in ResetStandup. BulletEnemy reads 0, 5 and 2.
    /// </summary>
    private int typeSummon;
    private DataTableManager _datacontrol;
    private float totalHealth;
    private float currentHealth;
    private float old_healthbar;
    private float speedMove;
    private float damage_Ene;
    private float def_Ene;
    [HideInInspector] public float attackSpeed;
    private float critical_rate;
    private float critical_damage;
    [HideInInspector] public int typeAppear;
    /// <summary>
    /// CreatePath reads indexes 0 to 3, so this list needs at least four points first.
    /// </summary>
    public List<Vector2> controlPoints;
    /// <summary>
    /// CreatePath appends to this list and never clears it, so a second call adds a second set of
    /// points.
    /// </summary>
    public List<Vector2> weapoint;
    private int curveCount;
    private int layerOrder;
    /// <summary>
    /// CreatePath adds SEGMENT_COUNT - 1 points. With 0 or 1 it adds none.
    /// </summary>
    private int SEGMENT_COUNT;
    private float speedModifier;
    /// <summary>
    /// The enemy table's AttackRange for this type and level. Movement compares the distance to the
    /// hero against it.
    /// </summary>
    private float distanceTarget;

    public Transform spawnBullet;
    private bool isThrown;
    private bool isFaraway;

    public Transform pos_collision;
    private int ranDir;
    private bool crrRan;

    private Vector2 p0;
    private Vector2 p1;
    private Vector2 p2;
    private Vector2 p3;
    private Vector2 faceEne;
    private UnitParent bulletEne7;
    private Vector2 dicrection;
    private float angle;
    private Quaternion rota;

    private int ranHit;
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
        // Objects tagged Datacontrol and GameController must exist. These lookups replace the
        // instances that LoadBaseDataEnemy7 assigned.
        _datacontrol = GameObject.FindWithTag("Datacontrol").GetComponent<DataTableManager>();
        // The Animator sits on the child named body. If that child is missing, Find returns null
        // and this line throws.
        anitor_anim = transform.Find("body").GetComponent<Animator>();
        gamecontrol = GameObject.FindWithTag("GameController").GetComponent<Gamecontroller>();
        isMove = true;

        // For bosses only, this registers the health values with mode 0. LoadBaseDataEnemy7 has
        // already filled those values, because it runs before Start.
        if (role == RoleEnemy.Boss) gamecontrol.SetValueHealthBoss(currentHealth, totalHealth, this, 0);
    }

    private void Update() {
        if (isDie) return;
        if (Gamecontroller.stategame != StateGame.GamePlay) return;
        Movement();
    }

    public void Movement() {
        // The target is always the first entry in pos_hero, and z is flattened to 0 so that
        // distance and MoveTowards work in the plane.
        var target = new Vector3(gamecontrol.pos_hero[0].transform.position.x,
            gamecontrol.pos_hero[0].transform.position.y, 0);
        var dirToTarget = (target - transform.position).normalized;

        //run
        //Flip and colliderBox
        Vector3 scale = transform.localScale;
        // Every frame this sets x scale to exactly ±1: -1 when the hero is to the right (dx > 0),
        // +1 when it is to the left. Mathf.Sign(0) returns 1, so a hero exactly above or below
        // gives -1.
        scale.x = -(Mathf.Sign(dirToTarget.x));
        transform.localScale = scale;

        // For example, with distanceTarget 2, a hero 1.5 units away makes the enemy stand with
        // isMove true, and a hero 3 units away makes it run at speedMove units per second.
        if (Vector2.Distance(target, transform.position) <= distanceTarget) {
            isMove = true;
            anitor_anim.SetBool("RUN", false);
        }
        else {
            isMove = false;
            anitor_anim.SetBool("RUN", true);
            // MoveTowards never steps past the target, so the enemy cannot overshoot the hero in
            // one frame.
            transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * speedMove);
        }

        //attack
        if (isMove == false) return;
        if (isAttack == true) return;
        // A new cycle starts only when the enemy is in range and isAttack is false.
        StartCoroutine(INs_attack());
    }

    /// <summary>
    /// One attack: the attack clip starts, its shot leaves 0.3 s in, and the next attack may start
    /// attackSpeed seconds later.
    /// </summary>
    private IEnumerator INs_attack() {
        // isAttack is set before the first yield, so the very next frame's Movement already sees
        // the cycle as running.
        isAttack = true;
        anitor_anim.SetTrigger("ATTACK");
        yield return new WaitForSeconds(0.3f);
        // If the enemy died during the 0.3 s windup, no shot leaves.
        if (!isDie) Attack();
        yield return new WaitForSeconds(attackSpeed);
        // One full cycle is 0.3 + attackSpeed seconds. With attackSpeed 1, a shot leaves every 1.3
        // s while the hero stays in range.
        isAttack = false;
    }

    /// <summary>
    /// CreatePath samples t = j / SEGMENT_COUNT for j from 1 to SEGMENT_COUNT - 1, so the endpoints
    /// p0 and p3 are left out. With SEGMENT_COUNT 4 it adds the points at t = 0.25, 0.5 and 0.75.
    /// </summary>
    public void CreatePath() {
        p0 = controlPoints[0];
        p1 = controlPoints[1];
        p2 = controlPoints[2];
        p3 = controlPoints[3];

        for (int j = 1; j < SEGMENT_COUNT; j++) {
            float t = j / (float)SEGMENT_COUNT;
            Vector2 pixel = CalculateCubicBezierPoint(t, p0, p1, p2, p3);
            weapoint.Add(pixel);
        }
    }

    /// <summary>
    /// This is the Bernstein form (1-t)³p0 + 3(1-t)²t·p1 + 3(1-t)t²·p2 + t³p3. At t = 0.5 the
    /// weights are 0.125, 0.375, 0.375 and 0.125.
    /// </summary>
    private Vector2 CalculateCubicBezierPoint(float t, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3) {
        //p0 startPoint; p1 firstPoint; p2 secondPoint; p3 endPoint
        var u = 1 - t;
        var tt = t * t;
        var uu = u * u;
        var uuu = uu * u;
        var ttt = tt * t;

        var p = uuu * p0; //first term
        p += 3 * uu * t * p1; //second term
        p += 3 * u * tt * p2; //third term
        p += ttt * p3; //fourth term

        return p;
    }

    /// <summary>
    /// The spawner calls this before Start, so it reads the singleton instances directly instead of
    /// doing tag lookups.
    /// </summary>
    public override void LoadBaseDataEnemy7(int _typeEne, int _levelEne, bool _isMiniboss, Transform _tranSpawn,
        int _typeSummon)
    {
        float _damageEne = 0f;
        float _defEne = 0f;
        float _healthEne = 0f;
        // Start has not run yet when the spawner loads the enemy.
        _datacontrol = DataTableManager.instance;
        gamecontrol = Gamecontroller.instance;
        // LoadDataEnemy writes into the three locals and also straight into attackSpeed,
        // critical_rate, critical_damage and speedMove.
        _datacontrol.LoadDataEnemy(_typeEne, _levelEne, ref _damageEne, ref _defEne, ref _healthEne, ref attackSpeed,
            ref critical_rate, ref critical_damage, ref speedMove);

        typeEnemy = _typeEne;
        levelEnemy = _levelEne;
        this.typeSummon = _typeSummon;
        totalHealth = _healthEne;
        currentHealth = totalHealth;
        def_Ene = _defEne;
        damage_Ene = _damageEne;
        isMiniboss = _isMiniboss;
        saveTransformEnemy = this.transform;
        distanceTarget = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");

        // A null spawn transform leaves the enemy where it was instantiated.
        if (_tranSpawn != null) transform.position = _tranSpawn.position;

        // Summon types 2 and -2 keep their scale and colliders exactly as they are.
        if (_typeSummon == 2) return;
        if (_typeSummon == -2) return;
        // Only enemy type 1 gets a random appearance.
        switch (typeEnemy) {
            case 1:
                // The integer Random.Range excludes its maximum, so this gives 0, 1 or 2. Case 0
                // changes nothing.
                typeAppear = Random.Range(0, 3);
                //appear 3 truong hop
                switch (typeAppear) {
                    // The BoxCollider2D becomes a trigger, so it stops blocking physically. The x
                    // scale is mirrored only when the enemy sits at x <= 0. Case 2 mirrors it only
                    // at x >= 0.
                    case 1: //from right
                        GetComponent<BoxCollider2D>().isTrigger = true;
                        if (transform.position.x > 0) break;
                        transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
                        break;
                    case 2: //from left
                        GetComponent<BoxCollider2D>().isTrigger = true;
                        if (transform.position.x < 0) break;
                        transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
                        break;
                }

                break;
        }
    }


    /// <summary>
    /// INs_attack calls this once per cycle, after the windup.
    /// </summary>
    public void Attack() {
        FireBullet();
    }

    /// <summary>
    /// Fires a BulletEne7 from spawnBullet toward the side the hero is on (the body faces the hero
    /// with a negative x scale on its right).
    /// </summary>
    private void FireBullet() {
        gamecontrol._musicgameplay.Ene7_AtkNormal();
        // The prefab is loaded from Resources and instantiated fresh on every shot.
        bulletEne7 = Instantiate(Resources.Load<GameObject>("Enemy/BulletEne7"), spawnBullet.position, Quaternion.identity).GetComponent<UnitParent>();
        // x is -sign(scale.x), so an enemy facing right (scale.x = -1) gives +1. The bullet's
        // scale becomes exactly (±1, 1), so it flips with the facing and loses any other size.
        dicrection = new Vector2(-Mathf.Sign(transform.localScale.x), 1);
        bulletEne7.transform.localScale = dicrection;
        // The damage passes through TakeFinalDamage with this enemy's critical rate and
        // multiplier. The crit result in criDMG is not read here.
        bulletEne7.BulletEnemy(TakeFinalDamage(out int criDMG, damage_Ene, critical_rate, critical_damage));
    }

    /// <summary>
    /// The spawn depends on typeSummon. Types 0 and 5 fire Bullet_Bat2 with GroundRock's local
    /// rotation, type 2 plays the wing sound and spawns a laser at the body, and any other value
    /// spawns nothing. GroundRock is found once and then cached.
    /// </summary>
    public void BulletEnemy() {
        if (transGround == null)
            transGround = GameObject.Find("GroundRock").transform;

        if (typeSummon == 0)
            Instantiate(Resources.Load<GameObject>("Bullet_Bat2"), spawnBullet.position,
                transGround.transform.localRotation);

        if (typeSummon == 5)
            Instantiate(Resources.Load<GameObject>("Bullet_Bat2"), spawnBullet.position,
                transGround.transform.localRotation);

        if (typeSummon == 2) {
            gamecontrol._musicgameplay.Ene7_Wing();
            Instantiate(Resources.Load<GameObject>("BeamLaser_prefab1"), gameObject.transform.position,
                Quaternion.identity);
        }
    }

    /// <summary>
    /// The death sound plays only if gamecontrol is set. DieExplo always spawns at the current
    /// position before ResetStandup runs.
    /// </summary>
    public void InsExplosion() {
        if (gamecontrol != null) gamecontrol._musicgameplay.Ene7_Die();

        Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
        Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);

        Instantiate(Resources.Load<GameObject>("DieExplo"), pos, rotation);
        ResetStandup();
    }

    private void OnCollisionEnter2D(Collision2D other) {
        // Touching an object tagged BGA clears the JUMP animation flag.
        if (other.gameObject.CompareTag("BGA")) anitor_anim.SetBool("JUMP", false);
    }

    /// <summary>
    /// A hero counts only when the centre of its bounds lies inside the PosCollision capsule. The
    /// blood tint is applied on any such hit, but damage is dealt only when damageType is Dame.
    /// A hero attack takes its hit, less def_Ene, from this enemy's health, and at 0 it explodes.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other) {
        if (isDie) return;
        var bodyEnemy = transform.Find("body");
        // The lookup runs on every trigger and needs body/PosCollision to carry a
        // CapsuleCollider2D.
        var boxCollision = bodyEnemy.Find("PosCollision").GetComponent<CapsuleCollider2D>().bounds;
        Gizmos.DrawSphere(boxCollision.center, 10f);
        if (other.CompareTag("Hero") || other.CompareTag("Hero7") || other.CompareTag("Hero8") ||
            other.CompareTag("Hero13")) {
            // A hero's centre must lie inside the capsule, which is a stricter test than the
            // trigger overlap that raised this event.
            if (boxCollision.Contains(other.bounds.center)) {
                ExceptBlood(other, typeHero);
                if (damageType == DamageType.Dame) {
                    // This path uses the raw damage_Ene, with no critical roll, unlike FireBullet.
                    AttackHero(other, damage_Ene);
                }
            }
        }
        else if (IsHeroHit(other)) {
            // Health can go below zero. Any value of 0 or less triggers the death below.
            currentHealth -= DamageFromHero(other, def_Ene, pos_collision);
            gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, role == RoleEnemy.Boss);
            Particle_collision(pos_collision);
            if (currentHealth <= 0) InsExplosion();
        }
    }

    /// <summary>
    /// The tint follows typeHero: orange at alpha 0.7 for 13, purple at alpha 0.7 for 8, and opaque
    /// green otherwise. Without a body/blood_target child nothing is tinted.
    /// </summary>
    public void ExceptBlood(Collider2D _other, int _typeHero) {
        //change color here
        var bloodChange = transform.Find("body").Find("blood_target");
        if (bloodChange == null) return;
        var spriteChange = bloodChange.GetComponent<SpriteRenderer>();

        if (_typeHero == 13) {
            for (var i = 0; i < 10; i++) spriteChange.color = new Color(255 / 255f, 128 / 255f, 6 / 255f, 0.7f);
        }
        else if (_typeHero == 8) {
            for (var i = 0; i < 10; i++) spriteChange.color = new Color(194 / 255f, 0 / 255f, 255 / 255f, 0.7f);
        }
        else {
            for (var i = 0; i < 10; i++) spriteChange.color = new Color(32 / 255f, 205 / 255f, 16 / 255f, 1f);
        }
    }

    /// <summary>
    /// The hero whose body other is takes this enemy's damage.
    /// </summary>
    public void FunctionTrigger2d(Collider2D _other) {
        // The attack sound plays only when AttackHero reports true.
        if (!AttackHero(_other, damage_Ene)) return;
        if (gamecontrol != null) gamecontrol._musicgameplay.Ene7_AtkNormal();
    }

    /// <summary>
    /// A blood splat is spawned at posBlood and parented under poolGround. Type 8 uses Bloodsplat
    /// and the others use BloodCollideHero3. Every splat gets the same fixed small scale.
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
        } //mau hero 3

        bloodCollision.transform.localScale = new Vector3(0.035972f, 0.016413f, 0.035972f);
    }

    /// <summary>
    /// A hit effect is spawned at _pos under poolGround and chosen by typeHero. Each normal hit
    /// picks one of two variants at random.
    /// </summary>
    private void Particle_collision(Transform _pos) {
        if (gamecontrol == null) return;
        if (typeHero == 13) {
            // Random.Range(0, 2) gives 0 or 1, so exactly one branch below runs.
            ranType = Random.Range(0, 2);
            if (ranType == 0) {
                effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.2_1"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }
            else if (ranType == 1) {
                effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.2_2"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }

            effectcollision.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }
        else if (typeHero == 8) {
            // For type 8, a skill hit, read from the static instance, uses a single skill
            // particle. No scale is set anywhere in this branch.
            if (Gamecontroller.instance.isHitSkill) {
                effectcollision = Instantiate(Resources.Load<GameObject>("SkillParticle_Linh(Clone)"), _pos.position,
                        Quaternion.identity, gamecontrol.poolGround.transform);
            }
            else {
                ranType = Random.Range(0, 2);
                if (ranType == 0) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.2_Linh"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
                else if (ranType == 1) {
                    effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero7.2_2_Linh"), _pos.position,
                            Quaternion.identity, gamecontrol.poolGround.transform);
                }
            }
        }
        else {
            ranType = Random.Range(0, 2);
            if (ranType == 0) {
                effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero3.2_1"),
                    _pos.position, Quaternion.identity, gamecontrol.poolGround.transform);
            }
            else if (ranType == 1) {
                effectcollision = Instantiate(Resources.Load<GameObject>("ParticleAttackHero3.2_2"),
                    _pos.position, Quaternion.identity, gamecontrol.poolGround.transform);
            }

            effectcollision.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            // giai doan thu 2 of hero 3
        }
    }

    /// <summary>
    /// Does nothing once isDie is set. Type 7 is only marked dead, summon type -2 explodes, and
    /// every other type plays the death pose.
    /// The enemy dies once and is counted off its wave with its reward; the posed body goes a
    /// second later.
    /// </summary>
    public void ResetStandup() {
        if (isDie) return;
        isDie = true;
        // The death is reported before the branch, so all three kinds of death count.
        gamecontrol.EneDie(this);
        // Type 7 keeps its colliders and physics and is neither destroyed nor deactivated here.
        if (typeEnemy == 7) {
            isDie = true;
        }
        else if (typeSummon == -2) {
            Debug.Log(typeSummon);
            anitor_anim.SetBool("explosion", true);
            //die1
            GetComponent<BoxCollider2D>().isTrigger = true;

            // Physics is frozen (kinematic, no gravity, zero velocity) so the body stays where it
            // died.
            ri2d.isKinematic = true;
            ri2d.gravityScale = 0;
            ri2d.velocity = Vector2.zero;
            ri2d.bodyType = RigidbodyType2D.Kinematic;

            // This object needs a CapsuleCollider2D, a CircleCollider2D and a BoxCollider2D. A
            // missing one makes its line throw.
            GetComponent<CapsuleCollider2D>().isTrigger = true;
            GetComponent<CircleCollider2D>().isTrigger = true;
            GetComponent<BoxCollider2D>().isTrigger = true;


            // explotionON deactivates the object instead of destroying it.
            StartCoroutine(explotionON());
        }
        else {
            // The DIE pose gets one second to play before Destroy removes the object.
            anitor_anim.SetBool("DIE", true);
            //die1
            GetComponent<BoxCollider2D>().isTrigger = true;

            ri2d.isKinematic = true;
            ri2d.gravityScale = 0;
            ri2d.velocity = Vector2.zero;
            ri2d.bodyType = RigidbodyType2D.Kinematic;

            GetComponent<CapsuleCollider2D>().isTrigger = true;
            GetComponent<CircleCollider2D>().isTrigger = true;
            GetComponent<BoxCollider2D>().isTrigger = true;
            if (GetComponent<BoxCollider2D>() != null) GetComponent<BoxCollider2D>().isTrigger = true;
            Destroy(gameObject, 1f);
        }
    }

    /// <summary>
    /// The explosion clip plays out, then the blast (an ExplosionEnemy carrying this enemy's
    /// damage) goes off where the body was, and the body goes.
    /// </summary>
    private IEnumerator explotionON() {
        yield return new WaitForSeconds(0.5f);
        // The ExplosionEnemy receives damage_Ene through BulletEnemy and spawns at the body's
        // current position.
        Instantiate(Resources.Load<GameObject>("Enemy/ExplosionEnemy"), transform.position, Quaternion.identity).GetComponent<UnitParent>().BulletEnemy(damage_Ene);
        // Deactivating instead of destroying means OnEnable runs again if the object is later
        // re-enabled.
        gameObject.SetActive(false);
    }
}
