using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Mkey;
using Com.LuisPedroFonseca.ProCamera2D;

public class HealthBar_Herocontrol : MonoBehaviour
{
	/// <summary>
	/// Static reference for other scripts to reach this overlay; nothing shown assigns it, so it
	/// stays null until some code sets it.
	/// </summary>
	public static HealthBar_Herocontrol instance;
	public Sprite[] lstSpriteHero_iconhealbar;
	public Sprite[] lstSpriteHero_swap;
	public Image iconHero1;
	public Image iconHero2;

	/// <summary>
	/// Public but hidden from the Inspector, so it can only be set from code, never by hand in the
	/// editor.
	/// </summary>
	[HideInInspector]
	public int current_heroselected;

	public GameObject maskCountdown;
	public Text txtCountdown;
	private float timeCountdown;

	public Gamecontroller gamecontrol;
	private ProCamera2D procam;
	public SkillManager skillhero;

	public Image hpHeroSlot1;
	public Image hpHeroSlot2;

	private bool isSwapHero;

	public Text txtTotalhpslot1;
	public Text txtTotalhpslot2;

	public List<int> heroSelected;

	public Image iconHeroSwap;
	public GameObject btnSwapHero;
	public GameObject slotHealbar2;
	private GameObject effectswap;

	private Vector2 pos_crr;


	/// <summary>
	/// Hidden from the Inspector like the selected hero; these totals are only ever changed from
	/// code.
	/// </summary>
	[HideInInspector]
	public float hpQuest;
	[HideInInspector]
	public float totalRevive;
	private float oldCrrHp;
	private float oldTotalHp;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The team is the profile's heroes: slot 1 shows the hero in play, slot 2 (and the swap button)
	/// the other one, at full HP until it fights. The HP texts show while the HP-text setting is on.
	/// </summary>
	private void Start()
	{
		gamecontrol = Gamecontroller.instance;
		procam = gamecontrol.procam;
		heroSelected = new List<int>(DataController.instance.player.currentHero);
		current_heroselected = 0;
		iconHero1.sprite = lstSpriteHero_iconhealbar[heroSelected[0]];
		maskCountdown.SetActive(false);
		txtTotalhpslot1.gameObject.SetActive(DataController.instance.player.displayHpText);
		txtTotalhpslot2.gameObject.SetActive(DataController.instance.player.displayHpText);
		bool twoHeroes = heroSelected.Count > 1;
		slotHealbar2.SetActive(twoHeroes);
		btnSwapHero.SetActive(twoHeroes);
		if (twoHeroes)
		{
			iconHero2.sprite = lstSpriteHero_iconhealbar[heroSelected[1]];
			iconHeroSwap.sprite = lstSpriteHero_swap[heroSelected[1]];
			oldTotalHp = (float)DataController.instance.saveHero[heroSelected[1]].hpHero;
			oldCrrHp = oldTotalHp;
			SetHealthbar2();
		}
	}

	/// <summary>
	/// The swap cooldown.
	/// </summary>
	private void Update()
	{
		if (isSwapHero)
		{
			timeCountdown -= Time.deltaTime;
			txtCountdown.text = Mathf.CeilToInt(timeCountdown).ToString();
			if (timeCountdown <= 0)
			{
				isSwapHero = false;
				maskCountdown.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Puts the other hero of the team in at the same place (spawned the first time), unless the
	/// cooldown runs, the fight is not on or the other hero has no HP left.
	/// </summary>
	public void BtnSelectHero()
	{
		if (heroSelected.Count < 2 || isSwapHero || Gamecontroller.stategame != StateGame.GamePlay || oldCrrHp <= 0)
		{
			return;
		}
		Herocontroller crr = Herocontroller.instance;
		float crrHp = crr is Hero1 ? ((Hero1)crr).currenHp_hero : ((Hero2)crr).currenHp_hero;
		float totalHp = crr is Hero1 ? ((Hero1)crr).hp_Hero : ((Hero2)crr).hp_Hero;
		pos_crr = crr.transform.position;
		crr.gameObject.SetActive(false);
		procam.RemoveCameraTarget(crr.transform);
		current_heroselected = 1 - current_heroselected;
		GameObject other = gamecontrol.lstHero.Find(hero => hero.GetComponent<Herocontroller>().indexHero == heroSelected[current_heroselected]);
		if (other != null)
		{
			other.transform.position = pos_crr;
			other.SetActive(true);
			procam.AddCameraTarget(other.transform);
			skillhero.SetActiveHero(other, heroSelected[current_heroselected]);
			SetHealthBar_Hero(oldCrrHp, oldTotalHp);
		}
		else
		{
			SpawnPlayer(crr.transform);
		}
		oldCrrHp = crrHp;
		oldTotalHp = totalHp;
		SetHealthbar2();
		iconHero1.sprite = lstSpriteHero_iconhealbar[heroSelected[current_heroselected]];
		iconHero2.sprite = lstSpriteHero_iconhealbar[heroSelected[1 - current_heroselected]];
		iconHeroSwap.sprite = lstSpriteHero_swap[heroSelected[1 - current_heroselected]];
		foreach (SkillSlot slot in skillhero.skillImage)
		{
			slot.ResetSwapHero();
		}
		InssEffectSwap(crr.transform);
		gamecontrol._musicgameplay.Sound_SwapHero();
		gamecontrol.numberSwaphero += 1;
		isSwapHero = true;
		timeCountdown = 5f;
		maskCountdown.SetActive(true);
	}

	public void InssEffectSwap(Transform pos)
	{
		effectswap = Instantiate(Resources.Load<GameObject>("effects/SwapHero"), pos.position, Quaternion.identity);
		Destroy(effectswap, 1f);
	}
	private void SpawnPlayer(Transform spawnTransform)
	{
		GameData.Instance.indexHero = heroSelected[current_heroselected];
		gamecontrol.SpawnPlayer(spawnTransform);
	}

	/// <summary>
	/// Slot 2: the HP the benched hero left with.
	/// </summary>
	private void SetHealthbar2()
	{
		hpHeroSlot2.fillAmount = oldCrrHp / oldTotalHp;
		txtTotalhpslot2.text = Mathf.CeilToInt(oldCrrHp) + "/" + Mathf.CeilToInt(oldTotalHp);
	}

	/// <summary>
	/// Slot 1: the HP of the hero in play.
	/// </summary>
	public void SetHealthBar_Hero(float currentHp, float totalHp)
	{
		hpHeroSlot1.fillAmount = currentHp / totalHp;
		txtTotalhpslot1.text = Mathf.CeilToInt(currentHp) + "/" + Mathf.CeilToInt(totalHp);
	}
}
