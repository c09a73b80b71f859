/*
 * Shows the first starter pack's rewards and price, and locks its buy button once the player owns
 * it. OpenMe runs Load, which sets the DataController and Purchaser before either display method
 * reads them. It then pops the panel from 0.8 to full scale over 0.2 seconds. BtnBuy starts the
 * store purchase and refreshes the lock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CompleteProject;

public class StarterPackPopUp : PropertiesForPopUp
{
	public void DisplayAllBouderReward()
	{
		// Clears the earlier tiles so that repeated openings don't stack them.
		foreach (Transform child in parent.transform)
		{
			Destroy(child.gameObject);
		}
		StarterPackData.InfoStarterPack pack = _dataController.starterPackData.infoStarterPack[0];
		// The counts go in this fixed order, from gold to item.
		BouderDisplayForPack.DisplayRewards(bouderDisplayForPack[0], parent, new int[] { pack.gold, pack.stone, pack.rune, pack.sliver_key, pack.gold_key, pack.item });
		priceText.text = pack.price.ToString();
	}

	public void DisplayLockBtnBuy()
	{
		// Once the starter pack is owned the buy button is locked.
		lockBtnBuy.SetActive(_dataController.player.starterPacked);
	}

	public void BtnBuy()
	{
		_purChase.BuyProductID(_purChase.starterPack);
		DisplayLockBtnBuy();
	}

	public override void OpenMe()
	{
		Load();
		GetComponent<RectTransform>().localScale = Vector3.one * 0.8f;
		GetComponent<RectTransform>().DOScale(1, 0.2f);
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	public void Load()
	{
		_dataController = DataController.instance;
		_purChase = Purchaser.instance;
		DisplayAllBouderReward();
		DisplayLockBtnBuy();
	}

	public List<BouderDisplayForPack> bouderDisplayForPack;

	public GameObject parent;

	[HideInInspector]
	private DataController _dataController;

	private Purchaser _purChase;

	public Text priceText;

	public TextMeshProUGUI saleText;

	public TextNeedTranslate nameSpecialItemText;

	public GameObject lockBtnBuy;
}
