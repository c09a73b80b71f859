/*
 * Runs one playable 2D hero: Start loads its stats from the save and joins it to the game, then
 * TypeEventDown and TypeEventUp turn button presses into shots, jumps, dashes and skills, while
 * FixedUpdate moves it with the joystick. Flags such as isAttack, isJump, isDash, isSkill and
 * isThrownaway decide which actions may start, and animation events, Invoke timers or collisions
 * clear them again. Update keeps fire going while the shoot button is held and counts down the
 * dash cooldown and the guard after a hit. Outgoing damage passes through MinusHpEne, and incoming
 * damage through SetHpHero2, which also handles death.
 */
using DG.Tweening;
using Spine.Unity;
using Spine.Unity.Examples;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;

public class Hero2 : Herocontroller, ISkillbaseHero2
{       
        //_Hero
        [HideInInspector]public Gamecontroller gamecontrol;
        [HideInInspector]public Mapcontroller mapcontrol;
        /// <summary>
        /// Set in OnEnable, so it points at the most recently enabled hero.
        /// </summary>
        public static Hero2 hero2;
        public bool comboattack { get; set; }
        public bool isAttack { get; set; }
        public bool isJump { get; set; }
        /// <summary>
        /// Jumps made since leaving the ground; Jump refuses a third, and landing resets it to 0.
        /// </summary>
        public int numberJump { get; set; }
        public bool isSkill { get; set; }
        public bool isThrownaway { get; set; }
        public bool isFaraway { get; set; }
        public bool isDash { get; set; }

        public SkeletonMecanim mecanim_hero2;

        public Animator animtor_hero2;
        

        public Rigidbody2D ri2d;


        public Transform posDoubleJump;
        /// <summary>
        /// While true, SetHpHero2 ignores hits; Update clears it once timeLockHit runs out.
        /// </summary>
        public bool lockHit;
        float timeLockHit;


        /// <summary>
        /// One-based number of the last skill cast (index + 1), used to build the "Skill" animation
        /// name.
        /// </summary>
        [HideInInspector] public int indexSkill;
        [HideInInspector]
        public int indexAttack;

        public GameObject effectIdle;
        public GameObject effectFlash;
        public SkeletonGhost ghostHero;

        public BoxCollider2D box_skill1_holdfly;
        public BoxCollider2D box_skill2_holdfly;
        public BoxCollider2D box_skill4_normal;
        public BoxCollider2D box_skill4_holdfly;
        public BoxCollider2D box_skill3_normal;

        /// <summary>
        /// The bullet it shoots from posShoot, and skill 2's rockets with the paths they fly.
        /// </summary>
        public BulletHero2 bulletHero2;
        public Transform posShoot;
        public Rocket_hero2[] rockets;
        public DOTweenPath[] pathRockets;
        public float jumpForce = 12f;
        public float speedBullet = 20f;
        [HideInInspector]
        public bool facingRight = true;
        /// <summary>
        /// Whether Run is playing, so HeroMove switches between Run and Idle only when the state
        /// changes and not on every physics step.
        /// </summary>
        bool isMove;
        /// <summary>
        /// Percentage taken off each incoming hit before block and defence apply.
        /// </summary>
        float reduceDamage;

        void OnEnable(){
            // The static references and the map's target must be in place before other objects
            // look up the hero.
            hero2 = this;
            instance = this;
            Mapcontroller.instance.targetHero = transform;
        }

