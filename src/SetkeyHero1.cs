/*
 * Each public method does one step of Hero1's actions: it sets Hero1's state flags, sizes and
 * places an attack box, starts or stops an effect, or plays a clip through SoundController. An
 * attack opens with SetBoxComboAtk or SetBoxAttackJump, which clear confirmAtack, resize a
 * BoxCollider2D, move a box in front of the hero, enable the collider and play the matching
 * effect. SetEndComboAtk sets confirmAtack back, and SetEndBoxAttack or SetEndAttackJump turn the
 * boxes off. Skills enable skillBoxs the same way, and Skill1_stopmove or End_Skill restore the
 * attack, jump and dash flags. All lasting state lives on Hero1; this class keeps only a scratch
 * position.
 */
using System;
using Spine.Unity;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
// The clips are MusicControlGameplay's, the play types SoundController's.
using GameAssets = MusicControlGameplay;

public class SetkeyHero1 : MonoBehaviour
{
    public Hero1 _hero1;
    [HideInInspector]
    public MusicControlGameplay _musiccontrol;

    private UnitParent _object;
    private Vector2 position;
    private bool oneSound = false;
    private void Start()
    {
        
    }

    /// <summary>
    /// Plays Idle only when the hero is not jumping, so a jump in progress keeps its own animation.
    /// </summary>
    public void SetEndAppear()
    {
        if(_hero1.isJump == false)
        {
            _hero1.animtor_hero1.Play("Idle");
        }
    }
    public void SetEventIdle()
    {
        if(_hero1.isJump == false)
        {
            _hero1.animtor_hero1.Play("Idle");    
        }
        
    }
    public void SetBoxComboAtk(int typebox)
    {
        // At combo step 3 the looping continue-attack audio is stopped before the new box opens.
        if(_hero1.attackCombo == 3)
        {
            _hero1.audioContinueAttack.Stop();
        }
        _hero1.confirmAtack = false;
        Debug.Log("Combo Atk");
        // These defaults stay in force for a typebox outside 0 to 4: the moved box is
        // boxAttackCombo[3], the resized collider is box 4's with width 0, and effect 4 plays.
        GameObject box = _hero1.boxAttackCombo[3];
        float sizeX = 0f, offset = 0f;

        // Every type takes its height from box 3's collider; only the width changes per type.
        var _posY = _hero1.boxAttackCombo[3].GetComponent<BoxCollider2D>().size.y;
        BoxCollider2D _box2 = _hero1.boxAttackCombo[4].GetComponent<BoxCollider2D>();
        ParticleSystem _effect = _hero1.Effect_Attack_Combo[4];
        switch (typebox)
        {
            case 0:
                // Facing left, the moved object is boxAttackCombo[5], while the collider resized
                // and enabled is still the type's own box.
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[0] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[0].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[0];
                sizeX = 5.5f;offset = 3f;    

                break;
            case 1:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[1] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[1].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[1];
                sizeX = 4.8f;offset = 2.6f;    
                break;
            case 2:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[2] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[2].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[2];
                sizeX = 7f;offset = 5f;    

                break;
            case 3:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[3] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[3].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[3];
                sizeX = 12f;offset = 9.7f;    

                break;
            case 4:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[4] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[4].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[4];
                sizeX = 16.5f;offset = 13f;
                // Only the fifth, widest hit also marks the hero as moving.
                _hero1.isMove = true;

                break;
        }

        // Example: typebox 2 gives a collider 7 wide with box 3's height.
        _box2.size = new Vector2(sizeX, _posY);
        if (_hero1.facingRight)
        {
            _posY = box.transform.position.y;
            // The box's x is the hero's local x plus the offset, and its y keeps the box's current
            // world y. Example: hero at x 10 with typebox 3 gives 19.7 facing right and 0.3 facing
            // left.
            position = new Vector2(offset + _hero1.transform.localPosition.x, _posY);
            box.transform.position = position;
        }
        else
        {
            _posY = box.transform.position.y;
            position = new Vector2(-offset + _hero1.transform.localPosition.x, _posY);
            box.transform.position = position;
        }
        
        _box2.enabled = true;
        _effect.Play();
    }

