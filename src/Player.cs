/*
 * Plain save-state record of one player: currencies, progress, settings, account links and timers.
 * It has only public fields and no methods, so callers read and write them directly. The DateTime
 * fields track timing for stamina, daily login and idle rewards.
 */
using System;
using System.Collections.Generic;

public class Player {

	public int indexAfkReward;

	public List<ListItemRewardInfo> itemRewardAfk;


    public List<int> currentHero;

    public int stamina;

    public int totalSlotRuneInventory;
    public int totalSlotItemInventory;

    public int soul;
    public int friendPoint;

    public double gold;
    public double diamond;

    /// <summary>
    /// An unset DateTime field in a class holds DateTime.MinValue by default.
    /// </summary>
    public DateTime timeOutPlayCalculateStamina;

    public double currentExp;
    public int currentLevel;

    /// <summary>
    /// Idle-reward data: a start and end time, plus accumulated gold, exp and hero exp.
    /// </summary>
    public DateTime oldDate;
    public DateTime beginAfk;
    public DateTime endAfk;
    public double timeAfkCalculate1;
    public double timeAfkCalculate2;
    public double goldAfk;
    public double expAfk;
    public double expHeroAfk;

    /// <summary>
    /// Settings: sound and music levels as doubles, plus toggles for floating HP and damage text.
    /// </summary>
    public double sound;
    public double music;
    public bool displayHpText;
    public bool displayDmgText;

    public int currentGraphic;

    public int currentAvatar;

    /// <summary>
    /// Index into Language.instance.languages (0 = English).
    /// </summary>
    public int currentLanguage;

    public string UserName;

    public bool firstTimeItem;

    public bool firstTapToPlay;
    public bool unlockHero2;
    public bool firstPurchased;

    public bool starterPacked;

    /// <summary>
    /// Daily login state: the current day index, a claim flag and when the next day opens.
    /// </summary>
    public int currentDailyLogin;
    public bool cantakeDailyLogin;
    public DateTime nextDayDailyLogin;

    public int showDisplayChangeName;

    public string currentAnimChest;

    public int currentMode;
    public int currentLevelMap;
    public int currentMap;
    public int currentChapter;
    public int session;

    public int rateGame;

    public int showUnlockPopUp;

    public int countWatchVideoXCoinInWin;

     public int countTotalWatchVideo;

    public int countShowStarterPack;
	
	public double timePlayMain;
	public double timePlayGamePlay;

    public string  nameCostumeCanBuy;


    /// <summary>
    /// Account links: a login flag for each service and the ids stored for the linked accounts.
    /// </summary>
    public bool logInFB;
    public bool logInStore;

    public string facebookId;
    public string googleId;
    public string appstoreId;

    /// <summary>
    /// The campaign's first-stage booster count (CampainPanel): +5 a x1 claim, +30 a x10 claim.
    /// </summary>
    public string firstRewardabc;
} 
