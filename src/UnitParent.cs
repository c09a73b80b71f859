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
}