    /// <summary>
    /// attackCombo 1 to 5 picks effect 0 to 4; any other value falls back to effect 4.
    /// </summary>
    public void SetEndComboAtk()
    {
        ParticleSystem _effect = _hero1.Effect_Attack_Combo[4];
        switch (_hero1.attackCombo)
        {
            case 1:
                _effect = _hero1.Effect_Attack_Combo[0];
                break;
            case 2:
                _effect = _hero1.Effect_Attack_Combo[1];
                break;
            case 3:
                _effect = _hero1.Effect_Attack_Combo[2];
                break;
            case 4:
                _effect = _hero1.Effect_Attack_Combo[3];
                break;
            case 5:
                _effect = _hero1.Effect_Attack_Combo[4];
                break;
        }
        if (_hero1.facingRight)
        {
            // The z component of the joystick circle's rotation quaternion lies between -1 and 1,
            // so the effect tilts by at most 30 degrees. The Y of 180 on the other branch mirrors
            // it when facing left.
            _effect.transform.localEulerAngles = new Vector3(0f, 0f, _hero1.joystickSkill.cir.rotation.z * 30f);
        }
        else
        {
            _effect.transform.localEulerAngles = new Vector3(0f, 180f, _hero1.joystickSkill.cir.rotation.z * 30f);
        }
        // Stop followed by Clear also removes particles already emitted, not just new ones.
        _effect.Stop();
        _effect.Clear();
        // Lets the next attack start again.
        _hero1.confirmAtack = true;
    }
    public void SetEndBoxAttack()
    {
        // Disables every attack box, including the shared box 5.
        for (int i = 0; i < _hero1.boxAttackCombo.Length; i++)
        {
            _hero1.boxAttackCombo[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        // With no joystick input and no dash the hero returns to Idle; otherwise it resumes Run
        // and stays marked as moving.
        if (_hero1.joystickMove.Direction.magnitude == 0f && _hero1.isdashBegin == false)
        {
            _hero1.animtor_hero1.Play("Idle");
            _hero1.isMove = false;
        }
        else 
        {
            _hero1.animtor_hero1.Play("Run");
            _hero1.isMove = true;
        } 
        _hero1.animPreatk = 0;
        _hero1.isAttack = false;
    }
    public void SetJump2()
    {
        // Resets the skeleton before Jump2 plays, so it starts clean.
        _hero1.meanim_hero1.Initialize(true);
        _hero1.animtor_hero1.Play("Jump2");
        _hero1.jumpover = true;
    }
    /// <summary>
    /// Same sizing and placement as SetBoxComboAtk, but the mapping is shifted: typeFly 0 uses the
    /// widest box 4 and sets isMove, and 1 to 4 use boxes 0 to 3 with slightly larger sizes (6.5
    /// against 5.5 for box 0). Outside 0 to 4, box 3 is resized to width 0 and effect 6 plays.
    /// </summary>
    public void SetBoxAttackJump(int typeFly)
    {
        _hero1.confirmAtack = false;
        GameObject box = _hero1.boxAttackCombo[3];
        ParticleSystem _effect = _hero1.Effect_Attack_Combo[6];

        float sizeX = 0f, offset = 0f;
        var _posY = _hero1.boxAttackCombo[3].GetComponent<BoxCollider2D>().size.y;
        BoxCollider2D _box2 = _hero1.boxAttackCombo[3].GetComponent<BoxCollider2D>();
        switch (typeFly)
        {
            case 0:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[4] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[4].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[4];

                sizeX = 16.5f; offset = 13f;
                _hero1.isMove = true;
                break;
            case 1:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[0] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[0].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[0];

                sizeX = 6.5f; offset = 3.6f;
                break;
            case 2:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[1] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[1].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[1];

                sizeX = 5.8f; offset = 3.1f;
                break;
            case 3:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[2] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[2].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[2];

                sizeX = 8f; offset = 5f;
                break;
            case 4:
                box = (_hero1.facingRight ? _hero1.boxAttackCombo[3] : _hero1.boxAttackCombo[5]);
                _box2 = _hero1.boxAttackCombo[3].GetComponent<BoxCollider2D>();
                _effect = _hero1.Effect_Attack_Combo[3];

                sizeX = 12f; offset = 9.7f;
                break;
        }

        _box2.size = new Vector2(sizeX, _posY);
        if (_hero1.facingRight)
        {
            _posY = box.transform.position.y;
            position = new Vector2(offset + _hero1.transform.localPosition.x, _posY);
            box.transform.position = position;
        }
        else
        {
            _posY = box.transform.position.y;
            position = new Vector2(-offset + _hero1.transform.localPosition.x, _posY);
            box.transform.position = position;
        }

        _box2.enabled = true;
        _effect.Play();
        // The jump-attack sound plays on every call, whatever typeFly is.
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.PlayerAttack_NormalAttackHitEnemy_Jumnp_Loop);
    }

    public void SetStopFlash(int _typeFlash)
    {
        _hero1.spriteFlash.gameObject.SetActive(false);
    }
    public void SetEndAttackJump(int typeJumpatk)
    {
        // Only type 0 ends the airborne attack: gravity returns to 1, vertical speed is zeroed and
        // a downward force of 300 pulls the hero to the ground.
        if(typeJumpatk==0)
        {
            SoundJumpAtk(typeJumpatk);


            _hero1.jumpover = false;
            _hero1.rb.gravityScale = 1f;
            _hero1.rb.velocity = new Vector2(_hero1.rb.velocity.x, 0f);
            _hero1.rb.AddForce(Vector2.down * 300f);
            _hero1.upBotY = false;
        }
      
        // The last box in the array is left as it is. confirmAtack and attackCombo are reset
        // inside the loop, so with fewer than two boxes they keep their old values.
        for (int i = 0; i < _hero1.boxAttackCombo.Length - 1; i++)
        {
            _hero1.boxAttackCombo[i].GetComponent<BoxCollider2D>().enabled = false;
            _hero1.confirmAtack = true;
            _hero1.attackCombo = 0;
        }
        // isAttack is cleared for every type.
        _hero1.isAttack = false;
    }

  

    public void ShakeComboAttack(int levelShake)
    {
        // Passes the level straight to ProCamera2D's shake.
        Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake.Instance.Shake(levelShake);
    }

    /// <summary>
    /// Drops every attack, jump and dash flag and sets jumpover before the knockback animation, so
    /// no input can cut into it.
    /// </summary>
    public void SetThrownAway()
    {
        _hero1.confirmAtack = false;
        _hero1.confirmJump = false;
        _hero1.isdashBegin = false;

      
        _hero1.dashAroundCount = false;
        _hero1.jumpover = true;
        _hero1.animPreatk = 0;

        _hero1.animtor_hero1.Play("ThrownAway");
    }


  

    public void DisThrown_Far()
    {
        Debug.Log("Thrown far");
    }


    public void DisStandup()
    {
        _hero1.ChangingAnimation(3);
      
    }
    

    /// <summary>
    /// Attacks stay blocked until Skill1_stopmove or End_Skill sets confirmAtack again.
    /// </summary>
    public void Skill1_move()
    {
        _hero1.confirmAtack = false;
        _hero1.animtor_hero1.Play("CallSkillSlide");
    }

    /// <summary>
    /// Restores control after the slide skill. Unlike End_Skill, it leaves skillBoxs[2], isMove and
    /// the flash sprite as they are.
    /// </summary>
    public void Skill1_stopmove()
    {
        _hero1.isdashBegin = false;
        _hero1.jumpover = false;
        _hero1.isDashAtk = false;
        _hero1.dashAroundCount = false;

        _hero1.confirmJump = true;
        _hero1.isSkill = false;
        _hero1.active = true;
        _hero1.confirmAtack = true;

    }

    public void Skill3_move()
    {
        // The skill instance, if present, is turned to the joystick's current angle in degrees on
        // Z.
        if (_hero1.skillController.Skill3Ins)
        {
            _hero1.skillController.Skill3Ins.transform.localEulerAngles = new Vector3(0f, 0f, _hero1.joystickMove.crrCir);
        }

        _hero1.confirmAtack = false;
        _hero1.animtor_hero1.Play("CallSkillLightning");
    }

    /// <summary>
    /// Ends a skill: turns off skillBoxs[2], hides the flash and gives back attack, jump and
    /// movement control.
    /// </summary>
    public void End_Skill()
    {
        _hero1.skillBoxs[2].GetComponent<BoxCollider2D>().enabled = false;
        _hero1.isdashBegin = false;
        _hero1.confirmAtack = true;
        _hero1.isMove = false;
        _hero1.jumpover = false;
        _hero1.confirmJump = true;
        _hero1.dashAroundCount = false;
        _hero1.isSkill = false;
         _hero1.active = true;
        _hero1.spriteFlash.gameObject.SetActive(false);
    }
    public void Blackmask_Off()
    {
        // Stops the animator on the map's black mask.
        Mapcontroller.instance.anim_blackmask.enabled = false;
    }

    public void SetBox_Skill2(int typeBox)
    {
        // typeBox 0 opens skillBoxs[1] with effect 0, and 1 opens skillBoxs[2] with effect 1.
        // Other values do nothing.
        if (typeBox == 0)
        {
            _hero1.skillBoxs[1].GetComponent<BoxCollider2D>().enabled = true;
            _hero1.Effect_Attack_Skill[0].Play();
        }
        if (typeBox == 1)
        {
            _hero1.skillBoxs[2].GetComponent<BoxCollider2D>().enabled = true;
            _hero1.Effect_Attack_Skill[1].Play();
        }
    }

    public void EndBox_Skill2()
    {
        // Closes skillBoxs 1 and 2 only; box 0 is not touched.
        for (int i = 1; i < 3; i++)
        {
            _hero1.skillBoxs[i].GetComponent<BoxCollider2D>().enabled = false;
        }
    }
    

    public void SetBox_Skill4(int typeBox)
    {
        // Only typeBox 0 has an effect; it opens skillBoxs[3] with effect 2.
        if (typeBox == 0)
        {
            _hero1.skillBoxs[3].GetComponent<BoxCollider2D>().enabled = true;
            _hero1.Effect_Attack_Skill[2].Play();

        }
    }

    public void EndBox_Skill4()
    {
        _hero1.skillBoxs[3].GetComponent<BoxCollider2D>().enabled = false;
    }


    public void Inss_Skill1()
    {
        _hero1.skillController.playSkill1();
    }

    public void Inss_Skill3()
    {
        _hero1.skillController.Skill3();
    }

    public void SoundComboAttack(int indexAttack)
    {
        // Indexes 1 to 5 map to attack clips 0 to 4; any other index plays clip 0.
        AudioClip skillSound = GameAssets.instance.SFX_HeroAttack[0];
        switch (indexAttack)
        {
            case 1: skillSound = GameAssets.instance.SFX_HeroAttack[0]; break;
            case 2: skillSound = GameAssets.instance.SFX_HeroAttack[1]; break;
            case 3: skillSound = GameAssets.instance.SFX_HeroAttack[2]; break;
            case 4: skillSound = GameAssets.instance.SFX_HeroAttack[3]; break;
            case 5: skillSound = GameAssets.instance.SFX_HeroAttack[4]; break;
        }
        SoundController.instance.PlaySFXOneShot(skillSound);
    }

    public void SoundSkills(int indexSkill)
    {
        // Indexes 0 to 3 map to skill clips 0 to 3; any other index plays attack clip 0 instead.
        AudioClip skillSound = GameAssets.instance.SFX_HeroAttack[0];
        switch (indexSkill)
        {
            case 0:
                skillSound = GameAssets.instance.SFX_HeroSkill[0];
                break;
            case 1:
                skillSound = GameAssets.instance.SFX_HeroSkill[1];
                break;
            case 2:
                skillSound = GameAssets.instance.SFX_HeroSkill[2];
                break;
            case 3:
                skillSound = GameAssets.instance.SFX_HeroSkill[3];
                break;
        }
        SoundController.instance.PlaySFXOneShot(skillSound);
    }

    public void SoundAppear()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.FX_SkinHero1[0]);
    }

    public void SoundHurt()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.SFX_Hurt[0]);
    }

    public void SoundJump()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.FX_SkinHero1[1]);
    }

    public void SoundJumpAtk(int indexJumpatk)
    {
        // The index goes straight into the clip list with no range check.
        SoundController.instance.PlaySFXOneShot(GameAssets.instance._playerAttackSFX[indexJumpatk]);
    }

    public void Sound_dash()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance._dash, SoundController.SoundPlayType.suboPerLow);
    }

    public void Sound_dash2()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.hero1_dash2, SoundController.SoundPlayType.suboPerLow);
    }

    public void Sound_dashAtk()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance._dash2, SoundController.SoundPlayType.suboPerLow);
    }

    public void Sound_run()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance._run, SoundController.SoundPlayType.suboMid);
    }

    public void Sound_die()
    {
        SoundController.instance.PlaySFXOneShot(GameAssets.instance.FX_SkinHero1[2],SoundController.SoundPlayType.playLowSkip);
    }

    public void SetDieEvent()
    {
        // The coroutine runs on this component, so it stops if this object is disabled or
        // destroyed.
        StartCoroutine(_hero1.isDead());
    }

    public void TutoDoubleJump ()
    {
        _hero1.TutorialDoubleJump();
    }

    public void TutoJumpAtk ()
    {
        _hero1.TutorialAttackJump();
    }
}
