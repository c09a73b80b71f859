using UnityEngine;

/// <summary>
/// Confirmation popup for inventory actions, opened with a number and a flag for selling more.
/// </summary>
public class ConfirmPanelInInventory : PropertiesForPopUp
{
	public void BtnYes()
	{
	}

	public override void OpenMe(int number, bool sellMore)
	{
	}

	public override void CloseMe()
	{
	}

	public ConfirmPanelInInventory()
	{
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
