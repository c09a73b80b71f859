using UnityEngine;

/// <summary>
/// Inventory slot that can be marked for selling or shown as locked.
/// </summary>
public class BouderSlotInventory : PropertiesForBouderDisplayItem
{
	public bool prePareSell;
	public GameObject selectedForSellObj;
	public GameObject lockSlotObject;
	/// <summary>
	/// Private and unserialized, so it starts at zero on every instance.
	/// </summary>
	private int countNumberTotalSlot;

	/// <summary>
	/// Slots past the capacity of the bag show the lock.
	/// </summary>
	public void DisplayLockSlot()
	{
		countNumberTotalSlot = myInventoryPanel.MaxStorage();
		lockSlotObject.SetActive(indexInContainer >= countNumberTotalSlot);
	}

	public void DisplayLockAndUnlockItem()
	{
		lockAndUnlock.SetActive(myItem.Name != DataParam.NAMEEMPTYSLOT && myItem.lockInInventory);
	}

	public override void ActiveMyItem()
	{
		DisplayItem();
		DisplayLockAndUnlockItem();
		prePareSell = myInventoryPanel.sellListPanel.sellPrepareList.Contains(myItem) || myInventoryPanel.enhancePanel.enhancePrepareList.Contains(myItem);
		selectedForSellObj.SetActive(prePareSell);
	}

	public override void DisableMyItem()
	{
		DisplayItem();
		prePareSell = false;
		selectedForSellObj.SetActive(false);
	}

	/// <summary>
	/// While the sell list is open a tap marks or unmarks the item for selling, while the enhance
	/// panel is open it adds or removes it as material (a locked item or the one enhanced is never
	/// picked), while the fuse panel is open it is put in the fuse slot, and otherwise its card
	/// opens.
	/// </summary>
	public override void BtnClickMe()
	{
		if (myItem.Name == DataParam.NAMEEMPTYSLOT)
		{
			return;
		}
		if (myInventoryPanel.sellListPanel.gameObject.activeSelf || myInventoryPanel.enhancePanel.gameObject.activeSelf)
		{
			if (myItem.lockInInventory || myItem == myInventoryPanel.chosenItem)
			{
				return;
			}
			prePareSell = !myInventoryPanel.sellListPanel.sellPrepareList.Contains(myItem) && !myInventoryPanel.enhancePanel.enhancePrepareList.Contains(myItem);
			selectedForSellObj.SetActive(prePareSell);
			if (myInventoryPanel.sellListPanel.gameObject.activeSelf)
			{
				if (prePareSell)
				{
					myInventoryPanel.AddItemForPrepareSell(myItem);
				}
				else
				{
					myInventoryPanel.RemoveItemForPrepareSell(myItem);
				}
				myInventoryPanel.sellListPanel.DisplayAllItemPrepareSell();
				return;
			}
			if (prePareSell)
			{
				myInventoryPanel.AddItemForPrepareEnhance(myItem);
			}
			else
			{
				myInventoryPanel.RemoveItemForPrepareEnhance(myItem);
			}
			return;
		}
		if (myInventoryPanel.fusePanel.gameObject.activeSelf)
		{
			myInventoryPanel.fusePanel.AddSlotPrepareFuse(myItem);
			return;
		}
		myInventoryPanel.ClickItem(myItem);
	}

	public void EnableMe(SaveItem item)
	{
		myItem = item;
		ActiveMyItem();
	}

	/// <summary>
	/// Shows the slot empty.
	/// </summary>
	public void EnableMe()
	{
		DisableMe();
	}

	public void DisableMe()
	{
		myItem = InventoryPanel.EmptySave(0);
		DisableMyItem();
	}

	/// <summary>
	/// The warning is the new-item mark; it shows again only for an item still marked new.
	/// </summary>
	public void HideWarning()
	{
		newObj.SetActive(false);
	}

	public void CheckCanShowWarning()
	{
		newObj.SetActive(myItem != null && myItem.Name != DataParam.NAMEEMPTYSLOT && myItem.newItem);
	}

	public void ResetBorder()
	{
		prePareSell = false;
		selectedForSellObj.SetActive(false);
	}

	public void LockMe()
	{
		DisplayLockSlot();
	}
}
