using UnityEngine;

/// <summary>
/// Tile of the enhance panel's list of what can be used up; a tap picks the item or puts it back.
/// </summary>
public class BouderEnhanceInventory : PropertiesForBouderDisplayItem
{
	public GameObject selectedObj;

	public override void ActiveMyItem()
	{
		this.DisplayItem();
		this.selectedObj.SetActive(this.myItem != null && this.myInventoryPanel.enhancePanel.enhancePrepareList.Contains(this.myItem));
	}

	public override void BtnClickMe()
	{
		if (this.myItem == null)
		{
			return;
		}
		if (this.myInventoryPanel.enhancePanel.enhancePrepareList.Contains(this.myItem))
		{
			this.myInventoryPanel.RemoveItemForPrepareEnhance(this.myItem);
		}
		else
		{
			this.myInventoryPanel.AddItemForPrepareEnhance(this.myItem);
		}
	}
}
