using UnityEngine;

/// <summary>
/// Confirmation popup for inventory actions, opened with a number and a flag for selling more.
/// </summary>
public class ConfirmPanelInInventory : PropertiesForPopUp
{
	/// <summary>
	/// Sells the listed items.
	/// </summary>
	public void BtnYes()
	{
		this.myInventoryPanel.sellListPanel.EndSell();
		this.CloseMe();
	}

	/// <summary>
	/// Asks to sell number items (sellMore: from the bulk-sell list) for their gold.
	/// </summary>
	public override void OpenMe(int number, bool sellMore)
	{
		this.numberPanel = number;
		this.nameItemText.ChangeMyKey(sellMore ? "Sell items" : "Sell item");
		this.nameItemText.numberNeed = " x" + this.numberPanel;
		this.desciptionText.ChangeMyKey("Gold");
		this.desciptionText.numberNeed = ": " + this.myInventoryPanel.TotalGoldForSell();
		base.gameObject.SetActive(true);
	}

	public override void CloseMe()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hidden in the Inspector, so the owning inventory panel has to assign it in code.
	/// </summary>
	[HideInInspector]
	public InventoryPanel myInventoryPanel;

	public TextNeedTranslate nameItemText;

	public TextNeedTranslate desciptionText;

	private int numberPanel;
}
