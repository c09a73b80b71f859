using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chest reward popup with silver and gold opening buttons by free, key, diamond and ten-open cost.
/// </summary>
public class InfoItemRewardChestPanel : PropertiesForPopUp
{
	public override void OpenMe()
	{
	}

	/// <summary>
	/// Animation event handlers, run from Animator clips on anim rather than from code.
	/// </summary>
	public void EventEndAnim1()
	{
	}

	/// <summary>
	/// Decides which opening buttons inside allBtn are shown.
	/// </summary>
	private void CheckDisplayBtn()
	{
	}

	public void EventEndAnim2()
	{
	}

	public override void CloseMe()
	{
	}

	public void BtnSilverOpenDiamond1()
	{
	}

	public void BtnSilverOpen10()
	{
	}

	public void BtnSilverOpenKey10()
	{
	}

	public void BtnSilverOpenKey()
	{
	}

	public void BtnSilverOpenFree()
	{
	}

	public void BtnGoldOpenDiamond1()
	{
	}

	public void BtnGoldOpen10()
	{
	}

	public void BtnGoldKey10()
	{
	}

	public void BtnGoldOpenKey()
	{
	}

	public void BtnGoldOpenFree()
	{
	}

	public ChestPanel myChestPanel;

	public BouderInfoRewardChest[] bouderInfoRewardChest;

	public Animator anim;

	public GameObject allBtn;

	public string[] nameSkin;

	public GameObject btnSilverFree;

	public GameObject btnSilverKey;

	public GameObject btnSilverDiamond;

	public GameObject btnSilverDiamond10;

	public GameObject btnGoldFree;

	public GameObject btnGoldKey;

	public GameObject btnGoldDiamond;

	public GameObject btnSilverKey10;

	public GameObject btnGoldKey10;

	public GameObject btnGoldDiamond10;

	public Text diamondSilver1Text;

	public Text diamondSilver10Text;

	public Text diamondGold1Text;

	public Text diamondGold10Text;
}
