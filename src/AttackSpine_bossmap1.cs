using MIRONIX;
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
        // change nothing.
        if(_statusAttack == 1)
        {
            state.SetState(eCharacterState.Idle);
        }
        if (_statusAttack == 2)
            state.SetState(eCharacterState.BossAtkFail);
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
        if (other.tag == GameData.instance._TagPlayer)
        {
            if (typeAttack == TypeAttackBossMap1.Type_0)
            {
                Character2DController.instance.SetEventBossMap1(damageBl, transform, _typeEnemy);
            }
            else if (typeAttack == TypeAttackBossMap1.Type_1)
            {
                Character2DController.instance.SetEventBossMap1(damageBl, transform, _typeEnemy);
            }
        }
    }

    public void SetInssEnemyRandom()
    {
        // The monster is looked up once and cached, and later calls reuse the first list entry.
        if (enemy == null) {
            enemy = GameData.instance.mapData.LoadMonsterBossMap1(typeAttack)[0];
        }

        var _spon = transform.position;

        // Spawns only while this object's own active flag is set.
        if (gameObject.activeSelf)
            Instantiate(enemy.gameObject, _spon, transform.rotation);
    }
}