        void OnDisable(){
            ri2d.velocity = Vector2.zero;
        }
        public void SetSkinHero(){
            // Builds the skin name from the chosen costume, so costumeSelect 2 selects "skin2".
            mecanim_hero2.Skeleton.SetSkin("skin" + _dataMain.saveHero[indexHero].costumeSelect);
        }
        /// <summary>
        /// Stats of the hero in use, from its save (level, stars and equipment already counted).
        /// </summary>
        void LoadDataBase(){
            // The cached singletons must be set before anything reads gamecontrol, _dataMain or
            // indexHero, which is why Start calls this first.
            gamecontrol = Gamecontroller.instance;
            mapcontrol = Mapcontroller.instance;
            _dataMain = DataController.instance;
            _dataIngame = DataTableManager.instance;
            _musiccontrol = gamecontrol._musicgameplay;
            indexHero = GameData.Instance.indexHero;
            SaveHero save = _dataMain.saveHero[indexHero];
            damage_Hero = (float)save.damageHero;
            hp_Hero = (float)save.hpHero;
            // A fresh hero starts at full HP.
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
            blockDamage = (float)save.blockDamage;
            reduceDamage = (float)save.decreaDamageEnemy;
            // Caps RanTypeAttack at two shot types.
            countComboAtkMax = 2;
            speedDash = 18f;
        }
        public UnityEvent onAttack;

        [HideInInspector]
        public float
            damage_Hero,
            hp_Hero,
            currenHp_hero,
            def_Hero,
            critrate_Hero,
            critdamage_Hero,
            atkspeed_Hero,
            movespeed_Hero,
            combatpower_Hero,
            exp_Hero;
        [HideInInspector]
        public int
            indexFlash;
        [HideInInspector]
        public float timeFlash;
        int countComboAtkMax;

