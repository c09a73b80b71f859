/*
 * Carries out the steps of the first map's boss: its entrance, flight, hand hit boxes, fire
 * breath, thrown stones, an explosion at the hero, its death and its sounds. Each public method
 * acts on the shared _bossmap1 component, by setting its attack flags, rigidbody velocity, hit
 * boxes or effects, or plays a sound through the music controller. OnEnable must run before any
 * sound method, because it fetches the music controller from the game controller's singleton.
 * EndAttack clears the attack state and restarts the delay from attackSpeed, so the boss's next
 * attack waits on that call.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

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

    private float directionAtk;

    private int numberStone;

    private Vector2 currentTrans;

    [SerializeField]
    private Transform spawnStone;

    private GameObject lightBossDie;

    private Vector2 posLight;

    private void OnEnable() {
        gamecontrol = Gamecontroller.instance;
        // Replaces any value _musiccontrol held from the inspector with the game controller's
        // music controller, each time this object is enabled.
        _musiccontrol = gamecontrol._musicgameplay;
        // This is the vertical speed AddForceFly uses, and it is set again on every enable.
        graFly = 3f;
    }


    public void SetAppear(int indexappear) {
        _bossmap1.appear = indexappear;
    }

    private bool IsGround() {
        return default;
    }

    public void EndAppear() {
        // Come in, the boss waits attackSpeed seconds before its first attack.
        _bossmap1.isAttack = false;
        _bossmap1.timeDelayAttack = _bossmap1.attackSpeed;
    }

    /// <summary>
    /// This overwrites the whole velocity, so any sideways speed is dropped: typeDirection 1 gives
    /// (0, 3), -1 gives (0, -3), and 0 stops the boss.
    /// </summary>
    public void AddForceFly(int typeDirection) {
        // 1 leaps up, -1 comes down, 0 lands.
        _bossmap1.ri2d.velocity = new Vector2(0, typeDirection * graFly);
    }

    public void EndAttack() {
        // Both hand boxes are switched off first, so neither stays enabled once the attack is
        // over.
        EndBox_Hand();
        _bossmap1.anitor_boss.SetInteger("Attack", 0);
        _bossmap1.isAttack = false;
        _bossmap1.timeDelayAttack = _bossmap1.attackSpeed;
    }

    public void SetShocked() {
        _bossmap1.particelEffect.SetActive(true);
    }

    public void EndShocked() {
        _bossmap1.particelEffect.SetActive(false);
    }

    /// <summary>
    /// Only 0 picks the right hand, and any other value enables the left box. The box stays on
    /// until EndBox_Hand switches both off.
    /// </summary>
    public void SetBox_Hand(int typeHand) {
        (typeHand == 0 ? _bossmap1.boxAtk_right : _bossmap1.boxAtk_left).enabled = true;
    }

    public void EndBox_Hand() {
        _bossmap1.boxAtk_right.enabled = false;
        _bossmap1.boxAtk_left.enabled = false;
    }

    public void OnAnimFireAtk() {
        // The fire breath carries the boss's damage.
        anim_fireatk.gameObject.SetActive(true);
        // The damage is handed over on every activation, so a changed damage_boss applies from the
        // next breath.
        anim_fireatk.GetComponent<UnitParent>().SetEffectBossMap1(_bossmap1.damage_boss);
    }

    public void OffAnimFireAtk() {
        anim_fireatk.gameObject.SetActive(false);
    }

    public void SetAtk1() {
        StartCoroutine(DelayAtk1());
    }

    public void SetAtk2(int indexpoint) {
        // Three stones (one of each kind) fly toward the hero's side and land 2, 4 and 6 units
        // away, further for a later point.
        numberStone = 3;
        // Mathf.Sign returns 1 for zero, so a hero exactly level with the boss counts as being to
        // the right.
        directionAtk = Mathf.Sign(Mapcontroller.instance.targetHero.position.x - _bossmap1.transform.position.x);
        for (int i = 0; i < numberStone; i++)
        {
            // Each stone is a fresh instance loaded from Resources and placed at spawnStone.
            _unitparent = Instantiate(Resources.Load<GameObject>("Enemy/Bullet_bossmap1"), spawnStone.position, Quaternion.identity).GetComponent<UnitParent>();
            _unitparent.SetEffectBossMap1(_bossmap1.damage_boss);
            // Stone kinds are 1, 2 and 3, and their distances are 2 + 2i + indexpoint. With
            // indexpoint 1 and the hero on the left, the stones get -3, -5 and -7.
            _unitparent.SetStoneBossMap1(i + 1, (int)directionAtk * (2 + 2 * i + indexpoint));
        }
    }

    public void SetAtk3() {
        // An explosion goes off where the hero stands.
        pos = Mapcontroller.instance.targetHero.position;
        // The hero's position is read once, so the explosion stays where the hero stood at this
        // call.
        _unitparent = Instantiate(Resources.Load<GameObject>("Enemy/Explosion1"), pos, Quaternion.identity).GetComponent<UnitParent>();
        _unitparent.SetEffectBossMap1(_bossmap1.damage_boss);
    }


    private IEnumerator DelayAtk1() {
        // The fire breath comes half a second into attack 1 and lasts a second and a half.
        yield return new WaitForSeconds(0.5f);
        OnAnimFireAtk();
        yield return new WaitForSeconds(1.5f);
        OffAnimFireAtk();
    }

    public void SetEventDie(int typeEvent) {
        // 0: a light rises where the boss falls; 1: the boss is gone.
        if (typeEvent == 0)
        {
            // The light is placed where the boss is at the moment of this call.
            posLight = _bossmap1.transform.position;
            lightBossDie = Instantiate(Resources.Load<GameObject>("Enemy/LightBossDie"), posLight, Quaternion.identity);
        }
        else
        {
            // Any value other than 0 hides the whole boss object, not only this component's
            // object.
            _bossmap1.gameObject.SetActive(false);
        }
    }

    public void FlySound() {
        // Each sound method only forwards to the music controller, which OnEnable must already
        // have set.
        _musiccontrol.BossFly();
    }

    public void LandingSound() {
        _musiccontrol.BossLanding();
    }

    public void GrowlAppear() {
        _musiccontrol.BossGrowAppear();
    }

    public void Attack1Sound() {
        _musiccontrol.BossAttack1();
    }

    public void Attack2Sound() {
        _musiccontrol.BossAttack2();
    }

    public void Attack3Sound() {
        _musiccontrol.BossAttack3();
    }

    public void GrowlSound() {
        _musiccontrol.BossGrowl();
    }

    public void HurtSound() {
        _musiccontrol.BossHurt();
    }

    public void DieSound() {
        _musiccontrol.BossDie();
    }
}
