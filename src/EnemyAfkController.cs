/*
 * Drives one enemy in the afk scene through three stages. EnemyAfkBegin places it, picks 2 or 3
 * swings and hooks Spine animation callbacks; after that, each EnemyAfkAction call advances the
 * stage by deltaTime. The enemy walks toward the hero until it is within 5 units, then swings
 * until the last swing's Complete callback has cleared attacking. It then reports to the
 * AfkController and drifts while its die animation plays, and the end of that animation destroys
 * the object. EnemyAfkBegin must run first, because it sets the controller, speed and handlers the
 * rest relies on.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class EnemyAfkController : UnitParent
{
    public enum EnemyAfkStage
    {
        begin,
        attack,
        die
    }
    #region Components
    public EnemyAfkStage enemyStage;
    public SkeletonAnimation anim;
    public AnimationReferenceAsset[] attack;
    public AnimationReferenceAsset[] run;
    public AnimationReferenceAsset idle;
    public AnimationReferenceAsset die;
    [HideInInspector] public AfkController _afkController;
    #endregion Components

    #region Variables
    private float speed;
    private float delayAttackSpeed;
    private float maxDistance;
    private bool leftOrRight;
    private bool attacking;
    private int countAttack;
    private int maxCountAttack;
    #endregion Variables

    #region Core Functions
    void PlayAnim(AnimationReferenceAsset _anim, bool loop)
    {
        anim.AnimationState.SetAnimation(0, _anim, loop);
    }

    void OnComplete(TrackEntry trackEntry)
    {

        // Clears attacking when a swing ends, which lets the attack stage start the next one. The
        // looping attack started in the begin stage also lands here at the end of each loop.
        if (trackEntry.Animation == attack[0].Animation)
        {
            attacking = false;
        }

        else if (trackEntry.Animation == die.Animation)
        {
            // Pins the swing count at its maximum so the attack stage cannot start another swing
            // before Destroy takes effect at the end of the frame.
            countAttack = maxCountAttack;
            Destroy(gameObject);
        }
    }

    void ActiveEvent() => _afkController.CallAfkAction();
    void DisableEvent() => _afkController.CallActiveReset();
    #endregion Core Functions

    #region Death
    /// <summary>
    /// Plays the die animation once and tells the controller to reset. When that animation
    /// completes, OnComplete destroys the object, provided EnemyAfkBegin has hooked the handler.
    /// </summary>
    public void Die()
    {
        PlayAnim(die, false);
        DisableEvent();
    }
    #endregion Death

    #region Override Functions
    // override parent function
    public override void EnemyAfkBegin(bool leftOrRight, AfkController _afkController)
    {
        transform.position = new Vector3(16, 3.25f, 0);
        this._afkController = _afkController;
        this.leftOrRight = leftOrRight;

        maxDistance = 5;
        // Random.Range with int bounds excludes the upper one, so this gives 2 or 3 swings.
        maxCountAttack = Random.Range(2, 4);
        speed = 2.5f;
        delayAttackSpeed = 2f;

        // When leftOrRight is false, the idle field itself is replaced by the run loop, so the
        // begin stage walks with run[0]. The Start handler below does the same whenever run[0]
        // begins.
        idle = this.leftOrRight ? idle : run[0];
        PlayAnim(idle, true);
        enemyStage = EnemyAfkStage.begin;

        anim.AnimationState.Start += delegate (TrackEntry trackEntry) {
            if (anim.AnimationName == run[0].Animation.Name) idle = run[0];
            if (trackEntry.Animation.Name == "meet") delayAttackSpeed = trackEntry.Animation.Duration;
        };

        anim.AnimationState.Event += (trackEntry, e) =>
        {
            // Plays a hit sound only when the current tick count divides by 3, about one hit in
            // three, using a sound index from 6 to 17.
            if (e.Data.Name == "SoundHit" && System.DateTime.Now.Ticks % 3 == 0)
                SoundController.PlaySE(0, Random.Range(6, 18));
            if (e.Data.Name == "CallCrit")
            {
                _afkController.CallNextCharacter();
            }
        };

        anim.AnimationState.Complete += delegate (TrackEntry trackEntry) { OnComplete(trackEntry); };

        // Two attacks wait 0.3 seconds, three 0.2.
        Invoke("ActiveEvent", 0.5f - maxCountAttack / 10f);

        // Spawned at x = 16, the enemy moves left whenever the hero is to its left: with the hero
        // at x = 0, speed becomes -2.5 units per second.
        speed = transform.position.x > _afkController.heroController.transform.position.x ? -speed : speed;

    }

    // override parent function
    public override void EnemyAfkAction(float deltaTime)
    {
        switch (enemyStage)
        {
            case EnemyAfkStage.begin:
                if (Vector3.Distance(_afkController.heroController.transform.position, transform.position) > maxDistance)
                {
                    transform.position = new Vector3(transform.position.x + speed * deltaTime, transform.position.y, transform.position.z);
                    // Checks the current animation first so the loop is not restarted on every
                    // frame.
                    if (anim.AnimationState.GetCurrent(0).Animation != idle.Animation)
                    {
                        PlayAnim(idle, true);
                    }

                }
                else
                {
                    if (anim.AnimationState.GetCurrent(0).Animation != attack[0].Animation)
                    {
                        PlayAnim(attack[0], true);
                    }
                    enemyStage = EnemyAfkStage.attack;
                }
                break;
            case EnemyAfkStage.attack:
                // attacking stays true until OnComplete clears it, so a new swing starts only
                // after the previous one has finished.
                if (!attacking && countAttack < maxCountAttack)
                {
                    attacking = true;
                    PlayAnim(attack[0], false);
                    countAttack++;
                }
                // Runs once only, after the last swing has finished, because the stage changes to
                // die. The manager's enemy counter is decremented here and nowhere else shown.
                if (countAttack >= maxCountAttack && !attacking)
                {
                    _afkController.enemyCouter--;
                    enemyStage = EnemyAfkStage.die;
                    _afkController.InvokeDie();
                }
                break;
            case EnemyAfkStage.die:
                {
                    // Translate moves along local y. With speed -2.5 and deltaTime 0.02 that is
                    // -0.0125 units a frame, so the sign chosen at spawn decides whether the enemy
                    // rises or sinks.
                    transform.Translate(0f, speed * deltaTime * 0.25f, 0f);
                    if (anim.AnimationState.GetCurrent(0).Animation != die.Animation)
                    {
                        PlayAnim(die, false);
                    }
                }
                break;
            default:
                break;
        }

    }


    #endregion Override Functions
}
