/*
 * Runs the two-chest screen, with index 0 for silver and 1 for gold throughout, over the saved
 * chest state, the chest table and the inventory. Every way to open a chest (free turn, video,
 * diamonds or keys) is checked or paid for first and then calls OpenChest. OpenChest rolls a
 * colour for each chest against six rates cached at setup and adds a random item of that colour.
 * Each chest's free turn is kept as an endTime in the save. It is recomputed from the clock on
 * setup and on opening, and counted down every frame in Update.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ChestPanel : PropertiesForPanel
{
	public SkeletonGraphic chest1;

	public SkeletonGraphic chest2;

	/// <summary>
	/// Rewards of the latest opening only; OpenChest clears it before rolling.
	/// </summary>
	public List<ListItemRewardInfo> lstItemRewardChest;

	/// <summary>
	/// One shadow per tab, indexed like currentChest; every tab but the chosen one is shaded.
	/// </summary>
	public GameObject[] shadowBtn;

	/// <summary>
	/// One badge per chest, indexed like the save's infoChest list, shown while that chest's free
	/// turn is there.
	/// </summary>
	public GameObject[] warningObj;

	public GameObject btnSilverFree;

	public GameObject btnSilverDiamond;

	public GameObject btnSilverKey;

	public GameObject btnSilverKey10;

	public GameObject btnSilverDiamond10;

	public GameObject btnGoldFree;

	public GameObject btnGoldDiamond;

	public GameObject btnGoldKey;

	public GameObject btnGoldKey10;

	public GameObject btnGoldDiamond10;

	public GameObject nextDaySilver;

	public GameObject nextDayGold;

	public Text timeSilverChestText;

	public Text timeGoldChestText;

	public TextNeedTranslate nameSilverChestText;

	public TextNeedTranslate nameGoldChestText;

	public Text diamondSilver1Text;

	public Text diamondSilver10Text;

	public Text diamondGold1Text;

	public Text diamondGold10Text;

	public Text totalSilverKeyText;

	public Text totalGoldKeyText;

	/// <summary>
	/// Tab index, 0 silver or 1 gold; OpenMe restores it.
	/// </summary>
	public int currentChest;

	public List<ListChestInfo> listItem;

	[HideInInspector]
	public InfoChestPanel infoChestPanel;

	[HideInInspector]
	private InfoItemRewardChestPanel infoItemRewardChestPanel;

	[HideInInspector]
	public AnimChestOpenPanel animOpenChestPanel;

	private ListChestInfo _listChestInfo;

	private double rateSoul;

	private double rate1Silver;

	private double rate2Silver;

	private double rate3Silver;

	private double rate4Silver;

	private double rate5Silver;

	private double rate6Silver;

	private double rate1Gold;

	private double rate2Gold;

	private double rate3Gold;

	private double rate4Gold;

	private double rate5Gold;

	private double rate6Gold;

	private double rate1SilverFake;

	private double rate2SilverFake;

	private double rate3SilverFake;

	private double rate4SilverFake;

	private double rate5SilverFake;

	private double rate6SilverFake;

	private double rate1GoldFake;

	private double rate2GoldFake;

	private double rate3GoldFake;

	private double rate4GoldFake;

	private double rate5GoldFake;

	private double rate6GoldFake;

	public int totalSilverKey;

	public int totalGoldKey;

	/// <summary>
	/// The latest roll in the range 0 to 100, kept from OpenChest for RewardChest.
	/// </summary>
	private double randomChest;

	private int randomItem;

	private List<ItemData.DataItemReadJson> lstitemRandom;

	private ListItemRewardInfo _itemRewardChest;

	private int diamondTemp;

	/// <summary>
	/// Left true when the latest roll came from the gold chest, since RewardChest sets it on every
	/// roll.
	/// </summary>
	public bool goldChest;

	public override void SetUpBegin()
	{
		// The chest popups sit under this panel.
		infoChestPanel = GetComponentInChildren<InfoChestPanel>(true);
		infoItemRewardChestPanel = GetComponentInChildren<InfoItemRewardChestPanel>(true);
		animOpenChestPanel = GetComponentInChildren<AnimChestOpenPanel>(true);
		infoChestPanel.myChestPanel = this;
		infoItemRewardChestPanel.myChestPanel = this;
		animOpenChestPanel.myChestPanel = this;
		// The rates must be cached before any opening: OpenChest reads only these fields.
		// Rate_items needs at least six entries per chest, or the copy throws.
		CalculateRateSilverChest();
		CalculateRateGoldChest();
		// Comes last because it refreshes the buttons and texts through DisplayInfoChest.
		CalculateTimeActiveFreeChest();
	}

	private void CheckWarningObj(int indexChest)
	{
		warningObj[indexChest].SetActive(_dataController.saveChest.infoChest[indexChest].free);
		// The shared flag is true while any chest, not just this one, has its free turn.
		DataParam.freeChest = _dataController.saveChest.infoChest.Exists(info => info.free);
	}

	private void ShowAnimOpenChestPanel(string nameSkin)
	{
		animOpenChestPanel.OpenMe(nameSkin);
	}

	private void AddListItem(List<ItemData.DataItemReadJson> tempList)
	{
		// One item drawn at random from the rolled colour's items goes to the inventory and the list
		// of this opening's rewards.
		randomItem = UnityEngine.Random.Range(0, tempList.Count);
		_dataController.AddItem(tempList[randomItem].typeItem, tempList[randomItem].indexInData);
		_itemRewardChest = new ListItemRewardInfo { type = (int)tempList[randomItem].typeItem, indexInData = tempList[randomItem].indexInData, color = tempList[randomItem].Color };
		lstItemRewardChest.Add(_itemRewardChest);
	}

	public void BtnInfo(int index)
	{
		if (index == 0)
		{
			ShowInfoChestPanel(rate1Silver, rate2Silver, rate3Silver, rate4Silver, rate5Silver, rate6Silver, rateSoul);
		}
		else
		{
			ShowInfoChestPanel(rate1Gold, rate2Gold, rate3Gold, rate4Gold, rate5Gold, rate6Gold, rateSoul);
		}
	}

	public void ShowInfoChestPanel(double rateCommon, double rateUncommon, double rateRare, double rateEpic, double rateUnique, double rateLegend, double rateSoul)
	{
		infoChestPanel.OpenMe(rateCommon, rateUncommon, rateRare, rateEpic, rateUnique, rateLegend, rateSoul);
	}

	public void BtnChangeTabChest(int i)
	{
		currentChest = i;
		for (int j = 0; j < shadowBtn.Length; j++)
		{
			// If i is neither 0 nor 1, every tab is shaded and both chests are hidden.
			shadowBtn[j].SetActive(j != i);
		}
		chest1.gameObject.SetActive(i == 0);
		chest2.gameObject.SetActive(i == 1);
	}

	public void CalculateTimeActiveFreeChest()
	{
		// A chest's free opening is back once its end time has passed; timeCount is the seconds left.
		for (int i = 0; i < _dataController.saveChest.infoChest.Count; i++)
		{
			SaveChest.InfoChest info = _dataController.saveChest.infoChest[i];
			// Working from the wall clock counts time spent while the panel or game was closed.
			// This method only ever turns free on; spending a free turn is what turns it off.
			info.timeCount = (info.endTime - DateTime.Now).TotalSeconds;
			if (info.timeCount <= 0.0)
			{
				info.free = true;
			}
			CheckWarningObj(i);
		}
		DisplayInfoChest();
	}

	private void DisplaySilverTimeText()
	{
		timeSilverChestText.text = DataParam.ConvertTime(_dataController.saveChest.infoChest[0].timeCount, 0);
	}

	private void DisplayGoldTimeText()
	{
		timeGoldChestText.text = DataParam.ConvertTime(_dataController.saveChest.infoChest[1].timeCount, 0);
	}

	private void Update()
	{
		for (int i = 0; i < _dataController.saveChest.infoChest.Count; i++)
		{
			SaveChest.InfoChest info = _dataController.saveChest.infoChest[i];
			if (!info.free)
			{
				// Unscaled time keeps the countdown running when Time.timeScale is zero or slowed.
				info.timeCount -= Time.unscaledDeltaTime;
				if (info.timeCount <= 0.0)
				{
					// Once a countdown runs out, every chest is checked again against the clock.
					// That sets free, so the chest stops counting on the next frame, and the
					// buttons and badges are refreshed.
					CalculateTimeActiveFreeChest();
				}
			}
		}
		DisplaySilverTimeText();
		DisplayGoldTimeText();
	}

	private void CalculateTimeSilverChest(int currentChest)
	{
		// A free opening is spent; the next one comes the next day.
		SaveChest.InfoChest info = _dataController.saveChest.infoChest[currentChest];
		info.free = false;
		// The next free turn starts at the coming midnight. For example, spending it at 22:00
		// leaves 7200 seconds.
		info.endTime = DateTime.Today.AddDays(1);
		info.timeCount = (info.endTime - DateTime.Now).TotalSeconds;
		// Saved at once, so a restart cannot bring back the turn just spent.
		_dataController.SaveData(DataParam.SAVECHEST);
		CheckWarningObj(currentChest);
	}

	private void CalculateTimeGoldChest(int currentChest)
	{
		SaveChest.InfoChest info = _dataController.saveChest.infoChest[currentChest];
		info.free = false;
		info.endTime = DateTime.Today.AddDays(1);
		info.timeCount = (info.endTime - DateTime.Now).TotalSeconds;
		_dataController.SaveData(DataParam.SAVECHEST);
		CheckWarningObj(currentChest);
	}

	private void CalculateRateSilverChest()
	{
		double[] rate = _dataController.chestData.dataChest[0].Rate_items;
		rate1Silver = rate[0];
		rate2Silver = rate[1];
		rate3Silver = rate[2];
		rate4Silver = rate[3];
		rate5Silver = rate[4];
		rate6Silver = rate[5];
	}

	private void CalculateRateGoldChest()
	{
		double[] rate = _dataController.chestData.dataChest[1].Rate_items;
		rate1Gold = rate[0];
		rate2Gold = rate[1];
		rate3Gold = rate[2];
		rate4Gold = rate[3];
		rate5Gold = rate[4];
		rate6Gold = rate[5];
	}

	private void DisplayInfoChest()
	{
		// While a chest's free opening is there it takes the place of the one-diamond opening;
		// otherwise the next-day countdown shows.
		List<SaveChest.InfoChest> infoChest = _dataController.saveChest.infoChest;
		List<ChestData.DataChestReadJson> dataChest = _dataController.chestData.dataChest;
		btnSilverFree.SetActive(infoChest[0].free);
		btnSilverDiamond.SetActive(!infoChest[0].free);
		nextDaySilver.SetActive(!infoChest[0].free);
		btnGoldFree.SetActive(infoChest[1].free);
		btnGoldDiamond.SetActive(!infoChest[1].free);
		nextDayGold.SetActive(!infoChest[1].free);
		nameSilverChestText.ChangeMyKey(dataChest[0].Name_chest);
		nameGoldChestText.ChangeMyKey(dataChest[1].Name_chest);
		// Price[0] is the cost of one opening and Price[1] the cost of ten; OpenForDiamond uses
		// the same indices.
		diamondSilver1Text.text = dataChest[0].Price[0].ToString();
		diamondSilver10Text.text = dataChest[0].Price[1].ToString();
		diamondGold1Text.text = dataChest[1].Price[0].ToString();
		diamondGold10Text.text = dataChest[1].Price[1].ToString();
		// The key's index in the inventory matches the chest index, so silver keys are index 0 and
		// gold keys index 1.
		totalSilverKey = _dataController.CountItem(TYPEITEM.KEY, 0);
		totalGoldKey = _dataController.CountItem(TYPEITEM.KEY, 1);
		totalSilverKeyText.text = totalSilverKey.ToString();
		totalGoldKeyText.text = totalGoldKey.ToString();
		DisplaySilverTimeText();
		DisplayGoldTimeText();
	}

	private void RewardChest(double rate1, double rate2, double rate3, double rate4, double rate5, double rate6, int typeChest, double _randomChest)
	{
		// The roll (0 to 100) picks the colour whose share of the running sum of the rates holds it;
		// a roll past the sum is the last colour the chest gives.
		double[] rates = { rate1, rate2, rate3, rate4, rate5, rate6 };
		int color = 0;
		double sum = rates[0];
		// The loop never goes past the last colour with a positive rate. If every rate is zero,
		// this is -1 and colour 0 is kept.
		int last = Array.FindLastIndex(rates, rate => rate > 0.0);
		// Worked example with rates 50, 30, 15, 5, 0, 0 (so last is 3). A roll of 72 passes 50 and
		// stops under 80, giving colour 1. A roll of 99.9 stops at colour 3 because colour has
		// reached last. If the rates sum to 90, a roll of 95 also lands on colour 3.
		while (color < last && _randomChest >= sum)
		{
			color++;
			sum += rates[color];
		}
		goldChest = typeChest == 1;
		// Keys are left out of the pool, so no opening ever hands out a key.
		lstitemRandom = _dataController.itemData.dataItem.FindAll(item => item.Color == color && item.typeItem != TYPEITEM.KEY);
		AddListItem(lstitemRandom);
	}

	public void ShowInfoRewardChest()
	{
		infoItemRewardChestPanel.OpenMe();
	}

	/// <summary>
	/// Opens count chests of the type for its Price[priceIndex] diamonds; refused with its notice when short.
	/// </summary>
	private void OpenForDiamond(int typeChest, int priceIndex, int count)
	{
		// The diamonds are taken before any roll. When SpendDiamond returns false, nothing is
		// opened.
		if (!_dataController.SpendDiamond(_dataController.chestData.dataChest[typeChest].Price[priceIndex]))
		{
			_menuController.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHDIAMOND);
			return;
		}
		OpenChest(typeChest, count);
	}

	/// <summary>
	/// Opens count chests of the type for as many of its keys; refused with its notice when short.
	/// </summary>
	private void OpenForKeys(int typeChest, int count)
	{
		// Costs one key of the chest's own type for each chest, so ten openings take ten keys.
		if (!_dataController.SpendItem(TYPEITEM.KEY, typeChest, count))
		{
			_menuController.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHKEY);
			return;
		}
		OpenChest(typeChest, count);
	}

	public void BtnSilverOpenDiamond1()
	{
		OpenForDiamond(0, 0, 1);
	}

	public void BtnSilverOpen10()
	{
		OpenForDiamond(0, 1, 10);
	}

	public void BtnSilverOpenKey10()
	{
		OpenForKeys(0, 10);
	}

	public void BtnSilverOpenKey()
	{
		OpenForKeys(0, 1);
	}

	private void RewardVideoSilver()
	{
		// An opening for watching a video, only when an ad is ready.
		if (VideoMaster.instance.isAdReady(""))
		{
			// The counter is raised and saved before the opening. This method does not show the ad
			// itself.
			_dataController.saveChest.infoChest[0].countOpenVideoSilver++;
			_dataController.SaveData(DataParam.SAVECHEST);
			OpenChest(0, 1);
		}
		else
		{
			_menuController.warningPanel.OpenMe(DataParam.NOTICENOTAVAILABLE);
		}
	}

	public void BtnSilverOpenFree()
	{
		// Without the free opening the button offers one for a video.
		if (!_dataController.saveChest.infoChest[0].free)
		{
			RewardVideoSilver();
			return;
		}
		// The free turn is spent and saved before the reward is rolled.
		CalculateTimeSilverChest(0);
		OpenChest(0, 1);
	}

	public void BtnGoldOpenDiamond1()
	{
		OpenForDiamond(1, 0, 1);
	}

	public void BtnGoldOpen10()
	{
		OpenForDiamond(1, 1, 10);
	}

	public void BtnGoldKey10()
	{
		OpenForKeys(1, 10);
	}

	public void BtnGoldOpenKey()
	{
		OpenForKeys(1, 1);
	}

	private void RewardVideoGold()
	{
		// An opening for watching a video, only when an ad is ready.
		if (VideoMaster.instance.isAdReady(""))
		{
			_dataController.saveChest.infoChest[1].countOpenVideoGold++;
			_dataController.SaveData(DataParam.SAVECHEST);
			OpenChest(1, 1);
		}
		else
		{
			_menuController.warningPanel.OpenMe(DataParam.NOTICENOTAVAILABLE);
		}
	}

	public void BtnGoldOpenFree()
	{
		if (!_dataController.saveChest.infoChest[1].free)
		{
			RewardVideoGold();
			return;
		}
		CalculateTimeGoldChest(1);
		OpenChest(1, 1);
	}

	public void OpenMe()
	{
		isOpenMe = true;
		// Shows the stored tab and refreshes the free state, since time may have passed while the
		// panel was closed.
		BtnChangeTabChest(currentChest);
		CalculateTimeActiveFreeChest();
	}

	public void CloseMe()
	{
		isOpenMe = false;
	}

	/// <summary>
	/// Opens number chests of one kind (0 silver, 1 gold): each roll's item lands in the inventory,
	/// then the opening plays and the rewards show.
	/// </summary>
	private void OpenChest(int typeChest, int number)
	{
		lstItemRewardChest.Clear();
		for (int i = 0; i < number; i++)
		{
			// The float overload of Random.Range can return both 0 and 100; RewardChest handles a
			// roll past the rate sum.
			randomChest = UnityEngine.Random.Range(0f, 100f);
			if (typeChest == 0)
			{
				RewardChest(rate1Silver, rate2Silver, rate3Silver, rate4Silver, rate5Silver, rate6Silver, typeChest, randomChest);
			}
			else
			{
				RewardChest(rate1Gold, rate2Gold, rate3Gold, rate4Gold, rate5Gold, rate6Gold, typeChest, randomChest);
			}
		}
		// Counts every chest in the batch, so opening ten chests adds ten.
		DailyQuestAndAchievmentPanel.AddProcess(3, number);
		// Runs after the rolls and after the spending done by the callers, so the key counts and
		// buttons show the new state.
		DisplayInfoChest();
		// The chest's Name_chest is passed to the animation panel as its skin name.
		ShowAnimOpenChestPanel(_dataController.chestData.dataChest[typeChest].Name_chest);
	}
}
