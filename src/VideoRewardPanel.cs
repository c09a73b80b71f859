/*
 * Runs a set of NUMBERVIDEO reward videos and a special item for watching all of them, kept in the
 * DataController's saveVideoReward. NewDay rebuilds that record. OpenMe checks for a new day and
 * gives each BouderVideoReward the panel and its index. Load then reads the watch count and
 * refreshes the tiles, buttons and texts. BtnClaim hands the special item to the reward popup and
 * clears it, and Load then shows it as claimed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VideoRewardPanel : PropertiesForPopUp
{
	/// <summary>
	/// The day's videos, one random item each, and the special item for watching them all.
	/// </summary>
	public static void NewDay(DataController dataController)
	{
		dataController.saveVideoReward.infoVideoReward = new List<InfoVideoReward>();
		// Each video gets one independent random draw, so two videos can hold the same item.
		for (int i = 0; i < NUMBERVIDEO; i++)
		{
			dataController.saveVideoReward.infoVideoReward.Add(new InfoVideoReward
			{
				itemVideoReward = new List<ListItemRewardInfo> { RandomItem(dataController) }
			});
		}
		dataController.saveVideoReward.countWatchVideoReward = 0;
		dataController.saveVideoReward.specialReward = RandomItem(dataController);
		dataController.SaveData(DataParam.SAVEVIDEOREWARD);
	}

	private static ListItemRewardInfo RandomItem(DataController dataController)
	{
		// With int bounds, Random.Range excludes the maximum, so the index runs from 0 to Count-1.
		ItemData.DataItemReadJson item = dataController.itemData.dataItem[Random.Range(0, dataController.itemData.dataItem.Count)];
		return new ListItemRewardInfo
		{
			type = (int)item.typeItem,
			indexInData = item.indexInData,
			color = item.Color
		};
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	public void DisplayCountVideoText()
	{
		desText1.ChangeMyKey("Video watched");
		desText1.numberNeed = " " + countVideoDay + "/" + NUMBERVIDEO;
		if (_dataController.saveVideoReward.specialReward != null)
		{
			desText2.ChangeMyKey(_dataController.GetItemData((TYPEITEM)_dataController.saveVideoReward.specialReward.type, _dataController.saveVideoReward.specialReward.indexInData).Name);
		}
	}

	public override void OpenMe()
	{
		MenuController.CheckNewDay(_dataController);
		for (int i = 0; i < bouderVideoReward.Count; i++)
		{
			bouderVideoReward[i].indexInContainer = i;
			bouderVideoReward[i].videoRewardPanel = this;
		}
		Load();
		SetRect();
		isOpenMe = true;
	}

	/// <summary>
	/// The special item, once every video of the day is watched; taken once.
	/// </summary>
	public void BtnClaim()
	{
		// Nothing happens before all videos are watched, or once Reward has nulled the item.
		if (countVideoDay < NUMBERVIDEO || _dataController.saveVideoReward.specialReward == null)
		{
			return;
		}
		Reward();
	}

	private void Reward()
	{
		ListItemRewardInfo item = _dataController.saveVideoReward.specialReward;
		_menuController.popupShowReward.AddReward(((TYPEITEM)item.type).ToString(), item.indexInData, 1);
		// Null marks the item as taken. It is saved before Load, so the buttons switch at once.
		_dataController.saveVideoReward.specialReward = null;
		_dataController.SaveData(DataParam.SAVEVIDEOREWARD);
		Load();
		_menuController.popupShowReward.OpenMe(0);
	}

	/// <summary>
	/// Watches the next video of the day.
	/// </summary>
	public void BtnWatchVideo()
	{
		if (countVideoDay < NUMBERVIDEO)
		{
			// The watch count is also the index of the next unwatched tile: with 2 watched, tile 2
			// plays.
			bouderVideoReward[countVideoDay].BtnWatchVideo();
		}
	}

	public void Load()
	{
		countVideoDay = _dataController.saveVideoReward.countWatchVideoReward;
		foreach (BouderVideoReward bouder in bouderVideoReward)
		{
			bouder.Display();
		}
		btnWatchVideo.SetActive(countVideoDay < NUMBERVIDEO);
		// Claim shows only when every video is watched and the item is still held. Claimed shows
		// whenever the item is null.
		btnClaim.SetActive(countVideoDay >= NUMBERVIDEO && _dataController.saveVideoReward.specialReward != null);
		claimed.SetActive(_dataController.saveVideoReward.specialReward == null);
		DisplayCountVideoText();
	}

	public const int NUMBERVIDEO = 5;

	public GameObject btnClaim;

	public GameObject btnWatchVideo;

	public List<BouderVideoReward> bouderVideoReward;

	public GameObject parent;

	public GameObject claimed;

	public TextNeedTranslate desText1;

	public TextNeedTranslate desText2;

	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	private int countVideoDay;
}