        public void Revive(bool setHealthBar){
            // Clears every action flag, so the revived hero can act at once; setHealthBar lets a
            // caller skip the bar update.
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
        /// Picks which of the two shots (1 or 2) the next attack fires.
        /// </summary>
        public void RanTypeAttack(){
            // The int overload's upper bound is exclusive, so with countComboAtkMax 2 this yields
            // 1 or 2.
            ranTypeAtk = Random.Range(1, countComboAtkMax + 1);
        }
        

        // Start is called before the first frame update
        /// <summary>
        /// Joins the battle: stats, joystick, skill buttons and HP bar, then appears and the fight
        /// begins.
        /// </summary>
        void Start()
        {
            // Order matters: stats and cached controllers first, since the skin, joystick, skill
            // buttons and HP bar all read them.
            LoadDataBase();
            SetSkinHero();
            SetJoystick(gamecontrol._joystick);
            joystick.setPlayer(gameObject);
            gamecontrol.lstHero.Add(gameObject);
            gamecontrol.procam.AddCameraTarget(transform);
            SkillManager.instance.SetActiveHero(gameObject, indexHero);
            gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
            ResetStandup();
            animtor_hero2.Play("Appear");
            gamecontrol.SetGamePlay();
        }

        // Update is called once per frame
        void Update()
        {
            // Timers and firing stop while the hero is dead or the game is not in play, so the
            // cooldowns pause too.
            if (isDie || Gamecontroller.stategame != StateGame.GamePlay)
            {
                return;
            }
            CheckTimeFlash();
            if (lockHit)
            {
                // The guard from SetHpHero2 lasts 0.3 s of play time.
                timeLockHit -= Time.deltaTime;
                lockHit = timeLockHit > 0;
            }
            // Holding the attack button keeps shooting at the attack speed.
            timeclick += Time.deltaTime;
            // Fires whenever the button is held and the previous shot has cleared.
            if (comboattack && !isAttack)
            {
                Attack();
            }
            else if (isAttack && timeclick >= 1f / atkspeed_Hero * 0.5f)
            {
                // Clears the shot after half the attack interval: atkspeed_Hero 2 gives 1 / 2 ×
                // 0.5 = 0.25 s, so holding fire shoots about every 0.25 s; at atkspeed_Hero 0 the
                // limit is infinite and the shot is not cleared here.
                ResetComboAtk();
            }
        }

        /// <summary>
        /// Movement runs in the physics step because it sets Rigidbody2D velocity.
        /// </summary>
        void FixedUpdate(){
            if (!isDie && Gamecontroller.stategame == StateGame.GamePlay)
            {
                HeroMove();
            }
        }

        
        void CheckTimeFlash(){
            // Counts the 1.5 s cooldown that Flash sets; Flash refuses to start while it is above
            // 0.
            if (timeFlash > 0)
            {
                timeFlash -= Time.deltaTime;
            }
        }

        /// <summary>
        /// Ends the dash (an animation event).
        /// </summary>
        public void StopFlash(){
            isDash = false;
            // Undoes the zero gravity and the horizontal push from Flash but keeps any vertical
            // speed.
            ri2d.gravityScale = 1f;
            ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
            effectFlash.SetActive(false);
            isMove = false;
            animtor_hero2.Play(isJump ? "Jump" : "Idle");
        }

        /// <summary>
        /// Fires one of its two shots ahead (down and ahead while jumping).
        /// </summary>
        void Attack()
        {
            // One shot at a time, and none during a skill, a dash or a throw.
            if (isAttack || isSkill || isDash || isThrownaway)
            {
                return;
            }
            isAttack = true;
            timeclick = 0;
            RanTypeAttack();
            animtor_hero2.Play(isJump ? "JumpAttack" : "Attack" + ranTypeAtk);
            // Each shot type has its own sound.
            if (ranTypeAtk == 1)
            {
                _musiccontrol.Hero2_Shoot1();
            }
            else
            {
                _musiccontrol.Hero2_Shoot2();
            }
            Shoot(ranTypeAtk, false);
        }

        /// <summary>
        /// A bullet of typeBullet from posShoot in the hero's direction; bulletSkill ones deal skill
        /// damage and go through enemies.
        /// </summary>
        void Shoot(int typeBullet, bool bulletSkill)
        {
            // Each shot creates a new copy of the bullet template and activates it before setting
            // it up.
            BulletHero2 bullet = Instantiate(bulletHero2, posShoot.position, Quaternion.identity);
            bullet.gameObject.SetActive(true);
            // The sign of the speed follows the facing, so a hero facing left sends the bullet at
            // -20 with the default speedBullet.
            bullet.Bullet_Hero2(typeBullet, isJump, (facingRight ? 1 : -1) * speedBullet, bulletSkill);
        }

        void Jump()
        {
            // Allows a ground jump and one air jump; walking off a ledge counts as the first (see
            // OnCollisionExit2D).
            if (numberJump >= 2 || isSkill || isDash || isThrownaway)
            {
                return;
            }
            numberJump += 1;
            isJump = true;
            // Setting the vertical velocity directly gives every jump the same height, even while
            // falling.
            ri2d.velocity = new Vector2(ri2d.velocity.x, jumpForce);
            animtor_hero2.Play(numberJump == 1 ? "Jump" : "Jump2");
            _musiccontrol.Hero2_Jump();
        }
        public void Flash()
        {
            // The cooldown blocks a new dash, as do a dash or skill already in progress.
            if (timeFlash > 0 || isDash || isSkill)
            {
                return;
            }
            isDash = true;
            timeFlash = 1.5f;
            gamecontrol.numberUseFlash += 1;
            effectFlash.SetActive(true);
            // With gravity off and vertical speed 0, the dash moves in a straight horizontal line
            // until StopFlash.
            ri2d.gravityScale = 0f;
            ri2d.velocity = new Vector2((facingRight ? 1 : -1) * speedDash, 0f);
            animtor_hero2.Play("Dash");
            _musiccontrol.Hero2_Dash();
        }

        /// <summary>
        /// Runs with the stick's sideways push and turns to face it; stands when it is let go.
        /// </summary>
        public void HeroMove()
        {
            if (isDash || isSkill || isThrownaway)
            {
                return;
            }
            direction = joystick.Direction;
            // A dead zone of 0.1 keeps a resting stick from moving the hero.
            if (Mathf.Abs(direction.x) > 0.1f)
            {
                facingRight = direction.x > 0;
                // Flipping the scale mirrors the sprite and the child points such as posShoot.
                transform.localScale = new Vector3(facingRight ? 1 : -1, 1, 1);
                // Speed scales with how far the stick is pushed: 0.5 gives half of movespeed_Hero
                // times controllerSpeedHero.
                ri2d.velocity = new Vector2(direction.x * movespeed_Hero * controllerSpeedHero, ri2d.velocity.y);
                // Run starts only from the ground and not during a shot, so jump and attack
                // animations are not cut off.
                if (!isMove && !isJump && !isAttack)
                {
                    isMove = true;
                    animtor_hero2.Play("Run");
                }
            }
            else
            {
                // Horizontal speed stops on release, and the vertical speed is kept so falling
                // continues.
                ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
                if (isMove && !isJump && !isAttack)
                {
                    isMove = false;
                    animtor_hero2.Play("Idle");
                }
            }
        }

        RaycastHit2D rayJumpAtk;
        /// <summary>
        /// A button pressed: 0 shoot (held, it goes on), 1 jump, 2 dash, 3 and up the skills.
        /// </summary>
        public void TypeEventDown(int _typeEvent){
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
                    // Event 3 maps to skill index 0, event 4 to index 1, and so on; the index must
                    // exist in the saved skill list.
                    Skill(_typeEvent - 3);
                    break;
            }
        }

