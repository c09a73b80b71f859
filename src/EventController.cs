using Firebase;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Central hub for analytics events. Game code calls the static methods so it needs no reference to
/// a scene object.
/// </summary>
public class EventController : MonoBehaviour
{
	private void Awake()
	{
	}

	private void InitCallback()
	{
	}

	private void OnHideUnity(bool isGameShown)
	{
	}

	private void Start()
	{
	}

	public static void MAIN_CLICK(string value)
	{
	}

	public static void WEAPON_CHEST_OPEN(string value)
	{
	}

	public static void EQUIPMENT_CHEST_OPEN(string value)
	{
	}

	public static void RUNE_CHEST_OPEN(string value)
	{
	}

	public static void VIDEO_REWARDS_POPUP(string value)
	{
	}

	public static void SHOP_BOUGHT(string value)
	{
	}

	public static void INAPPBOUGHT(string value)
	{
	}

	public static void DAILY_QUEST(string value)
	{
	}

	public static void ACHIVEMENT(string value)
	{
	}

	public static void SELECT_LEVELS(string value)
	{
	}

	public static void INVENTORY(string value)
	{
	}

	public static void INVENTORY_FEATURE(string value)
	{
	}

	public static void DIE_HERO_LEVEL(string value)
	{
	}

	public static void LEVEL_MAP(string value)
	{
	}

	public static void WIN_LEVEL(string value)
	{
	}

	public static void REVIVE_LEVEL(string value)
	{
	}

	public static void LOSE_LEVEL(string value)
	{
	}

	public static void REVIVE_POPUP_TIME1(string value)
	{
	}

	public static void REVIVE_POPUP_TIME2(string value)
	{
	}

	public static void REVIVE_POPUP_TIME3(string value)
	{
	}

	public static void VIDEO_ADS_ALL_DONE(string value)
	{
	}

	public static void INTER_ADS_ALL_DONE(string value)
	{
	}

	/// <summary>
	/// Takes a double because these report running totals, not labels, unlike the string-valued
	/// events.
	/// </summary>
	public static void SUM_DIAMOND_ALL_GAME(double value)
	{
	}

	public static void SPENT_DIAMOND_ALL_GAME(double value)
	{
	}

	public static void SUM_COIN_ALL_GAME(double value)
	{
	}

	public static void SPENT_COIN_ALL_GAME(double value)
	{
	}

	public static void FLOW_FIRST_OPEN(string value)
	{
	}

	public static void FEEDBACK_USER(string value)
	{
	}

	/// <summary>
	/// Takes no argument: the milestone is in the event's name.
	/// </summary>
	public static void PLAY_LEVEL_5()
	{
	}

	public static void VIDEO_5_DONE()
	{
	}

	public static void VIDEO_3_DONE()
	{
	}

	public static void VIDEO_10_DONE()
	{
	}

	public static void PUSHTIMEMAIN(double value)
	{
	}

	public static void PUSHTIMEPLAY(double value)
	{
	}

	public static void USER_DIE_LEVEL(string value)
	{
	}

	public static void TUTORIAL_CHECK(string value)
	{
	}

	public static void ERROR_EVENT(string value)
	{
	}

	private FirebaseApp app;

	/// <summary>
	/// Static, so the static event methods can check Firebase setup without an instance.
	/// </summary>
	private static bool fireBaseInitDone;

	private static DataController _dataController;

	private static string id;

	private static int session;
}
