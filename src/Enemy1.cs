using UnityEngine;

/// <summary>
/// Enemy that walks toward the hero, picks a melee attack by distance, and deals and takes damage
/// through its trigger colliders; death bookkeeping runs when the object is disabled after dying.
/// </summary>
public class Enemy1 : UnitParent
{
	public Rigidbody2D ri2d;
	public Animator anitor_anim;
	[HideInInspector]
	public bool isAttack;
	[HideInInspector]
	public int typeMove;
	[HideInInspector]
	public int indexAttack;
	[HideInInspector]
	public int typeAppear;
	public BoxCollider2D boxAtk_normal;
	public BoxCollider2D boxAtk_thrownaway;
	public Transform pos_collision;
	public MeshRenderer mesh;
	public _2DC_ShaderLerpDemo _shader_die;
	[HideInInspector]
	public float distanceEnd;
	float distanceStart;
	float timeSpecialAttack;
	[HideInInspector]
	public float timeDelayAttack;
	private int numberAttack1;
	private bool isMove;
	private bool isThrown;
	private bool isFaraway;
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
	DataTableManager _datacontrol;
	private bool isDie;
	private Gamecontroller gamecontrol;
	public BoxCollider2D boxHit;
	private int typeSummon;
	private Vector2 faceEne;
	[HideInInspector]
	public bool isMoveAI;

	int ranDirection;
	private GameObject effectcollision;
	int ranType;
	private GameObject bloodCollision;
	Vector2 posBlood;
	int ranBlood;

	void Awake()
	{
		Set_UpComponent();
	}