        /// <summary>
        /// Skill 1 fires a big piercing shot, skill 2 the rockets along their paths, skill 3 opens
        /// the beam of box_skill3_normal for a moment.
        /// </summary>
        void Skill(int index)
        {
            // Skills that are locked in the save do nothing.
            SaveSkill.InfoSkill skill = _dataMain.saveSkill[indexHero].infoSaveSkill[index];
            if (!skill.unlock || isSkill || isDash || isThrownaway)
            {
                return;
            }
            isSkill = true;
            indexSkill = index + 1;
            // A multiplier, not a damage amount; MinusHpEne and the rockets multiply it by
            // damage_Hero.
            damageSkill = (float)(skill.Damage / 100 * (1 + _dataMain.saveHero[indexHero].skillDamageHero / 100));
            gamecontrol.numberUseSkill += 1;
            // The hero stops sideways while casting, and HeroMove is blocked by isSkill until
            // EndSkill.
            ri2d.velocity = new Vector2(0f, ri2d.velocity.y);
            animtor_hero2.Play("Skill" + indexSkill);
            switch (index)
            {
                case 0:
                    _musiccontrol.Hero2_Skill1();
                    Shoot(3, true);
                    break;
                case 1:
                    _musiccontrol.Hero2_Skill2();
                    for (int i = 0; i < rockets.Length; i++)
                    {
                        // Durations cycle by index, so rocket 4 gets 4 % 3 = 1, which is 0.25 s.
                        rockets[i].duration = new[] { 0.3f, 0.25f, 0.2f }[i % 3];
                        rockets[i].damage = damage_Hero * damageSkill;
                        rockets[i].transform.position = posShoot.position;
                        rockets[i].GetComponent<BoxCollider2D>().enabled = true;
                        rockets[i].gameObject.SetActive(true);
                        // pathRockets needs at least as many entries as rockets, since each rocket
                        // uses the path at its own index.
                        rockets[i].Rocket_Hero2(pathRockets[i]);
                    }
                    break;
                default:
                    _musiccontrol.Hero2_Skill3();
                    box_skill3_normal.enabled = true;
                    break;
            }
            // All three skills end after 0.5 s, whatever their animation length.
            Invoke("EndSkill", 0.5f);
        }

        void EndSkill()
        {
            // Always disabled, even when skill 3 was not the one cast.
            box_skill3_normal.enabled = false;
            isSkill = false;
            if (!isDie)
            {
                animtor_hero2.Play("Idle");
            }
        }
        float speedDash;
        bool isthrownFly;
        /// <summary>
        /// Frees Attack to fire again.
        /// </summary>
        public void ResetComboAtk(){
            isAttack = false;
            indexAttack = 0;
        }
        public void TypeEventUp(int _typeEvent){
            // Releasing the shoot button stops the automatic fire in Update.
            if (_typeEvent == 0)
            {
                comboattack = false;
            }
        }

