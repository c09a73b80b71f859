/*
 * Keeps daily quest and achievement progress, which share one index, and draws both in two tabs.
 * AddProcess is the static entry point: it adds progress to both records at that index, saves
 * both, and raises the new-item flags. Each claim method first checks that the entry is done and
 * not yet claimed, then marks it. Load then saves, redraws every list and recomputes both warning
 * flags. Quest claims add to totalPoint, and CheckDonePointDailyQuest then marks every point chest
 * that the total has reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestAndAchievmentPanel : PropertiesForPanel
{
	/// <summary>
	/// Counts number more of what daily quest and achievement index (a DailyQuestData row) track:
	/// the call every area makes when the player does it (from any scene).
	/// </summary>
	public static void AddProcess(int index, int number)
	{
		DataController dataController = DataController.instance;
		MenuController.CheckNewDay(dataController);
		SaveDailyQuest.InfoDailyQuest quest = dataController.saveDailyQuest.infoDailyQuest[index];
		// Quest progress is capped at its maximum, so 4/5 plus 3 gives 5/5 and done; achievement
		// progress below is not capped.
		quest.currentProcess = Mathf.Min(quest.currentProcess + number, quest.maxProcess);
		quest.done = quest.currentProcess >= quest.maxProcess;
		SaveAchievment achievment = dataController.saveAchievment[index];
		achievment.currentProcess += number;
		// Done is judged against the current level's target. Once claim is set after the last
		// level, the && stops before indexing Count at currentLevel, which would be past the end.
		achievment.done = !achievment.claim && achievment.currentProcess >= dataController.dailyQuestData.dataDailyQuest[index].Count[achievment.currentLevel];
		dataController.SaveData(DataParam.SAVEDAILYQUEST);
		dataController.SaveData(DataParam.SAVEACHIEVMENT);
		// These flags are only raised here; CheckWarningDailyQuest and CheckWarningAchievment are
		// what lower them.
		DataParam.newDailyQuest = DataParam.newDailyQuest || (quest.done && !quest.claim);
		DataParam.newAchievement = DataParam.newAchievement || achievment.done;
	}

	/// <summary>
	/// Takes a done quest's points; refused before it is done or once taken.
	/// </summary>
	public void ClaimDailyQuest(int index)
	{
		SaveDailyQuest.InfoDailyQuest quest = _dataController.saveDailyQuest.infoDailyQuest[index];
		if (!quest.done || quest.claim)
		{
			return;
		}
		// The quest is marked claimed before the points are added, so the guard refuses a second
		// claim; the chests are then re-evaluated against the new total.
		quest.claim = true;
		_dataController.saveDailyQuest.totalPoint += quest.numberPointReward;
		CheckDonePointDailyQuest();
		_soundController.PlaySound(soundGame.sl_ui_unlockAchievement);
		Load();
	}

	/// <summary>
	/// Opens point chest index once the day's points reach it.
	/// </summary>
	public void ClaimPointReward(int index)
	{
		SaveDailyQuest.InfoRewardDailyQuestPoint point = _dataController.saveDailyQuest.infoRewardDailyQuestPoint[index];
		if (!point.done || point.claim)
		{
			return;
		}
		point.claim = true;
		DailyQuestRewardData.RewardDailyQuest reward = _dataController.dailyQuestRewardData.dataRewardDailyQuest[index].rewardDailyQuest;
		// The player's level is read before the reward. The difference afterwards goes to the
		// popup, e.g. 7 before and 8 after gives 1.
		int level = _dataController.player.currentLevel;
		_menuController.popupShowReward.AddReward(reward.Name, reward.indexInData, reward.Number);
		Load();
		_menuController.popupShowReward.OpenMe(_dataController.player.currentLevel - level);
	}

	/// <summary>
	/// Takes a done achievement's diamonds (Point of its level) and goes on to its next level; the
	/// last level taken closes it.
	/// </summary>
	public void ClaimAchievment(int index)
	{
		SaveAchievment achievment = _dataController.saveAchievment[index];
		if (!achievment.done || achievment.claim)
		{
			return;
		}
		DailyQuestData.DataDailyQuestReadJson data = _dataController.dailyQuestData.dataDailyQuest[index];
		_menuController.popupShowReward.AddReward("diamond", 0, data.Point[achievment.currentLevel]);
		// With Count {10,50,100} and progress 60, a claim at level 0 moves to level 1, and done
		// stays true because 60 >= 50. Claiming level 2 gives level 3, so claim becomes 3 >= 3 and
		// done becomes false.
		achievment.currentLevel++;
		achievment.claim = achievment.currentLevel >= data.Count.Length;
		achievment.done = !achievment.claim && achievment.currentProcess >= data.Count[achievment.currentLevel];
		Load();
		_menuController.popupShowReward.OpenMe(0);
	}

	public void CheckWarningDailyQuest()
	{
		// Recomputed from every entry, so the flag drops once nothing is left to claim.
		DataParam.newDailyQuest = _dataController.saveDailyQuest.infoDailyQuest.Exists(quest => quest.done && !quest.claim) || _dataController.saveDailyQuest.infoRewardDailyQuestPoint.Exists(point => point.done && !point.claim);
		warningDailyQuest.SetActive(DataParam.newDailyQuest);
	}

	public void DisplayAllBouderQuestBegin()
	{
		for (int i = 0; i < bouderDailyQuests.Count; i++)
		{
			SaveDailyQuest.InfoDailyQuest quest = _dataController.saveDailyQuest.infoDailyQuest[i];
			BouderDailyQuest bouder = bouderDailyQuests[i];
			bouder.nameText.ChangeMyKey(quest.Name);
			bouder.processText.text = quest.currentProcess + "/" + quest.maxProcess;
			bouder.fillProcess.fillAmount = (float)quest.currentProcess / (float)quest.maxProcess;
			// thanh[1] is the bar sprite for a done quest, thanh[0] for one in progress.
			bouder.fillProcess.sprite = thanh[quest.done ? 1 : 0];
			bouder.icon.sprite = pointRewardSp;
			bouder.pointText.text = "+" + quest.numberPointReward;
			bouder.btnClaim.SetActive(quest.done && !quest.claim);
			bouder.doneObj.SetActive(quest.claim);
		}
	}

	public void DisplayAllBouderPointBegin()
	{
		for (int i = 0; i < bouderRewardQuests.Count; i++)
		{
			SaveDailyQuest.InfoRewardDailyQuestPoint point = _dataController.saveDailyQuest.infoRewardDailyQuestPoint[i];
			bouderRewardQuests[i].DisplayAgain();
			// DisplayAgain resets the tile first. Claimed takes precedence over done, and a chest
			// that is neither shows chuatoi.
			if (point.claim)
			{
				bouderRewardQuests[i].doneObj.SetActive(true);
			}
			else if (point.done)
			{
				bouderRewardQuests[i].DisplayBegin();
			}
			else
			{
				bouderRewardQuests[i].chuatoi.SetActive(true);
			}
		}
		DisplayProcessPoint();
	}

	public void CheckDonePointDailyQuest()
	{
		for (int i = 0; i < _dataController.saveDailyQuest.infoRewardDailyQuestPoint.Count; i++)
		{
			// A chest is done whenever totalPoint reaches its Point, e.g. a 40-point chest at a
			// total of 40 or more.
			_dataController.saveDailyQuest.infoRewardDailyQuestPoint[i].done = _dataController.saveDailyQuest.totalPoint >= _dataController.dailyQuestRewardData.dataRewardDailyQuest[i].Point;
		}
	}

	/// <summary>
	/// The day's points against the last chest's points.
	/// </summary>
	public void DisplayProcessPoint()
	{
		// The last chest's Point is the bar's full value, so 60 points against 100 fills 0.6.
		int maxPoint = _dataController.dailyQuestRewardData.dataRewardDailyQuest[_dataController.dailyQuestRewardData.dataRewardDailyQuest.Count - 1].Point;
		fillProcessPoint.fillAmount = (float)_dataController.saveDailyQuest.totalPoint / (float)maxPoint;
		processText.text = _dataController.saveDailyQuest.totalPoint + "/" + maxPoint;
	}

	public void DisplayAllBouderAchievment()
	{
		for (int i = 0; i < bouderAchievmenets.Count; i++)
		{
			SaveAchievment achievment = _dataController.saveAchievment[i];
			DailyQuestData.DataDailyQuestReadJson data = _dataController.dailyQuestData.dataDailyQuest[i];
			// After the final claim currentLevel equals Count.Length, so it is clamped to the last
			// level. For example, three levels all claimed shows level 2's target and reward.
			int level = Mathf.Min(achievment.currentLevel, data.Count.Length - 1);
			BouderAchievement bouder = bouderAchievmenets[i];
			bouder.nameText.ChangeMyKey(data.Name);
			// The shown progress is capped at the level's target, e.g. 120 against 100 reads
			// 100/100.
			bouder.processText.text = Mathf.Min(achievment.currentProcess, data.Count[level]) + "/" + data.Count[level];
			bouder.fillProcess.fillAmount = Mathf.Min(1f, (float)achievment.currentProcess / (float)data.Count[level]);
			bouder.rewardText.text = "x" + data.Point[level];
			bouder.btnClaim.SetActive(achievment.done);
			bouder.doneObj.SetActive(achievment.claim);
		}
	}

	public void CheckWarningAchievment()
	{
		DataParam.newAchievement = _dataController.saveAchievment.Exists(achievment => achievment.done);
		warningAchievment.SetActive(DataParam.newAchievement);
	}

	/// <summary>
	/// Tab 0 daily quests, tab 1 achievements.
	/// </summary>
	public void BtnChangeTab(int index)
	{
		currentTab = index;
		// tabs, highLight, unHilight and sc are indexed in parallel; the list is scrolled back to
		// its top.
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].SetActive(i == index);
			highLight[i].SetActive(i == index);
			unHilight[i].SetActive(i != index);
		}
		sc[index].normalizedPosition = new Vector2(0f, 1f);
	}

	public override void SetUpBegin()
	{
		for (int i = 0; i < bouderDailyQuests.Count; i++)
		{
			// Each tile gets its position in its list and, for quests and achievements, a
			// reference to this panel.
			bouderDailyQuests[i].indexInContainer = i;
			bouderDailyQuests[i]._dailyQuestPanel = this;
		}
		for (int i = 0; i < bouderRewardQuests.Count; i++)
		{
			bouderRewardQuests[i].id = i;
		}
		for (int i = 0; i < bouderAchievmenets.Count; i++)
		{
			bouderAchievmenets[i].indexInContainer = i;
			bouderAchievmenets[i]._dailyQuestPanel = this;
		}
		// Run before the warning checks so they read the state left after the new-day check.
		MenuController.CheckNewDay(_dataController);
		CheckWarningDailyQuest();
		CheckWarningAchievment();
	}

	public void OpenMe()
	{
		MenuController.CheckNewDay(_dataController);
		DisplayAllBouderQuestBegin();
		DisplayAllBouderPointBegin();
		DisplayAllBouderAchievment();
		BtnChangeTab(0);
		isOpenMe = true;
	}

	public void CloseMe()
	{
		isOpenMe = false;
	}

	/// <summary>
	/// Saves the quests and achievements and shows them again.
	/// </summary>
	public void Load()
	{
		// Both records are saved before the redraw and the warning checks.
		_dataController.SaveData(DataParam.SAVEDAILYQUEST);
		_dataController.SaveData(DataParam.SAVEACHIEVMENT);
		DisplayAllBouderQuestBegin();
		DisplayAllBouderPointBegin();
		DisplayAllBouderAchievment();
		CheckWarningDailyQuest();
		CheckWarningAchievment();
	}

	public DailyQuestAndAchievmentPanel()
	{
	}

	public Sprite[] thanh;

	public Sprite pointRewardSp;

	public int currentTab;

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

	public Image fillProcessPoint;

	public Text processText;

	public List<BouderAchievement> bouderAchievmenets;

	public GridLayoutGroup gridAchievment;

	public GameObject warningAchievment;
}
