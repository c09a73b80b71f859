using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ChestPanel : PropertiesForPanel
{
	public SkeletonGraphic chest1;

	public SkeletonGraphic chest2;

	public List<ListItemRewardInfo> lstItemRewardChest;

	/// <summary>
	/// shadowBtn and warningObj are plain arrays, so any index taken from a chest number must stay
	/// below their length.
	/// </summary>
	public GameObject[] shadowBtn;

	public GameObject[] warningObj;

	public GameObject btnSilverFree;

	public GameObject btnSilverDiamond;

	public GameObject btnSilverKey;

	public GameObject btnSilverKey10;

	public GameObject btnSilverDiamond10;

	public GameObject btnGoldFree;

	public GameObject btnGoldDiamond;

	public GameObject btnGoldKey;

	public GameObject btnGoldKey10;

	public GameObject btnGoldDiamond10;

	public GameObject nextDaySilver;

	public GameObject nextDayGold;

	public Text timeSilverChestText;

	public Text timeGoldChestText;

	public TextNeedTranslate nameSilverChestText;

	public TextNeedTranslate nameGoldChestText;

	public Text diamondSilver1Text;

	public Text diamondSilver10Text;

	public Text diamondGold1Text;

	public Text diamondGold10Text;

	public Text totalSilverKeyText;

	public Text totalGoldKeyText;

	public int currentChest;

	public List<ListChestInfo> listItem;

	[HideInInspector]
	public InfoChestPanel infoChestPanel;

	[HideInInspector]
	private InfoItemRewardChestPanel infoItemRewardChestPanel;

	[HideInInspector]
	public AnimChestOpenPanel animOpenChestPanel;

	private ListChestInfo _listChestInfo;

	private double rateSoul;

	private double rate1Silver;

	private double rate2Silver;

	private double rate3Silver;

	private double rate4Silver;

	private double rate5Silver;

	private double rate6Silver;

	private double rate1Gold;

	private double rate2Gold;

	private double rate3Gold;

	private double rate4Gold;

	private double rate5Gold;

	private double rate6Gold;

	/// <summary>
	/// Each chest type keeps two parallel six-value sets: rateNSilver and rateNSilverFake, and
	/// rateNGold and rateNGoldFake. Keep index N matched across all four when adding or reordering
	/// rarities.
	/// </summary>
	private double rate1SilverFake;

	private double rate2SilverFake;

	private double rate3SilverFake;

	private double rate4SilverFake;

	private double rate5SilverFake;

	private double rate6SilverFake;

	private double rate1GoldFake;

	private double rate2GoldFake;

	private double rate3GoldFake;

	private double rate4GoldFake;

	private double rate5GoldFake;

	private double rate6GoldFake;

	/// <summary>
	/// The key counts are public ints, and each is separate from its displayed text
	/// (totalSilverKeyText, totalGoldKeyText). Changing a count leaves its text stale until that
	/// text is set again.
	/// </summary>
	public int totalSilverKey;

	public int totalGoldKey;

	private double randomChest;

	private int randomItem;

	private List<ItemData.DataItemReadJson> lstitemRandom;

	private ListItemRewardInfo _lstItemRewardChest;

	private int diamondTemp;

	public bool goldChest;

	public override void SetUpBegin()
	{
	}

	private void CheckWarningObj(int indexChest)
	{
	}

	private void ShowAnimOpenChestPanel(string nameSkin)
	{
	}

	private void AddListItem(List<ItemData.DataItemReadJson> tempList)
	{
	}

	public void BtnInfo(int index)
	{
	}

	/// <summary>
	/// The rateSoul parameter hides the rateSoul field, so inside this method the bare name means
	/// the argument. Use this.rateSoul to reach the field.
	/// </summary>
	public void ShowInfoChestPanel(double rateCommon, double rateUncommon, double rateRare, double rateEpic, double rateUnique, double rateLegend, double rateSoul)
	{
	}

	public void BtnChangeTabChest(int i)
	{
	}

	public void CalculateTimeActiveFreeChest()
	{
	}

	private void DisplaySilverTimeText()
	{
	}

	private void DisplayGoldTimeText()
	{
	}

	private void Update()
	{
	}

	private void CalculateTimeSilverChest(int currentChest)
	{
	}

	private void CalculateTimeGoldChest(int currentChest)
	{
	}

	private void CalculateRateSilverChest()
	{
	}

	private void CalculateRateGoldChest()
	{
	}

	private void DisplayInfoChest()
	{
	}

	/// <summary>
	/// The six rate arguments line up with one six-value rate set, either the Silver or the Gold
	/// fields, in order 1 to 6. typeChest and _randomChest are passed separately, so the same roll
	/// can be reused with either set.
	/// </summary>
	private void RewardChest(double rate1, double rate2, double rate3, double rate4, double rate5, double rate6, int typeChest, double _randomChest)
	{
	}

	public void ShowInfoRewardChest()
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

	private void RewardVideoSilver()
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

	private void RewardVideoGold()
	{
	}

	public void BtnGoldOpenFree()
	{
	}

	public void OpenMe()
	{
	}

	public void CloseMe()
	{
	}
}
