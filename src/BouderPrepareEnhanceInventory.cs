using UnityEngine;

public class BouderPrepareEnhanceInventory : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		if (this.myItem != null)
		{
			this.rareImage.sprite = ItemAndHeroManager.Instance.sprIconRareQualityAll[(int)this.myItem.Rare];
			this.levelText.text = this.myItem.myLevel.ToString();
			this.heroSpecies.sprite = ItemAndHeroManager.Instance.iconSpecies[(int)this.myItem.specie];
			// Aura of zero or less shows nothing; positive aura shows with a leading "+".
			if (this.myItem.aura <= 0)
			{
				this.aura.text = string.Empty;
			}
			else
			{
				this.aura.text = "+" + this.myItem.aura.ToString();
			}
			// tier indexes both imageSpriteTier and allBackgroundHero, so both arrays need an
			// entry for every tier.
			this.btntier.image.sprite = this.imageSpriteTier[this.myItem.tier];
			this.bg.sprite = this.allBackgroundHero[this.myItem.tier];
		}
	}

	public override void DisableMyItem()
	{
		if (this.myItem != null)
		{
			this.rareImage.sprite = null;
			this.heroSpecies.sprite = null;
			this.levelText.text = string.Empty;
			this.aura.text = string.Empty;
			this.heroName.text = string.Empty;
			this.bg.sprite = null;
			this.btntier.image.sprite = null;
			this.evolveIndexSprite.sprite = null;
			this.btnIcon.interactable = false;
		}
	}

	public override void BtnClickMe()
	{
		// From the enhance list the item is only chosen when isConditionToNohaveShard holds; from
		// elsewhere it is always chosen, and properties are opened in both cases.
		if (LibraryPanel.GetInstance().backedLib == LibraryPanel.BackLib.EnhanceList)
		{
			if (EnhancePanel.GetInstance().isConditionToNohaveShard())
			{
				LibraryPanel.GetInstance().SelectAPrepareToChange(this.myItem, null);
			}
		}
		else
		{
			LibraryPanel.GetInstance().SelectAPrepareToChange(this.myItem, null);
		}
		LibraryPanel.GetInstance().isDisplayPropertiesPrepareEnhance = true;
		PropertiesPanel.GetInstance().DisplayProperties(PropertiesPanel.TypeDisableActiveProperties.Library);
	}
}
