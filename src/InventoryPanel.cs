using System.Collections.Generic;
using DG.Tweening;
using PotatoTools;
using PotatoTools.Sound;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Inventory screen for one hero at a time: shows the hero's stats and equipped slots, lists the
/// bag for the current tab, and routes equip, unequip, auto-equip, fuse, enhance and bulk-sell
/// actions through the chosen item.
/// </summary>
public class InventoryPanel : PropertiesForPanel
{
	public void SetCharSkin()
	{
		this.background.Skeleton.SetSkin(LeanTween.GetThemeJson().inventory[GameController.currentTheme]);
		this.background.Skeleton.SetSlotsToSetupPose();
		this.background.AnimationState.SetAnimation(0, "animation", false);
	}

	/// <summary>
	/// Starts the current hero's skin animation once without looping; OnComplete restarts it, so
	/// the handler must be removed before currentHero changes or it keeps restarting the old hero.
	/// </summary>
	private void Start()
	{
		this.currentHero = GameController.currentHero;
		this.charAnim[this.currentHero].gameObject.SetActive(true);
		this.charAnim[this.currentHero].Skeleton.SetSkin(LeanTween.GetThemeJson().defaultchar[GameController.currentTheme] + "/" + (this.currentHero + 1).ToString());
		this.charAnim[this.currentHero].Skeleton.SetSlotsToSetupPose();
		this.charAnim[this.currentHero].AnimationState.SetAnimation(0, "animation", false);
		this.charAnim[this.currentHero].AnimationState.Complete += this.OnComplete;
	}

	/// <summary>
	/// Replays the single-shot clip on whatever hero is current when the clip ends, which gives a
	/// loop through the Complete event.
	/// </summary>
	private void OnComplete(TrackEntry trackEntry)
	{
		this.charAnim[this.currentHero].AnimationState.SetAnimation(0, "animation", false);
	}

	public int GetCurrentTab()
	{
		return this.currentTab;
	}

