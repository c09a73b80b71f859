/*
 * Draws one shop pack tile from myTab.dataPackShop[index]. Display clears every reward slot, then
 * fills gem, gold and event points in that order, each into the first free slot of the reward,
 * daily and total rows. It ends with either the buy button or, for an active daily pack, the
 * countdown and bonus. DisplayCountBuy keeps ShopPanel's shared countBuyPackShop and the buy
 * button in step. BtnBuy either hands a store product to the purchaser or spends diamonds and
 * grants the reward, then redraws and reloads 0.2 s later.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BouderPackShop : MonoBehaviour
{
	public void Display()
	{
		// The price text is always the pack's priceIOS string, whatever the platform.
		this.priceText.text = this.myTab.dataPackShop[this.index].priceIOS;
		// Every slot is disabled first because the fill loops below treat a disabled Image as
		// free; without this reset a redraw would keep slots used by the previous draw.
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
		if (this.myTab.dataPackShop[this.index].gemReward > 0)
		{
			// Takes the first disabled icon. A pack with gold and event points but no gems shows
			// gold in slot 0 and event points in slot 1.
			for (int num = 0; num < this.iconRewards.Length; num++)
			{
				if (!this.iconRewards[num].enabled)
				{
					this.iconRewards[num].enabled = true;
					// Index 0, 1 and 2 of bouderIconRewards give the gem, gold and event point
					// sprites; the daily and total sprite arrays use the same order.
					this.iconRewards[num].sprite = this.bouderIconRewards[0].sprite;
					// numberRewardTexts is indexed with the icon's index, so it needs at least as
					// many entries as the icons that get filled.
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
		// Unlike gemReward, goldReward is compared with 0.0, so it is a floating-point value.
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
		// DateTime.MinValue in dailyPackTracker marks a pack whose daily rewards never started;
		// its days-left label is then blank, otherwise it shows totalNumDayZone.
		if (ShopPanel.GetInstance().dailyPackTracker[this.index] == DateTime.MinValue)
		{
			this.leftdayText.myKeyString = string.Empty;
			this.leftdayText.TranslateMe(0);
		}
		else
		{
			this.leftdayText.myKeyString = Language.GetInstance().getIngame("dayleft", this.myTab.dataPackShop[this.index].totalNumDayZone, 0, 0, false);
			this.leftdayText.TranslateMe(0);
		}
		// A pack without active daily rewards shows only the buy button and returns here; an
		// active one hides the button and shows its countdown and bonus.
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
		// Example: 5430 s gives hours 1, then 5430 % 3600 = 1830 and minutes 30. Below one hour,
		// 1830 s gives hours 0 and minutes 30. From 3600 to 3659 s, minutes stay "0".
		int secondsLeft = ShopPanel.GetInstance().GetDailyRewardPackTimeLeft(this.index);
		string hours = string.Empty;
		string minutes = "0";
		if (secondsLeft >= 3600)
		{
			hours = (secondsLeft / 3600).ToString();
			if (secondsLeft >= 3660)
			{
				secondsLeft %= 3600;
				minutes = (secondsLeft / 60).ToString();
			}
		}
		else
		{
			hours = "0";
			minutes = (secondsLeft / 60).ToString();
		}
		// Hours and minutes are built as strings and parsed back to int for the format call.
		this.timeCountDownText.myKeyString = Language.GetInstance().getIngame("hourminuteleft", int.Parse(hours), int.Parse(minutes), 0, false);
		this.timeCountDownText.TranslateMe(0);
	}

	public void DisplayBonus()
	{
		// The bonus badge shows for a pack whose isFirstBoughtPack entry is 0, or whose
		// originalPackageProductID equals the app's own identifier.
		if (ShopPanel.GetInstance().isFirstBoughtPack[this.index] == 0)
		{
			this.bouderBonus.SetActive(true);
		}
		else if (this.myTab.dataPackShop[this.index].originalPackageProductID.Equals(Application.identifier))
		{
			this.bouderBonus.SetActive(true);
		}
		else
		{
			this.bouderBonus.SetActive(false);
		}
		// The bonus price appears only for gem packs: gemReward 1000 with Bonus 1.5 shows x1500,
		// the float product cut down to int before formatting.
		int gemReward = this.myTab.dataPackShop[this.index].gemReward;
		if (gemReward > 0)
		{
			this.DisplayCountBuy(this.myTab.dataPackShop[this.index].originalPackageProductID);
			ItemForShopPack itemForShopPack = this.myTab.dataPackShop[this.index];
			this.salePriceText.text = "x" + ((int)((float)gemReward * itemForShopPack.Bonus)).ConvertCurrency();
		}
	}

	public void DisplayCountBuy(string text)
	{
		int num;
		// The count is looked up by product id, not by index, so packs that share an id share a
		// count.
		if (ShopPanel.GetInstance().countBuyPackShop.TryGetValue(text, out num))
		{
			// A maximumTurn of 1 uses the count-only text, and any other limit shows the count
			// against the maximum. In both cases the button locks once the count reaches
			// maximumTurn.
			if (this.myTab.dataPackShop[this.index].maximumTurn == 1)
			{
				this.countBuyText.text = Language.GetInstance().getIngame("countBuyPack", num.ToString(), 0, 0, false);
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
				this.countBuyText.text = Language.GetInstance().getIngame("countValueBuyPack", num.ToString(), this.myTab.dataPackShop[this.index].maximumTurn, 0, false);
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
			this.countBuyText.text = Language.GetInstance().getIngame("countBuyPack", "0", 0, 0, false);
			// An id not yet in the shop's dictionary is added with count 0, so later calls take
			// the TryGetValue branch; Add cannot meet a duplicate here because the lookup just
			// failed.
			ShopPanel.GetInstance().countBuyPackShop.Add(text, 0);
			this.btnBuy.GetComponent<Button>().interactable = true;
		}
	}

	public void BtnBuy()
	{
		string packageProductID = this.myTab.dataPackShop[this.index].packageProductID;
		// A pack with a store product id is bought with real money through the Purchaser, which
		// grants it; the others cost their price in diamonds and are granted here.
		if (packageProductID != null)
		{
			ShopPanel.GetInstance()._purchaser.BuyProductID(packageProductID);
			return;
		}
		ItemForShopPack pack = this.myTab.dataPackShop[this.index];
		// When SpendDiamond returns false, nothing is granted or recorded and the warning opens.
		if (!DataController.instance.SpendDiamond(pack.price))
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHDIAMOND);
			return;
		}
		SaveShop.InfoShop info = DataController.instance.saveShop.infoShop[this.index];
		// The first purchase of a pack with a Bonus gets its reward times Bonus.
		int value = info.isFirstTime && pack.Bonus > 0f ? (int)(pack.value * pack.Bonus) : pack.value;
		// The reward type is looked up by pack.typeItems in ShopPanel's name and index tables.
		// Example: value 100 with Bonus 2 grants 200 on the first purchase and 100 afterwards; a
		// Bonus of 0 always grants the plain value.
		DataController.instance.AddReward(ShopPanel.nameTypeItems[pack.typeItems], ShopPanel.indexTypeItems[pack.typeItems], value);
		// The flags are set only after the reward is granted, so the first-purchase multiplier
		// applies once.
		info.isFirstTime = false;
		info.bought = true;
		info.countBuy++;
		if (this.myTab.dataPackShop[this.index].typePack == TypePack.DailyReward)
		{
			// Recording the start time makes Display stop seeing DateTime.MinValue, so the
			// days-left text appears.
			ShopPanel.GetInstance().dailyPackTracker[this.index] = DateTime.Now;
			// Its detail shows what it gives now, each day and in all.
			ShopPanel.GetInstance().popUpMonthlyPack.OpenMe(pack.index, this.myTab.index, 3, new int[] { value, pack.dailyValue, pack.dailyValue * ShopPanel.DAYDAILYPACK });
		}
		this.Display();
		// Load is invoked by name after 0.2 s, so it must keep that name and stay on this
		// component.
		base.Invoke("Load", 0.2f);
	}

	/// <summary>
	/// Starts the daily rewards of a pack just bought (its first one at once), saves the shop and
	/// shows the tab again with its buy counts.
	/// </summary>
	public void Load()
	{
		ShopPanel.GetInstance().LoadDailyRewardPacks();
		ShopPanel.GetInstance().LoadCountBuyPackShop();
		this.myTab.Load();
	}

	public TabShopManager myTab;

	/// <summary>
	/// Position of this pack in myTab.dataPackShop and in ShopPanel's per-pack dailyPackTracker and
	/// isFirstBoughtPack.
	/// </summary>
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
