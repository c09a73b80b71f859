using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel with tabs for daily quests, point rewards and achievements.
/// </summary>
public class DailyQuestAndAchievmentPanel : PropertiesForPanel
{
	public void CheckWarningDailyQuest()
	{
	}

	public void DisplayAllBouderQuestBegin()
	{
	}

	public void DisplayAllBouderPointBegin()
	{
	}

	public void CheckDonePointDailyQuest()
	{
	}

	public void DisplayProcessPoint()
	{
	}

	public void DisplayAllBouderAchievment()
	{
	}

	public void CheckWarningAchievment()
	{
	}

	public void BtnChangeTab(int index)
	{
	}

	public override void SetUpBegin()
	{
	}

	public void OpenMe()
	{
	}

	public void CloseMe()
	{
	}

	public void Load()
	{
	}

	public DailyQuestAndAchievmentPanel()
	{
	}

	public Sprite[] thanh;

	public Sprite pointRewardSp;

	/// <summary>
	/// Index of the open tab, used with tabs, sc, highLight and unHilight.
	/// </summary>
	public int currentTab;

	/// <summary>
	/// tabs, sc, highLight and unHilight are indexed together, so they need the same length and
	/// order.
	/// </summary>
	public GameObject[] tabs;

	public ScrollRect[] sc;

	public GameObject[] highLight;

	public GameObject[] unHilight;

	public List<BouderDailyQuest> bouderDailyQuests;

	public List<BouderRewardailyQuest> bouderRewardQuests;

	public GridLayoutGroup gridDailyQuest;

	public GameObject parentRewardPointDailyQuest;

	public GameObject warningDailyQuest;

	public GameObject bouderLeft;

	/// <summary>
	/// Image fill used for point progress, which Unity clamps to the range 0 to 1.
	/// </summary>
	public Image fillProcessPoint;

	public Text processText;

	public List<BouderAchievement> bouderAchievmenets;

	public GridLayoutGroup gridAchievment;

	public GameObject warningAchievment;
}
