/*
 * Plays the game's sounds through two AudioSources on one scene object. Looping background music
 * and end-of-level tunes go to music. Short effects go to sound with PlayOneShot, so an effect
 * does not stop the music. Awake publishes the object through the static Instance, Start then
 * loads the saved volumes via InitData, and other code calls the one-line methods to fire a clip.
 * The end tune depends on call order: SetMusicBackgroundGame must record the outcome before
 * OnPlayMusicVictoryOrLost reads it. Nothing here assigns the clip fields, so the scene fills
 * them, and the read-only properties near the end pass those same clips to other components.
 */
using UnityEngine;

public class MusicControlGameplay : MonoBehaviour
{
	/// <summary>
	/// The effect methods from here on each play one clip on the sound source with PlayOneShot. It
	/// layers the clip over ones still playing on that source instead of restarting it, so rapid
	/// calls overlap rather than cut each other off.
	/// </summary>
	public void StarSoundWin()
	{
		sound.PlayOneShot(sl_starWin);
	}

	public void Sound_SwapHero()
	{
		sound.PlayOneShot(sl_swaphero);
	}

	public void Boss2_rock()
	{
		sound.PlayOneShot(sl_boss2_rock);
	}

	public void Boss2_idleOff()
	{
		sound.PlayOneShot(sl_boss2_idleOff);
	}

	public void Boss2_appear()
	{
		sound.PlayOneShot(sl_boss2_appear);
	}

	public void Boss2_appear2()
	{
		sound.PlayOneShot(sl_boss2_appear2);
	}

	public void Boss2_attack()
	{
		sound.PlayOneShot(sl_boss2_attack);
	}

	public void Boss2_skill1()
	{
		sound.PlayOneShot(sl_boss2_skill1);
	}

	public void Boss2_skill2()
	{
		sound.PlayOneShot(sl_boss2_skill2);
	}

	public void Boss2_hurt()
	{
		sound.PlayOneShot(sl_boss2_hurt);
	}

	public void Boss2_die()
	{
		sound.PlayOneShot(sl_boss2_die);
	}

	public void OpenGate()
	{
		sound.PlayOneShot(gate_open);
	}

	public void CloseGate()
	{
		sound.PlayOneShot(gate_close);
	}

	public void Ene8_Growl()
	{
		sound.PlayOneShot(sl_e8_growl);
	}

	public void Ene8_Die()
	{
		sound.PlayOneShot(sl_e8_die);
	}

	public void Ene8_AtkNormal()
	{
		sound.PlayOneShot(sl_e8_atk_nor);
	}

	public void Ene8_AtkSpecial()
	{
		sound.PlayOneShot(sl_e8_atk_esp);
	}

	public void Ene8_Appear()
	{
		sound.PlayOneShot(sl_e8_appear);
	}

	public void Ene7_Wing()
	{
		sound.PlayOneShot(sl_e7_wing);
	}

	public void Ene7_Die()
	{
		sound.PlayOneShot(sl_e7_die);
	}

	public void Ene7_AtkNormal()
	{
		sound.PlayOneShot(sl_e7_atk);
	}

	public void Ene6_Growl()
	{
		sound.PlayOneShot(sl_e6_growl);
	}

	public void Ene6_AtkSpecial()
	{
		sound.PlayOneShot(sl_e6_atk_esp);
	}

	public void Ene6_AtkNormal()
	{
		sound.PlayOneShot(sl_e6_atk);
	}

	public void Ene5_Growl()
	{
		sound.PlayOneShot(sl_e5_growl);
	}

	public void Ene5_Die()
	{
		sound.PlayOneShot(sl_e5_die);
	}

	public void Ene5_AtkNormal()
	{
		sound.PlayOneShot(sl_e5_atk_nor);
	}

	public void Ene5_AtkSpecial2()
	{
		sound.PlayOneShot(sl_e5_atk_esp_1);
	}

	public void Ene5_AtkSpecial()
	{
		sound.PlayOneShot(sl_e5_atk_esp);
	}

	/// <summary>
	/// One clip serves both hurt and death for this enemy, so the two events sound the same.
	/// </summary>
	public void Ene4_HurtDie()
	{
		sound.PlayOneShot(sl_e4_hurt_die);
	}

	public void Ene4_Growl()
	{
		sound.PlayOneShot(sl_e4_growl);
	}

	public void Ene4_AtkNormal()
	{
		sound.PlayOneShot(sl_e4_atk_nor);
	}

