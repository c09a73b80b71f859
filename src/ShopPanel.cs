using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ShopPanel : PropertiesForPanel
{
	public override void SetUpBegin()
	{
		_purchaser = CompleteProject.Purchaser.instance;
		dailyPackTracker = _dataController.saveShop.infoShop.Select(info => info.timeBuy).ToArray();
	}

	public static ShopPanel GetInstance()
	{
		return MenuController.instance.shopPanel;
	}

	public void OpenMe()
	{
		// Every open starts on the first tab, whichever tab was in use before.
		ChangeTab(0);
		SoundController.instance.PlaySoundBtn(36);
		isOpenMe = true;
		// Clearing the UI selection stops a button from staying highlighted.
		EventSystem.current.SetSelectedGameObject(null);
	}

	/// <summary>
	/// Opens the shop on the tab of that kind of pack.
	/// </summary>
	public void OpenMe(ShopE tab)
	{
		OpenMe();
		ChangeTab((int)tab);
	}

	public void CloseMe()
	{
		SoundController.instance.PlaySoundBtn(37);
		isOpenMe = false;
		// The right panel is hidden on close, so it is not showing when the shop next opens.
		panelRight.SetActive(false);
		EventSystem.current.SetSelectedGameObject(null);
	}

	public void ChangeTab(int index)
	{
		currentTab = index;
		for (int i = 0; i < tabs.Length; i++)
		{
			highLight[i].SetActive(i == index);
			unHilight[i].SetActive(i != index);
			if (i != index)
			{
				tabs[i].CloseMe();
			}
		}
		Load();
	}

	/// <summary>
	/// Grants the daily rewards that came due, reloads the buy counts and shows the current tab.
	/// </summary>
	public void Load()
	{
		LoadDailyRewardPacks();
		LoadCountBuyPackShop();
		tabs[currentTab].OpenMe();
	}

	/// <summary>
	/// Index in SaveShop.infoShop of the pack at index in shop tab tab (ShopData rows flattened).
	/// </summary>
	public int IndexPack(int tab, int index)
	{
		for (int i = 0; i < tab; i++)
		{
			index += _dataController.shopData.dataShop[i].Name.Length;
		}
		return index;
	}

	/// <summary>
	/// Lists every pack (allItems). A daily pack runs DAYDAILYPACK days from its purchase
	/// (dailyPackTracker, kept in SaveShop), one daily reward each day including the first; every
	/// reward that came due and was not granted yet is granted now.
	/// </summary>
	public void LoadDailyRewardPacks()
	{
		allItems = new List<ItemForShopPack>();
		for (int tab = 0; tab < _dataController.shopData.dataShop.Count; tab++)
		{
			for (int i = 0; i < _dataController.shopData.dataShop[tab].Name.Length; i++)
			{
				int index = allItems.Count;
				ItemForShopPack pack = new ItemForShopPack(_dataController.shopData.dataShop[tab], i);
				allItems.Add(pack);
				SaveShop.InfoShop info = _dataController.saveShop.infoShop[index];
				if (info.timeBuy != dailyPackTracker[index])
				{
					info.timeBuy = dailyPackTracker[index];
					info.dayReceived = 0;
				}
				if (info.timeBuy == DateTime.MinValue)
				{
					continue;
				}
				pack.totalNumDayZone = GetDailyRewardPackDayLeft(index);
				int day = Math.Min(DAYDAILYPACK, (int)(DateTime.Now - info.timeBuy).TotalDays + 1);
				if (day > info.dayReceived)
				{
					_dataController.AddReward(nameTypeItems[pack.typeItems], indexTypeItems[pack.typeItems], pack.dailyValue * (day - info.dayReceived));
					info.dayReceived = day;
				}
			}
		}
		_dataController.SaveData(DataParam.SAVESHOP);
	}

	/// <summary>
	/// Buy counts by pack id (originalPackageProductID), from SaveShop; isFirstBoughtPack is 0 for a
	/// pack bought at most once, whose purchase had the first-buy Bonus.
	/// </summary>
	public void LoadCountBuyPackShop()
	{
		countBuyPackShop = new Dictionary<string, int>();
		isFirstBoughtPack = new int[allItems.Count];
		for (int i = 0; i < allItems.Count; i++)
		{
			countBuyPackShop[allItems[i].originalPackageProductID] = _dataController.saveShop.infoShop[i].countBuy;
			isFirstBoughtPack[i] = _dataController.saveShop.infoShop[i].countBuy > 1 ? 1 : 0;
		}
	}

	public bool IsActiveDailyRewardPack(int indexPack)
	{
		return DateTime.Now < dailyPackTracker[indexPack].AddDays(DAYDAILYPACK);
	}

	/// <summary>
	/// Seconds until the next daily reward of a daily pack.
	/// </summary>
	public int GetDailyRewardPackTimeLeft(int indexPack)
	{
		return 86400 - (int)((DateTime.Now - dailyPackTracker[indexPack]).TotalSeconds % 86400);
	}

	public int GetDailyRewardPackDayLeft(int indexPack)
	{
		return Math.Max(0, DAYDAILYPACK - (int)(DateTime.Now - dailyPackTracker[indexPack]).TotalDays);
	}

	/// <summary>
	/// ShopData.Type_items: the reward by DataController.AddReward's name and indexInData (0 gold,
	/// 1 diamond, 2 silver key, 3 gold key).
	/// </summary>
	public static readonly string[] nameTypeItems = { "gold", "diamond", "key", "key" };

	public static readonly int[] indexTypeItems = { 0, 0, 0, 1 };

	public const int DAYDAILYPACK = 30;

	public Dictionary<string, int> countBuyPackShop;

	[HideInInspector]
	public int[] isFirstBoughtPack;

	/// <summary>
	/// Every pack of the shop, in SaveShop.infoShop's order, and when each daily pack was bought
	/// (DateTime.MinValue: never).
	/// </summary>
	[HideInInspector]
	public List<ItemForShopPack> allItems;

	[HideInInspector]
	public DateTime[] dailyPackTracker;

	public PopUpMonthlyPack popUpMonthlyPack;

	[HideInInspector]
	public CompleteProject.Purchaser _purchaser;

	public TabShopManager[] tabs;

	public GameObject[] highLight;

	public GameObject[] unHilight;

	public int currentTab;

	public ScrollRect[] sc;

	public GameObject panelRight;

	private SaveItem itemChosenOfInventory;

	private int currentTabOfInventory;
}

/// <summary>
/// The shop's tabs by kind (ShopData rows): gold packs, diamond packs (the store's).
/// </summary>
public enum ShopE
{
	GOLD,
	PACKS
}
