using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup listing a chest's drop chance for each item rarity, one text field per rarity from common
/// to soul.
/// </summary>
public class InfoChestPanel : PropertiesForPopUp
{
	public void Fill()
	{
	}

	/// <summary>
	/// Takes seven rates in rarity order; soul is last and has its own bouder object that can be
	/// shown or hidden.
	/// </summary>
	public void OpenMe(double rateCommon, double rateUncommon, double rateRare, double rateEpic, double rateUnique, double rateLegend, double rateSoul)
	{
	}

	public void CloseMe()
	{
	}

	public void Load()
	{
	}

	public ScrollRect sc;

	public GameObject grid;

	public ChestPanel myChestPanel;

	public List<BouderItemInInfoChest> bouderItemInInfoChests;

	public Dropdown dd;

	public BouderItemInInfoChest bouderItemInInfoChest;

	public Text commonText;

	public Text unCommonText;

	public Text rareText;

	public Text epicText;

	public Text uniqueText;

	public Text legendText;

	public Text soulText;

	public List<Text> desText;

	public GameObject soulBouder;

	public TextNeedTranslate labelText;
}
