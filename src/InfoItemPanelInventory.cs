using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory item detail popup with lock, enhance, equip, unequip, sell and rune actions.
/// </summary>
public class InfoItemPanelInventory : ResultCompareItem
{
	/// <summary>
	/// Shows the chosen item: name, colour, level, its base stats against what the hero wears of
	/// that type (each line's CompareObj shows the difference), its properties (locked ones with
	/// their level), its set bonuses, its runes and the hero wearing it.
	/// </summary>
	private void DisplayInfoItem()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		SaveItem equip = InventoryPanel.EquipOf((int)item.typeItem, this.myInventoryPanel.currentHero);
		this.nameItemText.ChangeMyKey(item.Name);
		this.colorItemText.ChangeMyKey(item.colorItem.ToString());
		this.levelItemText.text = "Lv " + item.Level + "/" + item.MaxLevel();
		this.iconItem.sprite = DataController.instance.GetSpriteItem(item.typeItem, item.IndexInData);
		this.tableImg.sprite = this.tableSp[(int)item.colorItem];
		this.lineBouderImg.sprite = this.lineBouderSp[(int)item.colorItem];
		int[] stats = new int[] { item.Damage, item.Hp, item.Def, item.Critical_damage, item.Critical_rate };
		int[] worn = new int[] { equip.Damage, equip.Hp, equip.Def, equip.Critical_damage, equip.Critical_rate };
		for (int i = 0; i < this.bouderInfoProperties.Length; i++)
		{
			this.bouderInfoProperties[i].SetActive(i < stats.Length && stats[i] != 0);
			if (i < stats.Length && stats[i] != 0)
			{
				base.CompareResultItem(stats[i], worn[i]);
				this.propertiesInfoTexts[i].text = InfoItemPanelInventory.statNames[i].GetText(true).Replace("xx", stats[i].ToString());
				this.bouderInfoProperties[i].GetComponentInChildren<CompareObj>(true).Display("xx", (this.color == "green") ? Color.green : Color.red, 0.2f, this.result, string.Empty);
			}
		}
		this.panelInfoPropertiesBonusItem.SetActive(item.properties.Count > 0);
		for (int j = 0; j < this.bouderInfoPropertiesBonusItem.Length; j++)
		{
			this.bouderInfoPropertiesBonusItem[j].SetActive(j < item.properties.Count);
			if (j < item.properties.Count)
			{
				this.propertiesBonusTexts[j].text = InfoItemPanelInventory.PropertiesText(item.properties[j]) + (item.properties[j].Unlock ? string.Empty : (" (Lv " + item.properties[j].levelUnlock + ")"));
			}
		}
		int countSet = DataController.instance.saveHero[this.myInventoryPanel.currentHero].equipItems.FindAll((SaveItem e) => e.Set == item.Set).Count;
		this.panelInfoPropertiesBonusSetItem.SetActive(item.propertiesSet.Count > 0);
		this.setStatText.ChangeMyKey("Set");
		this.setStatText.numberNeed = " " + countSet;
		for (int k = 0; k < this.bouderInfoPropertiesSetItem.Length; k++)
		{
			this.bouderInfoPropertiesSetItem[k].SetActive(k < item.propertiesSet.Count);
			if (k < item.propertiesSet.Count)
			{
				this.propertiesSetTexts[k].text = "(" + item.propertiesSet[k].levelUnlock + ") " + InfoItemPanelInventory.PropertiesText(item.propertiesSet[k]);
			}
		}
		for (int l = 0; l < this.iconRune.Length; l++)
		{
			this.iconRune[l].enabled = l < item.Slot_rune.Count;
			this.iconRune[l].sprite = (l < item.Slot_rune.Count) ? DataController.instance.GetSpriteItem(item.Slot_rune[l].typeItem, item.Slot_rune[l].IndexInData) : null;
		}
		List<PropertiesItem> runeProperties = item.Slot_rune.SelectMany((SaveItem rune) => rune.properties).ToList();
		this.panelBonusByRune.SetActive(runeProperties.Count > 0);
		for (int m = 0; m < this.bouderInfoBonusByRune.Length; m++)
		{
			this.bouderInfoBonusByRune[m].SetActive(m < runeProperties.Count);
			if (m < runeProperties.Count)
			{
				this.propertiesByRuneTexts[m].text = InfoItemPanelInventory.PropertiesText(runeProperties[m]);
			}
		}
		int wearer = DataController.instance.saveHero.FindIndex((SaveHero hero) => hero.equipItems.Contains(item));
		this.avatar.gameObject.SetActive(wearer >= 0);
		this.nonAvatar.SetActive(wearer < 0);
		this.nameAvatarText.text = (wearer >= 0) ? DataController.instance.saveHero[wearer].Name : string.Empty;
		this.DisplayLockOrUnlockItem();
	}

	private void DisplayLockOrUnlockItem()
	{
		this.lockImg.sprite = this.myInventoryPanel.lockOrUnlockItemSp[this.myInventoryPanel.chosenItem.lockInInventory ? 1 : 0];
	}

	/// <summary>
	/// Lock state is shown by lockImg through DisplayLockOrUnlockItem.
	/// A locked item is never picked to be sold or used up.
	/// </summary>
	public void BtnLockItemInventory()
	{
		this.myInventoryPanel.chosenItem.lockInInventory = !this.myInventoryPanel.chosenItem.lockInInventory;
		DataController.instance.SaveData(DataController.GetKeyItem(this.myInventoryPanel.chosenItem.typeItem));
		this.DisplayLockOrUnlockItem();
		this.myInventoryPanel.DisplayAllItemInInventory();
	}

	/// <summary>
	/// The card gives way to the enhance panel, which works on the chosen item.
	/// </summary>
	public void BtnEnhance()
	{
		base.gameObject.SetActive(false);
		this.myInventoryPanel.tableInfoSmall.CloseMe();
		this.myInventoryPanel.enhancePanel.OpenMe();
	}

	public void BtnUnEquip()
	{
		this.myInventoryPanel.UnEquipItem();
		this.CloseMe();
	}

	/// <summary>
	/// Equip and unequip are separate buttons held as btnEquip and btnUnEquip.
	/// A hero cannot wear an item above its own level.
	/// </summary>
	public void BtnEquip()
	{
		if (this.myInventoryPanel.chosenItem.Level > DataController.instance.saveHero[this.myInventoryPanel.currentHero].currentLevel)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEHEROCANNOTEQUIP);
			return;
		}
		MenuController.instance.soundController.Play_Click_Equip();
		this.myInventoryPanel.EquipItem();
		this.CloseMe();
	}

	/// <summary>
	/// Opens the sell list holding this item and asks to sell it.
	/// </summary>
	public void BtnSell()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		this.CloseMe();
		this.myInventoryPanel.BtnBulkSell(true);
		this.myInventoryPanel.AddItemForPrepareSell(item);
		this.myInventoryPanel.sellListPanel.DisplayAllItemPrepareSell();
		this.myInventoryPanel.sellListPanel.BtnSell();
	}

	/// <summary>
	/// The card gives way to the rune panel, which works on the chosen item.
	/// </summary>
	public void BtnRune()
	{
		base.gameObject.SetActive(false);
		this.myInventoryPanel.tableInfoSmall.CloseMe();
		this.myInventoryPanel.runePanel.OpenMe();
	}

	/// <summary>
	/// The buttons follow the item: worn by this hero it can only be taken off; runes, stones and
	/// keys are not worn, and only worn gear and runes are enhanced or take runes.
	/// </summary>
	public void OpenMe()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		bool worn = InventoryPanel.EquipOf((int)item.typeItem, this.myInventoryPanel.currentHero) == item;
		bool gear = item.typeItem < TYPEITEM.RUNE;
		base.gameObject.SetActive(true);
		this.DisplayInfoItem();
		this.btnUnEquip.SetActive(worn);
		this.btnEquip.SetActive(gear && !worn);
		this.btnSell.SetActive(!worn);
		this.btnRune.gameObject.SetActive(gear);
		this.btnEnhance.gameObject.SetActive(item.typeItem <= TYPEITEM.RUNE);
	}

	public void CloseMe()
	{
		base.gameObject.SetActive(false);
		this.myInventoryPanel.tableInfoSmall.CloseMe();
		this.myInventoryPanel.chosenItem = null;
		this.myInventoryPanel.CheckBtnActive();
	}

	/// <summary>
	/// A property's description (a DataParam text) with its value in place of "xx".
	/// </summary>
	public static string PropertiesText(PropertiesItem properties)
	{
		return properties.nameProperties.GetText(true).Replace("xx", properties.valueProperties[0].ToString());
	}

	/// <summary>
	/// Descriptions of the base stats, in the order of bouderInfoProperties.
	/// </summary>
	private static readonly string[] statNames = new string[]
	{
		DataParam.INCREASE_XX_DAMAGE,
		DataParam.INCREASE_XX_HP,
		DataParam.INCREASE_XX_DEFENSIVE,
		DataParam.INCREASE_XXPERCENT_CRITICAL_DAMAGE,
		DataParam.INCREASE_XXPERCENT_CRITICAL_RATE
	};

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
