using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One daily quest: its name, progress, the points it gives, and its claim.
/// </summary>
public class BouderDailyQuest : UIBouder
{
	public void BtnClaim()
	{
		_dailyQuestPanel.ClaimDailyQuest(indexInContainer);
	}

	public TextNeedTranslate nameText;

	public Text processText;

	public Image fillProcess;

	public Text pointText;

	public GameObject btnClaim;

	public GameObject doneObj;

	[HideInInspector]
	public DailyQuestAndAchievmentPanel _dailyQuestPanel;
}