	/// <summary>
	/// Resets the panel to tab 0 with no gold counted for selling, then shows the current hero and
	/// unlocks heroes 0 to 3 only once their selectLevel entry reaches 9.
	/// </summary>
	public override void SetUpBegin()
	{
		base.SetUpBegin();
		this.tableInfoSmall.DisableMe();
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i].HideWarning();
			this.bouderSlotInventorys[i].ResetBorder();
		}
		this.totalGoldSell = 0;
		this.currentTab = 0;
		this.warningObj[0].SetActive(false);
		this.warningObj[1].SetActive(false);
		this.selectHeroObj.transform.localPosition = Vector3.zero;
		// charAnim is only cleared for indices below 4 here, while lockHeroObj is cleared for
		// every entry of highlightBtn, so lockHeroObj must be at least as long as highlightBtn.
		for (int j = 0; j < this.highlightBtn.Length; j++)
		{
			if (j < 4)
			{
				this.charAnim[j].gameObject.SetActive(false);
			}
			this.lockHeroObj[j].SetActive(false);
		}
		// Heroes from index 4 up share the lock object and the selector position at x 366, the
		// same as -366 + 122 * 6.
		if (this.currentHero >= 4)
		{
			if (!GameController.thief)
			{
				this.lockHeroObj[4].SetActive(true);
			}
			else
			{
				this.charAnim[4].gameObject.SetActive(true);
			}
			this.selectHeroObj.transform.localPosition = new Vector3(366f, 4f);
		}
		this.charAnim[this.currentHero].gameObject.SetActive(true);
		this.charAnim[this.currentHero].transform.localScale = new Vector3(1f, 1f, 1f);
		this.charAnim[this.currentHero].transform.localPosition = new Vector3(0f, 3f, 0f);
		this.charAnim[this.currentHero].AnimationState.SetAnimation(0, "animation", true);
		this.char2DAnim.Skeleton.SetSkin((this.currentHero + 1).ToString());
		this.char2DAnim.Skeleton.SetSlotsToSetupPose();
		this.char2DAnim.AnimationState.SetAnimation(0, "idle monitor5_0.5ver", true);
		this.DisplayInfoHero();
		this.infoItemInventoryPanel.CloseMe();
		this.DisplayAllItemInInventory();
		this.fusePanel.UpdateRuneModule();
		this.enhancePanel.UpdateMyUiEnhance();
		// The translation key mapping is built only once per run, guarded by the static flag.
		if (!GameManagerScript.translateIsLoaded)
		{
			GameManagerScript.ReferenceOldKeyNewTranslate();
			GameManagerScript.translateIsLoaded = true;
		}
		this.runePanel.UpdateRune();
		this.nameTabText.ChangeMyKey(this.nameTabText.myKey);
		// Runs last so the lock state from selectLevel overrides the visibility set earlier for
		// heroes 0 to 3.
		for (int l = 0; l < 4; l++)
		{
			if (GameManagerScript.selectLevel[l] < 9)
			{
				this.lockHeroObj[l].SetActive(true);
				this.charAnim[l].gameObject.SetActive(false);
			}
			else
			{
				this.lockHeroObj[l].SetActive(false);
				this.charAnim[l].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// At exactly 100 slots the raw count is shown; any other capacity goes through
	/// Parsers.GetMuchNumber for both numbers.
	/// </summary>
	public void DisplayTotalSlot()
	{
		if (GameController.maxStorage == 100)
		{
			this.slotText.text = GameController.slot + "/100";
			return;
		}
		this.slotText.text = string.Concat(new object[]
		{
			string.Concat(Parsers.GetMuchNumber(((long)GameController.slot).ToString())),
			"/",
			Parsers.GetMuchNumber(((long)GameController.maxStorage).ToString())
		});
	}

	public void BtnAddSlot()
	{
		this.addSlotPanel.OpenMe();
	}

	/// <summary>
	/// Redraws the bag for the current tab. Tab 0 shows every entry; other tabs show an item only
	/// if its level is below lockLevel and show an empty slot otherwise. Each entry is placed by
	/// its own position field, so positions must be valid indices into bouderSlotInventorys.
	/// </summary>
	public void DisplayAllItemInInventory()
	{
		this.countListTab = 0;
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i]._itemsTable.DisableMe();
		}
		if (this.currentTab == 0)
		{
			// countListTab is reset to 0 above, so the loop always starts at the first entry, and
			// afterwards it holds the number of entries drawn.
			for (int j = this.countListTab; j < GameController.dataItemInventory.tabItem;)
			{
				SaveItem saveItem = GameController.dataItemInventory.storedItemTabList[this.currentTab].tabItem[j];
				this.bouderSlotInventorys[saveItem.position]._itemsTable.EnableMe(saveItem);
				j++;
				this.countListTab = j;
			}
			this.DisplayAgainLockAllSlot();
			return;
		}
		for (int k = this.countListTab; k < GameController.dataItemInventory.tabItem;)
		{
			if (GameController.dataItemInventory.storedItemTabList[this.currentTab].tabItem[k].level < GameController.dataItemInventory.lockLevel)
			{
				this.bouderSlotInventorys[GameController.dataItemInventory.storedItemTabList[this.currentTab].tabItem[k].position]._itemsTable.EnableMe(GameController.dataItemInventory.storedItemTabList[this.currentTab].tabItem[k]);
			}
			else
			{
				this.bouderSlotInventorys[GameController.dataItemInventory.storedItemTabList[this.currentTab].tabItem[k].position]._itemsTable.EnableMe();
			}
			k++;
			this.countListTab = k;
		}
		this.DisplayAgainLockAllSlot();
	}

	public void DisplayAgainLockAllSlot()
	{
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i].LockMe();
		}
	}

	/// <summary>
	/// Fills the equip slots for the current hero. A stored level of 1000 or more marks a slot as
	/// locked, and a locked slot is not counted in countSet.
	/// </summary>
	public void DisplayAllItemInEquip()
	{
		this.countSet = 0;
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			if (GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero].level >= 1000)
			{
				this.bouderEquipInventorys[i].SetDataSlotLock(true);
			}
			else
			{
				this.bouderEquipInventorys[i].SetDataSlotLock(false, GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero]);
				if (GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero].itemName != Database.emptyItems)
				{
					this.countSet++;
				}
			}
		}
		// Slot 6 can only be pressed once at least six slots are filled; with all seven filled the
		// warnings are hidden, and otherwise they are shown on every tab except tab 0.
		if (this.countSet >= 6)
		{
			this.bouderEquipInventorys[6].GetComponent<Button>().interactable = true;
		}
		else
		{
			this.bouderEquipInventorys[6].GetComponent<Button>().interactable = false;
		}
		if (this.countSet >= 7)
		{
			this.warningObj[0].SetActive(false);
			this.warningObj[1].SetActive(false);
			return;
		}
		if (this.currentTab != 0)
		{
			for (int j = 0; j < this.warningObj.Length; j++)
			{
				this.warningObj[j].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Call after any change to the hero's gear: it refreshes stats, the open item card, the
	/// enhance, rune and fuse views and the bag, and updates the boss-time and PvP views if they
	/// exist.
	/// </summary>
	public void CalcualteAgainAfterChangeItemHero()
	{
		this.DisplayAllItemInEquip();
		this.DisplayInfoHero();
		if (this.chosenItem != null)
		{
			this.tableInfoSmall.DisplayMe(this.chosenItem, this.currentHero);
		}
		this.enhancePanel.UpdateMyUiEnhance();
		this.runePanel.UpdateRune();
		this.fusePanel.UpdateRuneModule();
		this.BtnChangeTab(this.currentTab);
		BossTimeController bossTimeController = GameManagerScript.bossTimeController;
		if (bossTimeController != null)
		{
			bossTimeController.DisplayAllListInMyScrollVView(bossTimeController._bossTimeModel.myTeam, bossTimeController._bossTimeModel.rentHero);
		}
		var pvpController = GameManagerScript.pVPController;
		if (pvpController != null)
		{
			pvpController.UpdateInfoPvP(pvpController.myCurrentChosing, pvpController._pvpModel.rentHero);
		}
		GameManagerScript._bouderArena.UpdateCp();
	}

	/// <summary>
	/// Counts filled slots across the first seven tabs for the current hero, whatever their lock
	/// state.
	/// </summary>
	public int CountSetItem()
	{
		int num = 0;
		for (int i = 0; i < 7; i++)
		{
			if (GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero].itemName != Database.emptyItems)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Each text field is written only when the new string differs, so repeated refreshes leave
	/// unchanged labels alone. Percent stats are rounded to whole numbers, so 12.5 shows as "12%"
	/// because Mathf.Round rounds to even.
	/// </summary>
	private void DisplayInfoHero()
	{
		HeroAllData heroAllData = GameController.CalculateTotalOfAllStats(this.currentHero);
		if (this.nameText.text != global::Database.heroDatabase[this.currentHero].Info.nameHero)
		{
			this.nameText.text = global::Database.heroDatabase[this.currentHero].Info.nameHero;
		}
		if (this.levelText.text != "Lv " + GameController.dataUser.expTeam[this.currentHero].level.ToString())
		{
			this.levelText.text = "Lv " + GameController.dataUser.expTeam[this.currentHero].level.ToString();
		}
		// The second argument to CP is true only when StarNumberPercent returns exactly 100.
		if (this.combatPowerText.text != Parsers.GetLongNumber((long)global::Database.heroDatabase[this.currentHero].CP(heroAllData, GameManagerScript.StarNumberPercent(this.currentHero) == 100)).ToString())
		{
			this.combatPowerText.text = Parsers.GetLongNumber((long)global::Database.heroDatabase[this.currentHero].CP(heroAllData, GameManagerScript.StarNumberPercent(this.currentHero) == 100)).ToString();
		}
		if (this.damageText.text != Parsers.AbbrevationNumber(heroAllData.totalDamage))
		{
			this.damageText.text = Parsers.AbbrevationNumber(heroAllData.totalDamage);
		}
		if (this.hpText.text != Parsers.AbbrevationNumber(heroAllData.totalHp))
		{
			this.hpText.text = Parsers.AbbrevationNumber(heroAllData.totalHp);
		}
		if (this.defText.text != Parsers.AbbrevationNumber(heroAllData.totalDef))
		{
			this.defText.text = Parsers.AbbrevationNumber(heroAllData.totalDef);
		}
		if (this.attackSpeedText.text != Mathf.Round(heroAllData.totalAttackSpeed).ToString() + "%")
		{
			this.attackSpeedText.text = Mathf.Round(heroAllData.totalAttackSpeed).ToString() + "%";
		}
		if (this.critRateText.text != Mathf.Round(heroAllData.totalCritRate).ToString() + "%")
		{
			this.critRateText.text = Mathf.Round(heroAllData.totalCritRate).ToString() + "%";
		}
		if (this.critDamageText.text != Mathf.Round(heroAllData.totalCritDamage).ToString() + "%")
		{
			this.critDamageText.text = Mathf.Round(heroAllData.totalCritDamage).ToString() + "%";
		}
		if (this.moveSpeedText.text != Mathf.Round(heroAllData.totalMoveSpeed).ToString() + "%")
		{
			this.moveSpeedText.text = Mathf.Round(heroAllData.totalMoveSpeed).ToString() + "%";
		}
		if (this.resistanceText.text != Mathf.Round(heroAllData.totalResitance).ToString() + "%")
		{
			this.resistanceText.text = Mathf.Round(heroAllData.totalResitance).ToString() + "%";
		}
		if (this.lifeStealText.text != Mathf.Round(heroAllData.totalLifeSteal).ToString() + "%")
		{
			this.lifeStealText.text = Mathf.Round(heroAllData.totalLifeSteal).ToString() + "%";
		}
		if (this.cdreductionText.text != Mathf.Round(heroAllData.totalCdReduction).ToString() + "%")
		{
			this.cdreductionText.text = Mathf.Round(heroAllData.totalCdReduction).ToString() + "%";
		}
	}

	public void BtnFullInfoHero()
	{
		int currentHero = this.currentHero;
		// Hero 4 has no full info until thief is set.
		if (currentHero == 4 && !GameController.thief)
		{
			return;
		}
		UnityEvent unityEvent = new UnityEvent();
		unityEvent.AddListener(delegate()
		{
			this.fullInfoHeroPanel.OpenMe(this.currentHero);
		});
		// The full-info panel opens from the listener handed to showAdsIfCanShow, not directly.
		GameManagerScript.showAdsIfCanShow(unityEvent);
	}

	/// <summary>
	/// Returns true while an item card, a chosen item, or any fuse step is active.
	/// </summary>
	private bool CanNotChangeTab()
	{
		return this.infoItemInventoryPanel.gameObject.activeSelf || this.chosenItem != null || this.fusePanel.gameObject.activeSelf || this.fusePanel.isFirst || this.fusePanel.isSecond || this.fusePanel.isThird;
	}

	/// <summary>
	/// cannotChangeTab comes from the last CheckBtnActive call, so toggling sell or fuse is ignored
	/// while another view holds the panel.
	/// </summary>
	public void BtnBulkSell(bool open)
	{
		if (this.cannotChangeTab)
		{
			return;
		}
		this.sellListPanel.gameObject.SetActive(open);
		this.BtnChangeTab(this.currentTab);
	}

	/// <summary>
	/// Any open sub-view hides the add-slot button and blocks tab changes. Otherwise the button is
	/// shown only while capacity is below 140.
	/// </summary>
	public void CheckBtnActive()
	{
		if (this.fusePanel.gameObject.activeSelf || this.chosenItem != null || this.sellListPanel.gameObject.activeSelf || this.infoItemInventoryPanel.gameObject.activeSelf)
		{
			this.btnAddSlot.SetActive(false);
			this.cannotChangeTab = true;
			return;
		}
		if (GameController.maxStorage < 140)
		{
			this.btnAddSlot.SetActive(true);
		}
		else
		{
			this.btnAddSlot.SetActive(false);
		}
		this.cannotChangeTab = false;
	}

	public void BtnChangeTab(int _indexTab)
	{
		this.currentTab = _indexTab;
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i].HideWarning();
		}
		this.CheckBtnActive();
		this.DisplayAllItemInInventory();
	}

	public void BtnFuse(bool open)
	{
		if (this.cannotChangeTab)
		{
			return;
		}
		this.fusePanel.gameObject.SetActive(open);
		this.BtnChangeTab(this.currentTab);
	}

	/// <summary>
	/// For each of the seven slot types, finds the entry with the highest upgrade, where index 0
	/// wins ties, and equips it only if it is filled, not locked (level below 1000), no higher than
	/// the hero's level, and at least as upgraded as the entry at the hero's index.
	/// </summary>
	public void BtnAutoEquip()
	{
		for (int i = 0; i < 7; i++)
		{
			int num = 0;
			for (int j = 0; j < GameController.dataItemInventory.storedItemTabList[i].tabItem.Length; j++)
			{
				if (GameController.dataItemInventory.storedItemTabList[i].tabItem[j].itemName != Database.emptyItems && GameController.dataItemInventory.storedItemTabList[i].tabItem[j].itemName != Database.emptyItems && GameController.dataItemInventory.storedItemTabList[i].tabItem[j].upgrade > GameController.dataItemInventory.storedItemTabList[i].tabItem[num].upgrade)
				{
					num = j;
				}
			}
			if (GameController.dataItemInventory.storedItemTabList[i].tabItem[num].itemName != Database.emptyItems && GameController.dataItemInventory.storedItemTabList[i].tabItem[num].level < 1000 && GameController.dataItemInventory.storedItemTabList[i].tabItem[num].level <= GameController.dataUser.expTeam[this.currentHero].level && GameController.dataItemInventory.storedItemTabList[i].tabItem[num].upgrade >= GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero].upgrade)
			{
				// A new SaveItem is built for the current hero from the item database name and
				// base level plus the stored level and upgrade.
				SaveItem itemDataForSaveSlotEquip = new global::SaveItem(this.currentHero, ItemDatabase.items[(int)GameController.dataItemInventory.storedItemTabList[i].tabItem[num].itemName].itemName, ItemDatabase.items[(int)GameController.dataItemInventory.storedItemTabList[i].tabItem[num].itemName].level, GameController.dataItemInventory.storedItemTabList[i].tabItem[num].level, GameController.dataItemInventory.storedItemTabList[i].tabItem[num].upgrade);
				this.bouderEquipInventorys[i].SetDataSlotEquip(itemDataForSaveSlotEquip);
			}
		}
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		GameController.SaveData(0);
		EventController.LogOP(EventController.keyOP.click_btnAutoEquip);
	}

	public void DisableAllWarning(int count)
	{
		for (int i = 0; i < count; i++)
		{
			this.warningObj[i].SetActive(false);
		}
	}

	/// <summary>
	/// Hero 6 is the icon for the selected hero: it copies the chosen hero's sprite, and every
	/// other icon is dimmed and set back to normal scale.
	/// </summary>
	public void BtnChangeDisplayHero(int i)
	{
		this.lockHeroObj[i].SetActive(false);
		if (i == this.currentHero)
		{
			this.lockHeroObj[i].SetActive(false);
			return;
		}
		// Clicking a locked hero only shows its lock; the current hero does not change.
		if (i <= 3 && GameManagerScript.selectLevel[i] < 9)
		{
			this.lockHeroObj[i].SetActive(true);
			return;
		}
		// For index 4 and up, the branch below that switches heroes never runs; with thief set the
		// method just returns.
		if (i >= 4)
		{
			if (!GameController.thief)
			{
				this.lockHeroObj[4].SetActive(true);
				return;
			}
		}
		else
		{
			if (this.currentHero == 4 && this.charAnim[this.currentHero] != null && this.charAnim[this.currentHero].AnimationState != null)
			{
				this.charAnim[this.currentHero].AnimationState.AddAnimation(0, "fade out", false, 0f);
			}
			// Removed before currentHero changes so the old hero's loop stops; it is added again
			// for the new hero further down.
			this.charAnim[this.currentHero].AnimationState.Complete -= this.OnComplete;
			this.currentHero = i;
			for (int j = 0; j < this.charAnim.Length; j++)
			{
				this.charAnim[j].gameObject.SetActive(false);
			}
			this.charAnim[this.currentHero].gameObject.SetActive(true);
			this.charAnim[this.currentHero].Skeleton.SetSkin(LeanTween.GetThemeJson().defaultchar[GameController.currentTheme] + "/" + (this.currentHero + 1).ToString());
			this.charAnim[this.currentHero].Skeleton.SetSlotsToSetupPose();
			this.charAnim[this.currentHero].AnimationState.SetAnimation(0, "animation", false);
			this.selectHeroObj.transform.DOKill(false);
			// The selector moves 122 units per hero from x -366, for example hero 2 at x -122.
			this.selectHeroObj.transform.localPosition = new Vector3(-366f + 122f * (float)this.currentHero, 4f);
			// The hero starts at scale 0 and grows to full size over 0.4 seconds.
			this.charAnim[this.currentHero].transform.localScale = new Vector3(0f, 0f, 0f);
			this.charAnim[this.currentHero].transform.localPosition = new Vector3(0f, 3f, 0f);
			this.charAnim[this.currentHero].transform.DOScale(1f, 0.4f);
			this.charAnim[this.currentHero].AnimationState.Complete += this.OnComplete;
			this.iconBtn[6].sprite = this.iconBtn[this.currentHero].sprite;
			for (int k = 0; k < this.highlightBtn.Length; k++)
			{
				if (k != this.currentHero)
				{
					this.iconBtn[k].color = new Color32(47, 63, 92, byte.MaxValue);
					this.iconBtn[k].rectTransform.localScale = Vector3.one;
				}
			}
			this.iconBtn[6].color = Color.white;
			this.iconBtn[6].rectTransform.localScale = new Vector3(0.9f, 0.8f, 0.8f);
			GameController.currentHero = this.currentHero;
			this.char2DAnim.Skeleton.SetSkin((this.currentHero + 1).ToString());
			this.char2DAnim.Skeleton.SetSlotsToSetupPose();
			this.char2DAnim.AnimationState.SetAnimation(0, "idle monitor5_0.5ver", true);
			this.infoItemInventoryPanel.CloseMe();
			this.DisplayAllItemInInventory();
			this.fusePanel.UpdateRuneModule();
			this.enhancePanel.UpdateMyUiEnhance();
			this.runePanel.UpdateRune();
			this.DisplayInfoHero();
			GameManagerScript.ResetSkin();
			GameManagerScript.UpdateTranscendences();
			GameManagerScript instance = Singleton<GameManagerScript>.Instance;
			if (instance == null)
			{
				return;
			}
			// The skin change runs 0.1 seconds later on the game manager's coroutine, and is
			// skipped if there is no instance.
			instance.StartCoroutine(this.IEFunc(0.1f, delegate()
			{
				GameManagerScript.ChangeSkinWhenChangeHero();
			}));
			return;
		}
	}

	/// <summary>
	/// Only items at or above lockLevel open the item card; lower items show a 2-second notice
	/// instead. The chosen item is kept in both cases and then blocks tab changes.
	/// </summary>
	public void ClickItem(SaveItem _chosenItem)
	{
		this.chosenItem = _chosenItem;
		if (this.chosenItem.level >= GameController.dataItemInventory.lockLevel)
		{
			this.tableInfoSmall.DisplayMe(this.chosenItem, this.currentHero);
		}
		else
		{
			UIBlockTime uiblockTime = UiBlockManager.Instance.UiBlockTime();
			uiblockTime.SetUp(LeanTween.GetKeyLang(Database.SettingString[3]), 2f, false);
			uiblockTime.ShowMe();
		}
		this.CheckBtnActive();
	}

	/// <summary>
	/// Puts the chosen item into the first empty bag slot within maxStorage; if there is none, the
	/// item is not placed in the bag, yet the equip slot is still emptied.
	/// </summary>
	public void UnEquipItem()
	{
		for (int i = 0; i < GameController.maxStorage; i++)
		{
			if (this.bouderSlotInventorys[i]._itemsTable.saveItem.itemName == Database.emptyItems)
			{
				this.bouderSlotInventorys[i]._itemsTable.EnableMe(this.chosenItem);
				break;
			}
		}
		this.bouderEquipInventorys[(int)this.chosenItem.itemposition].SetDataSlotEquip(Database.SaveItemEmpty(this.chosenItem.itemposition, this.currentHero));
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		GameController.SaveData(0);
		EventController.LogOP(EventController.keyOP.click_btnUnEquipItem);
	}

	/// <summary>
	/// Whatever currently fills the chosen item's slot type is moved back to the first empty bag
	/// slot before the chosen item is equipped.
	/// </summary>
	public void EquipItem()
	{
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			if (this.bouderEquipInventorys[i].GetSaveItemData((int)this.chosenItem.itemposition, this.currentHero).itemName != Database.emptyItems)
			{
				for (int j = 0; j < GameController.maxStorage; j++)
				{
					if (this.bouderSlotInventorys[j]._itemsTable.saveItem.itemName == Database.emptyItems)
					{
						this.bouderSlotInventorys[j]._itemsTable.EnableMe(this.bouderEquipInventorys[i].GetSaveItemData((int)this.chosenItem.itemposition, this.currentHero));
						break;
					}
				}
			}
		}
		this.bouderEquipInventorys[(int)this.chosenItem.itemposition].SetDataSlotEquip(this.chosenItem);
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		GameController.SaveData(0);
		EventController.LogOP(EventController.keyOP.click_btnEquipItem);
	}

	/// <summary>
	/// Puts the item in the first empty sell slot unless it is already listed or is null, and does
	/// nothing when the list is full.
	/// </summary>
	public void AddItemForPrepareSell(SaveItem _itemforsell)
	{
		bool flag = false;
		int num = -1;
		for (int i = 0; i < this.sellListPanel.saveItemsForSell.Length; i++)
		{
			if (this.sellListPanel.saveItemsForSell[i] == null)
			{
				if (!flag)
				{
					num = i;
					flag = true;
				}
			}
			else if (this.sellListPanel.saveItemsForSell[i] == _itemforsell)
			{
				flag = false;
				break;
			}
		}
		if (flag && num != -1 && _itemforsell != null)
		{
			this.sellListPanel.saveItemsForSell[num] = _itemforsell;
			this.CalculateGoldSellItem();
		}
	}

	public void RemoveItemForPrepareSell(SaveItem _itemforsell)
	{
		for (int i = 0; i < this.sellListPanel.saveItemsForSell.Length; i++)
		{
			if (this.sellListPanel.saveItemsForSell[i] == _itemforsell)
			{
				this.sellListPanel.saveItemsForSell[i] = null;
				break;
			}
		}
		this.CalculateGoldSellItem();
	}

	/// <summary>
	/// Follows the same rules as the sell list, for the enhance slots.
	/// </summary>
	public void AddItemForPrepareEnhance(SaveItem _itemforenhance)
	{
		bool flag = false;
		int num = -1;
		for (int i = 0; i < this.enhancePanel.saveItemEnhance.Length; i++)
		{
			if (this.enhancePanel.saveItemEnhance[i] == null)
			{
				if (!flag)
				{
					num = i;
					flag = true;
				}
			}
			else if (this.enhancePanel.saveItemEnhance[i] == _itemforenhance)
			{
				flag = false;
				break;
			}
		}
		if (flag && num != -1 && _itemforenhance != null)
		{
			this.enhancePanel.saveItemEnhance[num] = _itemforenhance;
			this.enhancePanel.UpdateMyUiEnhance();
		}
	}

	public void RemoveItemForPrepareEnhance(SaveItem _itemforenhance)
	{
		for (int i = 0; i < this.enhancePanel.saveItemEnhance.Length; i++)
		{
			if (this.enhancePanel.saveItemEnhance[i] == _itemforenhance)
			{
				this.enhancePanel.saveItemEnhance[i] = null;
				break;
			}
		}
		this.enhancePanel.UpdateMyUiEnhance();
	}

	/// <summary>
	/// Each item is worth price plus levelUpCost times (1 + upgrade), times the rounded value of
	/// 1.075 raised to (level - 1). Each ascend step adds levelUpCost * 1.1^(step - 1). The total
	/// is then halved and rounded: price 100, levelUpCost 10, upgrade 0 and level 1 gives 110,
	/// which halves to 55.
	/// </summary>
	private void CalculateGoldSellItem()
	{
		this.totalGoldSell = 0;
		int num = 1;
		if (this.sellListPanel.saveItemsForSell == null || this.sellListPanel.saveItemsForSell.Length == 0)
		{
			return;
		}
		for (int i = 0; i < this.sellListPanel.saveItemsForSell.Length; i++)
		{
			if (this.sellListPanel.saveItemsForSell[i] != null && this.sellListPanel.saveItemsForSell[i].itemName != Database.emptyItems)
			{
				num = Mathf.RoundToInt(Mathf.Pow(1.075f, (float)(this.sellListPanel.saveItemsForSell[i].level - 1)));
				this.totalGoldSell += (ItemDatabase.items[(int)this.sellListPanel.saveItemsForSell[i].itemName].price + ItemDatabase.items[(int)this.sellListPanel.saveItemsForSell[i].itemName].levelUpCost * (1 + this.sellListPanel.saveItemsForSell[i].upgrade)) * num;
				foreach (int num2 in this.sellListPanel.saveItemsForSell[i].ascend)
				{
					this.totalGoldSell += Mathf.RoundToInt((float)ItemDatabase.items[(int)this.sellListPanel.saveItemsForSell[i].itemName].levelUpCost * Mathf.Pow(1.1f, (float)(num2 - 1)));
				}
			}
		}
		this.totalGoldSell = Mathf.RoundToInt((float)this.totalGoldSell / 2f);
	}

	public int TotalGoldForSell()
	{
		return this.totalGoldSell;
	}

	/// <summary>
	/// Sold entries are replaced with emptySave rather than null. If the chosen item was sold, it
	/// is cleared only after the bag has been redrawn.
	/// </summary>
	public void SellItem()
	{
		bool flag = false;
		if (this.sellListPanel.saveItemsForSell == null || this.sellListPanel.saveItemsForSell.Length == 0)
		{
			return;
		}
		for (int i = 0; i < this.sellListPanel.saveItemsForSell.Length; i++)
		{
			if (this.sellListPanel.saveItemsForSell[i] != null && this.sellListPanel.saveItemsForSell[i].itemName != Database.emptyItems)
			{
				if (this.sellListPanel.saveItemsForSell[i] == this.chosenItem)
				{
					flag = true;
				}
				this.sellListPanel.saveItemsForSell[i] = Database.emptySave;
			}
		}
		GameManagerScript.RemovePurposeUpgradeItem();
		this.tableInfoSmall.CloseMe();
		this.sellListPanel.GetMyScrollView().UpdateData();
		this.sellListPanel.GetMyScrollView().SetItemsCount(0);
		this.sellListPanel.gameObject.SetActive(false);
		GameController.SaveData(0);
		EventController.LogOP(EventController.keyOP.click_btnSellItem);
		GameManagerScript.heroBag.sortByDefault();
		this.DisplayAllItemInInventory();
		this.DisplayAgainLockAllSlot();
		if (flag)
		{
			this.chosenItem = null;
		}
		this.CheckBtnActive();
	}

	public void ShowConfirmInventoryPanel(int number, bool sellMore)
	{
		this.confirmInventoryPanel.SetUp(number, sellMore);
	}

	/// <summary>
	/// Does nothing unless both side panels are set. The side panels slide in from x -376 and x 376
	/// over 0.2 seconds, and the panel opens on the current tab with fuse closed.
	/// </summary>
	public void OpenMe()
	{
		if (this.panelLeft == null || this.panelRight == null)
		{
			return;
		}
		DOTween.defaultEaseType = Ease.OutQuint;
		this.background.gameObject.SetActive(true);
		this.charAnim[this.currentHero].gameObject.SetActive(true);
		this.panelInventory.SetActive(true);
		this.panelLeft.transform.localPosition = new Vector3(-376f, 0f, 0f);
		this.panelRight.transform.localPosition = new Vector3(376f, 0f, 0f);
		this.DisplayTotalSlot();
		this.panelLeft.transform.localScale = Vector3.one;
		this.tableInfoSmall.myRect.pivot = new Vector2(0f, 0.5f);
		this.tableInfoSmall.myRect.anchoredPosition = new Vector2(-20f, 0f);
		this.panelLeft.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.2f, false);
		this.panelRight.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.2f, false);
		// Loops up to maxStorage, so bouderSlotInventorys must hold at least that many slots; the
		// same holds in EquipItem and UnEquipItem.
		for (int i = 0; i < GameController.maxStorage; i++)
		{
			this.bouderSlotInventorys[i].ResetBorder();
		}
		this.enhancePanel.UpdateMyUiEnhance();
		this.runePanel.UpdateRune();
		foreach (BouderSlotInventory bouderSlotInventory in this.bouderSlotInventorys)
		{
			bouderSlotInventory.CheckCanShowWarning();
		}
		this.selectHeroObj.transform.localPosition = new Vector3(-366f + 122f * (float)this.currentHero, 4f);
		this.BtnChangeTab(this.currentTab);
		this.BtnFuse(false);
		EventController.LogOP(EventController.keyOP.view_panelInventory);
	}

	/// <summary>
	/// Closing hides every sub-panel and the hero models, then shows hero 4's lock again if it is
	/// still locked, and always hides the current hero's own lock.
	/// </summary>
	public void CloseMe()
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		base.gameObject.SetActive(false);
		this.background.gameObject.SetActive(false);
		this.addSlotPanel.gameObject.SetActive(false);
		this.infoItemInventoryPanel.gameObject.SetActive(false);
		this.sellListPanel.gameObject.SetActive(false);
		GameManagerScript.heroBag.sortByDefault();
		// Assumes lockHeroObj holds at least 8 entries.
		for (int i = 0; i < 8; i++)
		{
			if (i < 4)
			{
				this.charAnim[i].gameObject.SetActive(false);
			}
			this.lockHeroObj[i].SetActive(false);
		}
		if (GameController.currentHero >= 4 && !GameController.thief)
		{
			this.lockHeroObj[4].SetActive(true);
		}
		this.lockHeroObj[GameController.currentHero].SetActive(false);
		this.fullInfoHeroPanel.CloseMe();
	}

	/// <summary>
	/// Skipped when there are more than six equip slots, so only the first six are loaded from
	/// saved data.
	/// </summary>
	public void LoadBouderSlotList()
	{
		if (this.bouderEquipInventorys.Count > 6)
		{
			return;
		}
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			this.bouderEquipInventorys[i].SetDataSlotEquip(GameController.dataItemInventory.storedItemTabList[i].tabItem[this.currentHero]);
		}
		this.CalcualteAgainAfterChangeItemHero();
	}

	public GameObject panelLeft;

	public GameObject panelRight;

	public SkeletonGraphic background;

	public SkeletonGraphic[] charAnim;

	public Sprite[] highlightBtn;

	public Sprite[] unHighLightBtn;

	public Image[] iconBtn;

	public GameObject selectHeroObj;

	public GameObject[] warningObj;

	public string[] tabName;

	private int currentTab;

	public GameObject panelInventory;

	public int currentHero;

	public Sprite[] lockOrUnlockItemSp;

	public InfoItemPanelInventory infoItemInventoryPanel;

	[HideInInspector]
	public ConfirmPanelInInventory confirmInventoryPanel;

	public SellListPanel sellListPanel;

	public FusePanel fusePanel;

	[HideInInspector]
	public AddSlotPanel addSlotPanel;

	[HideInInspector]
	public FullInfoHeroPanel fullInfoHeroPanel;

	public EnhancePanel enhancePanel;

	public RunePanel runePanel;

	public List<BouderSlotInventory> bouderSlotInventorys;

	public List<BouderEquipInventory> bouderEquipInventorys;

	public ScrollRect sc;

	public GridLayoutGroup gridItemInventory;

	public Text nameText;

	public Text levelText;

	public Text combatPowerText;

	public Text damageText;

	public Text hpText;

	public Text defText;

	public Text attackSpeedText;

	public Text critRateText;

	public Text critDamageText;

	public Text moveSpeedText;

	public Text resistanceText;

	public Text lifeStealText;

	public Text cdreductionText;

	public Text slotText;

	public TextNeedTranslate nameTabText;

	public GameObject btnFuse;

	public GameObject btnAutoEquip;

	public GameObject btnSell;

	public GameObject btnAddSlot;

	[HideInInspector]
	public SaveItem chosenItem;

	[HideInInspector]
	public TableInfoSmall tableInfoSmall;

	private int totalGoldSell;

	private int countListTab;

	private int countSet;

	private bool cannotChangeTab;

	private int count1;

	private int count2;

	public GameObject[] lockHeroObj;
}
