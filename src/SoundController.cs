using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
public class SoundController : MonoBehaviour
{
	public void PlaySoundBG()
	{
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
	}

	private void Awake()
	{
		SoundController.instance = this;
	}

	private void Start()
	{
	}

	public void Setting()
	{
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
