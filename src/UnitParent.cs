using DG.Tweening;
using UnityEngine;

public class UnitParent : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag is shared by every unit rather than set per unit.
    /// </summary>
    public static bool lockEnemy;

    public virtual void Display(string text, Color color, float time, string xx, string zero)
    {
    }

    public virtual void LoadBaseDataEnemy(int _typeEne, int _levelEne, bool isMiniboss, int typeSummon)
    {

    }

    public virtual void LoadBaseDataEnemy3(int _typeEne, int _levelEne, bool isMiniboss, int _statusEne3, int typeSummon)
    {

    }

    public virtual void LoadBaseDataEnemy7(int typeEne, int levelEne, bool isMiniboss, Transform tranSpawn, int typeSummon)
    {

    }

    public virtual void BulletEnemy(float damage)
    {

    }

    public virtual void ApearEffect1(int typeAppear)
    {

    }

    public virtual void SkillHero1(bool _isMove, float _damage, float _speedMove, float _timeOff)
    {

    }

    public virtual void Bullet_Hero2(int _typeBullet, bool _moveTrans, float addForce, bool bulletSkill)
    {

    }

    public virtual void SetTextDisplay(float _damage)
    {

    }

    public virtual void Rocket_Hero2(DOTweenPath _path)
    {

    }

    public virtual void EnemyAfkBegin(bool leftOrRight, AfkController _afkController)
    {

    }

    public virtual void EnemyAfkAction(float deltaTime)
    {

    }

    public virtual void ButtetHeroAfk(float dir)
    {

    }

    public virtual void SetEffectBossMap1(float _damage)
    {

    }

    public virtual void SetEffectBossMap2(float _damage, float _speedMove)
    {

    }

    public virtual void SetStoneBossMap1(int _typeStone, int _distanceMove)
    {

    }

    public virtual void LoadBaseDataBoss(int _typeBoss, int _levelBoss)
    {

    }

    public virtual void SetDieAllEnemySummon()
    {

    }

    /// <summary>
    /// A bullet handed to the enemy that throws it: it flies from that enemy (its parent).
    /// </summary>
    public virtual void LoadBaseData_Bullet(Transform parent, int typeAppear, bool boss)
    {
        transform.SetParent(parent);
    }

    /// <summary>
    /// Set when the unit dies and cleared when it is loaded again.
    /// </summary>
    [HideInInspector]
    public bool isDie;
    [HideInInspector]
    public int MoveAnim;
    [HideInInspector]
    public int typeEnemy;
    [HideInInspector]
    public int levelEnemy;
    /// <summary>
    /// A bullet's kind: 0 thrown by an enemy, 2 by a boss.
    /// </summary>
    [HideInInspector]
    public int typeEne;
    [HideInInspector]
    public bool isMiniboss;
    [HideInInspector]
    public RoleEnemy role;
    [HideInInspector]
    public DamageType damageType;
    /// <summary>
    /// 1 for Hero1, 2 for Hero2: the hero whose attack hit this unit last.
    /// </summary>
    [HideInInspector]
    public int typeHero;
    [HideInInspector]
    public bool boss;
    /// <summary>
    /// Set while the hero is within reach, so the unit goes for it instead of patrolling.
    /// </summary>
    [HideInInspector]
    public bool isAggro;
    [HideInInspector]
    public int counter;
    private Collider2D lastHeroHit;
    private int lastHeroHitFrame = -1;
    private Collider2D lastHitHero;
    private int lastHitHeroFrame = -1;

    /// <summary>
    /// Turns the unit to face the hero the enemies chase: x scale positive when the hero is on the
    /// right.
    /// </summary>
    public void Flip()
    {
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(scale.x) * (Mapcontroller.instance.targetHero.position.x < transform.position.x ? -1 : 1);
        transform.localScale = scale;
    }

    /// <summary>
    /// The damage of one hit after a critical roll: critRate is a percentage and critDmg the
    /// percentage a critical hit deals, so 100 damage at 150 gives 150. criDMG is 1 for a critical
    /// hit.
    /// </summary>
    public float TakeFinalDamage(out int criDMG, float dmg, float critRate, float critDmg)
    {
        criDMG = Random.Range(0f, 100f) < critRate ? 1 : 0;
        return criDMG == 1 ? dmg * critDmg / 100f : dmg;
    }

    /// <summary>
    /// True once per hero attack collider (tag AttackHero) and frame, however many of this unit's
    /// colliders it enters at once.
    /// </summary>
    public bool IsHeroHit(Collider2D other)
    {
        if (!other.CompareTag("AttackHero") || (other == lastHeroHit && Time.frameCount == lastHeroHitFrame))
            return false;
        lastHeroHit = other;
        lastHeroHitFrame = Time.frameCount;
        return true;
    }

    /// <summary>
    /// The damage the hero's attack collider deals to this unit: the hero owning it (Hero2's
    /// bullets fly alone) works it out from its stats and def_Ene and shows it at posShowText.
    /// </summary>
    public float DamageFromHero(Collider2D other, float def_Ene, Transform posShowText)
    {
        Hero1 hero1 = other.GetComponentInParent<Hero1>();
        typeHero = hero1 != null ? 1 : 2;
        if (hero1 != null)
            return hero1.MinusHpEne(other.name, def_Ene, posShowText);
        return Hero2.hero2 != null ? Hero2.hero2.MinusHpEne(other.name, def_Ene, posShowText) : 0f;
    }

    /// <summary>
    /// This unit's attack reaches other: when other is the hero's body (tag Hero) and, if attack
    /// boxes are given, one of them is on and overlaps it, the living hero takes the damage. Returns
    /// whether it did; one hit per hero and frame.
    /// </summary>
    public bool AttackHero(Collider2D other, float damage, params Collider2D[] boxes)
    {
        if (!other.CompareTag("Hero") || (other == lastHitHero && Time.frameCount == lastHitHeroFrame))
            return false;
        if (boxes.Length > 0 && !System.Array.Exists(boxes, b => b != null && b.enabled && b.gameObject.activeInHierarchy && b.bounds.Intersects(other.bounds)))
            return false;
        Hero1 hero1 = other.GetComponent<Hero1>();
        Hero2 hero2 = other.GetComponent<Hero2>();
        if (hero1 != null && !hero1.isDie)
            hero1.SetHpHero1(damage);
        else if (hero2 != null && !hero2.isDie)
            hero2.SetHpHero2(damage);
        else
            return false;
        lastHitHero = other;
        lastHitHeroFrame = Time.frameCount;
        return true;
    }

    /// <summary>
    /// Speed of a unit's animations: the effects' speed (Commons.speedtime).
    /// </summary>
    public float GetAnimSpeed()
    {
        return Commons.speedtime;
    }

    /// <summary>
    /// Enemies keep to the height they move at (the hero's on the battle line): no gravity.
    /// </summary>
    public float GetGravityScale()
    {
        return 0f;
    }

    /// <summary>
    /// The unit's transform, kept when it is loaded.
    /// </summary>
    [HideInInspector]
    public Transform saveTransformEnemy;

    /// <summary>
    /// A death drop: with the roll at 1 (so a roll over 1..80 drops one time in 80) the item falls
    /// where the unit died, a coin when isCoin, else a health potion.
    /// </summary>
    public void SetItemEne(int random, bool isCoin)
    {
        if (random == 1)
            Instantiate(Resources.Load<GameObject>(isCoin ? "Item/Coin" : "Item/Potion"), transform.position, Quaternion.identity);
    }
}
