/*
 * One skill tile on the hero screen. ActiveMe refreshes the panel's hero power text. It then locks
 * or shows the icon depending on whether the hero's skill at index is active, and re-enables and
 * redraws every rune-support slot under it. Taps select or unlock that skill through the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BouderSkill : MonoBehaviour
{
	public void ActiveMe()
	{
		this.heroAndSkillPanel.heroPower.text = "⚡" + this.heroAndSkillPanel.hero.GetPower().ConvertCurrency();
		if (!this.heroAndSkillPanel.hero.IsActiveSkill(this.index))
		{
			this.lockObj.SetActive(true);
			this.icon.enabled = false;
		}
		else
		{
			this.lockObj.SetActive(false);
			this.icon.enabled = true;
		}
		// The slots are redrawn whatever the lock state, each with its icon enabled first.
		for (int i = 0; i < this.bouderSlotSupportSkill.Length; i++)
		{
			this.bouderSlotSupportSkill[i].icon.enabled = true;
			this.bouderSlotSupportSkill[i].ActiveMyRuneSupport();
		}
	}

	public void BtnClickMe()
	{
		this.heroAndSkillPanel.SkillSupportSelect(this.index);
	}

	public void BtnUnlock()
	{
		this.heroAndSkillPanel.SkillSupportUnlock(this.index);
	}

	public void CheckRuneSupportMe()
	{
		// Only skills with index above 1 track a rune light; for 0 and 1 the light is left as it
		// is.
		if (this.index > 1)
		{
			if (this.heroAndSkillPanel.hero.isHaveRuneOnSlot(this.index))
			{
				this.light.SetActive(true);
			}
			else
			{
				this.light.SetActive(false);
			}
		}
	}

	public GameObject lockObj;

	public GameObject light;

	public int index;

	public HeroAndSkillPanel heroAndSkillPanel;

	public Image icon;

	public BouderSlotRuneSupportSkill[] bouderSlotSupportSkill;
}
