using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shop entry for one skin, with buttons to buy it with diamonds or real money, or to use it.
/// </summary>
public class BouderSkin : MonoBehaviour
{
	public int index;
	public Image iconSkin;
	/// <summary>
	/// Buy-by-diamond, buy-by-IAP and use buttons are separate objects, so each can be shown or
	/// hidden on its own.
	/// </summary>
	public GameObject btnBuyByDiamond, btnBuyByIAP, btnUse, effect;
	public HeroAndSkillPanel heroAndSkillPanel;
	public TextNeedTranslate[] propertiesText;
	public Text priceText;
	public Text priceIAPText;
	public TextNeedTranslate usedText;
	public TextNeedTranslate nameText;
	/// <summary>
	/// Private, so Unity does not serialize it and the inspector cannot set it.
	/// </summary>
	private ListTextCompare _listTextCompare;
	public float timedelay;

	/// <summary>
	/// Previews the skin on the hero.
	/// </summary>
	public void WatchSkin()
	{
		heroAndSkillPanel.PreviewSkin(index);
	}

	public void BtnUse()
	{
		heroAndSkillPanel.hero.costumeSelect = index;
		DataController.instance.SaveData(DataParam.SAVEHERODATA);
		heroAndSkillPanel.DisplaySkins();
		WatchSkin();
	}

	/// <summary>
	/// Buys the skin at its price, in gold or diamonds as CostumeData says; refused when short.
	/// </summary>
	public void BtnBuyDiamond()
	{
		CostumeData.CostumeDataReadJson costume = DataController.instance.costumeData.costumeData[index];
		bool paid = (costume.Type_currency == 0) ? DataController.instance.SpendGold(costume.Price) : DataController.instance.SpendDiamond(costume.Price);
		if (!paid)
		{
			MenuController.instance.warningPanel.OpenMe((costume.Type_currency == 0) ? DataParam.NOTICENOTENOUGHGOLD : DataParam.NOTICENOTENOUGHDIAMOND);
			return;
		}
		heroAndSkillPanel.hero.costumeUnlock[index] = true;
		DataController.instance.SaveData(DataParam.SAVEHERODATA);
		MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEUNLOCKSUCESS);
		DisplayBtn();
	}

	/// <summary>
	/// Buys the skin in the store (Purchaser's skin pack of the hero); the store unlocks it once
	/// paid.
	/// </summary>
	public void BtnBuyIAP()
	{
		CompleteProject.Purchaser.instance.BuyProductID(CompleteProject.Purchaser.instance.skinpacks[MenuController.instance.currentHero].skinPack[index]);
		DisplayBtn();
	}

	/// <summary>
	/// An owned skin (bought, or free) can be used; otherwise it is bought in the store or for
	/// gold or diamonds.
	/// </summary>
	public void DisplayBtn()
	{
		CostumeData.CostumeDataReadJson costume = DataController.instance.costumeData.costumeData[index];
		SaveHero hero = heroAndSkillPanel.hero;
		bool owned = costume.Price <= 0 || hero.costumeUnlock[index];
		btnUse.SetActive(owned);
		usedText.ChangeMyKey((hero.costumeSelect == index) ? "Used" : "Use");
		btnBuyByDiamond.SetActive(!owned && costume.Type_currency != 2);
		btnBuyByIAP.SetActive(!owned && costume.Type_currency == 2);
	}

	public void ActiveBouderDefault()
	{
		ActiveMe();
		WatchSkin();
	}

	public void ActiveMe()
	{
		CostumeData.CostumeDataReadJson costume = DataController.instance.costumeData.costumeData[index];
		gameObject.SetActive(true);
		nameText.ChangeMyKey(costume.Name);
		for (int i = 0; i < propertiesText.Length; i++)
		{
			propertiesText[i].text = (i < costume.Des.Length) ? costume.Des[i].GetText(true).Replace("xx", costume.Stats[i].ToString()) : string.Empty;
		}
		priceText.text = costume.Price.ToString();
		priceIAPText.text = costume.Price.ToString();
		DisplayBtn();
	}

	private IEnumerator delayDisable()
	{
		yield return new WaitForSeconds(timedelay);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the tile after timedelay.
	/// </summary>
	public void DisableMe()
	{
		effect.SetActive(false);
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(delayDisable());
		}
	}
}
