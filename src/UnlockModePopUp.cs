using UnityEngine;
using UnityEngine.UI;

public class UnlockModePopUp : PropertiesForPopUp
{
	/// <summary>
	/// Receives the unlock value as a string; nameunlock holds a string for this popup.
	/// </summary>
	public override void OpenMe(string value)
	{
		nameunlock = value;
		desText.ChangeMyKey("Unlock mode");
		desText.numberNeed = " " + nameunlock;
		SetRect();
		isOpenMe = true;
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	/// <summary>
	/// Goes straight to the campaign to play the unlocked mode.
	/// </summary>
	public void BtnPlayNow()
	{
		CloseMe();
		_menuController.BtnCampain();
	}

	public TextNeedTranslate desText;

	public DataController _dataController;

	public MenuController _menuController;

	private string nameunlock;
}
