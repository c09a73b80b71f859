/*
 * Drives a close-range enemy: LoadBaseDataEnemy reads its stats from the enemy table, then each
 * Update during play runs Movement, AttackEne and Flip, and the animator's current state tag
 * decides what may happen. Movement and AttackEne share isAttack, isMove, indexAttack and
 * typeAppear, and pass their choices to the animator as integer parameters. Trigger contacts go to
 * FunctionTrigger2d, which either deals this enemy's damage to the hero or takes the hero's hit
 * from its health and starts a death animation at zero. OnDisable reports the death to
 * Gamecontroller while isDie is still set, and ResetStandup and FalseObject depend on that.
 */
using UnityEngine;

public class Enemy1 : UnitParent
{
	public Rigidbody2D ri2d;
	public Animator anitor_anim;
	/// <summary>
	/// Set when an attack is chosen or on the first AttackEne pass; while it is true, Movement and
	/// AttackEne both do nothing, and in this class only LoadBaseDataEnemy sets it back to false.
	/// </summary>
	[HideInInspector]
	public bool isAttack;
	/// <summary>
	/// Sent as the animator's TypeMove; Movement sets it to 2 each time a move ends.
	/// </summary>
	[HideInInspector]
	public int typeMove;
	/// <summary>
	/// Attack number sent as IndexAttack: 1 when the hero is out of range, 2 to 4 for close
	/// attacks, 0 when idle; Movement sends MoveAnim 0 only while it is 0.
	/// </summary>
	[HideInInspector]
	public int indexAttack;
	/// <summary>
	/// Mode read by AttackEne: 0 on the first pass, 1 for range-checked attacks, 2 for close mode,
	/// which may pick any attack from 0 to 4.
	/// </summary>
	[HideInInspector]
	public int typeAppear;
	public BoxCollider2D boxAtk_normal;
	public BoxCollider2D boxAtk_thrownaway;
	public Transform pos_collision;
	public MeshRenderer mesh;
	public _2DC_ShaderLerpDemo _shader_die;
	/// <summary>
	/// Untruncated AttackRange used by mode 2, so a table value of 2.7 stays 2.7 here while
	/// attackRange becomes 2.
	/// </summary>
	[HideInInspector]
	public float distanceEnd;
	/// <summary>
	/// Distance that must be exceeded before a move starts; it starts at AttackRange and becomes
	/// 0.2 after the first move.
	/// </summary>
	float distanceStart;
	float timeSpecialAttack;
	/// <summary>
	/// A close attack in mode 1 starts only when this is exactly 0; OnEnable clears it.
	/// </summary>
	[HideInInspector]
	public float timeDelayAttack;
	private int attackRange;
	/// <summary>
	/// True from the Movement call that starts a move until the next call that reaches it in an
	/// Idle-tagged state with no attack.
	/// </summary>
	private bool isMove;
	private bool isThrown;
	private bool isFaraway;
	private float totalHealth;
	private float currentHealth;
	/// <summary>
	/// Health as a fraction of totalHealth after the last hit the enemy survived; 1 after loading.
	/// </summary>
	private float old_healthbar;
	private float speedMove;
	private float damage_Ene;
	private float def_Ene;
	[HideInInspector]
	public float attackSpeed;
	float critical_rate;
	float critical_damage;
	DataTableManager _datacontrol;
	private Gamecontroller gamecontrol;
	public BoxCollider2D boxHit;
	/// <summary>
	/// Summon kind from LoadBaseDataEnemy; SetDieAllEnemySummon kills units that have 1 here.
	/// </summary>
	private int typeSummon;
	/// <summary>
	/// Last horizontal move direction; only Movement sets it, when it moves the enemy left or
	/// right.
	/// </summary>
	private Vector2 faceEne;
	[HideInInspector]
	public bool isMoveAI;

	int ranDirection;
	private GameObject effectcollision;
	/// <summary>
	/// Last random pick in Particle_collision, also used as the particle prefab number on the next
	/// call.
	/// </summary>
	int ranType;
	private GameObject bloodCollision;
	Vector2 posBlood;
	int ranBlood;

