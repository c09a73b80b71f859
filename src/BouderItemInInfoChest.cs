using UnityEngine;
using UnityEngine.UI;

public class BouderItemInInfoChest : UIBouder
{
	public void ActiveMe()
	{
		// The row shows the drop rate of the rarity at indexInContainer in the chest shown.
		this.rateText.text = string.Format("hero_amount".GetText(true), DataParam.RoundNumber(this.myInfoChestPanel.rates[this.indexInContainer], 2));
		this.tierText.myKeyString = ((COLORITEM)this.indexInContainer).ToString();
		this.tierText.TranslateMe(0);
		this.nameText.TranslateMe(0);
		base.gameObject.SetActive(true);
	}

	public void DisableMe()
	{
		base.gameObject.SetActive(false);
	}

	public void ClickMe()
	{
		this.myInfoChestPanel.NewItemClick(this.indexInContainer);
	}

	public Text rateText;

	public TextNeedTranslate tierText;

	public TextNeedTranslate nameText;

	[HideInInspector]
	public InfoChestPanel myInfoChestPanel;
}