	public void Ene4_AtkSpecial()
	{
		sound.PlayOneShot(sl_e4_atk_esp);
	}

	public void Ene3_Scream()
	{
		sound.PlayOneShot(sl_e3_scream);
	}

	public void Ene3_HurtDie()
	{
		sound.PlayOneShot(sl_e3_hurt_die);
	}

	public void Ene3_AtkGrowl()
	{
		sound.PlayOneShot(sl_e3_growl);
	}

	public void Ene3_AtkNormal()
	{
		sound.PlayOneShot(sl_e3_atk_nor);
	}

	public void Ene3_AtkSpecial()
	{
		sound.PlayOneShot(sl_e3_atk_esp);
	}

	public void Ene2_Growl()
	{
		sound.PlayOneShot(sl_e2_growl);
	}

	public void Ene2_AtkSpecial()
	{
		sound.PlayOneShot(sl_e2_atk_sepesial);
	}

	public void Ene2_AtkNormal()
	{
		sound.PlayOneShot(sl_e2_atk_normal);
	}

	public void Ene1_Growl()
	{
		sound.PlayOneShot(ene1_growl);
	}

	public void Ene1_AtkSpecial()
	{
		sound.PlayOneShot(ene1_atkespecial);
	}

	public void Ene1_Atknormal()
	{
		sound.PlayOneShot(ene1_atknormal);
	}

	public void BossFly()
	{
		sound.PlayOneShot(sl_boss_fly);
	}

	public void BossLanding()
	{
		sound.PlayOneShot(sl_boss_landing);
	}

	public void BossGrowAppear()
	{
		sound.PlayOneShot(sl_boss_growl_appear);
	}

	public void BossAttack1()
	{
		sound.PlayOneShot(sl_boss_atk1);
	}

	public void BossAttack2()
	{
		sound.PlayOneShot(sl_boss_atk2);
	}

	public void BossAttack3()
	{
		sound.PlayOneShot(sl_boss_atk3);
	}

	public void BossGrowl()
	{
		sound.PlayOneShot(sl_boss_growl);
	}

	public void BossHurt()
	{
		sound.PlayOneShot(sl_boss_hurt);
	}

	public void BossDie()
	{
		sound.PlayOneShot(sl_boss_die);
	}

	/// <summary>
	/// Plays the victory clip as a one-shot on the sound source, so it follows the sound volume and
	/// lies over the current music. OnPlayMusicVictoryOrLost instead replaces the music with the
	/// same clip.
	/// </summary>
	public void Victory_Sound()
	{
		sound.PlayOneShot(victory_sound);
	}

	public void Defeat_Sound()
	{
		sound.PlayOneShot(defeat_sound);
	}

	public void UserLevelup_Sound()
	{
		sound.PlayOneShot(userlevelup_sound);
	}

	public void HeroLevelup_Sound()
	{
		sound.PlayOneShot(herolevelup_sound);
	}

	/// <summary>
	/// Hero2 has two hurt clips and separate normal and special attacks; the caller picks the
	/// method, nothing here chooses between them.
	/// </summary>
	public void Hero2_Shoot1()
	{
		sound.PlayOneShot(hero2_atkshoot1);
	}

	public void Hero2_Shoot2()
	{
		sound.PlayOneShot(hero2_atkshoot2);
	}

	public void Hero2_Skill1()
	{
		sound.PlayOneShot(hero2_skill1);
	}

	public void Hero2_Skill2()
	{
		sound.PlayOneShot(hero2_skill2);
	}

	public void Hero2_Skill3()
	{
		sound.PlayOneShot(hero2_skill3);
	}

	public void Hero2_Skill4()
	{
		sound.PlayOneShot(hero2_skill4);
	}

	public void Hero2_Run()
	{
		sound.PlayOneShot(hero2_run);
	}

	public void Hero2_Santo()
	{
		sound.PlayOneShot(hero2_santo);
	}

	public void Hero2_Landing()
	{
		sound.PlayOneShot(hero2_landing);
	}

	public void Hero2_Dash()
	{
		sound.PlayOneShot(hero2_dash);
	}

	public void Hero2_DashAtk()
	{
		sound.PlayOneShot(hero2_dash_atk);
	}

	public void Hero2_Jump()
	{
		sound.PlayOneShot(hero2_jump);
	}

	public void Hero2_Hurt1()
	{
		sound.PlayOneShot(hero2_hurt1);
	}

