using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Public methods here are meant to be called from animation events, so renaming one breaks the
/// event that calls it by name.
/// </summary>
public class SetKeyBossMap1 : MonoBehaviour
{
    public Boss_Map1 _bossmap1;

    private Gamecontroller gamecontrol;

    private float graFly;

    [SerializeField]
    private Animator anim_fireatk;

    public MusicControlGameplay _musiccontrol;

    private RaycastHit2D rayJumpAtk;

    private UnitParent _unitparent;

    private Vector2 pos;

    private float distanceAtk;

    private int numberStone;

    private Vector2 currentTrans;

    [SerializeField]
    private Transform spawnStone;

    private GameObject lightBossDie;

    private Vector2 posLight;

    private void OnEnable() {
    }


    /// <summary>
    /// The int comes from the animation event's integer parameter, so each appearance clip selects
    /// its variant by that value.
    /// </summary>
    public void SetAppear(int indexappear) {
    }

    private bool IsGround() {
        return default;
    }

    public void EndAppear() {
    }

    /// <summary>
    /// The direction code comes from the animation event, so the flying clips decide which way the
    /// force goes.
    /// </summary>
    public void AddForceFly(int typeDirection) {
    }

    public void EndAttack() {
    }

    public void SetShocked() {
    }

    public void EndShocked() {
    }

    /// <summary>
    /// The int from the animation event picks which hand to use.
    /// </summary>
    public void SetBox_Hand(int typeHand) {
    }

    public void EndBox_Hand() {
    }

    public void OnAnimFireAtk() {
    }

    public void OffAnimFireAtk() {
    }

    public void SetAtk1() {
    }

    /// <summary>
    /// The point index is set per animation event, so each event in the clip can name a different
    /// point.
    /// </summary>
    public void SetAtk2(int indexpoint) {
    }

    public void SetAtk3() {
    }


    /// <summary>
    /// This is a coroutine and only runs when started with StartCoroutine, not when called
    /// directly.
    /// </summary>
    private IEnumerator DelayAtk1() {
        return default;
    }

    /// <summary>
    /// One die event handler serves several keyframes, told apart by the int.
    /// </summary>
    public void SetEventDie(int typeEvent) {
    }

    public void FlySound() {
    }

    public void LandingSound() {
    }

    public void GrowlAppear() {
    }

    public void Attack1Sound() {
    }

    public void Attack2Sound() {
    }

    public void Attack3Sound() {
    }

    public void GrowlSound() {
    }

    public void HurtSound() {
    }

    public void DieSound() {
    }
}
