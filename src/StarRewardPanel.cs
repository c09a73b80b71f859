using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class StarRewardPanel : PropertiesForPopUp
{
	/// <summary>
	/// The shrink tween starts, but deactivating the object straight away means the shrink is never
	/// seen.
	/// </summary>
	public override void CloseMe()
	{
		background.transform.localScale = Vector3.one;
		background.transform.DOScale(0f, 0.25f);
		gameObject.SetActive(false);
	}

	public override void OpenMe()
	{
		numberCurrentStarText.text = tags.currentNumStar.ToString();
		// The scale is reset to 1 first, so each open grows from the same size up to 1.7, with an
		// OutBack overshoot.
		background.transform.localScale = Vector3.one;
		background.transform.DOScale(1.7f, 0.3f).SetEase(Ease.OutBack);
		SoundController.instance.PlaySoundBtn(57);
		isOpenMe = true;
	}

	public Text numberCurrentStarText;

	public BouderStarReward[] bouderStarReward;

	[HideInInspector]
	public CampainPanel campainPanel;
}
