using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Costume pack offer popup whose buy button works with the Purchaser from CompleteProject.
/// </summary>
public class CostumePackPopUp : PropertiesForPopUp
{
	public override void OpenMe()
	{
		_dataController = DataController.instance;
		_purChase = Purchaser.instance;
		_menuController = MenuController.instance;
		// The costume offered is the first one its hero does not own yet.
		List<CostumeData.CostumeDataReadJson> costumeData = _dataController.costumeData.costumeData;
		int costume = 0;
		while (costume < costumeData.Count && _dataController.saveHero[costumeData[costume].Class].costumeUnlock[costume])
		{
			costume++;
		}
		if (costume == costumeData.Count)
		{
			isOpenMe = false;
			return;
		}
		_dataController.player.nameCostumeCanBuy = costumeData[costume].Name;
		nameHeroText.ChangeMyKey(costumeData[costume].Name);
		// Each property line is a description whose "xx" stands for its stat.
		for (int i = 0; i < propertiesText.Length; i++)
		{
			propertiesText[i].text = i < costumeData[costume].Des.Length ? costumeData[costume].Des[i].GetText(true).Replace("xx", costumeData[costume].Stats[i].ToString()) : string.Empty;
		}
		priceText.text = costumeData[costume].Price.ToString();
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	public void BtnBuy()
	{
		// Type_currency: 0 gold, 1 diamonds, otherwise the store, whose purchase the Purchaser grants.
		CostumeData.CostumeDataReadJson costume = _dataController.costumeData.costumeData.Find(data => data.Name == _dataController.player.nameCostumeCanBuy);
		switch (costume.Type_currency)
		{
		case 0:
			if (!_dataController.SpendGold(costume.Price))
			{
				_menuController.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHGOLD);
				return;
			}
			break;
		case 1:
			if (!_dataController.SpendDiamond(costume.Price))
			{
				_menuController.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHDIAMOND);
				return;
			}
			break;
		default:
			_purChase.BuyProductID(_purChase.costumePack);
			return;
		}
		UnlockCostume(costume.Name);
		CloseMe();
	}

	public CostumePackPopUp()
	{
	}

	/// <summary>
	/// The costume of this CostumeData name becomes owned by its hero (Class = hero index).
	/// </summary>
	public static void UnlockCostume(string nameCostume)
	{
		DataController dataController = DataController.instance;
		int costume = dataController.costumeData.costumeData.FindIndex(data => data.Name == nameCostume);
		dataController.saveHero[dataController.costumeData.costumeData[costume].Class].costumeUnlock[costume] = true;
		dataController.SaveData(DataParam.SAVEHERODATA);
	}

	/// <summary>
	/// These three references are hidden in the Inspector, so they have to be set in code before
	/// opening or buying.
	/// </summary>
	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public Purchaser _purChase;

	[HideInInspector]
	public MenuController _menuController;

	/// <summary>
	/// Plain UI Text, so the price string is shown as is and not translated.
	/// </summary>
	public Text priceText;

	public TextNeedTranslate[] propertiesText;

	public TextNeedTranslate nameHeroText;
}
