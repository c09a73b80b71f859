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
		// The reward kind comes from the currency string for this quest id; id 0 uses listReward
		// with icon 0.
		string myKeyString = DatabaseLion.StringCurrency(this.id);
		int id = ItemInNewGame.GetId(myKeyString);
		if (id == 0)
		{
			this.rewardText.text = LanguageManager.GetInstance().getIngame("x_qty", ItemRewardDailyQuest.listReward[this.id].ConvertCurrency(), 0, 0, false);
			this.rewardImage.sprite = ButtonFocusNewGame.GetInstance().itemIngame[0].icon.sprite;
		}
		else if (this.myType == 0)
		{
			this.rewardText.text = LanguageManager.GetInstance().getIngame("x_qty", ItemRewardDailyQuest.listReward[this.id].ConvertCurrency(), 0, 0, false);
			this.rewardImage.sprite = ButtonFocusNewGame.GetInstance().itemIngame[id].icon.sprite;
		}
		else
		{
			this.rewardText.text = LanguageManager.GetInstance().getIngame("x_qty", ItemRewardDailyQuest.listReward2[this.id].ConvertCurrency(), 0, 0, false);
			this.rewardImage.sprite = ButtonFocusNewGame.GetInstance().itemIngame[id].icon.sprite;
		}
	}

	public void BtnClaim()
	{
		int id = ItemInNewGame.GetId(DatabaseLion.StringCurrency(this.id));
		// Kind 3 pays gems, kind 0 a combo pack, any other kind gold.
		if (id == 3)
		{
			this._dailyQuestPanel.AddGem(this.id);
		}
		else if (id == 0)
		{
			this._dailyQuestPanel.AddComboPack(this.id);
		}
		else
		{
			this._dailyQuestPanel.AddGold(this.id);
		}
		// The quest is marked not begun and claimed before the claim is reported and the slot
		// reset.
		DatabaseLion.SetDailyQuestBegin(this.id, false);
		DatabaseLion.SetDailyQuestClaim(this.id, true);
		AchievementPanel.GetInstance().UpdateFollowTask(TypeRewardAchievemnt.Daily_quest, 1);
		// The log call passes both reward lists whatever myType is.
		GameServer.Instance.DailyQuestClaimEnd(this.id.ToString(), (this.myType == 0) ? this._dailyQuestPanel.quest1[this.id] : this._dailyQuestPanel.quest2[this.id], ItemRewardDailyQuest.listReward[this.id], DatabaseLion.StringCurrency(this.id), ItemRewardDailyQuest.listReward2[this.id], "daily_quest");
		this.DisplayBegin();
		this._dailyQuestPanel.checkNumDoneItems();
	}

	[HideInInspector]
	public DailyQuestAndAchievmentPanel _dailyQuestPanel;

	public GameObject btnClaim;

	public GameObject doneObj;

	public Text rewardText;

	public GameObject chuatoi;
}
