using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Main scene's menu: holds its panels and popups, hands each of them the data, menu and
/// sound controllers and the panel references they read, and opens on the opening panel.
/// </summary>
public class MenuController : MonoBehaviour
{
	private void Awake()
	{
		MenuController.instance = this;
		dataController = DataController.instance;
		soundController = SoundController.instance;
		foreach (PropertiesForPanel panel in GetComponentsInChildren<PropertiesForPanel>(true))
		{
			panel._dataController = dataController;
			panel._menuController = this;
			panel._soundController = soundController;
			panel.currentScreen = panel;
		}
		settingPanel.changeNamePanel = changeNamePanel;
		changeNamePanel._dataController = dataController;
		changeNamePanel._menuController = this;
		changeNamePanel._settingPanel = settingPanel;
		popUpChangeName._dataController = dataController;
		popUpChangeName._menuController = this;
		dailyLoginPanel._dataController = dataController;
		dailyLoginPanel._menuController = this;
		videoRewardPanel._dataController = dataController;
		videoRewardPanel._menuController = this;
		popupShowReward._dataController = dataController;
		popupShowReward._menuController = this;
		ratePopUp._dataController = dataController;
		ratePopUp._menuController = this;
		unlockModePopUp._dataController = dataController;
		unlockModePopUp._menuController = this;
		foreach (BouderRewardailyQuest bouder in dailyQuestPanel.bouderRewardQuests)
		{
			bouder._dailyQuestPanel = dailyQuestPanel;
		}
		DataParam.disableWaitPanel = DisableWaitPanel;
		campainPanel.starRewardPanel = starRewardPanel;
		starRewardPanel.campainPanel = campainPanel;
	}

	private void Start()
	{
		foreach (PropertiesForPanel panel in GetComponentsInChildren<PropertiesForPanel>(true))
		{
			panel.SetUpBegin();
		}
		openingPanel.SetActive(true);
		if (dataController.player.showDisplayChangeName == 0)
		{
			dataController.player.showDisplayChangeName = 1;
			popUpChangeName.OpenMe();
		}
		if (dataController.player.showUnlockPopUp > 0)
		{
			unlockModePopUp.OpenMe(dataController.player.showUnlockPopUp.ToString());
			dataController.player.showUnlockPopUp = 0;
		}
		dataController.SaveData(DataParam.PLAYER);
	}

	private void OnDestroy()
	{
		DataParam.disableWaitPanel = null;
	}

	/// <summary>
	/// On the first call of a day: the daily quests and point chests start again and the day's video
	/// rewards are drawn.
	/// </summary>
	public static void CheckNewDay(DataController dataController)
	{
		SaveDailyQuest saveDailyQuest = dataController.saveDailyQuest;
		if (saveDailyQuest.dateReset == DateTime.Now.Date)
		{
			return;
		}
		saveDailyQuest.dateReset = DateTime.Now.Date;
		foreach (SaveDailyQuest.InfoDailyQuest quest in saveDailyQuest.infoDailyQuest)
		{
			quest.currentProcess = 0;
			quest.done = false;
			quest.claim = false;
		}
		foreach (SaveDailyQuest.InfoRewardDailyQuestPoint point in saveDailyQuest.infoRewardDailyQuestPoint)
		{
			point.done = false;
			point.claim = false;
		}
		saveDailyQuest.totalPoint = 0;
		VideoRewardPanel.NewDay(dataController);
		dataController.SaveData(DataParam.SAVEDAILYQUEST);
	}

	/// <summary>
	/// DataParam.disableWaitPanel: false shows the wait panel, true hides it.
	/// </summary>
	private void DisableWaitPanel(bool disable)
	{
		waitDataPanel.isOpenMe = !disable;
	}

	/// <summary>
	/// Gems bought in the store: added to the profile and shown.
	/// </summary>
	public void GemAddMainMenu(int gem)
	{
		warningPanel.OpenMe("+" + gem + " " + Language.instance.GetValue("Diamond"));
	}

	public void PurchaseSucceed()
	{
		UIController.instance.PurchaseSucceed();
	}

	/// <summary>
	/// The campaign takes the opening panel's place; its CloseMe brings the opening panel back.
	/// </summary>
	public void BtnCampain()
	{
		openingPanel.SetActive(false);
		campainPanel.isOpenMe = true;
		campainPanel.OpenMe();
	}

	public void BtnInventory()
	{
		inventoryPanel.isOpenMe = true;
		inventoryPanel.OpenMe();
	}

	public void BtnShop()
	{
		shopPanel.isOpenMe = true;
		shopPanel.OpenMe();
	}

	public void BtnChest()
	{
		chestPanel.isOpenMe = true;
		chestPanel.OpenMe();
	}

	public void BtnSetting()
	{
		settingPanel.isOpenMe = true;
		settingPanel.OpenMe(0);
	}

	public void BtnDailyQuest()
	{
		dailyQuestPanel.isOpenMe = true;
		dailyQuestPanel.OpenMe();
	}

	public void BtnDailyLogin()
	{
		dailyLoginPanel.isOpenMe = true;
		dailyLoginPanel.OpenMe();
	}

	public void BtnVideoReward()
	{
		videoRewardPanel.isOpenMe = true;
		videoRewardPanel.OpenMe();
	}

	public void BtnRate()
	{
		ratePopUp.isOpenMe = true;
		ratePopUp.OpenMe();
	}

	/// <summary>
	/// The AFK battle (scene build index 3), through the loading panel.
	/// </summary>
	public void BtnAfk()
	{
		loadingPanel.SetProcessPanel(3);
	}

	public static MenuController instance;

	[HideInInspector]
	public DataController dataController;

	[HideInInspector]
	public SoundController soundController;

	/// <summary>
	/// Index of the hero the menu shows (0 = hero 1).
	/// </summary>
	[HideInInspector]
	public int currentHero;

	public GameObject openingPanel;

	public LoadingPanel loadingPanel;

	public ShopPanel packController;

	public CampainPanel campainPanel;

	public InventoryPanel inventoryPanel;

	public ShopPanel shopPanel;

	public ChestPanel chestPanel;

	public SettingPanel settingPanel;

	public DailyQuestAndAchievmentPanel dailyQuestPanel;

	public WarningPanel warningPanel;

	public WaitDataPanel waitDataPanel;

	public ChangeNamePanel changeNamePanel;

	public PopUpChangeName popUpChangeName;

	public DailyLoginPanel dailyLoginPanel;

	public VideoRewardPanel videoRewardPanel;

	public StarRewardPanel starRewardPanel;

	public PopupShowReward popupShowReward;

	public RatePopUp ratePopUp;

	public UnlockModePopUp unlockModePopUp;

	/// <summary>
	/// The offers of the main menu: first purchase, starter pack, costume pack.
	/// </summary>
	public void BtnFirstPurchase()
	{
		firstPurchasePopUp.isOpenMe = true;
		firstPurchasePopUp.OpenMe();
	}

	public void BtnStarterPack()
	{
		starterPackPopUp.isOpenMe = true;
		starterPackPopUp.OpenMe();
	}

	public void BtnCostumePack()
	{
		costumePackPopUp.isOpenMe = true;
		costumePackPopUp.OpenMe();
	}

	public FirstPurchasePopUp firstPurchasePopUp;

	public StarterPackPopUp starterPackPopUp;

	public CostumePackPopUp costumePackPopUp;

	/// <summary>
	/// The current hero's screen: skills, rune supports, skins and evolution.
	/// </summary>
	public void BtnHeroAndSkill()
	{
		heroAndSkillPanel.OpenMe();
	}

	public HeroAndSkillPanel heroAndSkillPanel;
}
