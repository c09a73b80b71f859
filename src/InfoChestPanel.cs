using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup listing a chest's drop chance for each item rarity, one text field per rarity from common
/// to soul.
/// </summary>
public class InfoChestPanel : PropertiesForPopUp
{
	/// <summary>
	/// One row per rarity, common first; a rarity the chest never gives has no row.
	/// </summary>
	public void Fill()
	{
		for (int i = 0; i < rates.Length; i++)
		{
			if (i == bouderItemInInfoChests.Count)
			{
				bouderItemInInfoChests.Add(Instantiate(bouderItemInInfoChest, grid.transform));
			}
			bouderItemInInfoChests[i].myInfoChestPanel = this;
			bouderItemInInfoChests[i].indexInContainer = i;
			if (rates[i] > 0.0)
			{
				bouderItemInInfoChests[i].ActiveMe();
			}
			else
			{
				bouderItemInInfoChests[i].DisableMe();
			}
		}
	}

	/// <summary>
	/// Takes seven rates in rarity order; soul is last and has its own bouder object that can be
	/// shown or hidden.
	/// </summary>
	public void OpenMe(double rateCommon, double rateUncommon, double rateRare, double rateEpic, double rateUnique, double rateLegend, double rateSoul)
	{
		commonText.text = DataParam.RoundNumber(rateCommon, 2) + "%";
		unCommonText.text = DataParam.RoundNumber(rateUncommon, 2) + "%";
		rareText.text = DataParam.RoundNumber(rateRare, 2) + "%";
		epicText.text = DataParam.RoundNumber(rateEpic, 2) + "%";
		uniqueText.text = DataParam.RoundNumber(rateUnique, 2) + "%";
		legendText.text = DataParam.RoundNumber(rateLegend, 2) + "%";
		soulText.text = DataParam.RoundNumber(rateSoul, 2) + "%";
		soulBouder.SetActive(rateSoul > 0.0);
		rates = new double[] { rateCommon, rateUncommon, rateRare, rateEpic, rateUnique, rateLegend };
		isOpenMe = true;
		Load();
	}

	public void CloseMe()
	{
		isOpenMe = false;
	}

	public void Load()
	{
		Fill();
		// The item list starts on the first rarity the chest gives.
		NewItemClick(System.Array.FindIndex(rates, rate => rate > 0.0));
	}

	/// <summary>
	/// Lists in desText the items of the rarity at index, the ones a chest opening can give.
	/// </summary>
	public void NewItemClick(int index)
	{
		List<ItemData.DataItemReadJson> items = DataController.instance.itemData.dataItem.FindAll(item => item.Color == index && item.typeItem != TYPEITEM.KEY);
		labelText.ChangeMyKey(((COLORITEM)index).ToString());
		for (int i = 0; i < desText.Count; i++)
		{
			desText[i].text = i < items.Count ? items[i].Name : string.Empty;
		}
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

	/// <summary>
	/// The rarities' names (COLORITEM), common first.
	/// </summary>
	public static readonly string[] tierKeyNameChestConst = System.Enum.GetNames(typeof(COLORITEM));

	/// <summary>
	/// The drop rate of each rarity, common first, of the chest shown.
	/// </summary>
	[HideInInspector]
	public double[] rates;
}