	public void Hero2_Hurt2()
	{
		sound.PlayOneShot(hero2_hurt2);
	}

	public void Hero2_NorAtk()
	{
		sound.PlayOneShot(hero2_norAtk);
	}

	public void Hero2_EspAtk()
	{
		sound.PlayOneShot(hero2_espAtk);
	}

	public void Hero2_Die()
	{
		sound.PlayOneShot(hero2_die);
	}

	/// <summary>
	/// Awake runs before Start for objects loaded with the scene, so other scripts can reach
	/// Instance from their Start. If a second copy awakes, it overwrites the reference and the last
	/// one awakened is shared.
	/// </summary>
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		// Loading volumes in Start means DataController.instance and its player must already be
		// set. If either is null, this throws and both sources keep their scene volumes.
		InitData();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Writes straight to the source, which scales every later one-shot; Unity's AudioSource.volume
	/// works on 0 to 1.
	/// </summary>
	public void ControlSound(float _volumesound)
	{
		sound_volume = _volumesound;
		sound.volume = _volumesound;
	}

	/// <summary>
	/// Same as ControlSound but for the music source, so music and effects keep independent levels.
	/// </summary>
	public void ControlMusic(float _volumemusic)
	{
		music_volume = _volumemusic;
		music.volume = _volumemusic;
	}

	/// <summary>
	/// The background music a level plays: GamePlay while fighting, Lost once the level is lost.
	/// </summary>
	public enum TypeBG
	{
		GamePlay,
		Lost
	}

	/// <summary>
	/// Defaults to GamePlay, the enum's first value, so without a
	/// SetMusicBackgroundGame(TypeBG.Lost) call the end of a level plays the victory tune.
	/// </summary>
	private TypeBG typeBG;

	public AudioClip music_gameplay;

	/// <summary>
	/// Applies the profile's saved music and sound volumes.
	/// </summary>
	public void InitData()
	{
		// Music is applied before sound. Each cast turns the stored profile value into the float a
		// volume takes, e.g. a stored 1 gives full volume and 0 mutes.
		ControlMusic((float)DataController.instance.player.music);
		ControlSound((float)DataController.instance.player.sound);
	}

	/// <summary>
	/// Only records the outcome. Nothing plays until OnPlayMusicVictoryOrLost, which must come
	/// after this call to pick the right tune.
	/// </summary>
	public void SetMusicBackgroundGame(TypeBG _typeBG)
	{
		typeBG = _typeBG;
	}

	/// <summary>
	/// Loops the gameplay music from the start.
	/// </summary>
	public void OnPlayMusicGamePlay(Vector3 _position)
	{
		// Stopping first and then calling Play restarts the clip from its beginning even when
		// gameplay music is already on, so calling this twice rewinds the track.
		music.Stop();
		music.clip = music_gameplay;
		music.loop = true;
		music.Play();
	}

	/// <summary>
	/// Replaces the music with the defeat tune when the background is Lost, else the victory tune.
	/// </summary>
	public void OnPlayMusicVictoryOrLost()
	{
		music.Stop();
		// Reuses the victory and defeat one-shot clips as music, so here they take the music
		// volume rather than the sound volume.
		music.clip = typeBG == TypeBG.Lost ? defeat_sound : victory_sound;
		// Played once; afterwards the music source stays silent until another Play call.
		music.loop = false;
		music.Play();
	}

	/// <summary>
	/// The first hero's effects. hero1_atk6 and hero1_atk7 have methods here but are not in the
	/// SFX_HeroAttack array, which stops at hero1_atk5.
	/// </summary>
	public void Hero1_atk1()
	{
		sound.PlayOneShot(hero1_atk1);
	}

	public void Hero1_atk2()
	{
		sound.PlayOneShot(hero1_atk2);
	}

	public void Hero1_atk3()
	{
		sound.PlayOneShot(hero1_atk3);
	}

	public void Hero1_atk4()
	{
		sound.PlayOneShot(hero1_atk4);
	}

	public void Hero1_atk5()
	{
		sound.PlayOneShot(hero1_atk5);
	}

	public void Hero1_atk6()
	{
		sound.PlayOneShot(hero1_atk6);
	}

	public void Hero1_atk7()
	{
		sound.PlayOneShot(hero1_atk7);
	}

	public void Hero1_skill1()
	{
		sound.PlayOneShot(hero1_skill1);
	}

	public void Hero1_skill2()
	{
		sound.PlayOneShot(hero1_skill2);
	}

