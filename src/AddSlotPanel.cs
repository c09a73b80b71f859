using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that buys more bag slots for diamonds, numberAddSlot at a time, up to maxSlot.
/// </summary>
public class AddSlotPanel : PropertiesForPopUp
{
	public override void OpenMe()
	{
		this.slotText.text = this.myInventoryPanel.MaxStorage() + " > " + Mathf.Min(this.myInventoryPanel.MaxStorage() + this.numberAddSlot, AddSlotPanel.maxSlot);
		this.priceText.text = this.priceAddSlot.ToString();
		base.gameObject.SetActive(true);
	}

	public override void CloseMe()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Refused at the cap or when the diamonds are short; otherwise the bag of the current tab
	/// grows and the inventory shows it.
	/// </summary>
	public void BtnYes()
	{
		if (this.myInventoryPanel.MaxStorage() >= AddSlotPanel.maxSlot)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICECANNOTADDSLOT);
			return;
		}
		if (!DataController.instance.SpendDiamond(this.priceAddSlot))
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHDIAMOND);
			return;
		}
		int slot = Mathf.Min(this.myInventoryPanel.MaxStorage() + this.numberAddSlot, AddSlotPanel.maxSlot);
		// Tab 3 is the runes' bag.
		if (this.myInventoryPanel.GetCurrentTab() == 3)
		{
			DataController.instance.player.totalSlotRuneInventory = slot;
		}
		else
		{
			DataController.instance.player.totalSlotItemInventory = slot;
		}
		DataController.instance.SaveData(DataParam.PLAYER);
		MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEINVENTORYUPGRADESUCESS);
		this.CloseMe();
		this.myInventoryPanel.DisplayTotalSlot();
		this.myInventoryPanel.BtnChangeTab(this.myInventoryPanel.GetCurrentTab());
	}

	/// <summary>
	/// The bag's cap, where InventoryPanel hides the add-slot button.
	/// </summary>
	public const int maxSlot = 140;

	public int numberAddSlot = 10;

	public int priceAddSlot = 50;

	public Text slotText;

	public Text priceText;

	[HideInInspector]
	public InventoryPanel myInventoryPanel;
}
