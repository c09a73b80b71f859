using UnityEngine;

public class BouderRuneSupport : PropertiesForBouderDisplayRuneSupport
{
	/// <summary>
	/// Intentionally does nothing; only disabling changes this slot.
	/// </summary>
	public override void ActiveMyRuneSupport()
	{
	}

	public override void DisableMyRuneSupport()
	{
		this.light.SetActive(false);
	}

	/// <summary>
	/// Puts this rune support in the slot selected on the hero screen.
	/// </summary>
	public override void BtnClickMe()
	{
		this.heroAndSkillPanel.SelectRuneSupport(this.myRuneSupport);
	}

	public GameObject light;

	public GameObject newItem;
}