	/// <summary>
	/// Finds the two scene controllers once by name, then reads each stat for the given type and
	/// level; this must run before Update or a trigger uses them. As a miniboss, damage, defence,
	/// speed and health are multiplied by Target_miniboss.x, so x = 2 turns damage 10 into 20;
	/// attack speed and critical values stay as read.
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
		attackRange = (int)_datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		if (_isMiniboss)
		{
			damage_Ene *= _datacontrol.Target_miniboss.x;
			def_Ene *= _datacontrol.Target_miniboss.x;
			speedMove *= _datacontrol.Target_miniboss.x;
			totalHealth *= _datacontrol.Target_miniboss.x;
		}
		typeSummon = _typeSummon;
		// Health starts full after the miniboss scaling, and the flags are cleared so that a
		// reused object starts alive and idle.
		currentHealth = totalHealth;
		old_healthbar = 1;
		distanceStart = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		distanceEnd = _datacontrol.EnemyTableProperties(_typeEne, _levelEne, "AttackRange");
		isAttack = false;
		isMove = false;
		isThrown = false;
		isDie = false;
		isFaraway = false;
	}

	/// <summary>
	/// Clears the attack delay and, when MoveAnim is 0, restarts the Idle clip from its start on
	/// layer 0.
	/// </summary>
	void OnEnable()
	{
		timeDelayAttack = 0;
		switch (MoveAnim)
		{
			case 0:
				anitor_anim.Play("Idle", 0, 0);
				break;
		}
	}

	/// <summary>
	/// gamecontrol must already have been found by LoadBaseDataEnemy or SetDieAllEnemySummon.
	/// </summary>
	void OnDisable()
	{
		if (isDie)
		{
			gamecontrol.EneDie(this);
		}
	}
	void Start()
	{
		boxHit.enabled = false;
	}

	void Update()
	{
		// Nothing runs once isDie is set, so a dead enemy stops moving and choosing attacks at
		// once.
		if (Gamecontroller.stategame != StateGame.GamePlay || isDie)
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
	/// Acts only in an Idle-tagged state with no attack running, and alternates: one call starts a
	/// move when the hero is farther than distanceStart, and the next such call stops it.
	/// </summary>
	void Movement()
	{
		if (anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle") && !isAttack)
		{
			if (Vector2.Distance(gameObject.transform.position, Mapcontroller.instance.targetHero.position) > distanceStart && !isMove)
			{
				// After the first move the distance shrinks to 0.2, both as the start condition
				// and as the x band below; inside that band the x velocity is left as it was.
				distanceStart = 0.2f;
				if (gameObject.transform.position.x > (Mapcontroller.instance.targetHero.position.x + distanceStart))
				{
					ri2d.velocity = new Vector2(-speedMove, ri2d.velocity.y);
					faceEne = Vector2.left;
				}
				else if (gameObject.transform.position.x < (Mapcontroller.instance.targetHero.position.x - distanceStart))
				{
					ri2d.velocity = new Vector2(speedMove, ri2d.velocity.y);
					faceEne = Vector2.right;
				}
				// Vertically the enemy always heads for the hero's y, with no band; at equal y the
				// y velocity is kept.
				if (gameObject.transform.position.y > Mapcontroller.instance.targetHero.position.y)
					ri2d.velocity = new Vector2(ri2d.velocity.x, -speedMove);
				else if (gameObject.transform.position.y < Mapcontroller.instance.targetHero.position.y)
					ri2d.velocity = new Vector2(ri2d.velocity.x, speedMove);

				MoveAnim = 1;
				anitor_anim.SetInteger("MoveAnim", MoveAnim);
				isMove = true;
			}
			else if (isMove)
			{
				// Ending a move stops the body, sends TypeMove 2 and a random IndexDirection of 0,
				// 1 or 2, and clears indexAttack.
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

	/// <summary>
	/// Chooses the next attack only while no attack is running and the state is neither tagged Die
	/// or Stunned nor named shoot_point; the choice reaches the animator as IndexAttack.
	/// </summary>
	void AttackEne()
	{
		if (!isAttack &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned") &&
		!anitor_anim.GetCurrentAnimatorStateInfo(0).IsName("shoot_point"))
		{
			switch (typeAppear)
			{
				// The first pass only marks an attack as running and switches to mode 1, without
				// sending an attack number.
				case 0:
					isAttack = true;
					typeAppear = 1;
					break;
				case 1:
					// attackRange is an int, so with a table value of 2.7 a hero 2.5 away already
					// counts as far and gets attack 1, which leaves isAttack false so Movement
					// keeps running.
					if (Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) >= attackRange)
					{
						indexAttack = 1;
						anitor_anim.SetInteger("IndexAttack", indexAttack);
					}
					else
					{
						if (timeDelayAttack == 0 && !isMove)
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
					// Mode 2 returns to mode 1 once the hero reaches distanceEnd; otherwise any
					// attack from 0 to 4 starts at once, with no delay or movement check.
					if (Vector2.Distance(transform.position, Mapcontroller.instance.targetHero.position) >= distanceEnd)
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
			// After the first touch between two enemies, physics ignores that pair, so they pass
			// through each other.
			Physics2D.IgnoreCollision(other.collider, GetComponent<BoxCollider2D>());
		}
		else if (other.transform.CompareTag("Hero"))
		{
			// Contact with the hero is handled once per pair; ignoring the collision stops it from
			// repeating.
			// The enemy hurts the hero only through its attack boxes.
			Physics2D.IgnoreCollision(other.collider, boxHit);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		ExceptBlood(other, 0);
		FunctionTrigger2d(other);
	}

	public void ExceptBlood(Collider2D _other, int _typeHero)
	{
	}

	/// <summary>
	/// InssBloodCollision runs for every trigger; contacts tagged Enemy, Heropartner or BONUSCHEST,
	/// and any that arrive outside GamePlay, are then dropped.
	/// </summary>
	public void FunctionTrigger2d(Collider2D _other)
	{
		InssBloodCollision();
		if (!_other.CompareTag("Enemy") && !_other.CompareTag("Heropartner") && Gamecontroller.stategame == StateGame.GamePlay && !_other.CompareTag("BONUSCHEST"))
		{
			if (_other.CompareTag("Hero"))
			{
				int criDMG = 0;
				// This enemy's own defence is taken from its damage, and a result of 0 or below is
				// replaced by HalfDef_Value, so damage 10 and defence 12 give HalfDef_Value
				// instead of -2.
				float comparing_dmg = damage_Ene - def_Ene;
				if (comparing_dmg <= 0)
				{
					comparing_dmg = _datacontrol.HalfDef_Value;
				}

				// Only an attack box of this enemy that is on and reaches the hero's body hits it.
				AttackHero(_other, TakeFinalDamage(out criDMG, comparing_dmg, critical_rate, critical_damage), boxAtk_normal, boxAtk_thrownaway);
				return;
			}
			if (!IsHeroHit(_other))
			{
				return;
			}

			// The hero's hit, less this enemy's defence, is taken from its health.
			currentHealth -= DamageFromHero(_other, def_Ene, pos_collision);
			gamecontrol.SetHealthBar_Enemy(currentHealth, totalHealth, false);

			// The death trigger depends on being thrown: DieBack when thrown and not stunned,
			// BackDie when thrown and stunned, GoDie otherwise.
			if (currentHealth <= 0)
			{
				isDie = true;
				if (isThrown && !anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned"))
				{
					anitor_anim.SetTrigger("DieBack");
				}
				else if (isThrown && anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Stunned"))
				{
					anitor_anim.SetTrigger("BackDie");
				}
				else
				{
					anitor_anim.SetTrigger("GoDie");
				}
				// The attack boxes, body collider and boxHit are switched off and the layer is set
				// to 10, so no more hits pass through them while the death plays.
				boxAtk_normal.enabled = false;
				boxAtk_thrownaway.enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				boxHit.enabled = false;
				gameObject.layer = 10;

				ri2d.velocity = Vector2.zero;
			}
			else
			{
				// A survived hit stores the remaining fraction (30 of 120 health gives 0.25) and
				// shows the hit effect.
				old_healthbar = currentHealth / totalHealth;
				Particle_collision(pos_collision);
			}
		}
	}

	public override void SetDieAllEnemySummon()
	{
		if (gamecontrol == null)
			gamecontrol = GameObject.Find(Gamecontroller.NameObject).transform.GetComponent<Gamecontroller>();
		// Scans the enemies on screen for active summoned Enemy1 units (typeSummon 1), drops them
		// to 1 health and starts their death unless they are thrown or already dying.
		foreach (UnitParent unit in Mapcontroller.instance.allEnemySummon.ToArray())
		{
			Enemy1 ene = unit as Enemy1;
			if (ene != null && ene.gameObject.activeInHierarchy == true)
			{
				if (ene.typeSummon == 1)
				{
					if (ene.isDie == false)
					{
						// Setting isDie here stops the unit's Update, and disabling the unit later
						// reports its death.
						ene.currentHealth = 1;
						ene.isDie = true;
						ene.Particle_collision(ene.pos_collision);
						if (ene.isThrown == false)
						{
							if (ene.anitor_anim.GetCurrentAnimatorStateInfo(0).IsTag("Die") == false)
								ene.anitor_anim.SetTrigger("GoDie");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Spawns the hit particle at pos_collision with no parent, choosing the prefab by the ranType
	/// left from the previous call, so the first hit uses particle_0. The hit sound always plays in
	/// a Die-tagged state, and otherwise only when the sound is not muted.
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
	/// Clearing indexAttack lets the next Movement call send MoveAnim 0 when no move is running.
	/// </summary>
	public void Reset_BackIdle()
	{
		indexAttack = 0;
	}

	/// <summary>
	/// A living enemy gets full health back; a dead one spawns the appear effect and is disabled,
	/// and OnDisable then reports the death because isDie is still set. In both cases it stops
	/// being thrown and its thrown-away attack box is enabled again.
	/// </summary>
	public void ResetStandup()
	{
		anitor_anim.SetTrigger("ResetStandup");
		if (isDie == false)
		{
			currentHealth = totalHealth;
		}
		else
		{
			Instantiate(Resources.Load<GameObject>("Enemy/AppearEffect"), transform.position, Quaternion.identity).GetComponent<UnitParent>().ApearEffect1(1);
			this.gameObject.SetActive(false);
		}
		isThrown = false;
		boxAtk_thrownaway.enabled = true;
	}

	public void FalseObject()
	{
		// Disabling a dead enemy pays its count-off and reward in OnDisable before the death flag
		// is cleared for the object's next use.
		gameObject.SetActive(false);
		// If the object was already inactive, SetActive(false) does not run OnDisable, so no death
		// is reported, yet the flag is still cleared.
		isDie = false;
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
