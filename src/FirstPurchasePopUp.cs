using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;
using TMPro;
using DG.Tweening;
using spine = Spine.Unity;

/// <summary>
/// First-purchase pop-up: rebuilds one reward tile per reward of the next pack to buy.
/// </summary>
public class FirstPurchasePopUp : PropertiesForPopUp
{
	public void DisplayAllBouderReward()
	{
		// Remove the previous tiles under parent before rebuilding, so opening again does not
		// duplicate them.
		// The templates in bouderDisplayForPack sit outside parent.
		foreach (GameObject obj in this.parent.transform.Cast<Transform>().Select(delegate(Transform item)
		{
			Transform transform = item;
			return ((transform != null) ? transform.gameObject : null) ?? this.bouderDisplayForPack[1].gameObject;
		}))
		{
			UnityEngine.Object.Destroy(obj);
		}
		// The offer shows the rewards of the first store purchase, which the Purchaser grants.
		FirstPurchaseData.InfoFirstPurchase firstPurchase = this._dataController.firstPurchaseData.infoFirstPurchase[0];
		BouderDisplayForPack.DisplayRewards(this.bouderDisplayForPack[0], this.parent, new int[] { firstPurchase.gold, firstPurchase.stone, firstPurchase.rune, firstPurchase.sliver_key, 0, firstPurchase.item });
	}

	public void BtnRecharge()
	{
        // Hide this pop-up before opening the packs shop.
        this.isOpenMe = false;
        MenuController.instance.packController.OpenMe(ShopE.PACKS);

    }

	public override void OpenMe()
	{
		Load();
	}

	public override void CloseMe()
	{
        MenuController.instance.soundController.Play_UI_Popup();
        gameObject.SetActive(false);
	}

	public void Load()
	{
		_dataController = MenuController.instance.dataController;
		_menuController = MenuController.instance;
		DisplayAllBouderReward();
        // Small pop-in effect: start at 80% scale and tween to full size over 0.2 s.
        GetComponent<RectTransform>().localScale = Vector3.one * 0.8f;
        GetComponent<RectTransform>().DOScale(1, 0.2f);
    }

	public List<BouderDisplayForPack> bouderDisplayForPack;

	public GameObject parent;

	private DataController _dataController;

	private MenuController _menuController;

	public TextNeedTranslate nameSpecialItemText;
}
