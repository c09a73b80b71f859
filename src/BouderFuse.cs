using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fuse tile for one item type (TypeItem): shows the item put in the fuse slot when it is of that
/// type.
/// </summary>
public class BouderFuse : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		// The shadow is first placed under the icon's parent so SetSiblingIndex matches the icon's
		// index among its siblings, then moved under the button; reversing these steps would take
		// the index from the wrong parent.
		this.shadow.transform.parent = this.btnIcon.transform.parent;
		this.shadow.transform.localScale = Vector3.one;
		this.shadow.transform.SetSiblingIndex(this.icon.transform.GetSiblingIndex());
		this.shadow.transform.parent = this.btnIcon.transform;
		this.shadow.SetActive(true);
		this.DisplayItem();
		this.btnIcon.transition = Selectable.Transition.None;
		this.btnIcon.interactable = true;
		this.isActived = true;
	}

	public override void DisableMyItem()
	{
		if (this.shadow)
		{
			this.shadow.SetActive(false);
		}
		this.isActived = false;
		this.myItem = null;
		this.DisplayItem();
	}

	public override void BtnClickMe()
	{
		// A tap on an active slot removes its item; an empty slot is filled from the bag.
		if (this.isActived)
		{
			this.DisableMyItem();
			this.myInventoryPanel.fusePanel.RemoveFuseItem();
		}
	}

	public void DisActive()
	{
		this.DisableMyItem();
	}

	/// <summary>
	/// Shows the item; select lights the tile's shadow, show false leaves it empty.
	/// </summary>
	public void UpdateContainer(SaveItem item, bool select, bool show)
	{
		this.myItem = item;
		if (show)
		{
			this.ActiveMyItem();
		}
		else
		{
			this.DisableMyItem();
		}
		this.shadow.SetActive(select && show);
	}

	public GameObject shadow;

	/// <summary>
	/// The tile's button, locked while the tile holds no item.
	/// </summary>
	public Button btnIcon;

	public TYPEITEM TypeItem;

	[HideInInspector]
	public SaveItem itemInSlot;

	private bool isActived;
}
