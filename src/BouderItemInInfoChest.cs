using UnityEngine;
using UnityEngine.UI;

public class BouderItemInInfoChest : UIBouder
{
	public void ActiveMe()
	{
		// number 0 shows per-race drop rates; number 1 shows gem tier icons with no rate text.
		switch (this.myInfoChestPanel.number)
		{
		case 0:
		{
			int num = 0;
			// A race other than the three listed leaves num at 0.
			switch (ResourceManager.Instance.raceManType())
			{
			case GameplayController.Races.Man:
				num = InfoChestPanel.rateChestMan[this.indexInContainer].NormalizeByte();
				break;
			case GameplayController.Races.Blood:
				num = InfoChestPanel.rateChestBlood[this.indexInContainer].NormalizeByte();
				break;
			case GameplayController.Races.Undead:
				num = InfoChestPanel.rateChestGhost[this.indexInContainer].NormalizeByte();
				break;
			}
			// Entry 2 uses a second argument, unstripCount, in its text.
			if (this.indexInContainer == 2)
			{
				this.rateText.text = LanguageManager.GetInstance().getIngame("stripped_amount", num, this.unstripCount, 0, false);
			}
			else
			{
				this.rateText.text = LanguageManager.GetInstance().getIngame("hero_amount", num, 0, 0, false);
			}
			this.iconObj.gameObject.SetActive(false);
			this.tierText.myKeyString = InfoChestPanel.tierKeyNameChestConst[this.indexInContainer];
			break;
		}
		case 1:
			this.rateText.text = string.Empty;
			this.iconObj.sprite = InfoChestPanel.rateIconChestGem[this.indexInContainer];
			this.iconObj.gameObject.SetActive(true);
			this.tierText.myKeyString = InfoChestPanel.tierKeyNameChestGem[this.indexInContainer];
			break;
		}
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
