using UnityEngine;
using UnityEngine.Playables;

public class AttackSpine_bossmap2 : UnitParent
{
    public TypeAttackBossMap2 typeAttack;
    public GameObject boxCollision;
    private float damageBl;
    private float speedMove;
    private GameObject _ownObject;


    void Start()
    {
        _ownObject = gameObject;
    }

    void Update()
    {
        if(typeAttack == TypeAttackBossMap2.Type_1)
        {
            // Type_1 moves toward its local left at speedMove units per second. It scales by
            // deltaTime, so the speed does not depend on frame rate.
            if (gameObject.activeSelf)
                gameObject.transform.position += -gameObject.transform.right * speedMove * Time.deltaTime;
        }
    }

    private void OnBecameInvisible()
    {
        _ownObject.SetActive(false);
    }

    /// <summary>
    /// speedMove is read only by the Type_1 movement in Update.
    /// </summary>
    public override void SetEffectBossMap2(float _damage, float _speedMove)
    {
        damageBl = _damage;
        speedMove = _speedMove;
    }

    /// <summary>
    /// The attack failed: the boss is shocked.
    /// </summary>
    public void EventFalse()
	{
		Boss_Map2.instance.isShocked = true;
		Boss_Map2.instance.timeShock = 2;
	}

    public void SoundRock()
    {
        Gamecontroller.instance._musicgameplay.Boss2_rock();
    }

    public void SetEventBoxAtk()
	{
		boxCollision.gameObject.SetActive(true);
	}

	public void EndEventBoxAtk(){
		boxCollision.gameObject.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D other)
    {
		if (other.tag == "Hero")
        {
            if (typeAttack == TypeAttackBossMap2.Type_0)
            {
                // A falling rock hurts only through its box; a flying one with its body. Other
                // attack types deal no damage.
                AttackHero(other, damageBl, boxCollision.GetComponent<Collider2D>());
            }
            else if (typeAttack == TypeAttackBossMap2.Type_1)
            {
                AttackHero(other, damageBl);
            }
        }

        // A fire attack hitting this piece consumes the fire effect, spawns the boss fire effect
        // and disables this object.
        if (other.tag == "Effect_FireAtk")
        {
            other.gameObject.SetActive(false);
            Instantiate(Resources.Load<GameObject>("Enemy/EffectFireBoss"), transform.position , transform.rotation);
            gameObject.SetActive(false);
        }
    }

    public void InssPolosion()
    {
        // A shock wave of 25 is sent to the player before the effect spawns and this piece
        // disables itself. It reaches the hero within the rock's box.
        AttackHero(Mapcontroller.instance.targetHero.GetComponent<Collider2D>(), 25, boxCollision.GetComponent<Collider2D>());
        Instantiate(Resources.Load<GameObject>("Enemy/ShockWave"), transform.position, transform.rotation);
        gameObject.SetActive(false);
    }
}
