using UnityEngine;

/// <summary>
/// Equip slot of the inventory for one item type (its index in InventoryPanel.bouderEquipInventorys
/// is its TYPEITEM): shows what the current hero wears there and equips or takes it off.
/// </summary>
public class BouderEquipInventory : PropertiesForBouderDisplayItem
{
	public GameObject lockObj;

	/// <summary>
	/// Shows the slot locked, or open with the item given (an empty slot when none).
	/// </summary>
	public void SetDataSlotLock(bool lockSlot, SaveItem item = null)
	{
		lockObj.SetActive(lockSlot);
		myItem = (lockSlot || item == null) ? InventoryPanel.EmptySave(indexInContainer) : item;
		ActiveMyItem();
	}

	/// <summary>
	/// Puts the item on the current hero in this slot; an empty slot takes off what the hero wore.
	/// </summary>
	public void SetDataSlotEquip(SaveItem item)
	{
		int hero = myInventoryPanel.currentHero;
		if (item.Name == DataParam.NAMEEMPTYSLOT)
		{
			SaveItem old = GetSaveItemData((int)item.typeItem, hero);
			if (old.Name != DataParam.NAMEEMPTYSLOT)
			{
				old.UnSelectItem(hero);
			}
		}
		else
		{
			item.SelectItem(hero);
		}
		SetDataSlotLock(false, GetSaveItemData((int)item.typeItem, hero));
	}

	public SaveItem GetSaveItemData(int pos, int hero)
	{
		return InventoryPanel.EquipOf(pos, hero);
	}

	public override void ActiveMyItem()
	{
		DisplayItem();
	}

	/// <summary>
	/// A worn item opens its card, from where it can be taken off.
	/// </summary>
	public override void BtnClickMe()
	{
		if (myItem.Name != DataParam.NAMEEMPTYSLOT)
		{
			myInventoryPanel.ClickItem(myItem);
		}
	}
}
