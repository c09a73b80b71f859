/*
 * One rarity row of the chest info panel. ActiveMe fills the rate and tier label from the panel's
 * arrays at indexInContainer and shows the row. A tap passes the same index back to the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BouderItemInInfoChest : UIBouder
{
	public void ActiveMe()
	{
		// The row shows the drop rate, in whole percents, of the rarity at indexInContainer in the
		// chest shown.
		int ratePercent = (int)Math.Round(this.myInfoChestPanel.rates[this.indexInContainer]);
		// Math.Round rounds a midpoint to the even number, so a rate of 12.5 shows 12 and 13.5
		// shows 14.
		this.rateText.text = Language.GetInstance().getIngame("hero_amount", ratePercent, 0, 0, false);
		this.iconObj.gameObject.SetActive(false);
		// Both rates and tierKeyNameChestConst need an entry at indexInContainer.
		this.tierText.myKeyString = InfoChestPanel.tierKeyNameChestConst[this.indexInContainer];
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

	public Image iconObj;

	public TextNeedTranslate tierText;

	public TextNeedTranslate nameText;

	[HideInInspector]
	public InfoChestPanel myInfoChestPanel;
}
