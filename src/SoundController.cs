using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
public class SoundController : MonoBehaviour
{
	public void PlaySoundBG()
	{
		auBG.loop = true;
		if (!auBG.isPlaying)
		{
			auBG.Play();
		}
	}

	/// <summary>
	/// index is an entry in soundBtn. Values outside the array throw. The pitch is reset to 1
	/// first, because other sounds may share this AudioSource with a changed pitch.
	/// </summary>
	public void PlaySoundBtn(int index)
	{
		au.pitch = 1f;
		// PlayOneShot layers the clip over whatever is already playing instead of cutting it off.
		au.PlayOneShot(soundBtn[index]);
	}

	public void PlaySound(soundGame currentSound)
	{
		au.pitch = 1f;
		au.PlayOneShot(new AudioClip[]
		{
			sl_ui_bulksell_item, sl_ui_chest_open, sl_ui_enhance_item, sl_ui_equip_armor, sl_ui_equip_weapon, sl_ui_fight,
			sl_ui_fuse_item, sl_ui_hero_leve_up, sl_ui_insert_rune, sl_ui_menu_sell, sl_ui_rune_combine, sl_ui_rune_drop,
			sl_ui_unequip_armor, sl_ui_unequip_weapon, sl_ui_unlockAchievement, sl_ui_user_level_up, sl_evolve
		}[(int)currentSound]);
	}

	/// <summary>
	/// The first one, on the DataController kept for the whole run, stays the instance; a copy
	/// from a reloaded Loading scene goes with its DataController.
	/// </summary>
	private void Awake()
	{
		if (SoundController.instance == null)
		{
			SoundController.instance = this;
		}
	}

	private void Start()
	{
		_dataController = DataController.instance;
		Setting();
		PlaySoundBG();
	}

	/// <summary>
	/// Applies the profile's sound and music volumes.
	/// </summary>
	public void Setting()
	{
		au.volume = (float)_dataController.player.sound;
		auBG.volume = (float)_dataController.player.music;
	}

	public void Play_UI_Button()
	{
		PlaySoundBtn(0);
	}

	public void Play_UI_Popup()
	{
		PlaySoundBtn(1);
	}

	public void Play_Click_Item()
	{
		PlaySoundBtn(2);
	}

	public void Play_Click_Equip()
	{
		PlaySound(soundGame.sl_ui_equip_weapon);
	}

	public void Play_Finish_Evol_Hero(int idHero)
	{
		PlaySound(soundGame.sl_evolve);
	}

	/// <summary>
	/// 0 = hero level up, 1 = item enhance, 2 = evolve.
	/// </summary>
	public void PlaysfxItemUpgrade(int index)
	{
		PlaySound((index == 0) ? soundGame.sl_ui_hero_leve_up : ((index == 1) ? soundGame.sl_ui_enhance_item : soundGame.sl_evolve));
	}

	/// <summary>
	/// How loud a battle effect plays: in full, subdued low, subdued mid, or low.
	/// </summary>
	public enum SoundPlayType
	{
		normal,
		suboPerLow,
		suboMid,
		playLowSkip
	}

	public void PlaySFXOneShot(AudioClip clip)
	{
		PlaySFXOneShot(clip, SoundPlayType.normal);
	}

	public void PlaySFXOneShot(AudioClip clip, SoundPlayType type)
	{
		au.pitch = 1f;
		au.PlayOneShot(clip, (type == SoundPlayType.normal) ? 1f : ((type == SoundPlayType.suboMid) ? 0.6f : 0.3f));
	}

	/// <summary>
	/// Plays soundBtn[index] on au (channel 0) or auBG.
	/// </summary>
	public static void PlaySE(int channel, int index)
	{
		((channel == 0) ? instance.au : instance.auBG).PlayOneShot(instance.soundBtn[index]);
	}

	/// <summary>
	/// The static instance is the single access point used by every panel and button.
	/// </summary>
	public static SoundController instance;

	public AudioClip sl_ui_bulksell_item;

	public AudioClip sl_ui_chest_open;

	public AudioClip sl_ui_enhance_item;

	public AudioClip sl_ui_equip_armor;

	public AudioClip sl_ui_equip_weapon;

	public AudioClip sl_ui_fight;

	public AudioClip sl_ui_fuse_item;

	public AudioClip sl_ui_hero_leve_up;

	public AudioClip sl_ui_insert_rune;

	public AudioClip sl_ui_menu_sell;

	public AudioClip sl_ui_rune_combine;

	public AudioClip sl_ui_rune_drop;

	public AudioClip sl_ui_unequip_armor;

	public AudioClip sl_ui_unequip_weapon;

	public AudioClip sl_ui_unlockAchievement;

	public AudioClip sl_ui_user_level_up;

	public AudioClip sl_evolve;

	public AudioClip[] soundBtn;

	public AudioSource au;

	public AudioSource auBG;

	private int currentBG;

	[HideInInspector]
	public DataController _dataController;
}
