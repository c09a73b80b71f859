using UnityEngine;

public class BouderFuseSlot : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		if (this.myItem != null)
		{
			this.heroSpecies.sprite = FuseManager.Instance.GetSpriteHeroInfuse((int)this.myItem.specie);
			// With noHeadPanel set, only the species sprite is shown; name, id, tier and stars
			// stay as they were.
			if (this.noHeadPanel)
			{
				this.epicStars.gameObject.SetActive(false);
				this.btntier.interactable = false;
				return;
			}
			this.nameHero.text = this.myItem.heroName;
			// The id is zero-padded to nine digits, e.g. 42 becomes "#000000042".
			this.idHero.text = "#" + this.myItem.id.ToString("000000000");
			this.slotPowerText.text = this.myItem.fusedSlots.ToString();
			this.btntier.image.sprite = this.imageSpriteTier[this.myItem.tier];
			this.btntier.interactable = true;
			// Stars are shown only for epic above zero, with one more star than the epic value:
			// epic 2 draws 3 stars.
			if (this.myItem.epic > 0)
			{
				this.epicStars.gameObject.SetActive(true);
				this.epicStars.InitializeAStar(this.myItem.epic + 1);
			}
			else
			{
				this.epicStars.gameObject.SetActive(false);
			}
			this.btnIcon.interactable = true;
		}
	}

	public override void DisableMyItem()
	{
		if (this.myItem != null)
		{
			if (this.noHeadPanel)
			{
				this.epicStars.gameObject.SetActive(false);
				this.btntier.interactable = false;
				return;
			}
			this.epicStars.gameObject.SetActive(false);
			this.btnIcon.interactable = false;
			this.btntier.interactable = false;
		}
	}

	public override void BtnClickMe()
	{
		// No null check on myItem here, unlike ActiveMyItem and DisableMyItem.
		this.myItem.BtnChangeFuse();
	}
}
