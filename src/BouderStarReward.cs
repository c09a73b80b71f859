using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Star reward entry that shows a count, a description and a claim button.
/// </summary>
public class BouderStarReward : UIBouder
{
	public Text numberText;
	public Text desText;
	public Text rewardText;
	public GameObject doneObj;
	/// <summary>
	/// Claim and unclaim buttons are separate objects for the two claim states.
	/// </summary>
	public GameObject btnUnClaim;
	public GameObject btnClaim;
	public StarRewardPanel starRewardPanel;

	public void ActiveMe()
	{
		
	}

	public void BtnClaim()
	{
		
	}
}
