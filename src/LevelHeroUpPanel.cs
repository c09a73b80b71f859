/*
 * OpenMe disables retreat, calls SetUpBegin to start the Spine effect and scale the background in,
 * and fills each stat text as the old value, " > ", and the hero's saved value now. Events from
 * the effect then drive the rest. The sound event plays the upgrade sound. The scale event spawns
 * a number effect above six texts and reveals the close button. When the one-shot "animation"
 * completes, "idle" loops. CloseMe turns retreat back on.
 */
using System;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-up popup: it opens the background, plays the effect, shows the hero's stats before and
/// after, and keeps retreat disabled until it closes.
/// </summary>
public class LevelHeroUpPanel : PropertiesForPopUp
{
	public void SetUpBegin()
	{
		DOTween.defaultEaseType = Ease.OutQuint;
		this.myOtherBG.localScale = new Vector3(1f, 0f, 1f);
		this.myOtherBG.DOScaleY(1f, 0.1f);
		this.parentEffect.Skeleton.SetSlotsToSetupPose();
		this.parentEffect.AnimationState.SetAnimation(0, "animation", false);
		// Removing before adding keeps exactly one subscription, since SetUpBegin runs on every
		// open; otherwise each open would add another handler and sounds and effects would repeat.
		this.parentEffect.AnimationState.Complete -= this.OnComplete;
		this.parentEffect.AnimationState.Complete += this.OnComplete;
		this.parentEffect.AnimationState.Event -= this.OnEventffect;
		this.parentEffect.AnimationState.Event += this.OnEventffect;
	}

	private void OnComplete(TrackEntry trackEntry)
	{
		this.parentEffect.AnimationState.SetAnimation(0, "idle", true);
	}

	private void OnEventffect(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == "SFX_level_up_effect")
		{
			SoundController.instance.PlaysfxItemUpgrade(0);
			return;
		}
		if (e.Data.Name == "SFX_level_up_effect_scale")
		{
			// _dataController is assigned only in OpenMe, so this relies on OpenMe having run
			// first. Each effect is parented to the text's parent and placed 154 units above its
			// centre.
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.hpText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.damageText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.critdamageText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.defText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.critrateText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			UnityEngine.Object.Instantiate<GameObject>(this._dataController.hp_heroDamage_number_scale_2, this.levelText.transform.parent).transform.localPosition = new Vector3(0f, 154f, 0f);
			this.btnClose.SetActive(true);
		}
	}

	/// <summary>
	/// The arguments are the hero's stats before the level up; each text shows them and the hero's
	/// stats now.
	/// </summary>
	public void OpenMe(double damageOrigin, double defOrigin, double hpOrigin, double critRateOrign, double critDamgeOringin, int _currentHero)
	{
		this.btnRetreat.interactable = false;
		this.SetUpBegin();
		this.currenthero = _currentHero;
		this._dataController = DataController.instance;
		SaveHero hero = this._dataController.saveHero[_currentHero];
		this.damageText.text = Utilities.ConvertCash(damageOrigin) + " > " + Utilities.ConvertCash(hero.damageHero);
		this.defText.text = Utilities.ConvertCash(defOrigin) + " > " + Utilities.ConvertCash(hero.defHero);
		this.hpText.text = Utilities.ConvertCash(hpOrigin) + " > " + Utilities.ConvertCash(hero.hpHero);
		// Crit values are printed as plain numbers with a percent sign, not through ConvertCash.
		this.critrateText.text = critRateOrign + "% > " + hero.critRateHero + "%";
		this.critdamageText.text = critDamgeOringin + "% > " + hero.critDamageHero + "%";
		this.levelText.text = "Lv " + hero.currentLevel;
		// Example: hero 2 gives x = 186 * 2 + 93 = 465. Heroes from 4 up are then pinned at 372
		// instead.
		this.bouderInfo.GetComponent<RectTransform>().localPosition = new Vector3(186f * (float)_currentHero + 100f - 7f, 0f, 0f);
		if (this.currenthero >= 4)
		{
			this.bouderInfo.GetComponent<RectTransform>().localPosition = new Vector3(372f, 0f, 0f);
		}
		DOTween.defaultEaseType = Ease.OutQuint;
		this.myOtherBG.localScale = new Vector3(1f, 0f, 1f);
		// Restarts the scale from zero with timeAnim, after the tween already started in
		// SetUpBegin.
		this.myOtherBG.DOScaleY(1f, this.timeAnim);
		this.gameObject.SetActive(true);
		this.parentEffect.AnimationState.SetAnimation(0, "animation", false);
		// Stays hidden until the effect's scale event turns it on.
		this.btnClose.SetActive(false);
		EventController.LogOP(EventController.keyOP.view_panelLevelHeroUP);
	}

	public override void CloseMe()
	{
		base.CloseMe();
		base.gameObject.SetActive(false);
		this.btnRetreat.interactable = true;
	}

	public TextMeshProUGUI damageText;

	public TextMeshProUGUI defText;

	public TextMeshProUGUI hpText;

	public TextMeshProUGUI critrateText;

	public TextMeshProUGUI critdamageText;

	public TextMeshProUGUI levelText;

	public SkeletonGraphic parentEffect;

	public GameObject btnClose;

	public GameObject bouderInfo;

	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	[HideInInspector]
	public SoundController _soundController;

	public int currenthero;

	/// <summary>
	/// The retreat button of the screen behind, off while the popup shows.
	/// </summary>
	public Button btnRetreat;

	public Transform myOtherBG;

	public float timeAnim = 0.1f;
}
