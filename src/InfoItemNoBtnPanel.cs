/*
 * Shows a read-only card for an item taken from the item table rather than from a saved item: its
 * name, colour, base stats, property lines, set bonuses and rune slot count. OpenMe fills every
 * row and only then activates the panel, while CloseMe simply hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoItemNoBtnPanel : PropertiesForPopUp
{
	public override void OpenMe(int type, int indexInData, int color)
	{
		this._dataController = DataController.instance;
		ItemData.DataItemReadJson data = this._dataController.GetItemData((TYPEITEM)type, indexInData);
		this.nameText.ChangeMyKey(data.Name);
		this.colorText.ChangeMyKey(((COLORITEM)color).ToString());
		// tableSps and lineSps are indexed by the colour argument, not by a value in the item
		// data, so each array needs one sprite per colour.
		this.tableImg.sprite = this.tableSps[color];
		this.line.sprite = this.lineSps[color];
		int[][] stats = new int[][] { data.Damage, data.Hp, data.Def, data.Critical_damage, data.Critical_rate };
		string[] names = new string[] { DataParam.INCREASE_XX_DAMAGE, DataParam.INCREASE_XX_HP, DataParam.INCREASE_XX_DEFENSIVE, DataParam.INCREASE_XXPERCENT_CRITICAL_DAMAGE, DataParam.INCREASE_XXPERCENT_CRITICAL_RATE };
		for (int i = 0; i < this.bouderInfoProperties.Length; i++)
		{
			// A stat row shows only when its array exists, is not empty and starts with a non-zero
			// value. For example, Damage {0} hides the damage row, and rows past the five stats
			// are always hidden.
			bool show = i < stats.Length && stats[i] != null && stats[i].Length > 0 && stats[i][0] != 0;
			this.bouderInfoProperties[i].SetActive(show);
			if (show)
			{
				this.propertiesInfoTexts[i].text = names[i].GetText(true).Replace("xx", stats[i][0].ToString());
			}
		}
		// Each property line may roll any entry of its list; the first is shown, with its level.
		string[][] properties = new string[][] { data.Properties_1, data.Properties_2, data.Properties_3, data.Properties_4 };
		// values[j][0] and Level_unlock[j] are read for every shown line, so they must line up
		// with the four property arrays.
		double[][] values = new double[][] { data.Value_properties_1, data.Value_properties_2, data.Value_properties_3, data.Value_properties_4 };
		for (int j = 0; j < this.bouderInfoPropertiesBonusItem.Length; j++)
		{
			bool show = j < properties.Length && properties[j] != null && properties[j].Length > 0;
			this.bouderInfoPropertiesBonusItem[j].SetActive(show);
			if (show)
			{
				this.propertiesBonusTexts[j].text = properties[j][0].GetText(true).Replace("xx", values[j][0].ToString()) + " (Lv " + data.Level_unlock[j] + ")";
			}
		}
		// A null set list counts as empty, which hides every set row.
		string[] set = data.Set_properties ?? new string[0];
		for (int k = 0; k < this.bouderInfoPropertiesSetItem.Length; k++)
		{
			this.bouderInfoPropertiesSetItem[k].SetActive(k < set.Length);
			if (k < set.Length)
			{
				// Labels start at 2, so the first set bonus reads "(2) " and the second "(3) ".
				// Value_set[k] is read alongside set[k].
				this.propertiesSetTexts[k].text = "(" + (k + 2) + ") " + set[k].GetText(true).Replace("xx", data.Value_set[k].ToString());
			}
		}
		// Types below RUNE get a slot count from the colour, and runes and later types show "0".
		this.numberSlotRuneText.text = ((TYPEITEM)type < TYPEITEM.RUNE) ? RunePanel.CountSlotRune((COLORITEM)color).ToString() : "0";
		base.gameObject.SetActive(true);
	}

	public override void CloseMe()
	{
		base.gameObject.SetActive(false);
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

	public Sprite[] tableSps;

	public Sprite[] lineSps;

	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	public TextNeedTranslate colorText;

	public TextNeedTranslate nameText;
}
