using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Costume pack offer popup whose buy button works with the Purchaser from CompleteProject.
/// </summary>
public class CostumePackPopUp : PropertiesForPopUp
{
	public override void OpenMe()
	{
	}

	public override void CloseMe()
	{
	}

	public void BtnBuy()
	{
	}

	public CostumePackPopUp()
	{
	}

	/// <summary>
	/// These three references are hidden in the Inspector, so they have to be set in code before
	/// opening or buying.
	/// </summary>
	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public Purchaser _purChase;

	[HideInInspector]
	public MenuController _menuController;

	/// <summary>
	/// Plain UI Text, so the price string is shown as is and not translated.
	/// </summary>
	public Text priceText;

	public TextNeedTranslate[] propertiesText;

	public TextNeedTranslate nameHeroText;
}
