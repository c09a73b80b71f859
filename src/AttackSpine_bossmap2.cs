using MIRONIX;
using UnityEngine;
using UnityEngine.Playables;

public class AttackSpine_bossmap2 : UnitParent
{
    public TypeAttackBossMap2 typeAttack;
    public GameObject boxCollision;
    private float damageBl;
    private float speedMove;
    private GameObject _unitparent;


    void Start()
    {
       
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
        _unitparent.SetActive(false);
    }

    /// <summary>
    /// speedMove is read only by the Type_1 movement in Update.
    /// </summary>
    public override void SetEffectBossMap2(float _damage, float _speedMove)
    {
        damageBl = _damage;
        speedMove = _speedMove;
    }

    public void EventFalse()
	{
		state.SetState (eCharacterState.BossAtkFail);
	}

    public void SoundRock()
    {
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
		if (other.tag == "Player")
        {
            if (typeAttack == TypeAttackBossMap2.Type_0)
            {
                // The last argument is 0 for Type_0 and 1 for Type_1. Other attack types deal no
                // damage.
                int st = 0;
                Character2DController.instance.SetTakeDame(damageBl, transform.position, st);
            }
            else if (typeAttack == TypeAttackBossMap2.Type_1)
            {
                int st = 1;
                Character2DController.instance.SetTakeDame(damageBl, transform.position, st);
            }
        }

        // A fire attack hitting this piece consumes the fire effect, spawns the boss fire effect
        // and disables this object.
        if (other.tag == "Effect_FireAtk")
        {
            other.gameObject.SetActive(false);
            Instantiate(GameData.instance.mapData.ReturnEffectFireBoss().gameObject, transform.position , transform.rotation);
			if (gameObject.activeSelf)
				GetComponent<TweenGgameobject> ().InitTween (8.0f);
            gameObject.SetActive(false);
        }
    }

    public void InssPolosion()
    {
        // A shock wave of 25 is sent to the player before the effect spawns and this piece
        // disables itself.
        Character2DController.instance.SetEventShockWave(25, gameObject.transform, "beetle");
        Instantiate(GameData.instance.mapData.ReturnShockWave().gameObject, transform.position, transform.rotation);
        gameObject.SetActive(false);
    }
}
