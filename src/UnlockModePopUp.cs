using UnityEngine;
using UnityEngine.UI;

public class UnlockModePopUp : PropertiesForPopUp
{
	/// <summary>
	/// Receives the unlock value as a string; nameunlock holds a string for this popup.
	/// </summary>
	public override void OpenMe(string value)
	{
	}

	public override void CloseMe()
	{
	}

	public void BtnPlayNow()
	{
	}

	public TextNeedTranslate desText;

	public DataController _dataController;

	public MenuController _menuController;

	private string nameunlock;
}
