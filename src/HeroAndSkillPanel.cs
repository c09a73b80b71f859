using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The current hero's screen: its power, its skills and their rune-support slots, the hero's own
/// rune-support slots, its skins and its evolution. Skills and slots unlock free once the hero
/// reaches their level, or earlier for their diamonds.
/// </summary>
public class HeroAndSkillPanel : PropertiesForPanel
{
	public override void SetUpBegin()
	{
		base.SetUpBegin();
		foreach (BouderSkill bouderSkill in this.bouderSkills)
		{
			bouderSkill.heroAndSkillPanel = this;
			for (int i = 0; i < bouderSkill.bouderSlotSupportSkill.Length; i++)
			{
				bouderSkill.bouderSlotSupportSkill[i].indexInContainer = i;
				bouderSkill.bouderSlotSupportSkill[i].myType = bouderSkill.index;
			}
		}
		foreach (PropertiesForBouderDisplayRuneSupport bouder in base.GetComponentsInChildren<PropertiesForBouderDisplayRuneSupport>(true))
		{
			bouder.heroAndSkillPanel = this;
		}
		for (int j = 0; j < this.bouderRuneSupportHeros.Length; j++)
		{
			this.bouderRuneSupportHeros[j].indexInContainer = j;
		}
		foreach (BouderSkin bouderSkin in this.bouderSkins)
		{
			bouderSkin.heroAndSkillPanel = this;
		}
	}

	public void OpenMe()
	{
		base.gameObject.SetActive(true);
		this.indexSkillSelected = -1;
		this.indexSlotSelected = -1;
		this.DisplayHero();
		this.PreviewSkin(this.hero.costumeSelect);
	}

	public void CloseMe()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The current hero's save.
	/// </summary>
	public SaveHero hero
	{
		get
		{
			return DataController.instance.saveHero[MenuController.instance.currentHero];
		}
	}

	/// <summary>
	/// How many of the hero's own rune-support slots are unlocked.
	/// </summary>
	public int MaxSlot()
	{
		return this.Slots(true).FindAll((SaveSlotRuneSupport.InfoSaveSlotRune slot) => slot.unlock).Count;
	}

	public SaveSlotRuneSupport.InfoSaveSlotRune SlotOf(bool ofHero, int index)
	{
		return this.Slots(ofHero)[index];
	}

	public void DisplayHero()
	{
		SaveHero hero = this.hero;
		this.nameText.ChangeMyKey(hero.Name);
		this.levelText.text = "Lv " + hero.currentLevel;
		this.soulText.text = DataController.instance.player.soul + "/" + ((hero.countStar < DataController.instance.evolveData.evolveData.Count) ? DataController.instance.evolveData.evolveData[hero.countStar].soul_evolution.ToString() : "MAX");
		foreach (BouderSkill bouderSkill in this.bouderSkills)
		{
			bouderSkill.ActiveMe();
			bouderSkill.CheckRuneSupportMe();
		}
		for (int i = 0; i < this.bouderRuneSupportHeros.Length; i++)
		{
			this.bouderRuneSupportHeros[i].ActiveMyRuneSupport();
			if (this.indexSlotSelected == i && this.slotOfHero)
			{
				this.bouderRuneSupportHeros[i].ActiveReady();
			}
			else
			{
				this.bouderRuneSupportHeros[i].DisableReady();
			}
		}
		this.ShowInventoryForPrepareSelect();
		this.DisplaySkins();
	}

	/// <summary>
	/// Selects a skill: its rune-support slots can then be chosen.
	/// </summary>
	public void SkillSupportSelect(int index)
	{
		this.indexSkillSelected = index;
		this.indexSlotSelected = -1;
		foreach (BouderSkill bouderSkill in this.bouderSkills)
		{
			foreach (BouderSlotRuneSupportSkill bouderSlot in bouderSkill.bouderSlotSupportSkill)
			{
				if (bouderSkill.index == index)
				{
					bouderSlot.ActiveReady();
				}
				else
				{
					bouderSlot.DisableReady();
				}
			}
		}
	}

