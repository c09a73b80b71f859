using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory item detail popup with lock, enhance, equip, unequip, sell and rune actions.
/// </summary>
public class InfoItemPanelInventory : ResultCompareItem
{
	private void DisplayInfoItem()
	{
	}

	private void DisplayLockOrUnlockItem()
	{
	}

	/// <summary>
	/// Lock state is shown by lockImg through DisplayLockOrUnlockItem.
	/// </summary>
	public void BtnLockItemInventory()
	{
	}

	public void BtnEnhance()
	{
	}

	public void BtnUnEquip()
	{
	}

	/// <summary>
	/// Equip and unequip are separate buttons held as btnEquip and btnUnEquip.
	/// </summary>
	public void BtnEquip()
	{
	}

	public void BtnSell()
	{
	}

	public void BtnRune()
	{
	}

	public void OpenMe()
	{
	}

	public void CloseMe()
	{
	}

	public InventoryPanel myInventoryPanel;

	public GameObject panelInfoPropertiesBonusItem;

	public GameObject panelInfoPropertiesBonusSetItem;

	public GameObject panelBonusByRune;

	public Text levelItemText;

	public Text nameAvatarText;

	public TextNeedTranslate colorItemText;

	public TextNeedTranslate setStatText;

	public TextNeedTranslate nameItemText;

	public Image bouderItem;

	public Image iconItem;

	public Image lockImg;

	public Image btnRune;

	public Image btnEnhance;

	public Image tableImg;

	public Image lineBouderImg;

	public Image avatar;

	public GameObject btnSell;

	public GameObject btnEquip;

	public GameObject btnUnEquip;

	public GameObject nonAvatar;

	public GameObject[] bouderInfoProperties;

	public GameObject[] bouderInfoPropertiesBonusItem;

	public GameObject[] bouderInfoPropertiesSetItem;

	public GameObject[] bouderInfoBonusByRune;

	/// <summary>
	/// Rune frame and icon arrays are meant to be index-aligned, one entry per rune slot.
	/// </summary>
	public Image[] bouderRune;

	public Image[] iconRune;

	public Sprite[] tableSp;

	public Sprite[] lineBouderSp;

	public TextNeedTranslate[] propertiesBonusTexts;

	public TextNeedTranslate[] propertiesSetTexts;

	public TextNeedTranslate[] propertiesByRuneTexts;

	/// <summary>
	/// Main property texts use TextMeshPro, while the bonus, set and rune texts use
	/// TextNeedTranslate.
	/// </summary>
	public TextMeshProUGUI[] propertiesInfoTexts;
}
