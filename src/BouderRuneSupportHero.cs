/*
 * Draws one rune or support slot header on the hero screen from the panel's slot at
 * indexInContainer. Locked and unlocked slots get the same type label, sprite and count. They
 * differ only in the lock image and in the light that shows when a rune support is fitted.
 * ActiveReady and DisableReady toggle the arrows and selection light, and taps select or unlock
 * the slot through heroAndSkillPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BouderRuneSupportHero : PropertiesForBouderDisplayRuneSupport
{
	public override void ActiveMyRuneSupport()
	{
		if (this.heroAndSkillPanel.SlotOf(true, this.indexInContainer).unlock)
		{
			// Index 0 is labelled BOTH, 1 RUNE and any higher index SUPPORT;
			// runeSupportSettingSprite needs an entry for each index used.
			this.supportTypeText.myKeyString = ((this.indexInContainer == 0) ? "BOTH" : ((this.indexInContainer == 1) ? "RUNE" : "SUPPORT"));
			this.supportTypeText.TranslateMe(0);
			this.typeNeedLevelText.TranslateMe(0);
			this.typeObj.enabled = true;
			this.typeObj.sprite = this.runeSupportSettingSprite[this.indexInContainer];
			// The lock image is hidden for an unlocked slot and shown otherwise; the rest of the layout is
			// the same.
			this.btnlockObj.enabled = false;
			// The light shows only while the slot holds a rune support.
			this.light.SetActive(this.heroAndSkillPanel.SlotOf(true, this.indexInContainer).myRuneSupport != null);
			if (this.indexInContainer > 0)
			{
				this.myNumber.text = string.Empty;
			}
			else
			{
				// Only slot 0 shows a count, MaxSlot() minus one over MaxSlot(), with two spaces
				// after each single-digit number: MaxSlot 8 gives "7  /8    " and MaxSlot 10 gives
				// "9/10  ".
				this.myNumber.text = string.Concat(new object[]
				{
					(this.heroAndSkillPanel.MaxSlot() - 1).ToString(),
					((this.heroAndSkillPanel.MaxSlot() - 1 < 9) ? "  " : string.Empty) + "/",
					this.heroAndSkillPanel.MaxSlot(),
					((this.heroAndSkillPanel.MaxSlot() < 9) ? "  " : string.Empty) + "  "
				});
			}
		}
		else
		{
			this.supportTypeText.myKeyString = ((this.indexInContainer == 0) ? "BOTH" : ((this.indexInContainer == 1) ? "RUNE" : "SUPPORT"));
			this.supportTypeText.TranslateMe(0);
			this.typeNeedLevelText.TranslateMe(0);
			this.typeObj.enabled = true;
			this.typeObj.sprite = this.runeSupportSettingSprite[this.indexInContainer];
			this.btnlockObj.enabled = true;
			if (this.indexInContainer > 0)
			{
				this.myNumber.text = string.Empty;
			}
			else
			{
				this.myNumber.text = string.Concat(new object[]
				{
					(this.heroAndSkillPanel.MaxSlot() - 1).ToString(),
					((this.heroAndSkillPanel.MaxSlot() - 1 < 9) ? "  " : string.Empty) + "/",
					this.heroAndSkillPanel.MaxSlot(),
					((this.heroAndSkillPanel.MaxSlot() < 9) ? "  " : string.Empty) + "  "
				});
			}
		}
	}

	public override void ActiveReady()
	{
		this.btnLeftArrow.gameObject.SetActive(true);
		this.btnRightArrow.gameObject.SetActive(true);
		this.lightSelect.SetActive(true);
		// The level text is refreshed each time the slot becomes ready, so it follows the slot's
		// current levelUnlock.
		this.InitialTextLevelInHeadPanel();
	}

	public override void DisableReady()
	{
		this.btnLeftArrow.gameObject.SetActive(false);
		this.btnRightArrow.gameObject.SetActive(false);
		this.lightSelect.SetActive(false);
	}

	public override void DisableMyRuneSupport()
	{
		this.typeObj.sprite = null;
		this.light.SetActive(false);
		this.supportTypeText.myKeyString = string.Empty;
		this.supportTypeText.text = string.Empty;
		this.typeNeedLevelText.myKeyString = string.Empty;
		this.typeNeedLevelText.text = string.Empty;
	}

	public override void BtnClickMe()
	{
		// The panel's setting numbers start at 1, so slot 0 selects setting 1.
		this.heroAndSkillPanel.SelectRuneSupportSetting(this.indexInContainer + 1);
	}

	public void BtnUnlock()
	{
		this.heroAndSkillPanel.UnlockSlot(true, this.indexInContainer);
	}

	/// <summary>
	/// Shows the level that unlocks this slot.
	/// </summary>
	public void InitialTextLevelInHeadPanel()
	{
		this.typeNeedLevelText.ChangeMyKey("Lv");
		// numberNeed is set after the key change and holds a leading space plus levelUnlock, for
		// example " 5".
		this.typeNeedLevelText.numberNeed = " " + this.heroAndSkillPanel.SlotOf(true, this.indexInContainer).levelUnlock;
	}

	public Image btnlockObj;

	public GameObject light;

	public GameObject lightSelect;

	public TextNeedTranslate supportTypeText;

	public TextNeedTranslate typeNeedLevelText;

	public Image typeObj;

	public Sprite[] runeSupportSettingSprite;

	public Text myNumber;

	public Button btnLeftArrow;

	public Button btnRightArrow;
}
