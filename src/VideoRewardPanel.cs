using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily video reward panel. The claim and watch buttons are separate objects, and the claimed
/// object marks a finished reward.
/// </summary>
public class VideoRewardPanel : PropertiesForPopUp
{
	public override void CloseMe()
	{
	}

	public void DisplayCountVideoText()
	{
	}

	public override void OpenMe()
	{
	}

	public void BtnClaim()
	{
	}

	private void Reward()
	{
	}

	public void BtnWatchVideo()
	{
	}

	public void Load()
	{
	}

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

	/// <summary>
	/// Private video count for the day, kept separately from DataController.
	/// </summary>
	private int countVideoDay;
}
