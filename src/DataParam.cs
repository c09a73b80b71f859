/*
 * Holds game-wide state as static fields (popup and new-item flags, shop opening type, shared save
 * items) next to fixed text constants, and offers small text helpers for times, rounded numbers,
 * thousands grouping and name checks. Every member is static, so any code can read or change this
 * state without an instance, and each change is seen everywhere. The helpers keep scratch results
 * in static fields: ConvertTime builds its format table once on first use, while RoundNumber and
 * ParseChuoi both overwrite the same StringBuilder on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public class DataParam {

	public static bool pushTime;
	public static int showStarterPackPanel;
	public static SaveItem _saveItem;
	public static SaveItem _slotRune;
	public static int nextSceneAfterLoad;
	
	public const string NAMEITEMDEFAULT = "nameitemdefault";
	public const string NAMEEMPTYSLOT = "empty";

	public static UnitParent unitParent;
	public static ListTextCompare _listTextCompare;
	public static List<ListTextCompare> listTextCompare;
	public static string[] nameQuest;
	public static string[] nameColor;
	public static string packBuyIAP;
	public static bool showPopUpMonthlyPack;
	public static bool showPopUpPremiumMonthly;


	public static bool newItemWeapon;
	public static bool newItemArmor;
	public static bool newItemRing;
	public static bool newRune;
	public static bool newRuneSupport;
	public static bool newStone;
	public static bool freeChest;

	public static bool newDailyQuest;
	public static bool newAchievement;
	public static bool newVideoReward;
	public static bool newHero;

	public static bool showFirstPurchasePopUp;

	public static TYPEOPENSHOP typeOpenShop;
	
    #region Save Name
    /// <summary>
    /// Lowercase fixed text grouped as save names. No method in this class reads them, and changing
    /// a value changes the text that every user of that constant gets.
    /// </summary>
    public const string PLAYER = "player";
    public const string SAVEHERODATA = "saveherodata";
    public const string SAVEWEAPON = "saveweapon";
    public const string SAVEARMORANDHELM = "savearmorandhelm";
    public const string SAVERINGANDNECKLACE = "saveringandnecklace";
    public const string SAVERUNE = "saverune";
	public const string SAVESTONEANDKEY = "savestoneandkey";
    public const string SAVERUNESUPPORT = "saverunesupport";
    public const string SAVESLOTRUNESUPPORTHERO = "saveslotrunesupporthero";
    public const string SAVESLOTRUNESUPPORTSKILL = "saveslotrunesupportskill";
    
    public const string SAVESKILL = "saveskill";
    public const string SAVECHAPTER = "savechapter";
    public const string COUNTRUNESP = "countrunesp";
    public const string SAVECHEST = "savechest";
    public const string SAVESHOP = "saveshop";
    public const string SAVESTARREWARD = "savestarreward";
	public const string SAVEDAILYQUEST = "savedailyquest";
    public const string SAVEACHIEVMENT = "saveachievment";
    public const string SAVEVIDEOREWARD = "savevideoreward";
    public const string SAVEDAILYLOGIN = "savedailylogin";
    public const string SAVEINFOSERVER = "saveinfoserver";
    #endregion

    #region Desription Item
    /// <summary>
    /// Each text keeps a literal xx marker, or xx% for percentages, and nothing in this class fills
    /// it in.
    /// </summary>
    public const string INCREASE_XX_DAMAGE = "Increase xx damage";
    public const string INCREASE_XX_DEFENSIVE = "Increase xx defense";
    public const string INCREASE_XX_HP = "Increase xx HP";
    public const string INCREASE_XXPERCENT_CRITICAL_DAMAGE = "Increase xx% critical damage";
    public const string INCREASE_XXPERCENT_CRITICAL_RATE = "Increase xx% critical rate";
    public const string INCREASE_XXPERCENT_MOVEMENT_SPEED = "Increase xx% movement speed";
    public const string INCREASE_XXPERCENT_ATTACK_SPEED = "Increase xx% attack speed";
    public const string LIFE_STEAL_XXPERCENT_DAMAGE_DEAL = "Life steal xx% damage deal";
    public const string INCREASE_XXPERCENT_DAMAGE = "Increase xx% damage";
    public const string INCREASE_XXPERCENT_DEFENSIVE = "Increase xx% defensive";
    public const string INCREASE_XXPERCENT_HP = "Increase xx% HP";
    public const string INCREASE_XXPERCENT_SKILL_DAMAGE = "Increase xx% skill damage";
    public const string XXPERCENT_CHANCE_PIECE_ARMOR = "xx% chance piece armor";
    public const string DECREASE_XXPERCENT_DAMAGE_DEAL_FROM_ENEMIES = "Decrease xx% damage deal from enemies";
    public const string INCREASE_XXPERCENT_GOLD_FROM_BATTLE = "Increase xx% gold from battle";
    public const string INCREASE_XXPERCENT_EXP_FROM_BATTLE = "Increase xx% exp from battle";
    public const string WHEN_HP_DROP_DAMAGE_INCREASE = "When HP drop damage increase";
	public const string WHEN_CRITICAL_HIT_INCREASE_ATTACK_SPEED_XXPERCENT_FOR_4_SEC = "When critical hit increase attack speed xx% for 4 sec";
	public const string WHEN_ATTACKED_XXPERCENT_CHANCE_TO_CREATE_A_BARRIER_EQUAL_10PERCENT_TOTAL_HP = "When attacked xx% chance to create a barrier equal 10% total HP";
    public const string DECREASE_XXPERCENT_CRITICAL_DAMAGE_FROM_ENEMY = "Decrease xx% critical damage from enemy";
    public const string SKILL_COUNT_DOWN_REDUCTION_XXPERCENT = "Skill count down reduction xx%";
    public const string XXPERCENT_CHANCE_TO_BLOCK_30PERCENT_DAMAGE = "xx% chance to block 30% damage";
	public const string INCREASE_XXPERCENT_EFFECT_RESISTANCE = "Increase xx% effect resistance";
	public const string WHEN_ATTACK_XXPERCENT_CHANCE_BLESS_TO_ENEMY = "When attack xx% chance bless to enemy";
	#endregion

	#region Notices
	/// <summary>
	/// Most notices are full English sentences, but NOTICEUNLOCKPREVIOUSCHAPTER and
	/// NOTICESAVECOMPLETE hold single lowercase words like the save names, so they read differently
	/// if shown as they are.
	/// </summary>
	public const string NOTICEITEMATTACHRUNE = "This item attach rune cannot sell";
    public const string NOTICEHEROCANNOTEQUIP = "Hero cannot equip this item";
    public const string NOTICECANNOTADDSLOT = "Cannot expand slot any more";
    public const string NOTICEENHANCEFULL = "Enhance slot is full";
    public const string NOTICESELLFULL = "Sell slot is full";
    public const string NOTICEINVENTORYFULL = "Inventory is full";
    public const string NOTICEINVENTORYUPGRADESUCESS = "Inventory was upgraded successfully";
    public const string NOTICENOTENOUGHDIAMOND = "Not enough diamond";
    public const string NOTICENOTENOUGHGOLD = "Not enough gold";
    public const string NOTICENOTENOUGHKEY = "Not enough key";
	public const string NOTICENOTENOUGHSTONE = "Not enough stone";
    public const string NOTICENOTENOUGHSTAMINA = "Not enough stamina";
    public const string NOTICESELECTATLEASTENHANCE = "Select at least 1 item or stone";
    public const string NOTICESELECTATLEASTSELL = "Select at least 1 item or rune";
    public const string NOTICESELECTRUNESLOT = "Must select rune slot to remove";
    public const string NOTICEITEMNOTEMPTYSLOT = "This item does not have any empty rune slots";
    public const string NOTICECANNOTADDFUSE = "Cannot add fuse";
    public const string NOTICEITEMHAVERUNE = "This item have rune";
    public const string NOTICECANNOTFUSE = "Not enough material to fuse";
    public const string NOTICEITEMMAX = "Item max level";
    public const string NOTICETRAININGHEROTOUPGRADE = "Training hero to upgrade more";
    public const string NOTICEUNLOCKSUCESS = "Unlock success";
    public const string NOTICELEVELUP = "Level up";
    public const string NOTICENOTENOUGHSOUL = "Not enough soul";
	public const string NOTICEEVOLCOMPLETE = "Evolution complete";
    public const string NOTICEUNLOCKPREVIOUSSLOT = "Unlock previous slot";
    public const string NOTICEUNLOCKPREVIOUSSKILL = "Unlock previous skill";
    public const string NOTICEUNLOCKHEROFIRST = "Unlock hero first";
    public const string NOTICEUNLOCKMODE = "You must clear all";
    public const string NOTICEUNLOCKLEVEL = "You must clear previous level";
    public const string NOTICENOTAVAILABLE = "Not available";
    public const string NOTICENOTENOUGHFRIENDPOINT = "Not enough friend point";
    public const string NOTICECHANGENAMEFAIL = "This name have constain special character or empty";
    public const string NOTICECHANGENAMESUCESS = "Change name success";
    public const string NOTICENAMELONGER = "User name cannot be longer than 16 characters and less than 3 characters";
    public const string NOTICEUNLOCKPREVIOUSCHAPTER = "warningunlockchapter";
    public const string NOTICETHANKRATE = "Thank for rate us";
    public const string NOTICESAVECOMPLETE = "savecomplete";
    #endregion

    #region Format Time
    /// <summary>
    /// Format table indexed by ConvertTime. It stays null until the first call, and after that the
    /// ?? assignment keeps the same array. Placeholders 0 to 3 are days, hours, minutes and
    /// seconds.
    /// </summary>
    private static string[] formatTime;
    /// <summary>
    /// Seconds as text by format index: 0 "26:02:05", 1 "1562:05" (minutes and seconds), 2 "1d 02h",
    /// 3 "26h 02m".
    /// </summary>
    public static string ConvertTime(double time, int indexFormatTime) {
		formatTime = formatTime ?? new[] { "{1:00}:{2:00}:{3:00}", "{2:00}:{3:00}", "{0}d {1:00}h", "{1:00}h {2:00}m" };
		// Negative input is clamped to zero, so -5 seconds shows as 00:00:00 in format 0.
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, time));
		// Formats 0 and 3 have no day field, so they take the whole total hours, truncated by the
		// cast. Format 2 shows days, so it needs only the hours left over. For 93725 seconds (1
		// day 2 h 2 min 5 s) that is 26 hours versus 2.
		int hours = indexFormatTime == 0 || indexFormatTime == 3 ? (int)span.TotalHours : span.Hours;
		// Format 1 has no hour field, so minutes are the truncated total: 93725 seconds gives 1562
		// minutes and 05 seconds.
		int minutes = indexFormatTime == 1 ? (int)span.TotalMinutes : span.Minutes;
		// An index outside 0 to 3 throws IndexOutOfRangeException from the array lookup.
		return string.Format(formatTime[indexFormatTime], span.Days, hours, minutes, span.Seconds);
    }
    #endregion

    /// <summary>
    /// Scratch builder shared by RoundNumber and ParseChuoi. Each call replaces it, so its contents
    /// only mean something inside the call that built it.
    /// </summary>
    private static StringBuilder sb;
    /// <summary>
    /// The number rounded to at most tail decimals, without trailing zeros.
    /// </summary>
    public static string RoundNumber(double number, int tail) {
    	// Builds a custom numeric format: tail 2 gives 0.##, where # drops trailing zeros, and
    	// tail 0 or less gives plain 0.
    	sb = new StringBuilder("0");
    	if (tail > 0) {
    		sb.Append('.').Append('#', tail);
    	}
    	// Math.Round uses banker's rounding by default, so RoundNumber(2.5, 0) gives 2 and
    	// RoundNumber(3.14159, 2) gives 3.14. A tail below 0 or above 15 makes Math.Round throw.
    	// The invariant culture keeps the separator a dot on every device.
    	return Math.Round(number, tail).ToString(sb.ToString(), System.Globalization.CultureInfo.InvariantCulture);
    }

    private static string parse;
    /// <summary>
    /// Keeps only letters, digits and spaces.
    /// </summary>
    public static string RemoveSpecialCharacters(string str) {
    	// char.IsLetterOrDigit accepts letters and digits of any script, not only ASCII, so
    	// accented or non-Latin names survive. A null str throws from Where, and an empty one
    	// gives an empty result. The result is also left in the static field parse.
    	parse = new string(str.Where(c => char.IsLetterOrDigit(c) || c == ' ').ToArray());
    	return parse;
    }

    /// <summary>
    /// A whole number string grouped by thousands: "1234567" gives "1,234,567".
    /// </summary>
    public static string ParseChuoi(string str) {
    	sb = new StringBuilder(str);
    	// Inserts from the right so earlier positions stay valid: for 1234567 the commas go in at
    	// 4, then at 1. The loop stops above index 1 when there is a leading minus, so -123456
    	// gives -123,456 rather than -,123,456. Strings of three digits or fewer come back
    	// unchanged.
    	for (int i = str.Length - 3; i > (str.StartsWith("-") ? 1 : 0); i -= 3) {
    		sb.Insert(i, ',');
    	}
    	return sb.ToString();
    }

	public static bool autoPlayMain = false;
	/// <summary>
	/// True when the text holds anything but letters, digits and spaces (the change-name rule).
	/// </summary>
	public static bool IsSpecialCharacters(string stringToTest) {
		// The exact opposite of the RemoveSpecialCharacters filter: true only when that method
		// would drop at least one character. An empty string gives false.
		return stringToTest.Any(c => !char.IsLetterOrDigit(c) && c != ' ');
	}

   /// <summary>
   /// Stays null until something assigns a handler, so invoking it needs a null check.
   /// </summary>
   public static Action<bool> disableWaitPanel;

}
