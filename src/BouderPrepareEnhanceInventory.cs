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
			this.btnIcon.interactable = true;
		}
	}

	public override void DisableMyItem()
	{
		this.myItem = null;
		this.DisplayItem();
		this.btnIcon.interactable = false;
	}

	public override void BtnClickMe()
	{
		if (this.myItem != null)
		{
			this.myInventoryPanel.RemoveItemForPrepareEnhance(this.myItem);
		}
	}

	/// <summary>
	/// The tile's button, locked while the tile holds no item.
	/// </summary>
	public UnityEngine.UI.Button btnIcon;
}