	/// <summary>
	/// Reads every stat from the data table for this type and level; a miniboss scales damage,
	/// defence, speed and health by Target_miniboss.x, so with x = 2 a 100 HP entry becomes 200 HP.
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
		critical_rate = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Rate");
		critical_damage = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "Critical_Damage");
		// AttackRange is truncated to int for the attack check, so a table value of 2.7 compares
		// against 2.
		numberAttack1 = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		if (_isMiniboss)
		{
			damage_Ene *= _datacontrol.Target_miniboss.x;
			def_Ene *= _datacontrol.Target_miniboss.x;
			speedMove *= _datacontrol.Target_miniboss.x;
			totalHealth *= _datacontrol.Target_miniboss.x;
		}
		typeSummon = _typeSummon;
		// Health is reset after the miniboss scaling so a reused pooled enemy starts full at its
		// scaled total.
		currentHealth = totalHealth;
		old_healthbar = 1;
		// distanceStart begins at the attack range but Movement overwrites it with 0.2 on the
		// first chase, so later chases start at any distance above 0.2.
		distanceStart = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		distanceEnd = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		isAttack = false;
		isMove = false;
		isThrown = false;
		isDie = false;
		isFaraway = false;
		gameObject.GetComponent<SpineEventUnits>().LoadSpeedAttack(attackSpeed);
	}

	void OnEnable()
	{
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

	void OnDisable()
	{
		// Death rewards, pool refill and stage checks run only when the enemy died, so a plain
		// deactivation of a live enemy gives no experience or coins.
		if (isDie)
		{
			GetComponent<SpineEventUnits>().startBlinking = false;
			EneShowHealth(false);
			ER_Manager.ins.EneDie(this);
			ER_Manager.ins.SetNewEneToPool();
			ER_Manager.ins.RemoveUnitsBeam(this);
			ER_Manager.ins.GetEXPbyEnemyAndRewardCoin(UnitData);
			ER_Manager.ins.SwitchPlaceFunction(this, false);
			ER_Manager.ins.CheckMonsterLeftOnStage();
			ER_Manager.ins.BossStage.IncreaseKillSpawn();
		}
	}
	void Start()
	{
		boxHit.enabled = false;
	}

	void Update()
	{
		// Nothing moves or attacks while the game is paused or ended, or after death.
		if (!ER_Manager.ins.CheckStatuesGame() || isDie)
		{
			return;
		}

		Movement();
		AttackEne();

		Flip();
		BlinkDamage();
	}

	void Movement()
	{
		if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") && !isAttack)
		{
			// The hero must be farther than distanceStart and no move already started; each chase
			// sets velocity once and does not steer again until the next Idle pass.
			if (Vector2.Distance(gameObject.transform.position, ER_Manager.ins.heroranger.position) > distanceStart && !isMove)
			{
				distanceStart = 0.2f;
				// The 0.2 dead zone on x keeps the enemy from flipping back and forth when nearly
				// level with the hero.
				if (gameObject.transform.position.x > (ER_Manager.ins.heroranger.position.x + distanceStart))
				{
					ri2d.velocity = new Vector2(-speedMove, ri2d.velocity.y);
					faceEne = Vector2.left;
				}
				else if (gameObject.transform.position.x < (ER_Manager.ins.heroranger.position.x - distanceStart))
				{
					ri2d.velocity = new Vector2(speedMove, ri2d.velocity.y);
					faceEne = Vector2.right;
				}
				if (gameObject.transform.position.y > ER_Manager.ins.heroranger.position.y)
					ri2d.velocity = new Vector2(ri2d.velocity.x, -speedMove);
				else if (gameObject.transform.position.y < ER_Manager.ins.heroranger.position.y)
					ri2d.velocity = new Vector2(ri2d.velocity.x, speedMove);

				MoveAnim = 1;
				anitor_anim.SetInteger("MoveAnim", MoveAnim);
				isMove = true;
			}
			else if (isMove)
			{
				// Arriving stops the body and picks a random IndexDirection from 0 to 2, since
				// Random.Range with ints excludes the upper bound.
				typeMove = 2;
				anitor_anim.SetInteger("TypeMove", typeMove);
				ri2d.velocity = Vector2.zero;
				ranDirection = Random.Range(0, 3);
				anitor_anim.SetInteger("IndexDirection", ranDirection);
				isMove = false;
				indexAttack = 0;
			}
		}

		// Falls back to the idle animation only when no attack is selected and no move is under
		// way.
		if (indexAttack == 0 && isMove == false)
		{
			MoveAnim = 0;
			anitor_anim.SetInteger("MoveAnim", MoveAnim);
		}
	}

	void AttackEne()
	{
		if (!isAttack &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsName("shoot_point"))
		{
			// typeAppear 0 is the first pass after spawning and forces one attack before switching
			// to range-based choice in case 1.
			switch (typeAppear)
			{
				case 0:
					isAttack = true;
					typeAppear = 1;
					break;
				case 1:
					// At or beyond the truncated range it takes attack 1; inside it, once the
					// delay is zero and it has stopped, it rolls attack 2 to 4.
					if (Vector2.Distance(transform.position, ER_Manager.ins.heroranger.position) >= numberAttack1)
					{
						indexAttack = 1;
						anitor_anim.SetInteger("IndexAttack", indexAttack);
					}
					else
					{
						if (timeDelayAttack == 0 && !isMove)
						{
							isAttack = true;
							indexAttack = Random.Range(2, 5);
							anitor_anim.SetInteger("IndexAttack", indexAttack);
						}
					}
					break;
				case 2:
					// Mode 2 uses distanceEnd and may roll any attack from 0 to 4, dropping back
					// to mode 1 when the hero is out of range.
					if (Vector2.Distance(transform.position, ER_Manager.ins.heroranger.position) >= distanceEnd)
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

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.CompareTag("Enemy"))
		{
			// Enemies pass through each other instead of pushing one another along.
			Physics2D.IgnoreCollision(other.collider, GetComponent<BoxCollider2D>());
		}
		else if (other.transform.CompareTag("Hero"))
		{
			// Contact with the hero is handled once per pair; ignoring the collision stops it from
			// repeating.
			Physics2D.IgnoreCollision(other.collider, boxHit);

			if (isInvincible)
			{
				return;
			}
			if (UnitData.CheckAlive())
			{
				FunctionAttack(other.transform.gameObject);
			}
			else
			{
				// A dead unit meeting the hero ends the game only when the player has no
				// characters left.
				if (ER_Manager.ins.ResPlayer.GetCharcterList().Count == 0)
				{
					ER_Manager.ins.SetBoolEndGame();
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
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
		// The blood effect spawns on every trigger entry, before the tag and state filters below.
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
			// Defence is subtracted before the hit; when defence is equal or higher, for example
			// 10 against 12, the fixed HalfDef_Value is used so a hit is never zero or negative.
			float comparing_dmg = damage_Ene - def_Ene;
			if (comparing_dmg <= 0)
			{
				comparing_dmg = _datacontrol.HalfDef_Value;
			}

			// The amount the target reports it took is also taken from this enemy's own health.
			currentHealth -= target.TakeFinalDamage(out criDMG, comparing_dmg, critical_rate, critical_damage);
			ER_Manager.ins.ShowEnemyDamage(ER_Manager.ins.AttackCritical, criDMG, 2, 0, transform.position);

			if (currentHealth <= 0)
			{
				isDie = true;
				// Death animation depends on state: thrown and not stunned plays the die effect,
				// thrown and stunned plays BackDie, anything else plays GoDie.
				if (isThrown && !anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned"))
				{
					StartDie_Efect();
				}
				else if (isThrown && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned"))
				{
					anitor_anim.SetTrigger("BackDie");
				}
				else
				{
					anitor_anim.SetTrigger("GoDie");
				}
				boxAtk_normal.enabled = false;
				boxAtk_thrownaway.enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				boxHit.enabled = false;
				// Moving to layer 10 and disabling every collider keeps the corpse from being hit
				// or hitting again while it fades.
				gameObject.layer = 10;

				EneShowHealth(false);
				ri2d.velocity = Vector2.zero;
				ER_Manager.ins.RemovePhysicsEneAnimal(this);
				ER_Manager.ins.RemoveEneAnimal(this);
				ER_Manager.ins.SetCountFullHp(this);
				GetComponent<SpineEventUnits>().BlinkColor();
				GetComponent<SpineEventUnits>().startBlinking = true;

				// The kill counter rises here at the moment of death, apart from the rewards given
				// later in OnDisable.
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
		// Scans the shared pool for active summoned units with _Index 2 and typeSummon 1, drops
		// them to 1 health and starts their death unless they are thrown or already dying.
		for (int i = 0; i < gamecontrol._objectPooling.Enemy1_animal.Count; i++)
		{
			if (gamecontrol._objectPooling.Enemy1_animal[i].gameObject.activeInHierarchy == true)
			{
				if (gamecontrol._objectPooling.Enemy1_animal[i]._Index == 2 && gamecontrol._objectPooling.Enemy1_animal[i].typeSummon == 1)
				{
					// isDie belongs to this instance, so after the first matching unit is handled
					// the rest of the loop finds it true and does nothing.
					if (isDie == false)
					{
						gamecontrol._objectPooling.Enemy1_animal[i].currentHealth = 1;
						isDie = true;
						GetComponent<SpineEventUnits>().GetComponent<SpineEventUnits>().ListBole_Setup.Add(boxHit);
						GetComponent<SpineEventUnits>().ListSpine_Setup.Add(anitor_anim);
						healthbar.slider.value = currentHealth / totalHealth;
						gamecontrol._objectPooling.Enemy1_animal[i].StartHurt();
						if (gamecontrol._objectPooling.Enemy1_animal[i].isThrown == false)
						{
							if (gamecontrol._objectPooling.Enemy1_animal[i].anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false)
								gamecontrol._objectPooling.Enemy1_animal[i].anitor_anim.SetTrigger("GoDie");
						}
					}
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

	public void ResetStandup()
	{
		anitor_anim.SetTrigger("ResetStandup");
		// A live enemy that stands up after a throw gets full health back; a dead one shows the
		// stand-up effect and is disabled, which runs the death bookkeeping in OnDisable.
		if (isDie == false)
		{
			if (GetComponent<SpineEventUnits>() != null)
				GetComponent<SpineEventUnits>().startBlinking = false;

			currentHealth = totalHealth;
		}
		else
		{
			gamecontrol._objectPooling.ShowStandUpEneEffect(transform);
			this.gameObject.SetActive(false);
		}
		isThrown = false;
		boxAtk_thrownaway.enabled = true;
	}

	public void FalseObject()
	{
		// Clears the death flag before the object goes back to the pool, so disabling it
		// afterwards skips the rewards in OnDisable.
		isDie = false;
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
