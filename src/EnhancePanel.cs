using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TrackEntry = Spine.TrackEntry;

/// <summary>
/// Upgrade screen for one item: the player picks other items to use up, and the panel shows level,
/// experience, stats and gold cost.
/// </summary>
public class EnhancePanel : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnCompleteEnhanceEffect(TrackEntry trackEntry)
	{
	}

	public void SetPos(float x, float y, float posY)
	{
	}

	/// <summary>
	/// Returns the level the item would reach with the chosen items' exp, following ItemData's
	/// Exp (the exp from each level to the next) up to the item's last level.
	/// </summary>
	public int GetLevelCanUp()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		int[] exp = DataController.instance.GetItemData(item.typeItem, item.IndexInData).Exp;
		int level = item.Level;
		int rest = item.currentExp + this.totalExp;
		while (level < item.MaxLevel() && rest >= exp[level - 1])
		{
			rest -= exp[level - 1];
			level++;
		}
		return level;
	}

	/// <summary>
	/// Each base stat now and at the level reached, and each property with the level it unlocks
	/// at (those the new level unlocks are marked).
	/// </summary>
	private void DisplayInfoProperties()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		ItemData.DataItemReadJson data = DataController.instance.GetItemData(item.typeItem, item.IndexInData);
		int[][] stats = new int[][] { data.Damage, data.Hp, data.Def, data.Critical_damage, data.Critical_rate };
		string[] names = new string[] { DataParam.INCREASE_XX_DAMAGE, DataParam.INCREASE_XX_HP, DataParam.INCREASE_XX_DEFENSIVE, DataParam.INCREASE_XXPERCENT_CRITICAL_DAMAGE, DataParam.INCREASE_XXPERCENT_CRITICAL_RATE };
		for (int i = 0; i < this.BouderInfos.Length; i++)
		{
			bool show = i < stats.Length && stats[i] != null && stats[i].Length > 0 && stats[i][item.Level - 1] != 0;
			this.BouderInfos[i].SetActive(show);
			if (show)
			{
				this.propertiesBaseInfoTexts[i].text = names[i].GetText(true).Replace("xx", stats[i][item.Level - 1].ToString()) + " > " + stats[i][this.levelCanUp - 1];
			}
		}
		for (int j = 0; j < this.bouderInfoPropertiesItem.Length; j++)
		{
			this.bouderInfoPropertiesItem[j].SetActive(j < item.properties.Count);
			if (j < item.properties.Count)
			{
				bool unlock = this.levelCanUp >= item.properties[j].levelUnlock;
				this.propertiesTexts[j].text = InfoItemPanelInventory.PropertiesText(item.properties[j]) + (unlock ? ((item.properties[j].Unlock) ? string.Empty : " (new)") : (" (Lv " + item.properties[j].levelUnlock + ")"));
			}
		}
		this.panelInfoPropertiesBonusSetItem.SetActive(item.propertiesSet.Count > 0);
	}

	private void DisplayInfoItem()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		this.iconItemImg.sprite = DataController.instance.GetSpriteItem(item.typeItem, item.IndexInData);
		this.nameText.ChangeMyKey(item.Name);
		this.levelText.text = "Lv " + item.Level;
		this.nextLevelText.text = "Lv " + this.levelCanUp;
		this.goldText.text = this.totalGold.ToString();
		this.btnEnhance.interactable = this.totalExp > 0;
	}

	private void GetTotalExp()
	{
		this.totalExp = 0;
		foreach (SaveItem saveItem in this.enhancePrepareList)
		{
			if (saveItem != null)
			{
				this.totalExp += saveItem.Exp_feed;
			}
		}
	}

	/// <summary>
	/// The item's Enhance gold for each point of exp taken in.
	/// </summary>
	private void GetTotalGold()
	{
		this.totalGold = this.totalExp * this.myInventoryPanel.chosenItem.Enhance;
	}

	public void ShowTextLevelUp()
	{
		if (this.myInventoryPanel.chosenItem.Level > this.levelOldItem)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICELEVELUP);
		}
	}

	/// <summary>
	/// The exp towards the next level, with the chosen items' exp added.
	/// </summary>
	private void DisplayProcessBar()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		this.exp1 = item.currentExp + this.totalExp;
		this.exp2 = item.Exp;
		this.processText.text = (item.Level >= item.MaxLevel()) ? "MAX" : (this.exp1 + "/" + this.exp2);
		this.processBarTest.Value = (item.Level >= item.MaxLevel()) ? 1f : Mathf.Min(1f, (float)this.exp1 / (float)this.exp2);
	}

	/// <summary>
	/// Lists what can be used up: every unworn, unlocked item of gear, runes and stones but the
	/// enhanced one.
	/// </summary>
	public void DisplayAgainAllEhanceList()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		this.allenhanceList = new List<SaveItem>();
		foreach (TYPEITEM type in new TYPEITEM[] { TYPEITEM.WEAPON, TYPEITEM.ARMOR, TYPEITEM.RING, TYPEITEM.RUNE, TYPEITEM.STONE })
		{
			this.allenhanceList.AddRange(DataController.instance.GetListItem(type).FindAll((SaveItem saveItem) => saveItem != item && !saveItem.selected && !saveItem.lockInInventory && saveItem.typeItem != TYPEITEM.KEY));
		}
		for (int i = 0; i < this.bouderEnhanceInventorys.Count; i++)
		{
			this.bouderEnhanceInventorys[i].myItem = (i < this.allenhanceList.Count) ? this.allenhanceList[i] : null;
			this.bouderEnhanceInventorys[i].ActiveMyItem();
		}
	}

	/// <summary>
	/// Opens on the chosen item with no item picked, one place per prepare slot.
	/// </summary>
	public void OpenMe()
	{
		this.enhancePrepareList = new List<SaveItem>(new SaveItem[this.enhancePreparePanel.bouderPrepareEnhanceInventorys.Count]);
		base.gameObject.SetActive(true);
		this.LoadBouderEnhanceList();
		this.enhancePreparePanel.LoadBouderEnhanceList();
		this.UpdateMyUiEnhance();
	}

	public void CloseMe()
	{
		this.enhancePrepareList = new List<SaveItem>();
		base.gameObject.SetActive(false);
		this.myInventoryPanel.chosenItem = null;
		this.myInventoryPanel.CalcualteAgainAfterChangeItemHero();
	}

	/// <summary>
	/// Shows the chosen item, what it would reach and what is picked, while the panel is open.
	/// </summary>
	public void UpdateMyUiEnhance()
	{
		if (!base.gameObject.activeSelf || this.myInventoryPanel.chosenItem == null)
		{
			return;
		}
		this.GetTotalExp();
		this.GetTotalGold();
		this.levelCanUp = this.GetLevelCanUp();
		this.DisplayInfoItem();
		this.DisplayInfoProperties();
		this.DisplayProcessBar();
		this.DisplayAgainAllEhanceList();
		this.enhancePreparePanel.DisplayBouderPrepare();
	}

	private void AfterShowEffectEnhance()
	{
		this.UpdateMyUiEnhance();
		this.ShowTextLevelUp();
	}

	/// <summary>
	/// Spends the gold, uses up the picked items, adds their exp to the item and levels it up
	/// (ItemData), then gives its wearer its stats again.
	/// </summary>
	public void ConfirmEnhance()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		DataController.instance.SpendGold(this.totalGold);
		this.levelOldItem = item.Level;
		foreach (SaveItem saveItem in this.enhancePrepareList)
		{
			if (saveItem != null)
			{
				DataController.instance.RemoveItem(saveItem);
			}
		}
		item.currentExp += this.totalExp;
		item.UpgradeItem();
		int wearer = DataController.instance.saveHero.FindIndex((SaveHero hero) => hero.equipItems.Contains(item));
		if (wearer >= 0)
		{
			DataController.instance.saveHero[wearer].LevelUp(wearer);
		}
		DataController.instance.SaveAllData();
		MenuController.instance.soundController.PlaysfxItemUpgrade(1);
		DailyQuestAndAchievmentPanel.AddProcess(4, 1);
		this.enhancePrepareList = new List<SaveItem>(new SaveItem[this.enhancePreparePanel.bouderPrepareEnhanceInventorys.Count]);
		this.AfterShowEffectEnhance();
	}

	/// <summary>
	/// Refused with nothing picked, at the item's last level, or when the gold is short.
	/// </summary>
	public void BtnEnhance()
	{
		SaveItem item = this.myInventoryPanel.chosenItem;
		if (this.enhancePrepareList.TrueForAll((SaveItem saveItem) => saveItem == null))
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICESELECTATLEASTENHANCE);
			return;
		}
		if (item.Level >= item.MaxLevel())
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEITEMMAX);
			return;
		}
		if (DataController.instance.player.gold < this.totalGold)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHGOLD);
			return;
		}
		this.ConfirmEnhance();
	}

	/// <summary>
	/// Returns false for every item as written, so no stone passes this check.
	/// </summary>
	private bool stoneCanRemove(SaveItem _saveItem)
	{
		return false;
	}

	private void EndCalculate()
	{
	}

	public void LoadBouderEnhanceList()
	{
		foreach (BouderEnhanceInventory bouderEnhanceInventory in this.bouderEnhanceInventorys)
		{
			bouderEnhanceInventory.myInventoryPanel = this.myInventoryPanel;
		}
	}

	public SkeletonGraphic anim;

	public SkeletonGraphic animEnhance;

	public InventoryPanel myInventoryPanel;

	public List<BouderEnhanceInventory> bouderEnhanceInventorys;

	public GridLayoutGroup grid;

	public EnhancePreparePanel enhancePreparePanel;

	public GameObject panelRight;

	/// <summary>
	/// Hidden from the Inspector because the list is filled at runtime from the inventory, not set
	/// up in the scene.
	/// </summary>
	[HideInInspector]
	public List<SaveItem> allenhanceList;

	/// <summary>
	/// Holds the items chosen to be used up in the upgrade. It is kept apart from allenhanceList,
	/// which holds every candidate.
	/// </summary>
	[HideInInspector]
	public List<SaveItem> enhancePrepareList;

	public Image bouderItemImg;

	public Image iconItemImg;

	public TextNeedTranslate nameText;

	public Text levelText;

	public Text nextLevelText;

	public Text processText;

	public Text goldText;

	public Button btnEnhance;

	private int levelCanUp;

	public GameObject[] BouderInfos;

	public TextMeshProUGUI[] propertiesBaseInfoTexts;

	public GameObject[] bouderInfoPropertiesItem;

	public TextNeedTranslate[] propertiesTexts;

	public GameObject panelInfoPropertiesBonusSetItem;

	public ProgressBarPro processBarTest;

	public ScrollRect sc;

	/// <summary>
	/// totalExp and totalGold hold the summed result of the current choice, shown in processText
	/// and goldText.
	/// </summary>
	private int totalExp;

	private int totalGold;

	private int exp2;

	private int exp1;

	private int currentLevelTemp;

	private float result;

	private int oldLevelTemp;

	private int levelOldItem;

	private bool asksell;
}