	public void Hero1_skill3()
	{
		sound.PlayOneShot(hero1_skill3);
	}

	public void Hero1_skill4()
	{
		sound.PlayOneShot(hero1_skill4);
	}

	public void Hero1_hurt()
	{
		sound.PlayOneShot(hero1_hurt);
	}

	public void Hero1_land()
	{
		sound.PlayOneShot(hero1_land);
	}

	public void Hero1_jump()
	{
		sound.PlayOneShot(hero1_jump);
	}

	public void Hero1_jumpatk1()
	{
		sound.PlayOneShot(hero1_jumpatk1);
	}

	public void Hero1_jumpatk2()
	{
		sound.PlayOneShot(hero1_jumpatk2);
	}

	public void Hero1_jumpatk3()
	{
		sound.PlayOneShot(hero1_jumpatk3);
	}

	public void Hero1_jumpatk4()
	{
		sound.PlayOneShot(hero1_jumpatk4);
	}

	public void Hero1_jumpatk5()
	{
		sound.PlayOneShot(hero1_jumpatk5);
	}

	public void Hero1_dash()
	{
		sound.PlayOneShot(hero1_dash);
	}

	public void Hero1_dash2()
	{
		sound.PlayOneShot(hero1_dash2);
	}

	public void Hero1_dashAtk()
	{
		sound.PlayOneShot(hero1_dashAtk);
	}

	public void Hero1_run()
	{
		sound.PlayOneShot(hero1_run);
	}

	public void Hero1_die()
	{
		sound.PlayOneShot(hero1_die);
	}

	/// <summary>
	/// A hit clip not tied to any numbered enemy, unlike the per-enemy methods above.
	/// </summary>
	public void Enemy_hitted()
	{
		sound.PlayOneShot(enemy_hitted);
	}

	/// <summary>
	/// music_volume and sound_volume keep copies of the last values passed to ControlMusic and
	/// ControlSound.
	/// </summary>
	private float music_volume;

	private float sound_volume;

	/// <summary>
	/// Null until Awake runs, then the copy that awoke last; callers running earlier get null.
	/// </summary>
	public static MusicControlGameplay Instance;

	/// <summary>
	/// The heroes' clips as the first hero's rig (SetkeyHero1), the rockets and the victory screen
	/// read them.
	/// </summary>
	public static MusicControlGameplay instance { get { return Instance; } }
	/// <summary>
	/// Returns the field itself, so reassigning hero1_jumpatk1 changes what callers get on their
	/// next read.
	/// </summary>
	public AudioClip PlayerAttack_NormalAttackHitEnemy_Jumnp_Loop { get { return hero1_jumpatk1; } }
	/// <summary>
	/// Each read builds a new array in the order shown, e.g. index 0 is hero1_atk1 and 4 is
	/// hero1_atk5. Editing the returned array changes no field, and reading it every frame
	/// allocates every time.
	/// </summary>
	public AudioClip[] SFX_HeroAttack { get { return new[] { hero1_atk1, hero1_atk2, hero1_atk3, hero1_atk4, hero1_atk5 }; } }
	public AudioClip[] SFX_HeroSkill { get { return new[] { hero1_skill1, hero1_skill2, hero1_skill3, hero1_skill4 }; } }
	public AudioClip[] FX_SkinHero1 { get { return new[] { hero1_land, hero1_jump, hero1_die }; } }
	public AudioClip[] SFX_Hurt { get { return new[] { hero1_hurt }; } }
	public AudioClip[] _playerAttackSFX { get { return new[] { hero1_jumpatk1, hero1_jumpatk2, hero1_jumpatk3, hero1_jumpatk4, hero1_jumpatk5 }; } }
	public AudioClip _dash { get { return hero1_dash; } }
	public AudioClip _dash2 { get { return hero1_dashAtk; } }
	public AudioClip _run { get { return hero1_run; } }
	/// <summary>
	/// These return hero2 clips under other names: the stun sound is hero2_espAtk and the explosion
	/// is hero2_skill2.
	/// </summary>
	public AudioClip Attack_HookBullet_Stun { get { return hero2_espAtk; } }
	public AudioClip Attack_HookBullet_Explosion { get { return hero2_skill2; } }

	/// <summary>
	/// Driven by Stop, clip and Play in the music methods; ControlMusic sets its volume.
	/// </summary>
	public AudioSource music;

	/// <summary>
	/// Shared by every PlayOneShot method in this class; ControlSound sets its volume.
	/// </summary>
	public AudioSource sound;

