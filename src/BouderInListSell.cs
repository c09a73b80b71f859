using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BouderInListSell : PropertiesForBouderDisplayItem
{
	public override void ActiveMyItem()
	{
		if (this.myItem != null)
		{
			this.heroSpecies.sprite = FuseManager.Instance.GetSpriteHeroInfuse((int)this.myItem.specie);
			this.nameHero.text = this.myItem.heroName;
			this.idHero.text = "#" + this.myItem.id.ToString("000000000");
			this.slotPowerText.text = this.myItem.fusedSlots.ToString();
			this.btntier.image.sprite = this.imageSpriteTier[this.myItem.tier];
			// This interactable choice is always overwritten by the unconditional assignment at
			// the end of the method.
			if (this.myItem.SelectControllerUse.ContainsIn(this.myItem.myType))
			{
				this.btnIcon.interactable = true;
			}
			else
			{
				this.btnIcon.interactable = false;
			}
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
			this.epicStars.gameObject.SetActive(false);
			this.btnIcon.interactable = false;
			this.btntier.interactable = false;
		}
	}

	public override void BtnClickMe()
	{
		// Items with ExtraForPlayer are added on every tap, with no toggle and no selection
		// refresh, so the same item can be added to the list more than once.
		if (this.myItem.ExtraForPlayer)
		{
			this.libPanel.cardsInListSelect.Add(this.myItem);
			return;
		}
		// Other items toggle: the first tap adds and marks them, the next removes and unmarks
		// them, then the panel's selection and label are refreshed.
		if (!this.myItem.isSelect)
		{
			this.libPanel.cardsInListSelect.Add(this.myItem);
			this.tfSelect.SetActive(true);
			this.myItem.isSelect = true;
		}
		else
		{
			this.libPanel.cardsInListSelect.Remove(this.myItem);
			this.tfSelect.SetActive(false);
			this.myItem.isSelect = false;
		}
		this.libPanel.ResetSelectHero();
		this.libPanel.ResetLabelSelect();
	}
}
