/*
 * A map level button: clicking it opens the map manager's level view for this level, but only when
 * it is level 1 or the level before it has at least one star. Otherwise a warning opens and the
 * click is neither logged nor saved. The star count is read from the saved chapter, where the
 * one-based index is split into a mode and a level within the current map.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBouder : MonoBehaviour
{
	public void ClickMe()
	{
		if (this.index == 1)
		{
			myMapManager.CloseMe();
			myMapManager.SetUp(myMapManager.dataLevelBouder[this.index - 1].star, this);
			myMapManager.ShowMe();
		}
		else
		{
			// index is one-based, so index - 2 is the entry of the previous level.
			if (myMapManager.dataLevelBouder[this.index - 2].star == 0)
			{
				WarningPanel warningPanel = MenuController.instance.warningPanel;
				warningPanel.OpenMe("Need Complete previous level");
				warningPanel.timeCount = 1f;
				return;
			}
			myMapManager.CloseMe();
			myMapManager.SetUp(myMapManager.dataLevelBouder[this.index - 1].star, this);
			myMapManager.ShowMe();
		}
		EventController.LogOP(EventController.keyOP.click_LevelBouder);
		DataController.instance.SaveData(DataParam.PLAYER);
	}

	public void ShowInfo()
	{
		// Stored zero-based, matching the dataLevelBouder entries used in ClickMe.
		myMapManager.shopBouderIndex = this.index - 1;
	}

	public MapManager myMapManager;

	public int index;

	public Image[] stars;

	public Text levelText;

	public Image myImg;

	public Image line;

	public GameObject lockObj;

	public GameObject starObj;

	/// <summary>
	/// Stars won on this level (saved chapter): 0 until it is cleared.
	/// </summary>
	public int star
	{
		get
		{
			// Example: if NUMBERLEVEL were 10, index 13 gives mode (12 / 10) = 1 and level (12 %
			// 10) = 2 of map indexMap; each of the three flags adds one star.
			SaveChapter.InfoLevel level = DataController.instance.saveChapter.infoMode[(this.index - 1) / myMapManager.NUMBERLEVEL].infoMap[myMapManager.indexMap].infoLevel[(this.index - 1) % myMapManager.NUMBERLEVEL];
			return (level.star1 ? 1 : 0) + (level.star2 ? 1 : 0) + (level.star3 ? 1 : 0);
		}
	}

	/// <summary>
	/// Text key of the map's name.
	/// </summary>
	public string name_quest
	{
		get
		{
			return DataController.instance.chapterData.dataMode[0].dataMap[myMapManager.indexMap].Name;
		}
	}

	/// <summary>
	/// Text key of the level's quest.
	/// </summary>
	public string mode
	{
		get
		{
			return "Quest" + myMapManager.DataLevel(this.index - 1).Quest[0];
		}
	}
}
