using UnityEngine;

/// <summary>
/// Tile of an item picked to be used up in the enhance; a tap puts it back.
/// </summary>
public class BouderPrepareEnhanceInventory : PropertiesForBouderDisplayItem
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
			this.myInventoryPanel.RemoveItemForPrepareEnhance(this.myItem);
		}
	}
}
