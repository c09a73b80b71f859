/*
 * Carries out the steps of the second map's boss: its entrance, its recovery from a shock, a row
 * of falling rocks, single and fanned shots at the hero, a Spine skill animation, its death and
 * its sounds. The methods change the shared _bossmap2 component's attack and shock flags and its
 * animator, and spawn projectiles from Resources that take their damage from damage_boss. Start
 * sets the rock count, bullet count and fan spread, so the attacks rely on it having run first.
 */
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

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

    private void OnEnable() {
        gamecontrol = Gamecontroller.instance;
        // The music controller is fetched on each enable, and SetShocked and the sound methods
        // need it.
        _musiccontrol = gamecontrol._musicgameplay;
    }

    private void Start() {
        numberStone = 3;
        numberBullet = 5;
        plusAngle = 15f;
    }

    private void Update() {
    }

    public void SetAppear() {
        // isAttack stays true through the entrance until EndAppear clears it.
        _bossmap2.isAttack = true;
    }

    public void EndAppear() {
        // Come in, the boss waits attackSpeed seconds before its first attack.
        _bossmap2.isAttack = false;
        _bossmap2.timeDelayAttack = _bossmap2.attackSpeed;
    }

    public void EndAttack() {
        _bossmap2.anitor_boss.SetInteger("Attack", 0);
        _bossmap2.isAttack = false;
        _bossmap2.timeDelayAttack = _bossmap2.attackSpeed;
    }

    public void SetShocked() {
        _musiccontrol.Boss2_hurt();
    }

    public void EndShocked() {
        // The flag and the animator's Shocked bool are cleared together, so the two stay in step.
        _bossmap2.isShocked = false;
        _bossmap2.anitor_boss.SetBool("Shocked", false);
    }

    public void SetAtk1() {
        StartCoroutine(InssStone());
    }

    private IEnumerator InssStone() {
        // numberStone rocks fall one after another, 1.5 units apart around pointAtk1.
        currentTrans = pointAtk1.position;
        for (int i = 0; i < numberStone; i++) {
            // Subtracting 1 centres a row of three, giving offsets -1.5, 0 and 1.5. With more
            // rocks the row would grow only to the right.
            pos = new Vector2(currentTrans.x + (i - 1) * 1.5f, currentTrans.y);
            _unitparent = Instantiate(Resources.Load<GameObject>("Enemy/RockBossMap2"), pos, Quaternion.identity).GetComponent<UnitParent>();
            // The second argument to SetEffectBossMap2 is 0 for rocks and 5 for shots.
            _unitparent.SetEffectBossMap2(_bossmap2.damage_boss, 0f);
            yield return new WaitForSeconds(0.3f);
        }
    }

    public void InssBulletAtk2() {
        // One shot from spawnBl straight at the hero.
        direction = Mapcontroller.instance.targetHero.position - spawnBl.position;
        // This reuses the shot spawner with the exact aimed angle and no fan offset.
        InssBulletSkill3(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }

    public void SetSpineSkill3() {
        animSkill3.gameObject.SetActive(true);
        // The animation plays once on track 0 without looping.
        animSkill3.AnimationState.SetAnimation(0, "skill3", false);
    }

    public void SetBulletSkill3() {
        // numberBullet shots fan out around the line to the hero, plusAngle degrees apart.
        dicrection = Mapcontroller.instance.targetHero.position - spawnBl.position;
        angle = Mathf.Atan2(dicrection.y, dicrection.x) * Mathf.Rad2Deg;
        // The offsets are centred on the aimed angle: with 5 bullets and 15 degrees, i - 2 gives
        // -30, -15, 0, 15 and 30 degrees.
        for (int i = 0; i < numberBullet; i++)
            InssBulletSkill3(angle + (i - (numberBullet - 1) / 2f) * plusAngle);
    }

    private void InssBulletSkill3(float angle) {
        // A flying rock moves along its left, so it is turned half a turn past the shot's angle.
        rota = Quaternion.Euler(0, 0, angle + 180);
        _unitparent = Instantiate(Resources.Load<GameObject>("Enemy/BulletBossMap2"), spawnBl.position, rota).GetComponent<UnitParent>();
        _unitparent.SetEffectBossMap2(_bossmap2.damage_boss, 5f);
    }

    public void SetEventDie() {
        // This hides the boss itself and not just this object.
        _bossmap2.gameObject.SetActive(false);
    }

    public void SoundAppear() {
        // These sound hooks only forward to the music controller, and SoundHurt calls the same
        // method as SetShocked.
        _musiccontrol.Boss2_appear();
    }

    public void SoundAppear2() {
        _musiccontrol.Boss2_appear2();
    }

    public void SoundAttack1() {
        _musiccontrol.Boss2_attack();
    }

    public void SoundAttack2() {
        _musiccontrol.Boss2_skill1();
    }

    public void SoundAttack3() {
        _musiccontrol.Boss2_skill2();
    }

    public void SoundHurt() {
        _musiccontrol.Boss2_hurt();
    }

    public void SoundDie() {
        _musiccontrol.Boss2_die();
    }

    public void SoundIdleOff() {
        _musiccontrol.Boss2_idleOff();
    }
}
