using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Read-only item detail popup with no action buttons.
/// </summary>
public class InfoItemNoBtnPanel : PropertiesForPopUp
{
	/// <summary>
	/// Overrides the shared popup entry point and takes the item's type, its index in data and its
	/// color.
	/// </summary>
	public override void OpenMe(int type, int indexInData, int color)
	{
	}

	public override void CloseMe()
	{
	}

	public GameObject[] bouderInfoProperties;

	public GameObject[] bouderInfoPropertiesBonusItem;

	public GameObject[] bouderInfoPropertiesSetItem;

	public Text[] propertiesInfoTexts;

	public Text[] propertiesBonusTexts;

	public Text[] propertiesSetTexts;

	public Text numberSlotRuneText;

	public Image tableImg;

	public Image line;

	/// <summary>
	/// Sprite arrays are presumably picked per item color, so they should be kept in step with one
	/// another.
	/// </summary>
	public Sprite[] tableSps;

	public Sprite[] lineSps;

	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	public TextNeedTranslate colorText;

	public TextNeedTranslate nameText;
}
