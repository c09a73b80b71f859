using UnityEngine;

public class AttackSpine_bossmap1 : UnitParent
{
    public Animator allAnimtor;
    private float damageBl;
    public TypeAttackBossMap1 typeAttack;
    public BoxCollider2D boxAttack;

    private int _typeEnemy;
    private UnitParent enemy;
    private Vector2 posSpawn;


    private void OnEnable()
    {
        Init();
    }

    void Init(){
        boxAttack.enabled = false;
        _typeEnemy = 0;
        allAnimtor = GetComponent<Animator>();
    }

    public override void SetEffectBossMap1(float _damage)
    {
        damageBl = _damage;

        // Type_0 maps to enemy type 1 and Type_1 to type 2. Any other attack type keeps the
        // previous value.
        if (typeAttack == TypeAttackBossMap1.Type_0)
            _typeEnemy = 1;
        else if (typeAttack == TypeAttackBossMap1.Type_1)
            _typeEnemy = 2;
    }

    void Start()
    {
        
    }

    void Update()
    {
    }

    public void EventFalse(int _statusAttack)
    {
        // A value of 1 returns the unit to Idle and 2 marks the attack as failed. Other values
        // change nothing. A failed attack shocks the boss; the piece is then put away.
        if(_statusAttack == 1)
        {
            Boss_Map1.instance.isAttack = false;
        }
        if (_statusAttack == 2)
        {
            Boss_Map1.instance.isShocked = true;
            Boss_Map1.instance.timeShock = 2;
        }
        gameObject.SetActive(false);
    }

    public void SetEventBoxAtk()
    {
        boxAttack.enabled = true;
    }

    public void EndEventBoxAtk(){
        boxAttack.enabled = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Hero")
        {
            if (typeAttack == TypeAttackBossMap1.Type_0)
            {
                AttackHero(other, damageBl, boxAttack);
            }
            else if (typeAttack == TypeAttackBossMap1.Type_1)
            {
                AttackHero(other, damageBl, boxAttack);
            }
        }
    }

    public void SetInssEnemyRandom()
    {
        // The monster of this attack's kind (Enemy1 or Enemy2) is looked up once and cached.
        if (enemy == null) {
            enemy = Resources.Load<GameObject>("Enemy/Enemy" + _typeEnemy).GetComponent<UnitParent>();
        }

        // Spawns only while this object's own active flag is set.
        // The summon (typeSummon 1) joins the enemies on screen and the wave's count, so the wave
        // waits for it too.
        if (gameObject.activeSelf)
        {
            UnitParent summon = Instantiate(enemy.gameObject, transform.position, transform.rotation).GetComponent<UnitParent>();
            summon.LoadBaseDataEnemy(_typeEnemy - 1, 0, false, 1);
            Mapcontroller.instance.allEnemySummon.Add(summon);
            Mapcontroller.instance.allEnemyNormal += 1;
            Mapcontroller.instance.numberEnemySummon += 1;
        }
    }
}
