/*
 * One entry of the video reward list, at indexInContainer in saveVideoReward.infoVideoReward.
 * Display shows the entry's items and, while its index equals countWatchVideoReward (the count
 * watched so far), the watch button. BtnWatchVideo lets only that entry pay out. Reward marks it
 * watched, moves the count on, queues each item in the popup, saves, and reloads the panel.
 */
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class BouderVideoReward : UIBouder
{
	public Image[] bouders;
	public Image[] icons;
	public Text[] numberRewardText;
	public GameObject btnWatchVideo;
	public GameObject doneObj;
	public VideoRewardPanel videoRewardPanel;

	/// <summary>
	/// This video's items, and its watch button while it is the next one to watch.
	/// </summary>
	public void Display()
	{
		InfoVideoReward info = videoRewardPanel._dataController.saveVideoReward.infoVideoReward[indexInContainer];
		for (int i = 0; i < bouders.Length; i++)
		{
			// Slots past the item count are hidden: with 2 items and 3 bouders the third is
			// hidden.
			bouders[i].gameObject.SetActive(i < info.itemVideoReward.Count);
			if (i < info.itemVideoReward.Count)
			{
				ListItemRewardInfo item = info.itemVideoReward[i];
				// The sprite file is the lower-cased TYPEITEM name.
				icons[i].sprite = Resources.Load<Sprite>("Sprite/Reward/" + ((TYPEITEM)item.type).ToString().ToLower());
				numberRewardText[i].text = videoRewardPanel._dataController.GetItemData((TYPEITEM)item.type, item.indexInData).Name + " x1";
			}
		}
		// Entries open in order: with countWatchVideoReward at 2, only entry 2 shows the button.
		btnWatchVideo.SetActive(!info.watched && indexInContainer == videoRewardPanel._dataController.saveVideoReward.countWatchVideoReward);
		doneObj.SetActive(info.watched);
	}

	/// <summary>
	/// Only the next video of the day plays, and only when an ad is ready.
	/// </summary>
	public void BtnWatchVideo()
	{
		if (indexInContainer != videoRewardPanel._dataController.saveVideoReward.countWatchVideoReward)
		{
			return;
		}
		if (VideoMaster.instance.isAdReady(""))
		{
			Reward();
		}
		else
		{
			videoRewardPanel._menuController.warningPanel.OpenMe(DataParam.NOTICENOTAVAILABLE);
		}
	}

	private void Reward()
	{
		SaveVideoReward saveVideoReward = videoRewardPanel._dataController.saveVideoReward;
		saveVideoReward.infoVideoReward[indexInContainer].watched = true;
		// Raising the count hands the button to the next entry when Load redraws the list.
		saveVideoReward.countWatchVideoReward++;
		foreach (ListItemRewardInfo item in saveVideoReward.infoVideoReward[indexInContainer].itemVideoReward)
		{
			// Each item is given once, as the " x1" label shows.
			videoRewardPanel._menuController.popupShowReward.AddReward(((TYPEITEM)item.type).ToString(), item.indexInData, 1);
		}
		videoRewardPanel._dataController.SaveData(DataParam.SAVEVIDEOREWARD);
		videoRewardPanel.Load();
		videoRewardPanel._menuController.popupShowReward.OpenMe(0);
	}
}
