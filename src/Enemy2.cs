/*
 * Runs the ranged enemy: LoadBaseDataEnemy reads its stats from the enemy table, and each Update
 * during play moves toward the hero in Movement, picks an attack in AttackEne and turns via Flip.
 * The attack number in indexAttack goes to the animator and is read by BulletEnemy, which chooses
 * a muzzle and spawns a bullet or arrow carrying the damage. The hero's hits arrive through
 * FunctionTrigger2d, which lowers health and, at zero, sets dieStage to 1 and starts a death
 * animation. FalseObject raises the stage to 2, which stops Update and lets OnDisable report the
 * death to Gamecontroller.
 */
using UnityEngine;

/// <summary>
/// Ranged enemy that fires new bullets or arrows; dieStage is a stage number: 0 alive, 1 dying, 2
/// ready for the death bookkeeping in OnDisable.
/// </summary>
public class Enemy2 : UnitParent
{
    public Rigidbody2D ri2d;
    public Animator anitor_anim;
    /// <summary>
    /// Mode read by AttackEne: 0 on the first pass, 1 for range-checked attacks, 2 for close mode,
    /// which may pick any attack from 0 to 4.
    /// </summary>
    [HideInInspector]
    public int typeAppear;
    /// <summary>
    /// Distance Movement must see before it starts a move, and the half-width of the x band around
    /// the hero; LoadBaseDataEnemy does not set it.
    /// </summary>
    [HideInInspector]
    public float distanceStart;
    /// <summary>
    /// Blocks Movement and AttackEne while true; in this class only LoadBaseDataEnemy sets it back
    /// to false.
    /// </summary>
    [HideInInspector]
    public bool isAttack;
    /// <summary>
    /// True between the Movement call that starts a move and the next call that stops it.
    /// </summary>
    [HideInInspector]
    public bool isMove;
    [HideInInspector]
    public int typeMove;
    /// <summary>
    /// Attack number sent as IndexAttack and read by BulletEnemy: 1 for the bullet, 2 to 4 for
    /// arrows, 0 for none.
    /// </summary>
    [HideInInspector]
    public int indexAttack;
    /// <summary>
    /// A close attack in mode 1 starts only when this is exactly 0.
    /// </summary>
    [HideInInspector]
    public float timeDelayAttack;
    /// <summary>
    /// Muzzles: entry 0 fires the bullet and entry n-1 fires the arrow of attack n; on death all of
    /// them are put back under this body.
    /// </summary>
    public Transform[] spawnBullet;
    public Transform pos_collision;
    /// <summary>
    /// Turned to the same z angle as the arrow muzzle before each arrow shot.
    /// </summary>
    public Transform ikArrow;
    public MeshRenderer mesh;
    public _2DC_ShaderLerpDemo _shader_die;
    /// <summary>
    /// AttackRange truncated to an int, so 2.7 in the table gives 2.
    /// </summary>
    private int attackRange;
    private int numberMaxAtk_normal;
    private int closeAttackRange;
    private bool isThrown;
    private bool isFaraway;
    private DataTableManager _datacontrol;
    private float totalHealth;
    private float currentHealth;
    private float old_healthbar;
    private float speedMove;
    private float damage_Ene;
    private float def_Ene;
    [HideInInspector]
    public float attackSpeed;
    float critical_rate;
    float critical_damage;
    private int dieStage;
    private Gamecontroller gamecontrol;
    public BoxCollider2D boxHit;
    [HideInInspector]
    public bool isMoveAI;
    /// <summary>
    /// 1 marks summoned units that SetDieAllEnemySummon kills.
    /// </summary>
    private int typeSummon;
    /// <summary>
    /// Last horizontal move direction; BulletEnemy uses it to aim and mirror shots.
    /// </summary>
    Vector2 faceEne;
    int ranDirection;
    private UnitParent bulletEne2;
    private GameObject effectcollision;
    int ranType;
    private GameObject bloodCollision;
    Vector2 posBlood;
    int ranBlood;
    /// <summary>
    /// The attack delay is cleared only when the enemy is re-enabled in an Idle-tagged state with
    /// no attack number set; the Idle clip restarts from its start when MoveAnim is 0.
    /// </summary>
    void OnEnable()
    {
        if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") && indexAttack == 0)
            timeDelayAttack = 0;

        switch (MoveAnim)
        {
            case 0:
                anitor_anim.Play("Idle", 0, 0);
                break;
        }
    }

