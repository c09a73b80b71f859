using UnityEngine;

/// <summary>
/// Ranged enemy that fires pooled bullets or arrows; isDie is a stage number: 0 alive, 1 dying, 2
/// ready for the death bookkeeping in OnDisable.
/// </summary>
public class Enemy2 : UnitParent
{
    public Rigidbody2D ri2d;
    public Animator anitor_anim;
    [HideInInspector]
    public int typeAppear;
    [HideInInspector]
    public float distanceStart;
    [HideInInspector]
    public bool isAttack;
    [HideInInspector]
    public bool isMove;
    [HideInInspector]
    public int typeMove;
    [HideInInspector]
    public int indexAttack;
    [HideInInspector]
    public float timeDelayAttack;
    public Transform[] spawnBullet;
    public Transform pos_collision;
    public Transform ikArrow;
    public MeshRenderer mesh;
    public _2DC_ShaderLerpDemo _shader_die;
    private int numberAttack_normal;
    private int numberMaxAtk_normal;
    private int numberHit;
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
    private int isDie;
    private Gamecontroller gamecontrol;
    public BoxCollider2D boxHit;
    [HideInInspector]
    public bool isMoveAI;
    private int typeSummon;
    Vector2 faceEne;
    int ranDirection;
    private UnitParent bulletEne2;
    private GameObject effectcollision;
    int ranType;
    private GameObject bloodCollision;
    Vector2 posBlood;
    int ranBlood;
    void OnEnable()
    {
        // The attack cooldown is cleared only when the enemy comes back idle with no attack
        // selected, so an attack in progress keeps its delay after being re-enabled.
        if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") && indexAttack == 0)
            timeDelayAttack = 0;
        healthbar.slider.value = 1;
        if (_colors != null)
        {
            _colors.a = 255;
            _image.color = _colors;

        }

        switch (MoveAnim)
        {
            case 0:
                anitor_anim.Play("Idle", 0, 0);
                break;
        }
        healthbar.transform.localPosition = heath_new; ;
    }