        void OnCollisionExit2D(Collision2D other) {
            // Walking off the ground without jumping counts as the first jump, so one air jump
            // remains.
            if (other.gameObject.CompareTag("Ground") && !isJump)
            {
                isJump = true;
                numberJump = 1;
            }
        }
        int ranTypeAtk;
        [HideInInspector]
        public bool isDie;
        
        /// <summary>
        /// Landing on the ground ends a jump; running into an enemy while dashing is a dash attack.
        /// </summary>
        void OnCollisionEnter2D(Collision2D other) {
            if (other.gameObject.CompareTag("Ground"))
            {
                // Ground contact goes through HeroCollision case 0, which checks that the hero is
                // falling.
                HeroCollision(0, other.transform, 0);
            }
            else if (isDash && other.gameObject.CompareTag("Enemy"))
            {
                // Only counted; the collision itself deals no damage here.
                gamecontrol.numberUseFlashattack += 1;
            }
        }

        float blockDamage;
        float damageDeal;
        public void OnTriggerEnter2D(Collider2D other){
            if (IsEnemy(other))
            {
                // The blood appears at the enemy's position, not at the hero's.
                posBlood = other.transform.position;
                InssBloodCollision();
            }
        }
        /// <summary>
        /// typeCollision 0: landed on the ground; 1: knocked back by a hit from an enemy at other,
        /// direction the side (-1 left, 1 right) it pushes to; 2: thrown away that way.
        /// </summary>
        public void HeroCollision(int typeCollision, Transform other, int direction){
            if (isDie)
            {
                return;
            }
            switch (typeCollision)
            {
                case 0:
                    // Requiring downward or zero vertical speed keeps a jump from ending when the
                    // hero brushes the ground while still rising.
                    if (isJump && ri2d.velocity.y <= 0)
                    {
                        numberJump = 0;
                        isJump = false;
                        // Restores gravity in case a dash left it at 0.
                        ri2d.gravityScale = 1f;
                        _musiccontrol.Hero2_Landing();
                        if (!isDash && !isSkill && !isThrownaway)
                        {
                            // Resumes Run or Idle, but only when no other action owns the
                            // animation.
                            animtor_hero2.Play(isMove ? "Run" : "Idle");
                        }
                    }
                    break;
                case 1:
                    // The knockback changes only horizontal speed (4 units per second toward
                    // direction) and does not block control.
                    ri2d.velocity = new Vector2(direction * 4f, ri2d.velocity.y);
                    break;
                case 2:
                    isThrownaway = true;
                    isFaraway = true;
                    // The throw lifts and pushes the hero; the isThrownaway flag blocks moving,
                    // shooting and jumping until ResetStandup.
                    ri2d.velocity = new Vector2(direction * 8f, 6f);
                    animtor_hero2.Play("ThrownAway");
                    // The hero stands up after one second.
                    Invoke("ResetStandup", 1f);
                    break;
            }
        }


        public void ResetJumpAttack(){
            // Restores gravity and frees Attack.
            ri2d.gravityScale = 1f;
            isAttack = false;
        }

        public void ResetThrownFar(){
            isThrownaway = false;
            isFaraway = false;
        }

        /// <summary>
        /// Back on its feet: every control answers again.
        /// </summary>
        public void ResetStandup(){
            ResetThrownFar();
            isAttack = false;
            animtor_hero2.Play("Idle");
        }

        int begin;
        /// <summary>
        /// One of the pooled blood effects at posBlood.
        /// </summary>
        void InssBloodCollision(){
            // Picks a pooled effect at random; the int overload excludes the upper bound, so it
            // stays inside the pool.
            ranBlood = Random.Range(0, ObjectPoolerManager.Instance.unitPooler.Length);
            ObjectPoolerManager.Instance.SpawnUnit(ranBlood, posBlood);
        }

