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
		foreach (GameObject obj in this.parent.transform.Cast<Transform>().Select(delegate(Transform item)
		{
			Transform transform = item;
			return ((transform != null) ? transform.gameObject : null) ?? this.bouderDisplayForPack[1].gameObject;
		}))
		{
			UnityEngine.Object.Destroy(obj);
		}
		// The list is cleared after the destroy, so bouderDisplayForPack[1] must still hold the
		// template the null fallback above points at.
		this.bouderDisplayForPack.Clear();
		List<Pack> allItems = MenuController.instance.packController.allItems;
		Pack pack;
		if (allItems == null)
		{
			pack = null;
		}
		else
		{
			// The pack shown is the one after indexPackBuy; this throws if that index is past the
			// end of allItems.
			int num = MenuController.instance.packController.indexPackBuy + 1;
			pack = allItems[num];
		}
		Pack pack2 = pack ?? MenuController.instance.packController.allItems[MenuController.instance.packController.indexPackBuy + 1];
		for (int i = 0; i < pack2.listReward.Count; i++)
		{
			// Template index is the reward type plus one, with type 3 using template 1;
			// bouderDisplayForPack therefore needs at least as many entries as the highest type
			// plus two.
			GameObject gameObject = UnityEngine.Object.Instantiate(this.bouderDisplayForPack[(pack2.listRewardType[i] == 3 ? 0 : pack2.listRewardType[i]) + 1].gameObject, this.parent.transform);
			switch (pack2.listRewardType[i])
			{
			case 0:
			{
				// Dots become commas before parsing, so the number parses correctly only under a
				// culture that uses a comma decimal separator; the value is shown as
				// value/100000*100, e.g. "50000" shows 50.
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = (double.Parse(pack2.listReward[i].Replace(".", ",")) / 100000.0 * 100.0).ToString();
				break;
			}
			case 1:
			{
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = BigNumberController.GetNumberExchanged(double.Parse(pack2.listReward[i].Replace(".", ",")));
				break;
			}
			case 2:
			{
				this._dataController.displayImage.LoadIconMerge(-1, (ItemType)Int32.Parse(pack2.listReward[i]), gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				// The skill index is the reward id minus 5, so ids below 5 fall outside allSkills.
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = (this.nameSpecialItemText = this._dataController.ActiveSkill.allSkills[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - 5].nameSkill).GetText(true);
				break;
			}
			case 3:
			case 4:
			{
				this._dataController.displayImage.LoadIconMerge(Int32.Parse(pack2.listReward[i]), (ItemType)(pack2.listRewardType[i] - 3), gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				HeroElementalNode[] allHeroHeroElement = this._dataController.allheroController.allHeroHeroElement;
				// Hero index is the reward id minus 11 for type 3 and minus 15 for type 4; " (+)"
				// is added when the reward value equals that hero's indexEvolveMax.
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = (allHeroHeroElement[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - ((pack2.listRewardType[i] != 3) ? 15 : 11)].indexEvolveMax.Equals(Int32.Parse(pack2.listRewardValue[i])) ? (allHeroHeroElement[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - ((pack2.listRewardType[i] != 3) ? 15 : 11)].nameAnim.name + " (+)") : allHeroHeroElement[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - ((pack2.listRewardType[i] != 3) ? 15 : 11)].nameAnim.name);
				break;
			}
			case 5:
			case 6:
			case 7:
			{
				ItemController itemController = this._dataController.allheroController.allHero[pack2.HeroIdWithReward].itemController;
				// Types 5, 6 and 7 map to ItemType 0, 1 and 2.
				ItemType itemType = (ItemType)(pack2.listRewardType[i] - 5);
				int idInInitialDataFuse = itemController.GetItem(itemType).idInInitialDataFuse;
				this._dataController.displayImage.LoadIconMerge(-1, itemType, gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = new TextNeedTranslate("Evolve Level") + " +" + idInInitialDataFuse;
				break;
			}
			case 8:
			{
				// Reward 0 maps to blood code, 1 to bag boost code, and any other value to war
				// coin.
				CurrencyE currencyE = CurrencyE.DC_WAR_COIN;
				int num = Int32.Parse(pack2.listReward[i]);
				if (num != 0)
				{
					if (num == 1)
					{
						currencyE = CurrencyE.BAG_BOOST_CODE;
					}
				}
				else
				{
					currencyE = CurrencyE.DC_BLOOD_CODE;
				}
				this._dataController.displayImage.LoadIconMerge(-1, this._dataController.currency.listCurrency[(int)currencyE].type, gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = this._dataController.currency.listCurrency[(int)currencyE].name;
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				break;
			}
			case 9:
			{
				// This writes the shared currentOpenBoxId as a side effect of only displaying the
				// preview.
				this._dataController.OpenBoxController.currentOpenBoxId = Int32.Parse(pack2.listReward[i]);
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = new TextNeedTranslate(this._dataController.OpenBoxController.listOpenBoxDatas[this._dataController.OpenBoxController.currentOpenBoxId].nameOpenBox);
				this._dataController.displayImage.LoadImage(this._dataController.OpenBoxController.listOpenBoxDatas[this._dataController.OpenBoxController.currentOpenBoxId].icon, gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				break;
			}
			case 10:
			{
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = BigNumberController.GetNumberExchanged(double.Parse(pack2.listReward[i].Replace(".", ",")));
				break;
			}
			case 11:
			case 12:
			case 13:
			case 14:
			{
				this._dataController.displayImage.LoadIconSkill(Int32.Parse(pack2.listReward[i]), gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = (this.nameSpecialItemText = this._dataController.ActiveSkill.allSkills[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - 5].nameSkill).GetText(true);
				break;
			}
			case 15:
			{
				this._dataController.displayImage.LoadIconMerge(-1, (ItemType)Int32.Parse(pack2.listReward[i]), gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				gameObject.GetComponentInChildren<RewardDisplay>().TextIcon.text = (this.nameSpecialItemText = this._dataController.ActiveSkill.allSkills[Int32.Parse(pack2.listReward[i].Replace(".", ",")) - 5].nameSkill).GetText(true);
				break;
			}
			case 16:
			{
				this._dataController.displayImage.LoadIconMerge(Int32.Parse(pack2.listReward[i]), (ItemType)(pack2.listRewardType[i] - 3), gameObject.GetComponentInChildren<RewardDisplay>().upgradeBouderFuse.transform.GetChild(0).GetComponent<Image>());
				gameObject.GetComponentInChildren<RewardDisplay>().amountText.text = "X" + pack2.listRewardValue[i];
				break;
			}
			}
			// Re-register the new tile, since the list was cleared before the loop.
			this.bouderDisplayForPack.Add(gameObject.GetComponentInChildren<BouderDisplayForPack>());
		}
	}

	public void BtnRecharge()
	{
        // Hide this pop-up before opening the packs shop.
        Main.m_firstPurchasePopUp1.active = false;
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
