using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Video reward entry whose reward arrays are read together by index.
/// </summary>
public class BouderVideoReward : UIBouder
{
	/// <summary>
	/// The three arrays are matched by index, so keep their lengths equal.
	/// </summary>
	public Image[] bouders;
	public Image[] icons;
	public Text[] numberRewardText;
	public GameObject btnWatchVideo;
	public GameObject doneObj;
	public VideoRewardPanel videoRewardPanel;

	public void Display()
	{
		
	}

	public void BtnWatchVideo()
	{
		
	}

	private void Reward()
	{
		
	}
}
