using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rune support skill slot with a lock button and two light objects for ready and selected states.
/// </summary>
public class BouderSlotRuneSupportSkill : PropertiesForBouderDisplayRuneSupport
{
	public Image btnlockObj;
	public GameObject light;
	public GameObject lightSelect;

	/// <summary>
	/// Shows slot indexInContainer of the hero's skill slots: the lock until it is unlocked, the
	/// light and icon while a rune support is in it.
	/// </summary>
	public override void ActiveMyRuneSupport()
	{
		SaveSlotRuneSupport.InfoSaveSlotRune slot = heroAndSkillPanel.SlotOf(false, indexInContainer);
		myRuneSupport = slot.myRuneSupport;
		btnlockObj.enabled = !slot.unlock;
		light.SetActive(myRuneSupport != null);
		icon.enabled = myRuneSupport != null;
	}

	public override void DisableMyRuneSupport()
	{
		light.SetActive(false);
		icon.enabled = false;
	}

	/// <summary>
	/// Paired with DisableReady below for the ready state.
	/// </summary>
	public override void ActiveReady()
	{
		lightSelect.SetActive(true);
	}

	public override void DisableReady()
	{
		lightSelect.SetActive(false);
	}

	/// <summary>
	/// Selects this slot for the skill it belongs to (myType).
	/// </summary>
	public override void BtnClickMe()
	{
		heroAndSkillPanel.SelectSlotSkill(myType, indexInContainer);
	}

	public void BtnUnlock()
	{
		heroAndSkillPanel.UnlockSlot(false, indexInContainer);
	}
}
