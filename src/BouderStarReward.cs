/*
 * One reward tier of the star reward panel for the campaign's current mode and map, with
 * indexInContainer picking the tier. ActiveMe reads the tier's star count and reward from
 * StarRewardData and its taken flag from the save through MyReward, then shows one of three
 * states. BtnClaim checks the same two conditions again, marks the save and stores it, queues the
 * reward in the popup, and refreshes the panel before opening the popup.
 */
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class BouderStarReward : UIBouder
{
	public Text numberText;
	public Text desText;
	public Text rewardText;
	public GameObject doneObj;
	public GameObject btnUnClaim;
	public GameObject btnClaim;
	public StarRewardPanel starRewardPanel;

	/// <summary>
	/// Tier indexInContainer of the map: the stars it needs, its reward, and whether it is taken,
	/// can be taken, or is not reached.
	/// </summary>
	public void ActiveMe()
	{
		// Star and infoRewardStar are read with the same tier index, so both lists must be at
		// least as long as the tiers shown.
		StarRewardData.StarRewardMap data = DataController.instance.starRewardData.dataStarRewardMode[starRewardPanel.campainPanel.currentMode].starRewardMap[starRewardPanel.campainPanel.currentMap];
		StarRewardData.InfoRewardStar reward = data.infoRewardStar[indexInContainer];
		bool done = MyReward().done;
		bool reached = starRewardPanel.CountStar() >= data.Star[indexInContainer];
		numberText.text = data.Star[indexInContainer].ToString();
		desText.text = Language.instance.GetValue(reward.Name);
		rewardText.text = "x" + reward.Number;
		icon.sprite = Resources.Load<Sprite>("Sprite/Reward/" + reward.Name.ToLower());
		doneObj.SetActive(done);
		// Exactly one of the three objects is active: 12 stars against a need of 10, not taken,
		// shows only btnClaim.
		btnClaim.SetActive(!done && reached);
		btnUnClaim.SetActive(!done && !reached);
	}

	/// <summary>
	/// Takes the tier's reward once its stars are reached; refused before, and once taken.
	/// </summary>
	public void BtnClaim()
	{
		StarRewardData.StarRewardMap data = DataController.instance.starRewardData.dataStarRewardMode[starRewardPanel.campainPanel.currentMode].starRewardMap[starRewardPanel.campainPanel.currentMap];
		if (MyReward().done || starRewardPanel.CountStar() < data.Star[indexInContainer])
		{
			return;
		}
		// The tier is marked taken and saved before the reward is handed out.
		MyReward().done = true;
		DataController.instance.SaveData(DataParam.SAVESTARREWARD);
		StarRewardData.InfoRewardStar reward = data.infoRewardStar[indexInContainer];
		// Read before AddReward, so OpenMe gets the number of levels the player gained while the
		// reward was added.
		int level = DataController.instance.player.currentLevel;
		MenuController.instance.popupShowReward.AddReward(reward.Name, reward.indexInData, reward.Number);
		starRewardPanel.Load();
		starRewardPanel.campainPanel.CheckWarningStarReward();
		MenuController.instance.popupShowReward.OpenMe(DataController.instance.player.currentLevel - level);
	}

	private SaveStarReward.InfoStarReward MyReward()
	{
		// Same mode, map and tier indices as the data path in ActiveMe.
		return DataController.instance.saveStarReward.starRewardMode[starRewardPanel.campainPanel.currentMode].infoStarRewardMap[starRewardPanel.campainPanel.currentMap].infoStarReward[indexInContainer];
	}
}