	public AudioClip hero1_atk1;

	public AudioClip hero1_atk2;

	public AudioClip hero1_atk3;

	public AudioClip hero1_atk4;

	public AudioClip hero1_atk5;

	public AudioClip hero1_atk6;

	public AudioClip hero1_atk7;

	public AudioClip hero1_skill1;

	public AudioClip hero1_skill2;

	public AudioClip hero1_skill3;

	public AudioClip hero1_skill4;

	public AudioClip hero1_hurt;

	public AudioClip hero1_land;

	public AudioClip hero1_jump;

	public AudioClip hero1_jumpatk1;

	public AudioClip hero1_jumpatk2;

	public AudioClip hero1_jumpatk3;

	public AudioClip hero1_jumpatk4;

	public AudioClip hero1_jumpatk5;

	public AudioClip hero1_dash;

	public AudioClip hero1_dash2;

	public AudioClip hero1_dashAtk;

	public AudioClip hero1_run;

	public AudioClip hero1_die;

	public AudioClip enemy_hitted;

	public AudioClip hero2_atkshoot1;

	public AudioClip hero2_atkshoot2;

	public AudioClip hero2_skill1;

	public AudioClip hero2_skill2;

	public AudioClip hero2_skill3;

	public AudioClip hero2_skill4;

	public AudioClip hero2_run;

	public AudioClip hero2_santo;

	public AudioClip hero2_landing;

	public AudioClip hero2_dash;

	public AudioClip hero2_dash_atk;

	public AudioClip hero2_jump;

	public AudioClip hero2_hurt1;

	public AudioClip hero2_hurt2;

	public AudioClip hero2_norAtk;

	public AudioClip hero2_espAtk;

	public AudioClip hero2_die;

	/// <summary>
	/// victory_sound and defeat_sound serve both as one-shot effects and as end-of-level music.
	/// </summary>
	public AudioClip victory_sound;

	public AudioClip defeat_sound;

	public AudioClip userlevelup_sound;

	public AudioClip herolevelup_sound;

	public AudioClip sl_boss_fly;

	public AudioClip sl_boss_landing;

	public AudioClip sl_boss_growl_appear;

	public AudioClip sl_boss_atk1;

	public AudioClip sl_boss_atk2;

	public AudioClip sl_boss_atk3;

	public AudioClip sl_boss_growl;

	public AudioClip sl_boss_hurt;

	public AudioClip sl_boss_die;

	public AudioClip ene1_atknormal;

	public AudioClip ene1_atkespecial;

	public AudioClip ene1_growl;

	public AudioClip sl_e2_atk_normal;

	public AudioClip sl_e2_atk_sepesial;

	public AudioClip sl_e2_growl;

	public AudioClip sl_e3_atk_esp;

	public AudioClip sl_e3_atk_nor;

	public AudioClip sl_e3_growl;

	public AudioClip sl_e3_hurt_die;

	public AudioClip sl_e3_scream;

	public AudioClip sl_e4_atk_esp;

	public AudioClip sl_e4_atk_nor;

	public AudioClip sl_e4_growl;

	public AudioClip sl_e4_hurt_die;

	public AudioClip sl_e5_atk_esp;

	public AudioClip sl_e5_atk_esp_1;

	public AudioClip sl_e5_atk_nor;

	public AudioClip sl_e5_die;

	public AudioClip sl_e5_growl;

	public AudioClip sl_e6_atk;

	public AudioClip sl_e6_atk_esp;

	public AudioClip sl_e6_growl;

	public AudioClip sl_e7_atk;

	public AudioClip sl_e7_die;

	public AudioClip sl_e7_wing;

	public AudioClip sl_e8_appear;

	public AudioClip sl_e8_atk_esp;

	public AudioClip sl_e8_atk_nor;

	public AudioClip sl_e8_die;

	public AudioClip sl_e8_growl;

	public AudioClip gate_open;

	public AudioClip gate_close;

	public AudioClip sl_boss2_appear;

	public AudioClip sl_boss2_appear2;

	public AudioClip sl_boss2_attack;

	public AudioClip sl_boss2_skill1;

	public AudioClip sl_boss2_skill2;

	public AudioClip sl_boss2_hurt;

	public AudioClip sl_boss2_die;

	public AudioClip sl_boss2_idleOff;

	public AudioClip sl_boss2_rock;

	public AudioClip sl_swaphero;

	public AudioClip sl_starWin;
}
