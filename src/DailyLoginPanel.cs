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
	}

	public void BtnClaimX2()
	{
	}

	private void Update()
	{
	}

	private void Reward()
	{
	}

	public void DisplayBegin()
	{
	}

	public void DisplayAgain()
	{
	}

	public override void OpenMe()
	{
	}

	public override void CloseMe()
	{
	}

	public void SetUpBegin()
	{
	}

	public void Load()
	{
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
}
