/*
 * A point-reward row of the daily quest panel. DisplayBegin shows only the claim button.
 * DisplayAgain hides all three state objects and loads the reward's name, count and sprite for id.
 * The claim button passes id to the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BouderRewardailyQuest : UIBouder
{
	public void DisplayBegin()
	{
		this.btnClaim.SetActive(true);
		this.doneObj.SetActive(false);
		this.chuatoi.SetActive(false);
	}

	public void DisplayAgain()
	{
		this.btnClaim.SetActive(false);
		this.doneObj.SetActive(false);
		this.chuatoi.SetActive(false);
		// The reward of point chest id.
		DailyQuestRewardData.RewardDailyQuest reward = this._dailyQuestPanel._dataController.dailyQuestRewardData.dataRewardDailyQuest[this.id].rewardDailyQuest;
		this.rewardText.text = Language.instance.GetValue(reward.Name) + " x" + reward.Number;
		// The sprite is loaded from Resources at Sprite/Reward/ plus the lowercased reward name,
		// so the asset names must be lowercase.
		this.rewardImage.sprite = Resources.Load<Sprite>("Sprite/Reward/" + reward.Name.ToLower());
	}

	public void BtnClaim()
	{
		this._dailyQuestPanel.ClaimPointReward(this.id);
	}

	[HideInInspector]
	public DailyQuestAndAchievmentPanel _dailyQuestPanel;

	public GameObject btnClaim;

	public GameObject doneObj;

	public Text rewardText;

	public GameObject chuatoi;
}
