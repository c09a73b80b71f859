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

	public override void BtnClickMe()
	{
		this.runeAndSupportPanel.ShowInventoryForPrepareSelect();
	}

	public GameObject light;

	public GameObject newItem;
}
