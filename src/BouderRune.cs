using UnityEngine;

/// <summary>
/// A rune of the bag in the rune panel's list; a tap asks to attach it to the item.
/// </summary>
public class BouderRune : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		if (this.myItem != null)
		{
			this.DisplayItem();
		}
	}

	public override void DisableMyItem()
	{
		this.myItem = null;
		this.DisplayItem();
	}

	public override void BtnClickMe()
	{
		if (this.myItem != null)
		{
			this.myInventoryPanel.runePanel.ClickRune(this.myItem);
		}
	}
}
