using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One achievement: its name, progress to its level's goal, its diamonds, and its claim.
/// </summary>
public class BouderAchievement : UIBouder
{
	public void BtnClaim()
	{
		_dailyQuestPanel.ClaimAchievment(indexInContainer);
	}

	public TextNeedTranslate nameText;

	public Text processText;

	public Image fillProcess;

	public Text rewardText;

	public GameObject btnClaim;

	public GameObject doneObj;

	[HideInInspector]
	public DailyQuestAndAchievmentPanel _dailyQuestPanel;
}
