/*
 * Starts the Facebook SDK on Awake and checks Firebase's dependencies on Start, then sends
 * analytics events to Firebase through static methods any code can call. Each public wrapper sends
 * one fixed event name, with its argument under the parameter "value". LogOP instead sends the
 * name of a keyOP member. Every send goes through one LogEvent overload that checks the static
 * fireBaseInitDone flag. Only a successful dependency check sets that flag, and it is shared by
 * all instances.
 */
using Firebase;
using Firebase.Analytics;
using Firebase.Extensions;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class EventController : MonoBehaviour
{
	private void Awake()
	{
		// When the SDK is already initialized, Init is skipped and only the app activation is
		// reported again.
		if (!FB.IsInitialized)
		{
			// InitCallback runs once init ends. Facebook calls OnHideUnity each time its own
			// screen is shown or hidden.
			FB.Init(InitCallback, OnHideUnity);
		}
		else
		{
			FB.ActivateApp();
		}
	}

	private void InitCallback()
	{
		// Init can end without success. Then the app is not activated and only a log line is
		// written.
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// The game pauses while Facebook's screen covers it.
	/// </summary>
	private void OnHideUnity(bool isGameShown)
	{
		// Showing the game sets the time scale to 1, not to whatever value it had before
		// Facebook's screen came up.
		Time.timeScale = isGameShown ? 1f : 0f;
	}

	private void Start()
	{
		// ContinueWithOnMainThread runs the callback on Unity's main thread, so app and the flag
		// are set there.
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
		{
			if (task.Result == DependencyStatus.Available)
			{
				app = FirebaseApp.DefaultInstance;
				// Nothing shown resets this flag. Events sent before the check finishes are lost,
				// not queued.
				fireBaseInitDone = true;
			}
			else
			{
				Debug.LogError("Could not resolve all Firebase dependencies: " + task.Result);
			}
		});
	}

	/// <summary>
	/// What the player did in the menus (the keyOP values name it).
	/// </summary>
	public enum keyOP
	{
		/// <summary>
		/// LogOP sends a member's name as the event name, so renaming a member changes the event
		/// that is recorded.
		/// </summary>
		view_panelLevelHeroUP,
		click_LevelBouder,
		click_btnAutoEquip,
		click_btnUnEquipItem,
		click_btnEquipItem,
		click_btnSellItem,
		view_panelInventory
	}

	public static void LogOP(keyOP key)
	{
		LogEvent(key.ToString());
	}

	/// <summary>
	/// Sends the event to Firebase once it is set up; before that the event is dropped.
	/// </summary>
	private static void LogEvent(string name)
	{
		if (fireBaseInitDone)
		{
			FirebaseAnalytics.LogEvent(name);
		}
	}

	/// <summary>
	/// The string is attached under the parameter name "value". The double overload below uses the
	/// same name.
	/// </summary>
	private static void LogEvent(string name, string value)
	{
		if (fireBaseInitDone)
		{
			FirebaseAnalytics.LogEvent(name, "value", value);
		}
	}

	private static void LogEvent(string name, double value)
	{
		if (fireBaseInitDone)
		{
			FirebaseAnalytics.LogEvent(name, "value", value);
		}
	}

	/// <summary>
	/// Each wrapper from here on fixes its event name. The string ones go through the string
	/// overload, the double ones through the double overload.
	/// </summary>
	public static void MAIN_CLICK(string value)
	{
		LogEvent("MAIN_CLICK", value);
	}

	public static void WEAPON_CHEST_OPEN(string value)
	{
		LogEvent("WEAPON_CHEST_OPEN", value);
	}

	public static void EQUIPMENT_CHEST_OPEN(string value)
	{
		LogEvent("EQUIPMENT_CHEST_OPEN", value);
	}

	public static void RUNE_CHEST_OPEN(string value)
	{
		LogEvent("RUNE_CHEST_OPEN", value);
	}

	public static void VIDEO_REWARDS_POPUP(string value)
	{
		LogEvent("VIDEO_REWARDS_POPUP", value);
	}

	public static void SHOP_BOUGHT(string value)
	{
		LogEvent("SHOP_BOUGHT", value);
	}

	public static void INAPPBOUGHT(string value)
	{
		LogEvent("INAPPBOUGHT", value);
	}

	public static void DAILY_QUEST(string value)
	{
		LogEvent("DAILY_QUEST", value);
	}

	public static void ACHIVEMENT(string value)
	{
		LogEvent("ACHIVEMENT", value);
	}

	public static void SELECT_LEVELS(string value)
	{
		LogEvent("SELECT_LEVELS", value);
	}

	public static void INVENTORY(string value)
	{
		LogEvent("INVENTORY", value);
	}

	public static void INVENTORY_FEATURE(string value)
	{
		LogEvent("INVENTORY_FEATURE", value);
	}

	public static void DIE_HERO_LEVEL(string value)
	{
		LogEvent("DIE_HERO_LEVEL", value);
	}

	public static void LEVEL_MAP(string value)
	{
		LogEvent("LEVEL_MAP", value);
	}

	public static void WIN_LEVEL(string value)
	{
		LogEvent("WIN_LEVEL", value);
	}

	public static void REVIVE_LEVEL(string value)
	{
		LogEvent("REVIVE_LEVEL", value);
	}

	public static void LOSE_LEVEL(string value)
	{
		LogEvent("LOSE_LEVEL", value);
	}

	public static void REVIVE_POPUP_TIME1(string value)
	{
		LogEvent("REVIVE_POPUP_TIME1", value);
	}

	public static void REVIVE_POPUP_TIME2(string value)
	{
		LogEvent("REVIVE_POPUP_TIME2", value);
	}

	public static void REVIVE_POPUP_TIME3(string value)
	{
		LogEvent("REVIVE_POPUP_TIME3", value);
	}

	public static void VIDEO_ADS_ALL_DONE(string value)
	{
		LogEvent("VIDEO_ADS_ALL_DONE", value);
	}

	public static void INTER_ADS_ALL_DONE(string value)
	{
		LogEvent("INTER_ADS_ALL_DONE", value);
	}

	public static void SUM_DIAMOND_ALL_GAME(double value)
	{
		LogEvent("SUM_DIAMOND_ALL_GAME", value);
	}

	public static void SPENT_DIAMOND_ALL_GAME(double value)
	{
		LogEvent("SPENT_DIAMOND_ALL_GAME", value);
	}

	public static void SUM_COIN_ALL_GAME(double value)
	{
		LogEvent("SUM_COIN_ALL_GAME", value);
	}

	public static void SPENT_COIN_ALL_GAME(double value)
	{
		LogEvent("SPENT_COIN_ALL_GAME", value);
	}

	public static void FLOW_FIRST_OPEN(string value)
	{
		LogEvent("FLOW_FIRST_OPEN", value);
	}

	public static void FEEDBACK_USER(string value)
	{
		LogEvent("FEEDBACK_USER", value);
	}

	/// <summary>
	/// These wrappers send an event with no parameter.
	/// </summary>
	public static void PLAY_LEVEL_5()
	{
		LogEvent("PLAY_LEVEL_5");
	}

	public static void VIDEO_5_DONE()
	{
		LogEvent("VIDEO_5_DONE");
	}

	public static void VIDEO_3_DONE()
	{
		LogEvent("VIDEO_3_DONE");
	}

	public static void VIDEO_10_DONE()
	{
		LogEvent("VIDEO_10_DONE");
	}

	public static void PUSHTIMEMAIN(double value)
	{
		LogEvent("PUSHTIMEMAIN", value);
	}

	public static void PUSHTIMEPLAY(double value)
	{
		LogEvent("PUSHTIMEPLAY", value);
	}

	public static void USER_DIE_LEVEL(string value)
	{
		LogEvent("USER_DIE_LEVEL", value);
	}

	public static void TUTORIAL_CHECK(string value)
	{
		LogEvent("TUTORIAL_CHECK", value);
	}

	public static void ERROR_EVENT(string value)
	{
		LogEvent("ERROR_EVENT", value);
	}

	/// <summary>
	/// Holds Firebase's default app once the dependency check reports Available.
	/// </summary>
	private FirebaseApp app;

	/// <summary>
	/// Static, so the static LogEvent methods can read it without an instance.
	/// </summary>
	private static bool fireBaseInitDone;

	private static DataController _dataController;

	private static string id;

	private static int session;
}
