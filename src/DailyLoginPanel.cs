using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily login reward popup with a normal claim and a double claim.
/// </summary>
public class DailyLoginPanel : PropertiesForPopUp
{
	public void BtnClaim()
	{
		if (!_dataController.player.cantakeDailyLogin)
		{
			return;
		}
		numberReward = 1;
		Reward();
	}

	/// <summary>
	/// Claims the day's reward times its video bonus after a rewarded video.
	/// </summary>
	public void BtnClaimX2()
	{
		if (!_dataController.player.cantakeDailyLogin)
		{
			return;
		}
		if (VideoMaster.instance.isAdReady(""))
		{
			numberReward = _dataController.saveDailyLogin[_dataController.player.currentDailyLogin].videoBonus;
			Reward();
		}
		else
		{
			_menuController.warningPanel.OpenMe(DataParam.NOTICENOTAVAILABLE);
		}
	}

	/// <summary>
	/// Once a second while today's reward is taken: the time left to the next day, which unlocks
	/// when it runs out.
	/// </summary>
	private void Update()
	{
		if (_dataController.player.cantakeDailyLogin)
		{
			return;
		}
		timeTemp -= Time.unscaledDeltaTime;
		if (timeTemp > 0f)
		{
			return;
		}
		timeTemp = 1f;
		double timeLeft = (_dataController.player.nextDayDailyLogin - DateTime.Now).TotalSeconds;
		timeText.text = DataParam.ConvertTime(timeLeft, 0);
		if (timeLeft <= 0.0)
		{
			_dataController.player.cantakeDailyLogin = true;
			Load();
		}
	}

	private void Reward()
	{
		SaveDailyLogin day = _dataController.saveDailyLogin[_dataController.player.currentDailyLogin];
		_menuController.popupShowReward.AddReward(nameReward[day.type], 0, day.number * numberReward);
		_dataController.player.currentDailyLogin = (_dataController.player.currentDailyLogin + 1) % _dataController.saveDailyLogin.Count;
		_dataController.player.cantakeDailyLogin = false;
		_dataController.player.nextDayDailyLogin = DateTime.Now.Date.AddDays(1.0);
		Load();
		_menuController.popupShowReward.OpenMe(0);
	}

	/// <summary>
	/// Fills each day's tile: its reward, its frame (the last day is special) and whether it is taken.
	/// </summary>
	public void DisplayBegin()
	{
		if (!_dataController.player.cantakeDailyLogin && DateTime.Now >= _dataController.player.nextDayDailyLogin)
		{
			_dataController.player.cantakeDailyLogin = true;
			_dataController.SaveData(DataParam.PLAYER);
		}
		for (int i = 0; i < bouderDailyLogin.Count; i++)
		{
			SaveDailyLogin day = _dataController.saveDailyLogin[i];
			bool done = i < _dataController.player.currentDailyLogin;
			bouderDailyLogin[i].dayText.text = Language.instance.GetValue("Day") + " " + (i + 1);
			bouderDailyLogin[i].numberText.text = Language.instance.GetValue(nameReward[day.type]) + " x" + day.number;
			bouderDailyLogin[i].bouder.sprite = ((i == bouderDailyLogin.Count - 1) ? bouderDaySpecial : bouderDayNormal)[done ? 1 : 0];
			bouderDailyLogin[i].doneObj.SetActive(done);
			bouderDailyLogin[i].todayObj.SetActive(i == _dataController.player.currentDailyLogin && _dataController.player.cantakeDailyLogin);
		}
		DisplayAgain();
	}

	/// <summary>
	/// The claim buttons while today's reward is there, else the countdown to the next day.
	/// </summary>
	public void DisplayAgain()
	{
		btnClaim.SetActive(_dataController.player.cantakeDailyLogin);
		btnClaimX2.SetActive(_dataController.player.cantakeDailyLogin);
		timeText.gameObject.SetActive(!_dataController.player.cantakeDailyLogin);
		timeTemp = 0f;
	}

	public override void OpenMe()
	{
		SetUpBegin();
		DisplayBegin();
		SetRect();
		isOpenMe = true;
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	public void SetUpBegin()
	{
		for (int i = 0; i < bouderDailyLogin.Count; i++)
		{
			bouderDailyLogin[i].indexInContainer = i;
		}
	}

	/// <summary>
	/// Saves the profile and shows the days again.
	/// </summary>
	public void Load()
	{
		_dataController.SaveData(DataParam.PLAYER);
		DisplayBegin();
	}

	public DailyLoginPanel()
	{
	}

	public GameObject Table;

	public GameObject btnClaimX2;

	public GameObject Parent;

	public GameObject btnClaim;

	public Text timeText;

	/// <summary>
	/// One frame per day in the reward table.
	/// </summary>
	public List<BouderDailyLogin> bouderDailyLogin;

	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	/// <summary>
	/// These two arrays hold separate sprites for normal days and special days.
	/// </summary>
	public Sprite[] bouderDayNormal;

	public Sprite[] bouderDaySpecial;

	private int numberReward;

	/// <summary>
	/// Kept between frames because Update runs on every frame.
	/// </summary>
	private float timeTemp;

	/// <summary>
	/// The reward a day's type gives, by DataController.AddReward's names.
	/// </summary>
	private static readonly string[] nameReward = new string[]
	{
		"gold",
		"diamond",
		"stamina",
		"soul"
	};
}
