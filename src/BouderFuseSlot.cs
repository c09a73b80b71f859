using UnityEngine;

/// <summary>
/// Result slot of the fuse: shows the item the fuse makes; a tap shows its info.
/// </summary>
public class BouderFuseSlot : PropertiesForBouderDisplayItem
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
		if (this.myItem != null)
		{
			this.icon.enabled = false;
			this.btnIcon.interactable = false;
		}
	}

	public override void BtnClickMe()
	{
		this.myInventoryPanel.GetComponentInChildren<InfoItemNoBtnPanel>(true).OpenMe((int)this.myItem.typeItem, this.myItem.IndexInData, (int)this.myItem.colorItem);
	}

	public void ChangeContainer(bool show)
	{
		base.gameObject.SetActive(show);
		if (show)
		{
			this.ActiveMyItem();
		}
		else
		{
			this.DisableMyItem();
		}
	}

	/// <summary>
	/// The tile's button, locked while the tile holds no item.
	/// </summary>
	public UnityEngine.UI.Button btnIcon;
}
