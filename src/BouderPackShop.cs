using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BouderPackShop : MonoBehaviour
{
	/// <summary>
	/// Every slot is cleared first; each reward kind with a positive amount then takes the first
	/// free slot in order gem, gold, event points, so slots stay packed with no gaps.
	/// </summary>
	public void Display()
	{
		this.priceText.text = this.myTab.dataPackShop[this.index].priceIOS;
		for (int i = 0; i < this.iconRewards.Length; i++)
		{
			this.iconRewards[i].enabled = false;
		}
		for (int j = 0; j < this.dailyRewards.Length; j++)
		{
			this.dailyRewards[j].enabled = false;
		}
		for (int k = 0; k < this.totalRewards.Length; k++)
		{
			this.totalRewards[k].enabled = false;
		}
		for (int l = 0; l < this.numberRewardTexts.Length; l++)
		{
			this.numberRewardTexts[l].text = string.Empty;
		}
		for (int m = 0; m < this.dailyRewardTexts.Length; m++)
		{
			this.dailyRewardTexts[m].text = string.Empty;
		}
		for (int n = 0; n < this.totalRewardTexts.Length; n++)
		{
			this.totalRewardTexts[n].text = string.Empty;
		}
		this.nameBundleText.myKeyString = this.myTab.dataPackShop[this.index].nameBundle;
		this.nameBundleText.TranslateMe(0);
		// Sprite index 0, 1 and 2 of the bouder icon arrays stand for gem, gold and event points;
		// the gold amount is compared as a double.
		if (this.myTab.dataPackShop[this.index].gemReward > 0)
		{
			for (int num = 0; num < this.iconRewards.Length; num++)
			{
				if (!this.iconRewards[num].enabled)
				{
					this.iconRewards[num].enabled = true;
					this.iconRewards[num].sprite = this.bouderIconRewards[0].sprite;
					this.numberRewardTexts[num].text = this.myTab.dataPackShop[this.index].gemReward.ConvertCurrency();
					break;
				}
			}
			for (int num2 = 0; num2 < this.dailyRewards.Length; num2++)
			{
				if (!this.dailyRewards[num2].enabled)
				{
					this.dailyRewards[num2].enabled = true;
					this.dailyRewards[num2].sprite = this.bouderIconDailyRewards[0].sprite;
					this.dailyRewardTexts[num2].text = this.myTab.dataPackShop[this.index].gemRewardInDayEachDay.ConvertCurrency();
					break;
				}
			}
			for (int num3 = 0; num3 < this.totalRewards.Length; num3++)
			{
				if (!this.totalRewards[num3].enabled)
				{
					this.totalRewards[num3].enabled = true;
					this.totalRewards[num3].sprite = this.bouderIconTotalRewards[0].sprite;
					this.totalRewardTexts[num3].text = this.myTab.dataPackShop[this.index].gemRewardInTotalDay.ConvertCurrency();
					break;
				}
			}
		}
		if (this.myTab.dataPackShop[this.index].goldReward > 0.0)
		{
			for (int num4 = 0; num4 < this.iconRewards.Length; num4++)
			{
				if (!this.iconRewards[num4].enabled)
				{
					this.iconRewards[num4].enabled = true;
					this.iconRewards[num4].sprite = this.bouderIconRewards[1].sprite;
					this.numberRewardTexts[num4].text = this.myTab.dataPackShop[this.index].goldReward.ConvertCurrency();
					break;
				}
			}
			for (int num5 = 0; num5 < this.dailyRewards.Length; num5++)
			{
				if (!this.dailyRewards[num5].enabled)
				{
					this.dailyRewards[num5].enabled = true;
					this.dailyRewards[num5].sprite = this.bouderIconDailyRewards[1].sprite;
					this.dailyRewardTexts[num5].text = this.myTab.dataPackShop[this.index].goldRewardInDayEachDay.ConvertCurrency();
					break;
				}
			}
			for (int num6 = 0; num6 < this.totalRewards.Length; num6++)
			{
				if (!this.totalRewards[num6].enabled)
				{
					this.totalRewards[num6].enabled = true;
					this.totalRewards[num6].sprite = this.bouderIconTotalRewards[1].sprite;
					this.totalRewardTexts[num6].text = this.myTab.dataPackShop[this.index].goldRewardInTotalDay.ConvertCurrency();
					break;
				}
			}
		}
		if (this.myTab.dataPackShop[this.index].eventPointReward > 0)
		{
			for (int num7 = 0; num7 < this.iconRewards.Length; num7++)
			{
				if (!this.iconRewards[num7].enabled)
				{
					this.iconRewards[num7].enabled = true;
					this.iconRewards[num7].sprite = this.bouderIconRewards[2].sprite;
					this.numberRewardTexts[num7].text = this.myTab.dataPackShop[this.index].eventPointReward.ConvertCurrency();
					break;
				}
			}
			for (int num8 = 0; num8 < this.dailyRewards.Length; num8++)
			{
				if (!this.dailyRewards[num8].enabled)
				{
					this.dailyRewards[num8].enabled = true;
					this.dailyRewards[num8].sprite = this.bouderIconDailyRewards[2].sprite;
					this.dailyRewardTexts[num8].text = this.myTab.dataPackShop[this.index].eventPointRewardEachDay.ConvertCurrency();
					break;
				}
			}
			for (int num9 = 0; num9 < this.totalRewards.Length; num9++)
			{
				if (!this.totalRewards[num9].enabled)
				{
					this.totalRewards[num9].enabled = true;
					this.totalRewards[num9].sprite = this.bouderIconTotalRewards[2].sprite;
					this.totalRewardTexts[num9].text = this.myTab.dataPackShop[this.index].eventPointRewardInTotalDay.ConvertCurrency();
					break;
				}
			}
		}
		// DateTime.MinValue in the tracker means the daily pack was never bought, so the days-left
		// label is blank.
		if (ShopPanel.GetInstance().dailyPackTracker[this.index] == DateTime.MinValue)
		{
			this.leftdayText.myKeyString = string.Empty;
			this.leftdayText.TranslateMe(0);
		}
		else
		{
			this.leftdayText.myKeyString = LanguageManager.GetInstance().getIngame("dayleft", this.myTab.dataPackShop[this.index].totalNumDayZone, 0, 0, false);
			this.leftdayText.TranslateMe(0);
		}
		// Without an active daily reward pack only the buy button shows; otherwise it is replaced
		// by the countdown and bonus.
		if (!ShopPanel.GetInstance().IsActiveDailyRewardPack(this.index))
		{
			this.btnBuy.SetActive(true);
			this.bouderTimeCountDown.SetActive(false);
			this.bouderBonus.SetActive(false);
			return;
		}
		this.btnBuy.SetActive(false);
		this.bouderTimeCountDown.SetActive(true);
		this.timeCountDownText.gameObject.SetActive(true);
		this.DisplayCountDownText();
		this.DisplayBonus();
	}

	public void DisplayCountDownText()
	{
		int num = ShopPanel.GetInstance().GetDailyRewardPackTimeLeft(this.index);
		string empty = string.Empty;
		string empty2 = "0";
		// Seconds become hours and minutes. Minutes are only computed at 3660 or more, so 3600 to
		// 3659 shows 1h 0m; 7325 shows 2h 2m and 1500 shows 0h 25m.
		if (num >= 3600)
		{
			empty = (num / 3600).ToString();
			if (num >= 3660)
			{
				num %= 3600;
				empty2 = (num / 60).ToString();
			}
		}
		else
		{
			empty = "0";
			empty2 = (num / 60).ToString();
		}
		this.timeCountDownText.myKeyString = LanguageManager.GetInstance().getIngame("hourminuteleft", int.Parse(empty), int.Parse(empty2), 0, false);
		this.timeCountDownText.TranslateMe(0);
	}

	public void DisplayBonus()
	{
		// A zero in isFirstBoughtPack, or a pack whose originalPackageProductID equals the app's
		// package id, shows the bonus badge.
		if (ShopPanel.GetInstance().isFirstBoughtPack[this.index] == 0)
		{
			this.bouderBonus.SetActive(true);
		}
		else if (this.myTab.dataPackShop[this.index].originalPackageProductID.Equals(DatabaseLion.AppPackageProductID))
		{
			this.bouderBonus.SetActive(true);
		}
		else
		{
			this.bouderBonus.SetActive(false);
		}
		int gemReward = this.myTab.dataPackShop[this.index].gemReward;
		if (gemReward > 0)
		{
			this.DisplayCountBuy(this.myTab.dataPackShop[this.index].originalPackageProductID);
			ItemForShopPack itemForShopPack = this.myTab.dataPackShop[this.index];
			// Bonus amount is the gem reward times Bonus, truncated to int: 500 gems at 1.5 shows
			// "x750".
			this.salePriceText.text = "x" + ((int)((float)gemReward * itemForShopPack.Bonus)).ConvertCurrency();
		}
	}

	public void DisplayCountBuy(string text)
	{
		int num;
		if (ShopPanel.GetInstance().countBuyPackShop.TryGetValue(text, out num))
		{
			// With a limit of one purchase the short count text is used; otherwise it reads count
			// out of maximumTurn. In both cases buying stops once the count reaches maximumTurn.
			if (this.myTab.dataPackShop[this.index].maximumTurn == 1)
			{
				this.countBuyText.text = LanguageManager.GetInstance().getIngame("countBuyPack", num.ToString(), 0, 0, false);
				if (num >= this.myTab.dataPackShop[this.index].maximumTurn)
				{
					this.btnBuy.GetComponent<Button>().interactable = false;
				}
				else
				{
					this.btnBuy.GetComponent<Button>().interactable = true;
				}
			}
			else
			{
				this.countBuyText.text = LanguageManager.GetInstance().getIngame("countValueBuyPack", num.ToString(), this.myTab.dataPackShop[this.index].maximumTurn, 0, false);
				if (num >= this.myTab.dataPackShop[this.index].maximumTurn)
				{
					this.btnBuy.GetComponent<Button>().interactable = false;
				}
				else
				{
					this.btnBuy.GetComponent<Button>().interactable = true;
				}
			}
		}
		else
		{
			this.countBuyText.text = LanguageManager.GetInstance().getIngame("countBuyPack", "0", 0, 0, false);
			// A pack not yet counted is registered with zero so later lookups find it.
			ShopPanel.GetInstance().countBuyPackShop.Add(text, 0);
			this.btnBuy.GetComponent<Button>().interactable = true;
		}
	}

	public void BtnBuy()
	{
		// Buying a daily reward pack stamps it with the local time, which makes it active for the
		// countdown.
		if (this.myTab.dataPackShop[this.index].typePack == TypePack.DailyReward)
		{
			ShopPanel.GetInstance().dailyPackTracker[this.index] = DateTime.Now;
		}
		switch (this.myTab.dataPackShop[this.index].typeShopTimePack)
		{
		case TypeShopTimePack.DayTime:
			// DayTime packs are closed for dayTime days from the server login time.
			ShopPanel.GetInstance().shopbanTimeTracker[this.index] = GameServer.Instance.DayAndNightLoginTime + new TimeSpan(this.myTab.dataPackShop[this.index].dayTime, 0, 0, 0);
			break;
		case TypeShopTimePack.DateTime:
		{
			DateTime gameServerLoginTime = GameServer.Instance.DayAndNightLoginTime;
			// For DateTime packs the close time is actionDateTime plus dayTime days while that
			// window is still open at login; if the login is before actionDateTime or after the
			// window ends, it is login plus dayTime days.
			if (gameServerLoginTime.Ticks > this.myTab.dataPackShop[this.index].actionDateTime.Ticks)
			{
				if (this.myTab.dataPackShop[this.index].actionDateTime.Add(new TimeSpan(this.myTab.dataPackShop[this.index].dayTime, 0, 0, 0)).Ticks < gameServerLoginTime.Ticks)
				{
					ShopPanel.GetInstance().shopbanTimeTracker[this.index] = gameServerLoginTime + new TimeSpan(this.myTab.dataPackShop[this.index].dayTime, 0, 0, 0);
				}
				else
				{
					ShopPanel.GetInstance().shopbanTimeTracker[this.index] = this.myTab.dataPackShop[this.index].actionDateTime.Add(new TimeSpan(this.myTab.dataPackShop[this.index].dayTime, 0, 0, 0));
				}
			}
			else
			{
				ShopPanel.GetInstance().shopbanTimeTracker[this.index] = gameServerLoginTime + new TimeSpan(this.myTab.dataPackShop[this.index].dayTime, 0, 0, 0);
			}
			break;
		}
		}
		// Display runs after the trackers change so the buy and countdown state matches the
		// purchase.
		this.Display();
		string packageProductID = this.myTab.dataPackShop[this.index].packageProductID;
		if (packageProductID != null)
		{
			// Only this product id grants an item at once; every other product just redisplays and
			// reloads.
			if (packageProductID == "pack_image_nl_item2")
			{
				GameServer.Instance.LogEventGemPurchase(2600, "shop_ads_pack1_get_free", 12347, "2600gem");
				ResourceManager.Instance.TotalItemsMine++;
				ResourceManager.Instance.myItem.item = 25700;
				ResourceManager.Instance.myItem.aura += (sbyte)(ResourceManager.Instance.myItem.tier * 5);
				ResourceManager.Instance.continueOpenItem = false;
				ResourceManager.Instance.isDisplayRarity = false;
				// myItem is added to the inventory once; a pending mail chest adds the same object
				// a second time and is then cleared.
				ResourceManager.Instance.myItem.specie = ResourceManager.Instance.raceTypeCurrent;
				ResourceManager.Instance.myInventory.Add(ResourceManager.Instance.myItem);
				if (MailPanel.GetInstance().mailChest != null)
				{
					ResourceManager.Instance.continueOpenItem = true;
					ResourceManager.Instance.isDisplayRarity = MailPanel.GetInstance().mailChest.isRarity;
					ResourceManager.Instance.myItem.specie = ResourceManager.Instance.raceTypeCurrent;
					ResourceManager.Instance.myInventory.Add(ResourceManager.Instance.myItem);
					MailPanel.GetInstance().mailChest = null;
				}
				// The reward lists are cleared and refilled in parallel, one entry each, so their
				// indexes stay aligned.
				ResourceManager.Instance.heroEvent.Clear();
				ResourceManager.Instance.heroEvent.Add(ResourceManager.Instance.heroNameUserName(ResourceManager.Instance.myItem.item));
				ResourceManager.Instance.items.Clear();
				ResourceManager.Instance.typeOpens.Clear();
				ResourceManager.Instance.haveItem.Clear();
				ResourceManager.Instance.isSellChest.Clear();
				ResourceManager.Instance.items.Add(ResourceManager.Instance.myItem.item);
				ResourceManager.Instance.typeOpens.Add(TypeOpen.Apparel);
				ResourceManager.Instance.haveItem.Add(false);
				ResourceManager.Instance.isSellChest.Add(false);
				// An item id seen for the first time is flagged new and remembered in
				// openContinueItem.
				if (ResourceManager.Instance.openContinueItem.Contains(ResourceManager.Instance.myItem.item))
				{
					ResourceManager.Instance.isNewHero.Add(false);
				}
				else
				{
					ResourceManager.Instance.isNewHero.Add(true);
					ResourceManager.Instance.openContinueItem.Add(ResourceManager.Instance.myItem.item);
				}
				ResourceManager.Instance.numItemFromMail += ResourceManager.Instance.items.Count;
				DatabaseLion.GetInstance().Create(true, false);
				GameObject gameObject = UICreater.CreateObjectInList(this.myTab.openItem, Vector3.zero, true, 1.25f, true, null, false, true);
				PackagePanel.GetInstance().InItemOpen(gameObject);
			}
		}
		// Reload and saves run 0.2 s later through Invoke, which finds Load by name; renaming Load
		// breaks it silently.
		base.Invoke("Load", 0.2f);
	}

	public void Load()
	{
		ShopPanel.GetInstance().LoadDailyQuestShopPack();
		ShopPanel.GetInstance().LoadCountBuyPackShop();
		MailPanel.GetInstance().LoadChest();
		ResourceManager.Instance.SaveInventory();
		ResourceManager.Instance.SavePrefabs_HeroEvent();
		ResourceManager.Instance.SavePrefabs_Reward();
		DatabaseLion.GetInstance().Create(true, false);
	}

	public TabShopManager myTab;

	public int index;

	public Text priceText;

	public Text numberRewardText;

	public Text bonusText;

	public Text countBuyText;

	public Image[] iconRewards;

	public Image[] dailyRewards;

	public Image[] totalRewards;

	public Image[] bouderIconRewards;

	public Image[] bouderIconDailyRewards;

	public Image[] bouderIconTotalRewards;

	public Text[] numberRewardTexts;

	public Text[] dailyRewardTexts;

	public Text[] totalRewardTexts;

	public GameObject btnBuy;

	public GameObject bouderTimeCountDown;

	public GameObject bouderBonus;

	public TextMeshProUGUI salePriceText;

	public TextNeedTranslate nameBundleText;

	public TextNeedTranslate leftdayText;

	public TextNeedTranslate timeCountDownText;
}
