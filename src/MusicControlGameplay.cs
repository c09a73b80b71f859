using UnityEngine;

/// <summary>
/// One public trigger per effect, so animation events or gameplay code can call them by name. The
/// public AudioClip fields below are serialized by Unity and assigned in the inspector. Any clip
/// left unassigned stays null.
/// </summary>
public class MusicControlGameplay : MonoBehaviour
{
	public void StarSoundWin()
	{
	}

	public void Sound_SwapHero()
	{
	}

	public void Boss2_rock()
	{
	}

	public void Boss2_idleOff()
	{
	}

	public void Boss2_appear()
	{
	}

	public void Boss2_appear2()
	{
	}

	public void Boss2_attack()
	{
	}

	public void Boss2_skill1()
	{
	}

	public void Boss2_skill2()
	{
	}

	public void Boss2_hurt()
	{
	}

	public void Boss2_die()
	{
	}

	public void OpenGate()
	{
	}

	public void CloseGate()
	{
	}

	public void Ene8_Growl()
	{
	}

	public void Ene8_Die()
	{
	}

	public void Ene8_AtkNormal()
	{
	}

	public void Ene8_AtkSpecial()
	{
	}

	public void Ene8_Appear()
	{
	}

	public void Ene7_Wing()
	{
	}

	public void Ene7_Die()
	{
	}

	public void Ene7_AtkNormal()
	{
	}

	public void Ene6_Growl()
	{
	}

	public void Ene6_AtkSpecial()
	{
	}

	public void Ene6_AtkNormal()
	{
	}

	public void Ene5_Growl()
	{
	}

	public void Ene5_Die()
	{
	}

	public void Ene5_AtkNormal()
	{
	}

	public void Ene5_AtkSpecial2()
	{
	}

	public void Ene5_AtkSpecial()
	{
	}

	public void Ene4_HurtDie()
	{
	}

	public void Ene4_Growl()
	{
	}

	public void Ene4_AtkNormal()
	{
	}

	public void Ene4_AtkSpecial()
	{
	}

	public void Ene3_Scream()
	{
	}

	public void Ene3_HurtDie()
	{
	}

	public void Ene3_AtkGrowl()
	{
	}

	public void Ene3_AtkNormal()
	{
	}

	public void Ene3_AtkSpecial()
	{
	}

	public void Ene2_Growl()
	{
	}

	public void Ene2_AtkSpecial()
	{
	}

	public void Ene2_AtkNormal()
	{
	}

	public void Ene1_Growl()
	{
	}

	public void Ene1_AtkSpecial()
	{
	}

	public void Ene1_Atknormal()
	{
	}

	public void BossFly()
	{
	}

	public void BossLanding()
	{
	}

	public void BossGrowAppear()
	{
	}

	public void BossAttack1()
	{
	}

	public void BossAttack2()
	{
	}

	public void BossAttack3()
	{
	}

	public void BossGrowl()
	{
	}

	public void BossHurt()
	{
	}

	public void BossDie()
	{
	}

	public void Victory_Sound()
	{
	}

	public void Defeat_Sound()
	{
	}

	public void UserLevelup_Sound()
	{
	}

	public void HeroLevelup_Sound()
	{
	}

	public void Hero2_Shoot1()
	{
	}

	public void Hero2_Shoot2()
	{
	}

	public void Hero2_Skill1()
	{
	}

	public void Hero2_Skill2()
	{
	}

	public void Hero2_Skill3()
	{
	}

	public void Hero2_Skill4()
	{
	}

	public void Hero2_Run()
	{
	}

	public void Hero2_Santo()
	{
	}

	public void Hero2_Landing()
	{
	}

	public void Hero2_Dash()
	{
	}

	public void Hero2_DashAtk()
	{
	}

	public void Hero2_Jump()
	{
	}

	public void Hero2_Hurt1()
	{
	}

	public void Hero2_Hurt2()
	{
	}

	public void Hero2_NorAtk()
	{
	}

	public void Hero2_EspAtk()
	{
	}

	public void Hero2_Die()
	{
	}

	/// <summary>
	/// Unity calls every Awake in a scene before any Start. Whatever other objects read through
	/// Instance in their own Start has to be set up by this point.
	/// </summary>
	private void Awake()
	{
	}

	/// <summary>
	/// Runs once, after all Awake calls and before this object's first Update.
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// Called every frame while the component is enabled. Keep per-frame work here small.
	/// </summary>
	private void Update()
	{
	}

	/// <summary>
	/// AudioSource.volume uses the range 0 to 1. Pass a value in that range.
	/// </summary>
	public void ControlSound(float _volumesound)
	{
	}

	/// <summary>
	/// Same 0 to 1 range as ControlSound, but meant for the music source only, so the two volumes
	/// can be set independently.
	/// </summary>
	public void ControlMusic(float _volumemusic)
	{
	}

	public void Hero1_atk1()
	{
	}

	public void Hero1_atk2()
	{
	}

	public void Hero1_atk3()
	{
	}

	public void Hero1_atk4()
	{
	}

	public void Hero1_atk5()
	{
	}

	public void Hero1_atk6()
	{
	}

	public void Hero1_atk7()
	{
	}

	public void Hero1_skill1()
	{
	}

	public void Hero1_skill2()
	{
	}

	public void Hero1_skill3()
	{
	}

	public void Hero1_skill4()
	{
	}

	public void Hero1_hurt()
	{
	}

	public void Hero1_land()
	{
	}

	public void Hero1_jump()
	{
	}

	public void Hero1_jumpatk1()
	{
	}

	public void Hero1_jumpatk2()
	{
	}

	public void Hero1_jumpatk3()
	{
	}

	public void Hero1_jumpatk4()
	{
	}

	public void Hero1_jumpatk5()
	{
	}

	public void Hero1_dash()
	{
	}

	public void Hero1_dash2()
	{
	}

	public void Hero1_dashAtk()
	{
	}

	public void Hero1_run()
	{
	}

	public void Hero1_die()
	{
	}

	public void Enemy_hitted()
	{
	}

	/// <summary>
	/// Private and not marked for serialization, so Unity does not save it. It starts at 0 until
	/// set.
	/// </summary>
	private float music_volume;

	/// <summary>
	/// Same as music_volume: not saved by Unity, and 0 until set.
	/// </summary>
	private float sound_volume;

	/// <summary>
	/// A static field is not serialized and belongs to the type rather than to any scene object. If
	/// the object it points to is destroyed, Unity's overloaded == reports it as null, even though
	/// the reference is still held.
	/// </summary>
	public static MusicControlGameplay Instance;

	/// <summary>
	/// Kept separate from sound so that music can be adjusted or stopped without touching effects.
	/// </summary>
	public AudioSource music;

	/// <summary>
	/// Shared by every effect trigger in this class.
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
