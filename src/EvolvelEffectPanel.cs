/*
 * Plays a hero evolution effect on the parentEffect Spine graphic and then shows the evolved
 * stats. OpenMe logs the five stat strings, starts the one-shot animation named "0" plus the given
 * name, and when it completes switches to the looping "1" version and fills the stat texts, each
 * scaled down by 100000. Spine "sound" events on the effect play the item upgrade sound.
 * EventEffect0 replays the first animation using the name OpenMe stored, so OpenMe must run first.
 * Several public Event methods only reveal the close button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using spine = Spine.Unity;
using Spine;
using TMPro;
using System;

public class EvolvelEffectPanel : PropertiesForPopUp
{
	public void SetUpBegin()
	{
		// Index of the last unlocked hero: with 3 of 5 heroes unlocked it is 2, and when every
		// hero is unlocked it is set to the last index of saveHero.
		int index = DataController.instance.saveHero.FindAll((SaveHero hero) => hero.Unlock).Count - 1;
		if (DataController.instance.saveHero.FindAll((SaveHero hero) => hero.Unlock).Count >= DataController.instance.saveHero.Count)
		{
			index = DataController.instance.saveHero.Count - 1;
		}
		if (this.parentEffect != null)
		{
			this.parentEffect.transform.GetChild(index);
		}
	}

	private void OnEventffect(TrackEntry trackEntry, Spine.Event e)
	{
		Debug.Log("Event IDDDDDDDDD: " + e.IntValue.ToString());
		// Only events named "sound" react: IntValue 1 to 4 each play upgrade sound 2, and any
		// other value plays nothing.
		if (e.Data.Name == "sound")
		{
			if (e.IntValue == 1)
			{
				SoundController.instance.PlaysfxItemUpgrade(2);
			}
			if (e.IntValue == 2)
			{
				SoundController.instance.PlaysfxItemUpgrade(2);
				return;
			}
			if (e.IntValue == 3)
			{
				SoundController.instance.PlaysfxItemUpgrade(2);
				return;
			}
			if (e.IntValue == 4)
			{
				SoundController.instance.PlaysfxItemUpgrade(2);
			}
		}
	}

	private void OnCompleteEffect1(TrackEntry trackEntry)
	{
		this.effect1.gameObject.SetActive(false);
	}

	private void OnCompleteEffect2(TrackEntry trackEntry)
	{
		this.effect2.gameObject.SetActive(false);
	}

	private void OnCompleteEffect3(TrackEntry trackEntry)
	{
		this.effect3.gameObject.SetActive(false);
	}

	private void OnCompleteEffect4(TrackEntry trackEntry)
	{
		this.effect4.gameObject.SetActive(false);
	}

	private void OnCompleteEffect5(TrackEntry trackEntry)
	{
		this.effect5.gameObject.SetActive(false);
	}

	public void EventShowBtnClose()
	{
		this.btnClose.SetActive(true);
	}

	public void EventEffect0()
	{
		this.parentEffect.AnimationState.SetAnimation(0, "0" + this.nameEvolAnim, false);
		// Removing the handler before adding it keeps a single OnEventffect subscription however
		// often this runs.
		this.parentEffect.AnimationState.Event -= this.OnEventffect;
		this.parentEffect.AnimationState.Event += this.OnEventffect;
	}

	public void EventEffect1()
	{
		this.btnClose.SetActive(true);
	}

	public void EventEffect2()
	{
		this.btnClose.SetActive(true);
	}

	public void EventEffect3()
	{
		this.btnClose.SetActive(true);
	}

	public void EventEffect4()
	{
		this.btnClose.SetActive(true);
	}

	public void OpenMe(string damageOrigin, string defOrigin, string hpOringin, string critrateOrigin, string critdamageOrigin, string _nameEvolveAnim)
	{
		UnityEngine.Debug.Log("Damage: " + damageOrigin + ". def: " + defOrigin + ". hp: " + hpOringin + ". critrate: " + critrateOrigin + ". critdamage: " + critdamageOrigin);
		this.nameEvolAnim = _nameEvolveAnim;
		this.parentEffect.AnimationState.SetAnimation(0, "0" + _nameEvolveAnim, false);
		this.parentEffect.AnimationState.Event += this.OnEventffect;
		this.parentEffect.AnimationState.Complete += delegate(TrackEntry trackEntry)
		{
			Debug.Log("Hien thi tooltip==========");
			// After the one-shot "0" animation ends, the looping "1" version takes over, so a name
			// of "Evol" plays "0Evol" and then loops "1Evol".
			this.parentEffect.AnimationState.SetAnimation(0, "1" + _nameEvolveAnim, true);
			// Each stat string is parsed as a float and divided by 100000. Above 999 the result
			// goes through Utilities.ConvertCash; otherwise it is truncated to an int. So
			// "250000000" gives ConvertCash(2500), and "5050000" gives "50".
			this.damageText.text = ((float.Parse(damageOrigin) / 100000f > 999f) ? Utilities.ConvertCash(float.Parse(damageOrigin) / 100000f) : ((int)(float.Parse(damageOrigin) / 100000f)).ToString());
			this.defText.text = ((float.Parse(defOrigin) / 100000f > 999f) ? Utilities.ConvertCash(float.Parse(defOrigin) / 100000f) : ((int)(float.Parse(defOrigin) / 100000f)).ToString());
			this.hpText.text = ((float.Parse(hpOringin) / 100000f > 999f) ? Utilities.ConvertCash(float.Parse(hpOringin) / 100000f) : ((int)(float.Parse(hpOringin) / 100000f)).ToString());
			this.critrateText.text = ((float.Parse(critrateOrigin) / 100000f > 999f) ? Utilities.ConvertCash(float.Parse(critrateOrigin) / 100000f) : ((int)(float.Parse(critrateOrigin) / 100000f)).ToString());
			this.critdamageText.text = ((float.Parse(critdamageOrigin) / 100000f > 999f) ? Utilities.ConvertCash(float.Parse(critdamageOrigin) / 100000f) : ((int)(float.Parse(critdamageOrigin) / 100000f)).ToString());
		};
	}

	public override void CloseMe()
	{
        // Destroys the panel's game object rather than deactivating it.
        Destroy(gameObject);
	}

	public TextMeshProUGUI damageText;

	public TextMeshProUGUI defText;

	public TextMeshProUGUI hpText;

	public TextMeshProUGUI critrateText;

	public TextMeshProUGUI critdamageText;

	public spine.SkeletonGraphic effect1;

	public spine.SkeletonGraphic effect2;

	public spine.SkeletonGraphic effect3;

	public spine.SkeletonGraphic effect4;

	public spine.SkeletonGraphic effect5;

	public spine.SkeletonGraphic parentEffect;

	public Animator anim;

	/// <summary>
	/// Animation name kept by OpenMe so EventEffect0 can rebuild "0" plus the name.
	/// </summary>
	private string nameEvolAnim;

	public GameObject btnClose;

	[HideInInspector]
	public HeroAndSkillPanel _myHeroAndSkillPanel;
}
