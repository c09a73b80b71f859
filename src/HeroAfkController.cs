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
    private int random;
    public MenuController _menuController;
    private int countshoot;
    private Bone bone;
    private Bone bone2;

    public void SetSkin()
    {
    }

    private void OnComplete(TrackEntry trackEntry)
    {
    }

    /// <summary>
    /// Spine.Event is written out in full because UnityEngine also defines an Event type, and with
    /// both namespaces imported the bare name would not compile.
    /// </summary>
    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
    }

    public void PlayAnim(AnimationReferenceAsset _anim, bool loop)
    {
    }

    public void SetUpBegin()
    {
    }
}