    void Start()
    {
        boxHit.enabled = false;
    }


    /// <summary>
    /// Finds the scene controllers once by name and reads the stats for the given type and level;
    /// this must run before Update, the triggers or BulletEnemy use them. As a miniboss, damage,
    /// defence, speed and health are multiplied by Target_miniboss.x, so x = 1.5 turns 200 health
    /// into 300; attack speed and critical values stay as read.
    /// </summary>
    public override void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool _isMiniboss, int _typeSummon)
    {
        if (gamecontrol == null)
            gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
        if (_datacontrol == null)
            _datacontrol = GameObject.Find(DataTableManager.NameObject).transform.GetComponent<DataTableManager>();

        damage_Ene = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Damage_Ene");
        def_Ene = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Deffensive_Ene");
        speedMove = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "MoveSpeed");
        totalHealth = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Hp_Health");
        attackSpeed = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackSpeed");
        // attackRange (checked in mode 1) and closeAttackRange (mode 2) both come from the
        // truncated AttackRange, so they differ only if changed elsewhere.
        closeAttackRange = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
        critical_rate = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Rate");
        critical_damage = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Damage");
        attackRange = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
        if (_isMiniboss)
        {
            damage_Ene *= _datacontrol.Target_miniboss.x;
            def_Ene *= _datacontrol.Target_miniboss.x;
            speedMove *= _datacontrol.Target_miniboss.x;
            totalHealth *= _datacontrol.Target_miniboss.x;
        }
        typeSummon = _typeSummon;
        // Health starts full, and the flags and dieStage return to 0, so a reused object starts
        // alive and idle.
        currentHealth = totalHealth;
        old_healthbar = 1;
        isMove = false;
        isAttack = false;
        isFaraway = false;
        isThrown = false;
        dieStage = 0;
    }

    /// <summary>
    /// An enemy disabled while still at stage 1 is not reported here; gamecontrol must already have
    /// been found.
    /// </summary>
    void OnDisable()
    {
        if (dieStage == 2)
        {
            gamecontrol.EneDie(this);
        }
    }

    void Update()
    {
        // Update keeps running through stage 1, so a dying enemy still calls Movement and
        // AttackEne, and only their animator state checks hold it back; it stops at stage 2.
        if (Gamecontroller.stategame != StateGame.GamePlay || dieStage == 2)
        {
            return;
        }
        // The delay set at the end of an attack runs down to 0, when the next close attack may start.
        timeDelayAttack = Mathf.Max(0, timeDelayAttack - Time.deltaTime);

        Movement();
        AttackEne();

        Flip();
    }

    /// <summary>
    /// Acts only in an Idle-tagged state with no attack running, and alternates between calls: one
    /// starts a move toward the hero when farther than distanceStart, and the next stops it.
    /// </summary>
    public void Movement()
    {
        if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") == true && !isAttack)
        {
            // Horizontally the enemy moves only when it is outside distanceStart of the hero's x,
            // and otherwise keeps its x velocity; vertically it always heads for the hero's y.
            if (Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) > distanceStart && isMove == false)
            {
                //di chuyen trai
                if (gameObject.transform.position.x > (Mapcontroller.instance.targetHero.position.x + distanceStart))
                {
                    ri2d.velocity = new Vector2(-speedMove, ri2d.velocity.y);
                    faceEne = Vector2.left;
                }
                //di chuyen phai
                else if (gameObject.transform.position.x < (Mapcontroller.instance.targetHero.position.x - distanceStart))
                {
                    ri2d.velocity = new Vector2(speedMove, ri2d.velocity.y);
                    faceEne = Vector2.right;
                }

                if (gameObject.transform.position.y > Mapcontroller.instance.targetHero.position.y)
                {
                    ri2d.velocity = new Vector2(ri2d.velocity.x, -speedMove);
                }
                else if (gameObject.transform.position.y < Mapcontroller.instance.targetHero.position.y)
                {
                    ri2d.velocity = new Vector2(ri2d.velocity.x, speedMove);
                }

                MoveAnim = 1;

                anitor_anim.SetInteger("MoveAnim", MoveAnim);

                isMove = true;
            }
            else if (isMove == true)
            {
                // Stopping zeroes the body, sends TypeMove 2 and a random IndexDirection of 0, 1
                // or 2, and clears indexAttack.
                typeMove = 2;
                anitor_anim.SetInteger("TypeMove", typeMove);

                ri2d.velocity = Vector2.zero;
                ranDirection = Random.Range(0, 3);
                anitor_anim.SetInteger("IndexDirection", ranDirection);
                isMove = false;
                indexAttack = 0;
            }
        }

        // MoveAnim 0 is sent on each call that finds no attack number and no move.
        if (indexAttack == 0 && isMove == false)
        {
            MoveAnim = 0;
            anitor_anim.SetInteger("MoveAnim", MoveAnim);
        }
    }
    /// <summary>
    /// Builds one shot for the current indexAttack. This enemy's defence is taken from its damage,
    /// a result of 0 or below becomes HalfDef_Value, and TakeFinalDamage applies the critical
    /// chance before the new bullet's BulletEnemy receives the value; damage 20 and defence 5 give
    /// 15 before any critical.
    /// </summary>
    public void BulletEnemy(int typeBullet)
    {
        // faceEne.x, -1 when facing left and 1 when facing right, mirrors each shot through its x
        // scale.
        Vector2 bullet_dir = faceEne;
        int criDMG = 0;
        float comparing_dmg = damage_Ene - def_Ene;
        if (comparing_dmg <= 0)
        {
            comparing_dmg = _datacontrol.HalfDef_Value;
        }

        // Attack 1 always uses muzzle 0 and a new bullet, turned 180 degrees when facing left.
        if (indexAttack == 1)
        {
            // Attack 1 fires nothing when muzzle 0 is not set.
            if (spawnBullet[0] != null)
            {
                if (faceEne == Vector2.left)
                {
                    spawnBullet[0].localEulerAngles = new Vector3(0, 0, 180);
                }
                else
                {
                    spawnBullet[0].localEulerAngles = new Vector3(0, 0, 0);
                }

                bulletEne2 = Instantiate(Resources.Load<GameObject>("Enemy/BulletEne2"), spawnBullet[0].position, Quaternion.identity).GetComponent<UnitParent>();
                bulletEne2.transform.localScale = new Vector3(bullet_dir.x, 1, 1);
                bulletEne2.BulletEnemy(TakeFinalDamage(out criDMG, comparing_dmg, critical_rate, critical_damage));
            }
        }
        else
        {
            // Attack n shoots a new arrow from muzzle n-1, so index 0 would read spawnBullet[-1]
            // and go out of range; spawnBullet must hold at least as many entries as the highest
            // attack index.
            if (faceEne == Vector2.left)
            {
                spawnBullet[indexAttack - 1].localEulerAngles = new Vector3(0, 0, 180);
            }
            else
            {
                spawnBullet[indexAttack - 1].localEulerAngles = new Vector3(0, 0, 0);
            }

            // The IK arrow copies the muzzle's angle, 180 or 0, before the arrow is spawned at
            // that muzzle.
            ikArrow.localEulerAngles = new Vector3(0, 0, spawnBullet[indexAttack - 1].localEulerAngles.z);
            bulletEne2 = Instantiate(Resources.Load<GameObject>("Enemy/ArrowEne2"), spawnBullet[indexAttack - 1].position, Quaternion.identity).GetComponent<UnitParent>();
            bulletEne2.transform.localScale = new Vector3(bullet_dir.x, 1, 1);
            bulletEne2.BulletEnemy(TakeFinalDamage(out criDMG, comparing_dmg, critical_rate, critical_damage));
        }

    }

    /// <summary>
    /// Chooses the next attack while none is running and the animator is neither in a Die- or
    /// Stunned-tagged state nor in shoot_point; the choice reaches the animator as IndexAttack.
    /// </summary>
    public void AttackEne()
    {

        if (isAttack == false && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == false && !anitor_anim.GetCurrentAnimatorStateInfo(0).IsName("shoot_point"))
        {
            switch (typeAppear)
            {
                // The first pass only sets isAttack and mode 1, without an attack number.
                case 0:
                    isAttack = true;
                    typeAppear = 1;
                    break;
                case 1:
                    // With attackRange 2, a hero 2.5 away counts as far; attack 1 is sent without
                    // setting isAttack, so Movement still runs.
                    if ((Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) >= attackRange))
                    {

                        indexAttack = 1;
                        anitor_anim.SetInteger("IndexAttack", indexAttack);
                    }
                    else
                    {
                        if (timeDelayAttack == 0 && isMove == false)
                        {
                            isAttack = true;
                            // Random.Range with ints excludes the top value, so this picks 2, 3 or
                            // 4.
                            indexAttack = Random.Range(2, 5);
                            anitor_anim.SetInteger("IndexAttack", indexAttack);
                        }
                    }
                    break;
                case 2:
                    // Mode 2 returns to mode 1 once the hero is far enough; otherwise it picks an
                    // attack from 0 to 4 at once, ignoring the delay and movement.
                    if ((Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) >= (closeAttackRange)))
                    {
                        indexAttack = 1;
                        typeAppear = 1;
                        MoveAnim = 1;
                        anitor_anim.SetInteger("MoveAnim", MoveAnim);
                        anitor_anim.SetInteger("IndexAttack", indexAttack);
                    }
                    else
                    {
                        isAttack = true;
                        indexAttack = Random.Range(0, 5);
                        anitor_anim.SetInteger("IndexAttack", indexAttack);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// A living enemy heals fully; otherwise the appear effect spawns and the object is disabled,
    /// and OnDisable reports the death only at stage 2, not at stage 1. isThrown is cleared in both
    /// cases.
    /// </summary>
    public void ResetStandup()
    {
        anitor_anim.SetTrigger("ResetStandup");
        if (dieStage == 0)
        {
            currentHealth = totalHealth;
        }
        else
        {
            Instantiate(Resources.Load<GameObject>("Enemy/AppearEffect"), transform.position, Quaternion.identity).GetComponent<UnitParent>().ApearEffect1(1);
            gameObject.SetActive(false);
        }
        isThrown = false;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            // Enemies that touch stop colliding with this object's BoxCollider2D, and a hero that
            // touches stops colliding with boxHit.
            Physics2D.IgnoreCollision(other.collider, GetComponent<BoxCollider2D>());
        }
        else if (other.transform.CompareTag("Hero"))
        {
            Physics2D.IgnoreCollision(other.collider, boxHit);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        ExceptBlood(other, 0);
        FunctionTrigger2d(other);
    }

    public void ExceptBlood(Collider2D _other, int _typeHero)
    {
    }

    public void FunctionTrigger2d(Collider2D _other)
	{
        // InssBloodCollision runs for every trigger, before any tag or state filter.
        InssBloodCollision();
        // Its shots hit the hero through the bullets; here only the hero's hits count.
        if (!_other.CompareTag("Enemy") && !_other.CompareTag("Heropartner") && Gamecontroller.stategame == StateGame.GamePlay && !_other.CompareTag("BONUSCHEST"))
        {
            if (!IsHeroHit(_other))
            {
                return;
            }

            // The hero's hit, less this enemy's defence, is taken from its health.
            currentHealth -= DamageFromHero(_other, def_Ene, pos_collision);
            gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, false);

            // The death trigger is chosen in order: thrown and not stunned gives DieBack, thrown
            // and stunned gives BackDie; during an attack, DieBack in an Attack1-tagged state and
            // Back_DieStand otherwise; with no attack, GoDie. For example, dying during attack 3
            // outside Attack1 fires Back_DieStand.
            if (currentHealth <= 0)
            {
                dieStage = 1;
                if (isThrown == true && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == false)
                {
                    anitor_anim.SetTrigger("DieBack");
                }
                else if (isThrown == true && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == true)
                {
                    anitor_anim.SetTrigger("BackDie");
                }
                else
                {
                    if (indexAttack > 0)
                    {
                        if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack1"))
                        {
                            anitor_anim.SetTrigger("DieBack");
                        }
                        else
                        {
                            anitor_anim.SetTrigger("Back_DieStand");
                        }
                    }
                    else
                    {
                        anitor_anim.SetTrigger("GoDie");
                    }
                }

                // The attack number is cleared, the colliders are switched off, the body is
                // stopped and moved to layer 10, and each muzzle is put back under this body at
                // its local origin.
                indexAttack = 0;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                boxHit.enabled = false;

                ri2d.velocity = Vector2.zero;
                gameObject.layer = 10;
                foreach (var spawn in spawnBullet)
                {
                    spawn.parent = transform;
                    spawn.localPosition = Vector3.zero;
                }
            }
            else
            {
                // A survived hit stores the remaining fraction (45 of 180 health gives 0.25) and
                // plays the hit effect.
                old_healthbar = currentHealth / totalHealth;
                Particle_collision(pos_collision);
            }
        }
    }

    /// <summary>
    /// Goes through allEnemySummon via ToArray and moves each active, living summoned Enemy2 to
    /// stage 1 with 1 health and the hit effect; GoDie fires unless the unit is thrown or already
    /// Die-tagged. Only FalseObject takes these units to stage 2, where they are reported.
    /// </summary>
    public override void SetDieAllEnemySummon()
    {
        if (gamecontrol == null)
            gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
        foreach (UnitParent unit in Mapcontroller.instance.allEnemySummon.ToArray())
        {
            Enemy2 ene = unit as Enemy2;
            if (ene != null && ene.gameObject.activeInHierarchy == true)
            {
                // Only summoned Enemy2 units (typeSummon 1) still alive are forced to die.
                if (ene.typeSummon == 1)
                {
                    if (ene.dieStage == 0)
                    {
                        ene.currentHealth = 1;
                        ene.dieStage = 1;
                        ene.Particle_collision(ene.pos_collision);
                        if (ene.isThrown == false)
                        {
                            if (ene.anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false)
                            {
                                ene.anitor_anim.SetTrigger("GoDie");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaves the object enabled and sets stage 2 only if this unit is active and listed in
    /// allEnemySummon; that stops Update and lets a later disabling report the death. An enemy
    /// missing from that list keeps its current stage.
    /// </summary>
    public void FalseObject()
    {
        // Finding gamecontrol here lets OnDisable report the death even if LoadBaseDataEnemy never
        // ran.
        if (gamecontrol == null)
            gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
        for (int i = 0; i < Mapcontroller.instance.allEnemySummon.Count; i++)
        {
            if (Mapcontroller.instance.allEnemySummon[i].gameObject.activeInHierarchy == true)
            {
                if (Mapcontroller.instance.allEnemySummon[i] == this)
                {
                    dieStage = 2;
                }
            }
        }
    }

    /// <summary>
    /// Spawns the hit particle at pos_collision with no parent, choosing the prefab by the ranType
    /// from the previous call, so the first hit uses particle_0. In a Die-tagged state the hit
    /// sound always plays; otherwise it plays only when the sound is not muted.
    /// </summary>
    void Particle_collision(Transform _pos)
    {
        effectcollision = Instantiate(Resources.Load<GameObject>("particle_charcollision/particle_" + ranType));
        if (effectcollision)
        {
            effectcollision.transform.SetParent(null);
            effectcollision.transform.position = pos_collision.position;
            effectcollision.SetActive(true);
            if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die"))
            {
                gamecontrol._musicgameplay.Enemy_hitted();
            }
            else
            {
                if (!gamecontrol._musicgameplay.sound.mute)
                {
                    ranType = Random.Range(0, 2);

                    switch (ranType)
                    {
                        case 0:
                            gamecontrol._musicgameplay.Enemy_hitted();
                            break;
                        default:
                            gamecontrol._musicgameplay.Enemy_hitted();
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing the attack number lets Movement send MoveAnim 0 once no move is running.
    /// </summary>
    public void Reset_BackIdle()
    {
        indexAttack = 0;
    }

    /// <summary>
    /// When bloodCollision holds an object, spawns damage_blood at this enemy's x and the vertical
    /// centre of boxHit.
    /// </summary>
    void InssBloodCollision()
    {   //Hieu ung mau bay
        if (bloodCollision != null)
        {
            ranBlood = Random.Range(1, 3);
            posBlood = new Vector2(transform.position.x, boxHit.bounds.center.y);

            Instantiate(Resources.Load<GameObject>("damage_blood"), posBlood, Quaternion.identity);
        }
    }
}
