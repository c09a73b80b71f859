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

	public void DisplayLockSlot()
	{
		
	}

	public void DisplayLockAndUnlockItem()
	{
		
	}

	public override void ActiveMyItem()
	{
		
	}

	public override void DisableMyItem()
	{
		
	}

	public override void BtnClickMe()
	{
		
	}
}
