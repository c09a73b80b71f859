using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class StarRewardPanel : PropertiesForPopUp
{
	/// <summary>
	/// The popup shrinks away and is turned off once the shrink ends.
	/// </summary>
	public override void CloseMe()
	{
		background.transform.localScale = Vector3.one;
		background.transform.DOScale(0f, 0.25f).OnComplete(() => gameObject.SetActive(false));
	}

	public override void OpenMe()
	{
		numberCurrentStarText.text = CountStar().ToString();
		// The scale is reset to 1 first, so each open grows from the same size up to 1.7, with an
		// OutBack overshoot.
		background.transform.localScale = Vector3.one;
		background.transform.DOScale(1.7f, 0.3f).SetEase(Ease.OutBack);
		SoundController.instance.PlaySoundBtn(57);
		isOpenMe = true;
		Load();
	}

	/// <summary>
	/// The stars won in the campaign's current mode and map.
	/// </summary>
	public int CountStar()
	{
		int countStar = 0;
		foreach (SaveChapter.InfoLevel level in DataController.instance.saveChapter.infoMode[campainPanel.currentMode].infoMap[campainPanel.currentMap].infoLevel)
		{
			countStar += (level.star1 ? 1 : 0) + (level.star2 ? 1 : 0) + (level.star3 ? 1 : 0);
		}
		return countStar;
	}

	/// <summary>
	/// One tile per star tier of the current map.
	/// </summary>
	public void Load()
	{
		for (int i = 0; i < bouderStarReward.Length; i++)
		{
			bouderStarReward[i].indexInContainer = i;
			bouderStarReward[i].starRewardPanel = this;
			bouderStarReward[i].ActiveMe();
		}
	}

	public Text numberCurrentStarText;

	public BouderStarReward[] bouderStarReward;

	[HideInInspector]
	public CampainPanel campainPanel;
}
