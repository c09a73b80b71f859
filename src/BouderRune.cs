using UnityEngine;

public class BouderRune : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		if (this.myItem != null)
		{
			this.rareImage.sprite = ItemAndHeroManager.Instance.sprIconRareQuality[(int)this.myItem.Rare];
			this.runeSpecies.sprite = ItemAndHeroManager.Instance.iconSpecies[(int)this.myItem.specie];
			// Also writes into headPanel, so headPanel needs to be set whenever myItem is present.
			this.headPanel.runeSpecies.sprite = this.runeSpecies.sprite;
			this.headPanel.btntierPanel.image.sprite = this.myItem.typeRuneSprite;
			this.headPanel.runeName.text = this.myItem.itemName;
			this.headPanel.standar.sprite = this.myItem.typeStandarSprite;
			this.headPanel.displayText.text = "￫" + this.indexPanel;
		}
	}

	public override void DisableMyItem()
	{
		if (this.myItem != null)
		{
			this.rareImage.sprite = null;
			this.runeSpecies.sprite = null;
		}
	}

	public override void BtnClickMe()
	{
		this.heroAndSkillPanel.SelectItemRune(this.myItem);
	}
}
