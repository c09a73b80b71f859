using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using AppsFlyerSDK;
using GameAssets = MusicControlGameplay;



/// <summary>
/// Flies along a copy of a DOTween path and explodes either on hitting an enemy or when the path
/// ends.
/// </summary>
public class Rocket_hero2 : UnitParent
{
    public List<Vector3> crrPath;
    public SkeletonAnimation boomExplosion;
    public GameObject rocket;
    private bool isCollision = false;
    /// <summary>
    /// Flight time along the path (0.3, 0.25 or 0.2 s), the damage it carries, and a score shown
    /// where it hits (none when empty).
    /// </summary>
    public float duration;
    public float damage;
    public string textScore = "";

    
    /// <summary>
    /// Kills any tween left over from a previous use before the object is reused.
    /// </summary>
    private void OnEnable()
    {
        FinishTween();
    }

    private void OnDisable()
    {
      
    }

    private void Start()
    {
      
    }
    private void Update()
    {
    }

    /// <summary>
    /// Resets the rocket for a new flight: shows the body, hides the explosion, clears the hit flag
    /// and copies the waypoints.
    /// </summary>
    public override void Rocket_Hero2(DOTweenPath _path)
    {
        // With no path there is nothing to follow, so the rocket keeps its current state.
        if (!_path)
        {
            return;
        }
        rocket.SetActive(true);
        boomExplosion.gameObject.SetActive(false);
        isCollision = false;
        crrPath = new List<Vector3>();
        crrPath.AddRange(_path.wps.ToArray());
        // The path's points are local to it, as it rides with the hero.
        for (int i = 0; i < crrPath.Count; i++)
        {
            crrPath[i] = _path.transform.TransformPoint(crrPath[i]);
        }

        // A path turned exactly 180 degrees resets the rocket to unit scale rather than flipping
        // it.
        if (_path.transform.localEulerAngles.z == 180f)
        {
            rocket.transform.localScale = Vector3.one;
        }
        else
        {
            // A path rotated past 90 degrees flips the rocket on Y (again on each reuse) and moves
            // the explosion below it so it matches the flipped body.
            if (_path.transform.localEulerAngles.z > 90f)
            {
                rocket.transform.localScale = new Vector3(rocket.transform.localScale.x, -1f, 1f);
                this.boomExplosion.transform.localPosition = new Vector3(boomExplosion.transform.localPosition.x, -Mathf.Abs(boomExplosion.transform.localPosition.y), 0);
                boomExplosion.transform.localEulerAngles = new Vector3(boomExplosion.transform.localEulerAngles.x, boomExplosion.transform.localEulerAngles.y, rocket.transform.eulerAngles.y - _path.transform.eulerAngles.z);
            }
            else
            {
                rocket.transform.localScale = new Vector3(rocket.transform.localScale.x, 1f, 1f);
                this.boomExplosion.transform.localPosition = new Vector3(boomExplosion.transform.localPosition.x, Mathf.Abs(boomExplosion.transform.localPosition.y), 0);
            }
        }

        // Stops any tween still running so two paths never move the same transform.
        transform.DOKill();
        // Only durations of exactly 0.3, 0.25 or 0.2 start a flight; any other value leaves the
        // rocket standing still.
        if(duration == 0.3f)
        {
            transform.DOPath(crrPath.ToArray(), 0.3f, PathType.Linear, PathMode.Ignore).SetEase(Ease.Flash).OnComplete(delegate
            {
                FalseObj();
            });
        }
        else if(duration == 0.25f)
        {
            transform.DOPath(crrPath.ToArray(), 0.25f, PathType.Linear, PathMode.Ignore).SetEase(Ease.Flash).OnComplete(delegate
            {
                FalseObj();
            });
        }
        else if (duration == 0.2f)
        {
            transform.DOPath(crrPath.ToArray(), 0.2f, PathType.Linear, PathMode.Ignore).SetEase(Ease.Flash).OnComplete(delegate
            {
                FalseObj();
            });
        }

    }
    public void FinishTween()
    {
        transform.DOKill();
    }
    /// <summary>
    /// Any trigger contact shows the score text if one is set; only an enemy makes the
    /// rocket explode.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(textScore != "")
        {
            var controllerObject = GameObject.Find(Gamecontroller.NameObject);
            var gamecontrol = controllerObject.GetComponent<Gamecontroller>();

            var _pointMove = gamecontrol.gameObject;
            var point = Instantiate(GameObject.Find("pointText"), _pointMove.transform);
            point.gameObject.SetActive(true);
            point.GetComponent<TextMesh_Point>().CreateText(transform, textScore);
            point.GetComponent<TextMesh_Point>().SetBox_SkillBet(gamecontrol.textPointBox.transform.position);
        }

        var enemy = Herocontroller.IsEnemy(other) ? other.gameObject.GetComponent<UnitParent>() : null;
        if (enemy != null)
        {
            // Marks the hit so the end-of-path explosion in FalseObj is skipped.
            isCollision = true;
            // Turns off the collider so the same flight cannot hit a second enemy.
            transform.GetComponent<BoxCollider2D>().enabled = false;
            rocket.SetActive(false);
            boomExplosion.transform.localScale = transform.localScale;
            boomExplosion.gameObject.SetActive(true);
            boomExplosion.Initialize(true);
            boomExplosion.AnimationState.ClearTracks();
            // A damage of exactly 30 picks the stun sound; both branches play the same animation.
            if (damage == 30f)
            {
                SoundController.instance.PlaySFXOneShot(GameAssets.instance.Attack_HookBullet_Stun);
                boomExplosion.transform.localScale = Vector3.one;
                boomExplosion.AnimationState.SetAnimation(0, "BoomRocketSkill2", false);
            }
            else
            {
                SoundController.instance.PlaySFXOneShot(GameAssets.instance.Attack_HookBullet_Explosion);
                boomExplosion.transform.localScale = Vector3.one;
                boomExplosion.AnimationState.SetAnimation(0, "BoomRocketSkill2", false);
            }

            // Hides the explosion after 0.6 seconds, so the animation has to finish within that
            // time.
            DOVirtual.DelayedCall(0.6f, () => { boomExplosion.gameObject.SetActive(false); });
        }
    }

    /// <summary>
    /// Runs when the path finishes and plays the end explosion only if no enemy was hit first.
    /// </summary>
    private void FalseObj()
    {
        if (!isCollision)
        {
            transform.GetComponent<BoxCollider2D>().enabled = false;
            rocket.SetActive(false);
            boomExplosion.transform.localScale = transform.localScale;
            boomExplosion.gameObject.SetActive(true);
            boomExplosion.Initialize(true);
            boomExplosion.AnimationState.ClearTracks();
            boomExplosion.AnimationState.SetAnimation(0, "Kaboom", false);
            DOVirtual.DelayedCall(0.6f, () => { boomExplosion.gameObject.SetActive(false); });
        }
    }
}
