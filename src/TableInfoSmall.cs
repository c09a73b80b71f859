using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TableInfoSmall : PropertiesForPopUp
{
	/// <summary>
	/// The caller supplies the card position as posX and posY, along with the sprites, texts and
	/// tint colour.
	/// </summary>
	public override void OpenMe(Sprite bouder, Sprite icon, float posX, float posY, string name, string des1, string des2, Color color)
	{
		this.bouder.sprite = bouder;
		this.icon.sprite = icon;
		this.rect.anchoredPosition = new Vector2(posX, posY);
		this.nameText.text = name + this.tailNameText;
		this.nameText.GetComponent<Text>().color = color;
		this.desText.text = des1;
		this.desText1.text = des2;
		base.gameObject.SetActive(true);
	}

	private void Update()
	{
	}

	public override void CloseMe()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens the inventory's card of the item and, beside it, this table with what the hero wears
	/// of the same type, to compare; with nothing else worn the table stays closed.
	/// </summary>
	public void DisplayMe(SaveItem item, int hero)
	{
		MenuController.instance.inventoryPanel.infoItemInventoryPanel.OpenMe();
		SaveItem equip = InventoryPanel.EquipOf((int)item.typeItem, hero);
		if (equip == item || equip.Name == DataParam.NAMEEMPTYSLOT)
		{
			this.CloseMe();
			return;
		}
		this.OpenMe(null, DataController.instance.GetSpriteItem(equip.typeItem, equip.IndexInData), this.rect.anchoredPosition.x, this.rect.anchoredPosition.y, equip.Name.GetText(true), "Lv " + equip.Level, "⚡" + equip.powerItem, Color.white);
	}

	public TextNeedTranslate desText;

	public TextNeedTranslate desText1;

	public TextNeedTranslate nameText;

	/// <summary>
	/// Text stored with the card alongside nameText.
	/// </summary>
	public string tailNameText;
}
