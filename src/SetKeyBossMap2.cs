using System.Collections;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// As in the first boss, public methods are animation event targets and are found by name.
/// </summary>
public class SetKeyBossMap2 : MonoBehaviour
{
    public Boss_Map2 _bossmap2;

    private Gamecontroller gamecontrol;

    private MusicControlGameplay _musiccontrol;

    private UnitParent _unitparent;

    public Transform pointAtk1;

    private Vector2 pos;

    private Vector2 currentTrans;

    private int numberStone;

    private Vector2 direction;

    public Transform spawnBl;

    private Vector2 dicrection;

    private float angle;

    private Quaternion rota;

    public SkeletonAnimation animSkill3;

    private float plusAngle;

    private int numberBullet;

    /// <summary>
    /// OnEnable runs before Start and again on every re-enable.
    /// </summary>
    private void OnEnable() {
    }

    private void Start() {
    }

    private void Update() {
    }

    public void SetAppear() {
    }

    public void EndAppear() {
    }

    public void EndAttack() {
    }

    public void SetShocked() {
    }

    public void EndShocked() {
    }

    public void SetAtk1() {
    }

    /// <summary>
    /// This is a coroutine and has to be started with StartCoroutine.
    /// </summary>
    private IEnumerator InssStone() {
        return default;
    }

    public void InssBulletAtk2() {
    }

    public void SetSpineSkill3() {
    }

    public void SetBulletSkill3() {
    }

    /// <summary>
    /// The parameter hides the field of the same name inside this method.
    /// </summary>
    private void InssBulletSkill3Pool(float angle) {
    }

    public void SetEventDie() {
    }

    public void SoundAppear() {
    }

    public void SoundAppear2() {
    }

    public void SoundAttack1() {
    }

    public void SoundAttack2() {
    }

    public void SoundAttack3() {
    }

    public void SoundHurt() {
    }

    public void SoundDie() {
    }

    public void SoundIdleOff() {
    }
}
