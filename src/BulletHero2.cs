using UnityEngine;

/// <summary>
/// Hero2's bullet (tag AttackHero): flies ahead until it hits an enemy (a skill bullet goes
/// through) or its life ends. Its name tells the enemy the damage kind: BulletSkill or Bullet.
/// </summary>
public class BulletHero2 : UnitParent
{
    public Rigidbody2D rid;
    public float lifeTime = 1f;
    private bool isSkill;

    /// <summary>
    /// typeBullet 3 is the big skill shot; moveTrans (shot in the air) aims it down and ahead;
    /// addForce is its speed, its sign the side.
    /// </summary>
    public override void Bullet_Hero2(int _typeBullet, bool _moveTrans, float addForce, bool bulletSkill)
    {
        isSkill = bulletSkill;
        name = bulletSkill ? "BulletSkill" : "Bullet";
        float size = _typeBullet == 3 ? 2f : 1f;
        transform.localScale = new Vector3(Mathf.Sign(addForce) * size, size, 1f);
        rid.gravityScale = 0f;
        rid.velocity = new Vector2(addForce, _moveTrans ? -Mathf.Abs(addForce) * 0.5f : 0f);
        Destroy(gameObject, lifeTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!isSkill && Herocontroller.IsEnemy(other))
        {
            Destroy(gameObject);
        }
    }
}
