using UnityEngine;

/// <summary>
/// Rune slot; its display and click behaviour come from the base-class overrides.
/// It shows a slot of the item in the rune panel (indexInContainer is the slot); a tap selects it.
/// </summary>
public class BouderSlotRune : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		this.DisplayItem();
	}

	public override void DisableMyItem()
	{
		this.myItem = null;
		this.DisplayItem();
	}

	public override void BtnClickMe()
	{
		this.myInventoryPanel.runePanel.SelectSlotRune(this.indexInContainer);
	}
}