    void Start()
    {
        boxHit.enabled = false;
    }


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
        // numberHit and numberAttack_normal both come from the truncated AttackRange; mode 1
        // checks one and mode 2 the other, so they differ only if changed elsewhere.
        numberHit = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
        critical_rate = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Rate");
        critical_damage = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Damage");
        numberAttack_normal = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
        if (_isMiniboss)
        {
            damage_Ene *= _datacontrol.Target_miniboss.x;
            def_Ene *= _datacontrol.Target_miniboss.x;
            speedMove *= _datacontrol.Target_miniboss.x;
            totalHealth *= _datacontrol.Target_miniboss.x;
        }
        typeSummon = _typeSummon;
        // Health is set after the miniboss scaling, so a reused enemy starts full at its scaled
        // total.
        currentHealth = totalHealth;
        old_healthbar = 1;
        isMove = false;
        isAttack = false;
        isFaraway = false;
        isThrown = false;
        // Back to the alive stage; only stage 2 triggers the rewards in OnDisable.
        isDie = 0;
        gameObject.GetComponent<SpineEventUnits>().LoadSpeedAttack(attackSpeed);
    }

    void OnDisable()
    {
        // Only stage 2, set by FalseObject, runs the rewards and pool refill; an enemy disabled
        // while at stage 1 gives nothing.
        if (isDie == 2)
        {
			GetComponent<SpineEventUnits>().startBlinking = false;
			EneShowHealth(false);
            ER_Manager.ins.EneDie(this);
            ER_Manager.ins.SetNewEneToPool();
            ER_Manager.ins.RemoveUnitsBeam(this);
            ER_Manager.ins.GetEXPbyEnemyAndRewardCoin(UnitData);
            ER_Manager.ins.SwitchPlaceFunction(this, false);//for Hero
            ER_Manager.ins.CheckMonsterLeftOnStage();
            ER_Manager.ins.BossStage.IncreaseKillSpawn();
        }
    }

    void Update()
    {
        if (!ER_Manager.ins.CheckStatuesGame() || isDie == 2)
        {
            return;
        }

        Movement();
        AttackEne();

        Flip();
        BlinkDamage();
    }

    public void Movement()
    {
        if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") == true && !isAttack)
        {
            // distanceStart is never set in this class and stays 0 unless set from outside, so any
            // gap to the hero starts a chase.
            if (Vector2.Distance(transform.position, ER_Manager.ins.heroranger.position) > distanceStart && isMove == false)
            {
                //di chuyen trai
                if (gameObject.transform.position.x > (ER_Manager.ins.heroranger.position.x + distanceStart))
                {
                    ri2d.velocity = new Vector2(-speedMove, ri2d.velocity.y);
                    faceEne = Vector2.left;
                }
                //di chuyen phai
                else if (gameObject.transform.position.x < (ER_Manager.ins.heroranger.position.x - distanceStart))
                {
                    ri2d.velocity = new Vector2(speedMove, ri2d.velocity.y);
                    faceEne = Vector2.right;
                }

                if (gameObject.transform.position.y > ER_Manager.ins.heroranger.position.y)
                {
                    ri2d.velocity = new Vector2(ri2d.velocity.x, -speedMove);
                }
                else if (gameObject.transform.position.y < ER_Manager.ins.heroranger.position.y)
                {
                    ri2d.velocity = new Vector2(ri2d.velocity.x, speedMove);
                }

                MoveAnim = 1;

                anitor_anim.SetInteger("MoveAnim", MoveAnim);

                isMove = true;
            }
            else if (isMove == true)
            {
                typeMove = 2;
                anitor_anim.SetInteger("TypeMove", typeMove);

                ri2d.velocity = Vector2.zero;
                ranDirection = Random.Range(0, 3);
                anitor_anim.SetInteger("IndexDirection", ranDirection);
                isMove = false;
                indexAttack = 0;
            }
        }

        if (indexAttack == 0 && isMove == false)
        {
            MoveAnim = 0;
            anitor_anim.SetInteger("MoveAnim", MoveAnim);
        }
    }
    public void BulletEnemy(int typeBullet)
    {
        // Bullets fly in the facing direction and never aim at the hero.
        Vector2 bullet_dir = faceEne;

        // Attack 1 always uses muzzle 0 and the bullet pool, turned 180 degrees when facing left.
        if (indexAttack == 1)
        {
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

                bulletEne2 = gamecontrol._objectPooling.ShowObject_Bullet(gamecontrol._objectPooling.Bullet_Ene._bulletPooling, spawnBullet[0].position, Quaternion.identity);
                ((Bullet_Ene)bulletEne2).Seek(bullet_dir, damage_Ene, def_Ene, typeMove + 1, critical_rate, critical_damage, isInvincible);
            }
        }
        else
        {
            // Attack n uses muzzle n-1 from the arrow pool, so index 0 would read spawnBullet[-1]
            // and go out of range; spawnBullet must hold at least as many entries as the highest
            // attack index.
            if (faceEne == Vector2.left)
            {
                // Only the left-facing case turns the muzzle here; the angle set when facing right
                // is left as it was.
                spawnBullet[indexAttack - 1].localEulerAngles = new Vector3(0, 0, 180);
            }

            // The aim bone copies the muzzle angle so the bow lines up with the shot.
            ikArrow.localEulerAngles = new Vector3(0, 0, spawnBullet[indexAttack - 1].localEulerAngles.z);
            bulletEne2 = gamecontrol._objectPooling.ShowObject_Bullet(gamecontrol._objectPooling.Bullet_Ene._arrowPooling, spawnBullet[indexAttack - 1].position, Quaternion.identity);
            ((Bullet_Ene)bulletEne2).Seek(bullet_dir, damage_Ene, def_Ene, typeMove + 1, critical_rate, critical_damage, isInvincible);
        }

    }

    public void AttackEne()
    {

        if (isAttack == false && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == false && !anitor_anim.GetCurrentAnimatorStateInfo(0).IsName("shoot_point"))
        {
            switch (typeAppear)
            {
                case 0:
                    isAttack = true;
                    typeAppear = 1;
                    break;
                case 1:
                    // At or beyond the truncated range the enemy shoots attack 1; closer, once
                    // idle with no delay, it rolls attack 2 to 4.
                    if ((Vector2.Distance(transform.position, ER_Manager.ins.heroranger.position) >= numberAttack_normal))
                    {

                        indexAttack = 1;
                        anitor_anim.SetInteger("IndexAttack", indexAttack);
                    }
                    else
                    {
                        if (timeDelayAttack == 0 && isMove == false)
                        {
                            isAttack = true;
                            indexAttack = Random.Range(2, 5);
                            anitor_anim.SetInteger("IndexAttack", indexAttack);
                        }
                    }
                    break;
                case 2:
                    if ((Vector2.Distance(transform.position, ER_Manager.ins.heroranger.position) >= (numberHit)))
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
                        // Mode 2 may roll attack 0, which makes BulletEnemy use index -1 if the
                        // animation calls it.
                        indexAttack = Random.Range(0, 5);
                        anitor_anim.SetInteger("IndexAttack", indexAttack);
                    }
                    break;
            }
        }
    }

    public void ResetStandup()
    {
        anitor_anim.SetTrigger("ResetStandup");
        // A living enemy that stands up recovers full health; a dying one shows the stand-up
        // effect and is disabled.
        if (isDie == 0)
        {
            if (GetComponent<SpineEventUnits>() != null)
                GetComponent<SpineEventUnits>().startBlinking = false;

            currentHealth = totalHealth;
        }
        else
        {
            gamecontrol._objectPooling.ShowStandUpEneEffect(transform);
            gameObject.SetActive(false);
        }
        isThrown = false;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            Physics2D.IgnoreCollision(other.collider, GetComponent<BoxCollider2D>());
        }
        else if (other.transform.CompareTag("Hero"))
        {
            // Each hero contact is handled once, since the collision pair is then ignored.
            Physics2D.IgnoreCollision(other.collider, boxHit);

            if (isInvincible)
                return;

            if (UnitData.CheckAlive())
            {
                FunctionAttack(other.transform.gameObject);
            }
            else
            {
                if (ER_Manager.ins.ResPlayer.GetCharcterList().Count == 0)
                {
                    ER_Manager.ins.SetBoolEndGame();
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        ExceptBlood(other, 0);
        FunctionTrigger2d(other);
    }

    public void ExceptBlood(Collider2D _other, int _typeHero)
    {
        if (damageNotBlood)
        {
            _other.transform.GetComponent<SpineEventUnits>().StopBlood();
        }
    }

    public void FunctionTrigger2d(Collider2D _other)
	{
        InssBloodCollision();
        if (!_other.CompareTag("Enemy") && !_other.CompareTag("Heropartner") && ER_Manager.ins.CheckStatuesGame() && !_other.CompareTag("BONUSCHEST"))
        {
            UnitParent target = _other.GetComponent<UnitParent>();
            if (target == null || target.isInvulnerable)
            {
                return;
            }
            if (target.isInvincible)
            {
                target.ShowMISS();
                return;
            }

            if (_other.CompareTag("Hero"))
            {
                _other.GetComponent<SpineEventUnits>().StartBlood();
            }

            int criDMG = 0;
            // Defence is taken from damage first; a result of zero or below uses the fixed
            // HalfDef_Value instead.
            float comparing_dmg = damage_Ene - def_Ene;
            if (comparing_dmg <= 0)
            {
                comparing_dmg = _datacontrol.HalfDef_Value;
            }

            currentHealth -= target.TakeFinalDamage(out criDMG, comparing_dmg, critical_rate, critical_damage);
            ER_Manager.ins.ShowEnemyDamage(ER_Manager.ins.AttackCritical, criDMG, 2, 0, transform.position);

            if (currentHealth <= 0)
            {
                // Stage 1 means dying: Update still runs until FalseObject moves it to stage 2.
                isDie = 1;
                if (isThrown == true && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == false)
                {
                    StartDie_Efect();
                }
                else if (isThrown == true && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") == true)
                {
                    anitor_anim.SetTrigger("BackDie");
                }
                else
                {
                    // A death during an attack picks a matching animation: DieBack from the
                    // Attack1 state, Back_DieStand from any other attack.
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

                // Clears the attack index so the dying state does not fire another shot.
                indexAttack = 0;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                boxHit.enabled = false;

                EneShowHealth(false);
                ri2d.velocity = Vector2.zero;
                gameObject.layer = 10;
                ER_Manager.ins.RemovePhysicsEneAnimal(this);
                ER_Manager.ins.RemoveEneAnimal(this);
                ER_Manager.ins.SetCountFullHp(this);
                GetComponent<SpineEventUnits>().BlinkColor();
                GetComponent<SpineEventUnits>().startBlinking = true;
                // Muzzles are reparented and centred so a pooled enemy reuses them at its own
                // position.
                foreach (var spawn in spawnBullet)
                {
                    spawn.parent = transform;
                    spawn.localPosition = Vector3.zero;
                }

                ER_Manager.ins.TotalKillEnemy++;
            }
            else
            {
                healthbar.slider.value = currentHealth / totalHealth;
                StartHurt();
            }
        }
    }

    public override void SetDieAllEnemySummon()
    {
        if (gamecontrol == null)
            gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
        for (int i = 0; i < gamecontrol._objectPooling.Enemy1_animal.Count; i++)
        {
            if (gamecontrol._objectPooling.Enemy1_animal[i].gameObject.activeInHierarchy == true)
            {
                // Only summoned pool units with _Index 4 and typeSummon 1 are forced to die, and
                // after the first one the instance flag stops the rest.
                if (gamecontrol._objectPooling.Enemy1_animal[i]._Index == 4 && gamecontrol._objectPooling.Enemy1_animal[i].typeSummon == 1)
                {
                    if (isDie == 0)
                    {
                        gamecontrol._objectPooling.Enemy1_animal[i].currentHealth = 1;
                        isDie = 1;
                        GetComponent<SpineEventUnits>().GetComponent<SpineEventUnits>().ListBole_Setup.Add(boxHit);
                        GetComponent<SpineEventUnits>().ListSpine_Setup.Add(anitor_anim);
                        healthbar.slider.value = currentHealth / totalHealth;
                        gamecontrol._objectPooling.Enemy1_animal[i].StartHurt();
                        if (gamecontrol._objectPooling.Enemy1_animal[i].isThrown == false)
                        {
                            if (gamecontrol._objectPooling.Enemy1_animal[i].anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false)
                            {
                                gamecontrol._objectPooling.Enemy1_animal[i].anitor_anim.SetTrigger("GoDie");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets stage 2 only when this instance is active in the shared pool list, so an enemy that is
    /// not listed never gets its death bookkeeping.
    /// </summary>
    public void FalseObject()
    {
        if (gamecontrol == null)
            gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
        for (int i = 0; i < gamecontrol._objectPooling.Enemy1_animal.Count; i++)
        {
            if (gamecontrol._objectPooling.Enemy1_animal[i].gameObject.activeInHierarchy == true)
            {
                if (gamecontrol._objectPooling.Enemy1_animal[i] == this)
                {
                    isDie = 2;
                }
            }
        }
    }

    void Particle_collision(Transform _pos)
    {
        if (effectcollision)
        {
            effectcollision.transform.SetParent(null);
            effectcollision.transform.position = pos_collision.position;
            effectcollision.SetActive(true);
            if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die"))
            {
                SC_NonAllocMenager.PlaySoundOneShow(SC_NonAllocMenager.Path_SoundEffect_NoMp3 + "clip_arrow_fxMonster", 0.8f);
            }
            else
            {
                if (OptionManager.AttackSoundEnemyShow == 0)
                {
                    ranType = Random.Range(0, 2);

                    switch (ranType)
                    {
                        case 0:
                            SC_NonAllocMenager.PlaySoundOneShow(SC_NonAllocMenager.Path_SoundEffect_NoMp3 + "clip_arrow_fxMonster", 0.8f);
                            break;
                        default:
                            SC_NonAllocMenager.PlaySoundOneShow(SC_NonAllocMenager.Path_SoundEffect_NoMp3 + "clip_arrow_fxMonster", 0.8f);
                            break;
                    }
                }
            }
        }
    }

    public void Reset_BackIdle()
    {
        indexAttack = 0;
    }

    void InssBloodCollision()
    {   //Hieu ung mau bay
        if (bloodCollision != null)
        {
            ranBlood = Random.Range(1, 3);
            posBlood = new Vector2(transform.position.x, _2DC_ShaderLerpDemo.GetMiddle(boxHit.bounds).y);

            gamecontrol._objectPooling.GetComponent<SC_CreatePooling>().ShowObject("damage_blood", posBlood);
        }
    }
}