        /// <summary>
        /// The damage an enemy with defence def_Ene takes from this hero's collider typeDamage (its
        /// name; the skill's share when it has "Skill"), see DamageToEnemy. Each hit counts in the
        /// combo and heals by the life steal.
        /// </summary>
        public float MinusHpEne(string typeDamage, float def_Ene, Transform posShowText){
            // Names containing "Skill" use the last cast's damageSkill multiplier, so one skill's
            // colliders deal that skill's share.
            damageDeal = DamageToEnemy(typeDamage.Contains("Skill") ? damage_Hero * damageSkill : damage_Hero, def_Ene, pieceDamage, critrate_Hero, critdamage_Hero, posShowText);
            totalDamage += damageDeal;
            if (lifeSteal > 0)
            {
                // Life steal is a percentage of the damage dealt, capped at max HP: 200 damage
                // with lifeSteal 5 heals 10.
                currenHp_hero = Mathf.Min(hp_Hero, currenHp_hero + damageDeal * lifeSteal / 100f);
                gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
            }
            // Every hit that lands adds to the combo counter.
            gamecontrol.ComHit();
            _musiccontrol.Enemy_hitted();
            return damageDeal;
        }
        public Spine.Unity.SkeletonMecanim allSkin;
        float timeAppear;
        /// <summary>
        /// An enemy's hit: lessened by the damage reduction, sometimes blocked by 30%, less the
        /// defence (at least 1); a short guard follows. At 0 HP the hero dies.
        /// </summary>
        public void SetHpHero2(float damageEne){
            if (isDie || lockHit)
            {
                return;
            }
            // Worked case: 100 damage with reduceDamage 20 becomes 80.
            damageHit = damageEne * (1 - reduceDamage / 100f);
            // blockDamage is the chance in percent; on a block, 80 becomes 56.
            if (Random.Range(0f, 100f) < blockDamage)
            {
                damageHit *= 0.7f;
            }
            // Defence is subtracted last, and every hit costs at least 1: 56 against def_Hero 10
            // costs 46, and against 100 it costs 1.
            damageHit = Mathf.Max(damageHit - def_Hero, 1f);
            currenHp_hero = Mathf.Max(currenHp_hero - damageHit, 0f);
            gamecontrol.totalHitHero += 1;
            lockHit = true;
            // Starts the 0.3 s guard that Update counts down.
            timeLockHit = 0.3f;
            gamecontrol.healbarHero.SetHealthBar_Hero(currenHp_hero, hp_Hero);
            posBlood = transform.position;
            InssBloodCollision();
            if (currenHp_hero <= 0)
            {
                isDie = true;
                ri2d.velocity = Vector2.zero;
                animtor_hero2.Play("Die");
                _musiccontrol.Hero2_Die();
                // The game controller's death handling runs one second later, after the Die
                // animation has started.
                gamecontrol.Invoke("HeroDie", 1f);
            }
            else
            {
                _musiccontrol.Hero2_Hurt1();
                // Hurt plays only when the hero is idle or running, so it does not cut off shots,
                // skills, dashes or jumps.
                if (!isAttack && !isSkill && !isDash && !isJump)
                {
                    animtor_hero2.Play("Hurt");
                }
            }
        }

        Vector2 _dirDash;
        /// <summary>
        /// Seconds since the last shot; Update uses it to clear isAttack.
        /// </summary>
        float timeclick;
        Vector2 direction;
        GameObject bloodCollision;
        Vector2 posBlood;
        int ranBlood;
        float pieceDamage;
        float totalDamage;
        float lifeSteal;
        float damageSkill;
        float damageSkill1;
        float damageSkill2;
        float damageSkill3;
        float damageSkill4;
        float damageSkill5;
        float damageSkill6;
        float numberHitSkill;

        UnitParent textDisplay;
        Vector2 crrPos;
        float damageHit;
}
