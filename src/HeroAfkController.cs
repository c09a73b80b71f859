using Spine;
using UnityEngine;
using Spine.Unity;

/// <summary>
/// Component for one hero on the idle-reward screen, holding its Spine animation clips and attack
/// state.
/// </summary>
public class HeroAfkController : MonoBehaviour
{
    public int type;
    public SkeletonAnimation anim;
    public AnimationReferenceAsset[] attack;
    public AnimationReferenceAsset[] skill;
    public AnimationReferenceAsset idle;
    private float timeDelayAttack;
    public bool haveEnemy;
    private int attackRoll;
    public MenuController _menuController;
    private int countshoot;
    private Bone bone;
    private Bone bone2;
    /// <summary>
    /// The gunner's (type 2) bullet, fired from posShoot.
    /// </summary>
    public BulletHero2Afk bullet;
    public Transform posShoot;

    /// <summary>
    /// The first hero of the team, in its costume: type 1 fights hand to hand, 2 shoots.
    /// </summary>
    public void SetSkin()
    {
        DataController data = DataController.instance;
        int hero = data.player.currentHero[0];
        type = hero + 1;
        anim.Skeleton.SetSkin("skin" + data.saveHero[hero].costumeSelect);
    }

    /// <summary>
    /// While an enemy is in, each attack is followed by the next (every fourth a skill); else idle.
    /// </summary>
    private void OnComplete(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == idle.animationName)
        {
            return;
        }
        if (!haveEnemy)
        {
            PlayAnim(idle, true);
            return;
        }
        countshoot += 1;
        attackRoll = Random.Range(0, attack.Length);
        PlayAnim(countshoot % 4 == 0 && skill.Length > 0 ? skill[attackRoll % skill.Length] : attack[attackRoll], false);
    }

    /// <summary>
    /// Spine.Event is written out in full because UnityEngine also defines an Event type, and with
    /// both namespaces imported the bare name would not compile.
    /// </summary>
    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "Shoot" && type == 2)
        {
            BulletHero2Afk shot = Instantiate(bullet, posShoot.position, Quaternion.identity);
            shot.gameObject.SetActive(true);
            shot.ButtetHeroAfk(1f);
        }
        else if (e.Data.Name == "Hit")
        {
            SoundController.PlaySE(0, Random.Range(6, 18));
        }
    }

    public void PlayAnim(AnimationReferenceAsset _anim, bool loop)
    {
        anim.AnimationState.SetAnimation(0, _anim, loop);
    }

    /// <summary>
    /// Listens to its animations and stands idle until an enemy comes.
    /// </summary>
    public void SetUpBegin()
    {
        SetSkin();
        anim.AnimationState.Event += OnEvent;
        anim.AnimationState.Complete += OnComplete;
        haveEnemy = false;
        countshoot = 0;
        PlayAnim(idle, true);
    }
}
