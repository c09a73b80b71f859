/*
 * Plays the reveal of a chest opening through an Animator. OpenMe clears the tiles, hides the
 * buttons and starts "Open". Animation events then drive the rest: EventEndAnim1 fills the tiles
 * from myChestPanel.lstItemRewardChest, and EventEndAnim2 shows the buttons to open again. The
 * buttons forward to ChestPanel, and CloseMe only clears isOpenMe.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoItemRewardChestPanel : PropertiesForPopUp
{
	public override void OpenMe()
	{
		isOpenMe = true;
		// Clearing first keeps the previous opening's tiles and buttons off screen until the
		// animation events refill them.
		allBtn.SetActive(false);
		for (int i = 0; i < bouderInfoRewardChest.Length; i++)
		{
			bouderInfoRewardChest[i].DisableMyItem();
		}
		anim.Play("Open");
	}

	public void EventEndAnim1()
	{
		// One tile per reward of the opening: the frame skin of its colour and its item's icon.
		for (int i = 0; i < bouderInfoRewardChest.Length && i < myChestPanel.lstItemRewardChest.Count; i++)
		{
			// The loop stops at the shorter of tiles and rewards. Surplus rewards get no tile, and
			// surplus tiles stay disabled from OpenMe.
			ListItemRewardInfo reward = myChestPanel.lstItemRewardChest[i];
			// nameSkin is indexed by reward colour, and the icon is loaded from Resources under
			// the item's table Name.
			bouderInfoRewardChest[i].skin = nameSkin[reward.color];
			bouderInfoRewardChest[i].icon.sprite = Resources.Load<Sprite>("Sprite/Item/" + DataController.instance.GetItemData((TYPEITEM)reward.type, reward.indexInData).Name);
			bouderInfoRewardChest[i].ActiveMyItem();
		}
	}

	private void CheckDisplayBtn()
	{
		// The buttons open again the kind of chest just opened, as the chest panel offers it.
		bool silver = !myChestPanel.goldChest;
		// infoChest entry 0 is read for silver and 1 for gold. For example, a gold chest with no
		// free opening shows Diamond, Key, Key10 and Diamond10.
		bool free = DataController.instance.saveChest.infoChest[silver ? 0 : 1].free;
		btnSilverFree.SetActive(silver && free);
		btnSilverDiamond.SetActive(silver && !free);
		btnSilverKey.SetActive(silver);
		btnSilverKey10.SetActive(silver);
		btnSilverDiamond10.SetActive(silver);
		btnGoldFree.SetActive(!silver && free);
		btnGoldDiamond.SetActive(!silver && !free);
		btnGoldKey.SetActive(!silver);
		btnGoldKey10.SetActive(!silver);
		btnGoldDiamond10.SetActive(!silver);
		// The prices are copied from the chest panel's texts as they stand at this moment.
		diamondSilver1Text.text = myChestPanel.diamondSilver1Text.text;
		diamondSilver10Text.text = myChestPanel.diamondSilver10Text.text;
		diamondGold1Text.text = myChestPanel.diamondGold1Text.text;
		diamondGold10Text.text = myChestPanel.diamondGold10Text.text;
		allBtn.SetActive(true);
	}

	public void EventEndAnim2()
	{
		CheckDisplayBtn();
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	public void BtnSilverOpenDiamond1()
	{
		// Each handler calls the ChestPanel method of the same kind unchanged.
		myChestPanel.BtnSilverOpenDiamond1();
	}

	public void BtnSilverOpen10()
	{
		myChestPanel.BtnSilverOpen10();
	}

	public void BtnSilverOpenKey10()
	{
		myChestPanel.BtnSilverOpenKey10();
	}

	public void BtnSilverOpenKey()
	{
		myChestPanel.BtnSilverOpenKey();
	}

	public void BtnSilverOpenFree()
	{
		myChestPanel.BtnSilverOpenFree();
	}

	public void BtnGoldOpenDiamond1()
	{
		myChestPanel.BtnGoldOpenDiamond1();
	}

	public void BtnGoldOpen10()
	{
		myChestPanel.BtnGoldOpen10();
	}

	public void BtnGoldKey10()
	{
		myChestPanel.BtnGoldKey10();
	}

	public void BtnGoldOpenKey()
	{
		myChestPanel.BtnGoldOpenKey();
	}

	public void BtnGoldOpenFree()
	{
		myChestPanel.BtnGoldOpenFree();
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
