using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tile of the sell list; a tap takes its item off the list.
/// </summary>
public class BouderInListSell : PropertiesForBouderDisplayItem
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
			this.myInventoryPanel.RemoveItemForPrepareSell(this.myItem);
			this.myInventoryPanel.sellListPanel.DisplayAllItemPrepareSell();
			this.myInventoryPanel.BtnChangeTab(this.myInventoryPanel.GetCurrentTab());
		}
	}

	/// <summary>
	/// The tile's button, locked while the tile holds no item.
	/// </summary>
	public Button btnIcon;
}