	public void SkillSupportUnlock(int index)
	{
		if (index > 0 && !this.Skill(index - 1).unlock)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEUNLOCKPREVIOUSSKILL);
			return;
		}
		SaveSkill.InfoSkill skill = this.Skill(index);
		if (!skill.unlock && this.Unlock(skill.levelUnlock, skill.Diamond_unlock))
		{
			skill.unlock = true;
			DataController.instance.SaveData(DataParam.SAVESKILL);
			this.DisplayHero();
		}
	}

	/// <summary>
	/// Unlocks a rune-support slot of the hero (ofHero) or of its skills, in order.
	/// </summary>
	public void UnlockSlot(bool ofHero, int index)
	{
		if (index > 0 && !this.SlotOf(ofHero, index - 1).unlock)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEUNLOCKPREVIOUSSLOT);
			return;
		}
		SaveSlotRuneSupport.InfoSaveSlotRune slot = this.SlotOf(ofHero, index);
		if (!slot.unlock && this.Unlock(slot.levelUnlock, slot.Diamond_unlock))
		{
			slot.unlock = true;
			DataController.instance.SaveData(ofHero ? DataParam.SAVESLOTRUNESUPPORTHERO : DataParam.SAVESLOTRUNESUPPORTSKILL);
			this.DisplayHero();
		}
	}

	/// <summary>
	/// Selects the hero's rune-support slot setting - 1 (settings count from 1); a locked slot is
	/// not selected.
	/// </summary>
	public void SelectRuneSupportSetting(int setting)
	{
		if (!this.SlotOf(true, setting - 1).unlock)
		{
			return;
		}
		this.slotOfHero = true;
		this.indexSlotSelected = setting - 1;
		this.DisplayHero();
	}

	/// <summary>
	/// Selects rune-support slot index of the skill skillIndex, which must be unlocked.
	/// </summary>
	public void SelectSlotSkill(int skillIndex, int index)
	{
		if (!this.Skill(skillIndex).unlock || !this.SlotOf(false, index).unlock)
		{
			return;
		}
		this.SkillSupportSelect(skillIndex);
		this.slotOfHero = false;
		this.indexSlotSelected = index;
	}

	/// <summary>
	/// Lists the rune supports not yet put in a slot.
	/// </summary>
	public void ShowInventoryForPrepareSelect()
	{
		List<SaveRuneSupport> free = DataController.instance.saveRuneSupport.FindAll((SaveRuneSupport rune) => !rune.selected);
		for (int i = 0; i < this.bouderRuneSupports.Length; i++)
		{
			this.bouderRuneSupports[i].myRuneSupport = (i < free.Count) ? free[i] : null;
			this.bouderRuneSupports[i].gameObject.SetActive(i < free.Count);
			this.bouderRuneSupports[i].DisableMyRuneSupport();
		}
	}

	/// <summary>
	/// Puts the rune support in the selected slot, taking out the one it held; in a skill's slot
	/// its rune type goes to the selected skill.
	/// </summary>
	public void SelectRuneSupport(SaveRuneSupport rune)
	{
		if (this.indexSlotSelected < 0)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICESELECTRUNESLOT);
			return;
		}
		SaveSlotRuneSupport.InfoSaveSlotRune slot = this.SlotOf(this.slotOfHero, this.indexSlotSelected);
		if (slot.myRuneSupport != null)
		{
			SaveRuneSupport old = DataController.instance.saveRuneSupport.Find((SaveRuneSupport r) => r.selected && r.indexInData == slot.myRuneSupport.indexInData);
			if (old != null)
			{
				old.selected = false;
			}
			if (!this.slotOfHero)
			{
				this.Skill(this.indexSkillSelected).typeRune.Remove(slot.myRuneSupport.typeRune);
			}
		}
		rune.selected = true;
		slot.myRuneSupport = rune;
		if (!this.slotOfHero)
		{
			this.Skill(this.indexSkillSelected).typeRune.Add(rune.typeRune);
		}
		MenuController.instance.soundController.PlaySound(soundGame.sl_ui_insert_rune);
		DataController.instance.SaveData(DataParam.SAVERUNESUPPORT);
		DataController.instance.SaveData(this.slotOfHero ? DataParam.SAVESLOTRUNESUPPORTHERO : DataParam.SAVESLOTRUNESUPPORTSKILL);
		DataController.instance.SaveData(DataParam.SAVESKILL);
		this.DisplayHero();
	}

	/// <summary>
	/// Shows the skins of the current hero (costumes of its Class) and hides the others.
	/// </summary>
	public void DisplaySkins()
	{
		foreach (BouderSkin bouderSkin in this.bouderSkins)
		{
			if (DataController.instance.costumeData.costumeData[bouderSkin.index].Class == MenuController.instance.currentHero)
			{
				bouderSkin.ActiveMe();
			}
			else
			{
				bouderSkin.DisableMe();
			}
		}
	}

	public void PreviewSkin(int index)
	{
		this.heroAnim.Skeleton.SetSkin(DataController.instance.costumeData.costumeData[index].Name);
		this.heroAnim.Skeleton.SetSlotsToSetupPose();
		foreach (BouderSkin bouderSkin in this.bouderSkins)
		{
			bouderSkin.effect.SetActive(bouderSkin.index == index);
		}
	}

	/// <summary>
	/// Spends the souls of the next evolution (EvolveData), raises the hero's stars and stats and
	/// shows the effect with the new stats; refused when the souls are short.
	/// </summary>
	public void BtnEvolve()
	{
		SaveHero hero = this.hero;
		List<EvolveData.EvolveDataReadJson> evolveData = DataController.instance.evolveData.evolveData;
		if (hero.countStar >= evolveData.Count)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEEVOLCOMPLETE);
			return;
		}
		if (!DataController.instance.SpendSoul(evolveData[hero.countStar].soul_evolution))
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHSOUL);
			return;
		}
		hero.countStar++;
		hero.LevelUp(MenuController.instance.currentHero);
		DataController.instance.SaveData(DataParam.SAVEHERODATA);
		MenuController.instance.soundController.PlaysfxItemUpgrade(2);
		EvolvelEffectPanel evolvelEffect = Object.Instantiate<EvolvelEffectPanel>(this.evolvelEffectPanel, this.evolvelEffectPanel.transform.parent);
		evolvelEffect._myHeroAndSkillPanel = this;
		evolvelEffect.gameObject.SetActive(true);
		evolvelEffect.OpenMe((hero.damageHero * 100000.0).ToString(), (hero.defHero * 100000.0).ToString(), (hero.hpHero * 100000.0).ToString(), (hero.critRateHero * 100000.0).ToString(), (hero.critDamageHero * 100000.0).ToString(), hero.Name);
		this.DisplayHero();
	}

	/// <summary>
	/// Free once the hero reaches level; earlier it costs diamond (none: not yet).
	/// </summary>
	private bool Unlock(int level, int diamond)
	{
		if (this.hero.currentLevel >= level)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEUNLOCKSUCESS);
			return true;
		}
		if (diamond <= 0)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICETRAININGHEROTOUPGRADE);
			return false;
		}
		if (!DataController.instance.SpendDiamond(diamond))
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHDIAMOND);
			return false;
		}
		MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEUNLOCKSUCESS);
		return true;
	}

	private SaveSkill.InfoSkill Skill(int index)
	{
		return DataController.instance.saveSkill[MenuController.instance.currentHero].infoSaveSkill[index];
	}

	private List<SaveSlotRuneSupport.InfoSaveSlotRune> Slots(bool ofHero)
	{
		List<SaveSlotRuneSupport> slots = ofHero ? DataController.instance.saveSlotRuneSupportHero : DataController.instance.saveSlotRuneSupportSkill;
		return slots[MenuController.instance.currentHero].infoSaveSlotRune;
	}

	public Text heroPower;

	public TextNeedTranslate nameText;

	public Text levelText;

	public Text soulText;

	public SkeletonGraphic heroAnim;

	public BouderSkill[] bouderSkills;

	public BouderRuneSupportHero[] bouderRuneSupportHeros;

	public BouderRuneSupport[] bouderRuneSupports;

	public BouderSkin[] bouderSkins;

	/// <summary>
	/// The evolve popup, copied for each evolution (it destroys itself on close).
	/// </summary>
	public EvolvelEffectPanel evolvelEffectPanel;

	private int indexSkillSelected = -1;

	private int indexSlotSelected = -1;

	private bool slotOfHero;
}

/// <summary>
/// What the hero screen's tiles ask of its hero: its power and the state of its skills.
/// </summary>
public static class HeroSkillExtension
{
	public static double GetPower(this SaveHero hero)
	{
		return hero.combatPowerHero;
	}

	public static bool IsActiveSkill(this SaveHero hero, int index)
	{
		return HeroSkillExtension.Skill(hero, index).unlock;
	}

	/// <summary>
	/// A skill has a rune on its slots once a rune support went in while it was selected.
	/// </summary>
	public static bool isHaveRuneOnSlot(this SaveHero hero, int index)
	{
		return HeroSkillExtension.Skill(hero, index).typeRune.Count > 0;
	}

	private static SaveSkill.InfoSkill Skill(SaveHero hero, int index)
	{
		return DataController.instance.saveSkill[DataController.instance.saveHero.IndexOf(hero)].infoSaveSkill[index];
	}
}
