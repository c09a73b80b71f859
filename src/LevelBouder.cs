using UnityEngine;
using UnityEngine.UI;

public class LevelBouder : MonoBehaviour
{
	/// <summary>
	/// Level 1 always opens its info. Every later level opens only if the level before it has at
	/// least one star, since dataLevelBouder is indexed from 0 and index counts from 1.
	/// </summary>
	public void ClickMe()
	{
		if (this.index == 1)
		{
			UiBlockManager.Instance.UiBlockLevelBouderInfo().CloseMe();
			UiBlockManager.Instance.UiBlockLevelBouderInfo().SetUp(GameController.dataLevelBouder[this.index - 1].stars, this);
			UiBlockManager.Instance.UiBlockLevelBouderInfo().ShowMe();
		}
		else
		{
			if (GameController.dataLevelBouder[this.index - 2].stars == 0)
			{
				UIBlockTime uiblockTime = UiBlockManager.Instance.UiBlockTime();
				// When the level is locked, the method returns here, so neither the click log nor
				// the save happens.
				uiblockTime.SetUp("Need Complete previous level", 1f, false);
				uiblockTime.ShowMe();
				return;
			}
			UiBlockManager.Instance.UiBlockLevelBouderInfo().CloseMe();
			UiBlockManager.Instance.UiBlockLevelBouderInfo().SetUp(GameController.dataLevelBouder[this.index - 1].stars, this);
			UiBlockManager.Instance.UiBlockLevelBouderInfo().ShowMe();
		}
		EventController.LogOP(EventController.keyOP.click_LevelBouder);
		GameController.SaveData(0);
	}

	public void ShowInfo()
	{
		// Stores the 0-based level index on the info block.
		UiBlockManager.Instance.UiBlockLevelBouderInfo().shopBouderIndex = this.index - 1;
	}

	public MapManager myMapManager;

	public int index;

	public Image[] stars;

	public Text levelText;

	public Image myImg;

	public Image line;

	public GameObject lockObj;

	public GameObject starObj;
}
