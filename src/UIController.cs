using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The menu's screen switcher and notice board: which screen shows, whether a popup or a
/// transition is under way, the notices, and the store's answers.
/// </summary>
public class UIController : MonoBehaviour
{
	public enum PANEL_NAME
	{
		OPENING_PANEL,
		MENU_PANEL,
		TEAM_EDIT
	}

	private void Awake()
	{
		UIController.instance = this;
	}

	/// <summary>
	/// Leaves screen for panel: the opening and menu panels are the opening panel; TEAM_EDIT goes to
	/// the battle through the loading panel.
	/// </summary>
	public void Loading(Component screen, PANEL_NAME panel)
	{
		screen.gameObject.SetActive(false);
		isPopUp = false;
		if (panel == PANEL_NAME.TEAM_EDIT)
		{
			_menuController.loadingPanel.SetProcessPanel(indexSceneBattle);
		}
		else
		{
			_menuController.openingPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Fades out over timeFade, then runs action; isTransition is true meanwhile. type is not used.
	/// </summary>
	public void FadeOut(Action action, int type)
	{
		isTransition = true;
		StartCoroutine(Fade(action));
	}

	private IEnumerator Fade(Action action)
	{
		yield return new WaitForSecondsRealtime(timeFade);
		isTransition = false;
		action();
	}

	public void Save()
	{
		_menuController.dataController.SaveAllData();
	}

	public void RestoreFail()
	{
		messageNotif.OpenMe("Restore fail");
	}

	public void GemAddIncrement(int gem)
	{
		_menuController.GemAddMainMenu(gem);
	}

	public void PurchaseSucceed()
	{
		messageNotif.OpenMe("Purchase success");
	}

	public void PurchaseFail()
	{
		messageNotif.OpenMe("Purchase fail");
	}

	/// <summary>
	/// A skin the store granted shows as owned on the hero screen.
	/// </summary>
	public void SkinLoader()
	{
		_menuController.heroAndSkillPanel.DisplaySkins();
	}

	public static UIController instance;

	[HideInInspector]
	public bool isPopUp;

	[HideInInspector]
	public bool isTransition;

	public float timeFade = 0.3f;

	/// <summary>
	/// Build index of the battle scene that TEAM_EDIT goes to.
	/// </summary>
	public int indexSceneBattle = 2;

	public MenuController _menuController;

	/// <summary>
	/// The popup that blocks the menu's buttons while it is open (isOpenMe).
	/// </summary>
	public PropertiesForPopUp popupPanel;

	/// <summary>
	/// The toasts: both are the menu's WarningPanel (OpenMe(string)).
	/// </summary>
	public WarningPanel messageNotif;

	public WarningPanel boosterStaminaNotif;
}
