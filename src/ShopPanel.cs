using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ShopPanel : PropertiesForPanel
{
	public override void SetUpBegin()
	{
		_purchaser = CompleteProject.Purchaser.instance;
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
		LoadDailyQuestShopPack();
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
	/// A daily pack runs DAYDAILYPACK days from its purchase, one daily reward each day including
	/// the first; every reward that came due and was not granted yet is granted now.
	/// </summary>
	public void LoadDailyQuestShopPack()
	{
		for (int tab = 0; tab < _dataController.shopData.dataShop.Count; tab++)
		{
			ShopData.DataShopReadJson data = _dataController.shopData.dataShop[tab];
			for (int i = 0; i < data.Name.Length; i++)
			{
				SaveShop.InfoShop info = _dataController.saveShop.infoShop[IndexPack(tab, i)];
				if (info.timeBuy == DateTime.MinValue)
				{
					continue;
				}
				int day = Math.Min(DAYDAILYPACK, (int)(DateTime.Now - info.timeBuy).TotalDays + 1);
				if (day > info.dayReceived)
				{
					_dataController.AddReward(nameTypeItems[data.Type_items[i]], indexTypeItems[data.Type_items[i]], data.Daily_value[i] * (day - info.dayReceived));
					info.dayReceived = day;
				}
			}
		}
		_dataController.SaveData(DataParam.SAVESHOP);
	}

	/// <summary>
	/// Buy counts by pack name, from SaveShop.
	/// </summary>
	public void LoadCountBuyPackShop()
	{
		countBuyPackShop = new Dictionary<string, int>();
		for (int tab = 0; tab < _dataController.shopData.dataShop.Count; tab++)
		{
			for (int i = 0; i < _dataController.shopData.dataShop[tab].Name.Length; i++)
			{
				countBuyPackShop[_dataController.shopData.dataShop[tab].Name[i]] = _dataController.saveShop.infoShop[IndexPack(tab, i)].countBuy;
			}
		}
	}

	public bool IsActiveDailyRewardPack(int indexPack)
	{
		return DateTime.Now < _dataController.saveShop.infoShop[indexPack].timeBuy.AddDays(DAYDAILYPACK);
	}

	/// <summary>
	/// Seconds until the next daily reward of a daily pack.
	/// </summary>
	public int GetDailyRewardPackTimeLeft(int indexPack)
	{
		return 86400 - (int)((DateTime.Now - _dataController.saveShop.infoShop[indexPack].timeBuy).TotalSeconds % 86400);
	}

	public int GetDailyRewardPackDayLeft(int indexPack)
	{
		return Math.Max(0, DAYDAILYPACK - (int)(DateTime.Now - _dataController.saveShop.infoShop[indexPack].timeBuy).TotalDays);
	}

	/// <summary>
	/// ShopData.Type_items: the reward by DataController.AddReward's name and indexInData (0 gold,
	/// 1 diamond, 2 silver key, 3 gold key).
	/// </summary>
	public static readonly string[] nameTypeItems = { "gold", "diamond", "key", "key" };

	public static readonly int[] indexTypeItems = { 0, 0, 0, 1 };

	public const int DAYDAILYPACK = 30;

	public Dictionary<string, int> countBuyPackShop;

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
