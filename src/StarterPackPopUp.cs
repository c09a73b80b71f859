using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CompleteProject;

/// <summary>
/// Starter pack offer popup. It overrides the shared OpenMe and CloseMe hooks of
/// PropertiesForPopUp, so callers open and close it like any other popup.
/// </summary>
public class StarterPackPopUp : PropertiesForPopUp
{
	public void DisplayAllBouderReward()
	{
	}

	public void DisplayLockBtnBuy()
	{
	}

	public void BtnBuy()
	{
	}

	public override void OpenMe()
	{
	}

	public override void CloseMe()
	{
	}

	public void Load()
	{
	}

	public List<BouderDisplayForPack> bouderDisplayForPack;

	public GameObject parent;

	[HideInInspector]
	private DataController _dataController;

	/// <summary>
	/// Purchaser comes from the CompleteProject namespace imported above.
	/// </summary>
	private Purchaser _purChase;

	public Text priceText;

	public TextMeshProUGUI saleText;

	public TextNeedTranslate nameSpecialItemText;

	public GameObject lockBtnBuy;
}
