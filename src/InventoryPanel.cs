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
		this.background.Skeleton.SetSkin("default");
		this.background.Skeleton.SetSlotsToSetupPose();
		this.background.AnimationState.SetAnimation(0, "animation", false);
	}

	/// <summary>
	/// Starts the current hero's skin animation once without looping; OnComplete restarts it, so
	/// the handler must be removed before currentHero changes or it keeps restarting the old hero.
	/// </summary>
	private void Start()
	{
		this.currentHero = MenuController.instance.currentHero;
		this.charAnim[this.currentHero].gameObject.SetActive(true);
		this.charAnim[this.currentHero].Skeleton.SetSkin(this.SkinName());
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
	/// unlocks heroes 0 to 3 only once they are unlocked.
	/// </summary>
	public override void SetUpBegin()
	{
		base.SetUpBegin();
		this.LinkPanels();
		this.tableInfoSmall.CloseMe();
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
			if (this.HeroLocked(4))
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
		this.runePanel.UpdateRune();
		this.nameTabText.ChangeMyKey(this.nameTabText.myKey);
		// Runs last so the lock state from the saves overrides the visibility set earlier for
		// heroes 0 to 3.
		for (int l = 0; l < 4; l++)
		{
			if (this.HeroLocked(l))
			{
				this.lockHeroObj[l].SetActive(true);
				this.charAnim[l].gameObject.SetActive(false);
			}
			else
			{
				this.lockHeroObj[l].SetActive(false);
				this.charAnim[l].gameObject.SetActive(l == this.currentHero);
			}
		}
	}

	/// <summary>
	/// At exactly 100 slots the raw count is shown; any other capacity goes through
	/// ToString for both numbers: the items in the bag of the current tab over its capacity.
	/// </summary>
	public void DisplayTotalSlot()
	{
		if (this.MaxStorage() == 100)
		{
			this.slotText.text = this.BagItems().Count + "/100";
			return;
		}
		this.slotText.text = string.Concat(new object[]
		{
			this.BagItems().Count.ToString(),
			"/",
			this.MaxStorage().ToString()
		});
	}

	public void BtnAddSlot()
	{
		this.addSlotPanel.OpenMe();
	}

	/// <summary>
	/// Redraws the bag for the current tab. Tab 0 shows every entry; other tabs show an item only
	/// if its level reaches lockLevel and show an empty slot otherwise. Each entry is placed by
	/// its index in the bag, so bouderSlotInventorys must hold the whole bag.
	/// </summary>
	public void DisplayAllItemInInventory()
	{
		List<SaveItem> bag = this.BagItems();
		this.countListTab = 0;
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i].DisableMe();
		}
		if (this.currentTab == 0)
		{
			// countListTab is reset to 0 above, so the loop always starts at the first entry, and
			// afterwards it holds the number of entries drawn.
			for (int j = this.countListTab; j < bag.Count;)
			{
				SaveItem saveItem = bag[j];
				this.bouderSlotInventorys[j].EnableMe(saveItem);
				j++;
				this.countListTab = j;
			}
			this.DisplayAgainLockAllSlot();
			return;
		}
		for (int k = this.countListTab; k < bag.Count;)
		{
			if (bag[k].Level >= InventoryPanel.lockLevel)
			{
				this.bouderSlotInventorys[k].EnableMe(bag[k]);
			}
			else
			{
				this.bouderSlotInventorys[k].EnableMe();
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
	/// locked, and a locked slot is not counted in countSet. Slot i holds TYPEITEM i.
	/// </summary>
	public void DisplayAllItemInEquip()
	{
		this.countSet = 0;
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			if (this.EquipOf(i).Level >= 1000)
			{
				this.bouderEquipInventorys[i].SetDataSlotLock(true);
			}
			else
			{
				this.bouderEquipInventorys[i].SetDataSlotLock(false, this.EquipOf(i));
				if (this.EquipOf(i).Name != DataParam.NAMEEMPTYSLOT)
				{
					this.countSet++;
				}
			}
		}
		// The last slot can only be pressed once all the others are filled; with every slot filled the
		// warnings are hidden, and otherwise they are shown on every tab except tab 0.
		if (this.countSet >= this.bouderEquipInventorys.Count - 1)
		{
			this.bouderEquipInventorys[this.bouderEquipInventorys.Count - 1].GetComponent<Button>().interactable = true;
		}
		else
		{
			this.bouderEquipInventorys[this.bouderEquipInventorys.Count - 1].GetComponent<Button>().interactable = false;
		}
		if (this.countSet >= this.bouderEquipInventorys.Count)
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
	/// enhance, rune and fuse views and the bag.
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
	}

	/// <summary>
	/// Counts the filled equip slots of the current hero, whatever their lock state.
	/// </summary>
	public int CountSetItem()
	{
		int count = 0;
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			if (this.EquipOf(i).Name != DataParam.NAMEEMPTYSLOT)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Each text field is written only when the new string differs, so repeated refreshes leave
	/// unchanged labels alone. Percent stats are rounded to whole numbers, so 12.5 shows as "12%"
	/// because Mathf.Round rounds to even.
	/// </summary>
	private void DisplayInfoHero()
	{
		SaveHero heroAllData = DataController.instance.saveHero[this.currentHero];
		if (this.nameText.text != heroAllData.Name)
		{
			this.nameText.text = heroAllData.Name;
		}
		if (this.levelText.text != "Lv " + heroAllData.currentLevel.ToString())
		{
			this.levelText.text = "Lv " + heroAllData.currentLevel.ToString();
		}
		if (this.combatPowerText.text != Utilities.ConvertCash(heroAllData.combatPowerHero))
		{
			this.combatPowerText.text = Utilities.ConvertCash(heroAllData.combatPowerHero);
		}
		if (this.damageText.text != Utilities.ConvertCash(heroAllData.damageHero))
		{
			this.damageText.text = Utilities.ConvertCash(heroAllData.damageHero);
		}
		if (this.hpText.text != Utilities.ConvertCash(heroAllData.hpHero))
		{
			this.hpText.text = Utilities.ConvertCash(heroAllData.hpHero);
		}
		if (this.defText.text != Utilities.ConvertCash(heroAllData.defHero))
		{
			this.defText.text = Utilities.ConvertCash(heroAllData.defHero);
		}
		if (this.attackSpeedText.text != Mathf.Round((float)heroAllData.attackSpeedHero).ToString() + "%")
		{
			this.attackSpeedText.text = Mathf.Round((float)heroAllData.attackSpeedHero).ToString() + "%";
		}
		if (this.critRateText.text != Mathf.Round((float)heroAllData.critRateHero).ToString() + "%")
		{
			this.critRateText.text = Mathf.Round((float)heroAllData.critRateHero).ToString() + "%";
		}
		if (this.critDamageText.text != Mathf.Round((float)heroAllData.critDamageHero).ToString() + "%")
		{
			this.critDamageText.text = Mathf.Round((float)heroAllData.critDamageHero).ToString() + "%";
		}
		if (this.moveSpeedText.text != Mathf.Round((float)heroAllData.moveSpeedHero).ToString() + "%")
		{
			this.moveSpeedText.text = Mathf.Round((float)heroAllData.moveSpeedHero).ToString() + "%";
		}
		if (this.resistanceText.text != Mathf.Round((float)heroAllData.resistance).ToString() + "%")
		{
			this.resistanceText.text = Mathf.Round((float)heroAllData.resistance).ToString() + "%";
		}
		if (this.lifeStealText.text != Mathf.Round((float)heroAllData.lifeStealHero).ToString() + "%")
		{
			this.lifeStealText.text = Mathf.Round((float)heroAllData.lifeStealHero).ToString() + "%";
		}
		if (this.cdreductionText.text != Mathf.Round((float)heroAllData.coolDownSkill).ToString() + "%")
		{
			this.cdreductionText.text = Mathf.Round((float)heroAllData.coolDownSkill).ToString() + "%";
		}
	}

	public void BtnFullInfoHero()
	{
		// Hero 4 has no full info until it is unlocked.
		if (this.currentHero == 4 && this.HeroLocked(4))
		{
			return;
		}
		UnityEvent unityEvent = new UnityEvent();
		unityEvent.AddListener(delegate()
		{
			this.fullInfoHeroPanel.OpenMe(this.currentHero);
		});
		// The full-info panel opens from the listener handed to ShowAdsIfCanShow, not directly.
		this.ShowAdsIfCanShow(unityEvent);
	}

	/// <summary>
	/// Returns true while an item card, a chosen item, or the fuse view is active.
	/// </summary>
	private bool CanNotChangeTab()
	{
		return this.infoItemInventoryPanel.gameObject.activeSelf || this.chosenItem != null || this.fusePanel.gameObject.activeSelf;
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
		if (this.MaxStorage() < 140)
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
		this.DisplayTotalSlot();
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
	/// For each equip slot type, finds the unworn item with the highest power, where the first
	/// wins ties, and equips it only if it is filled, not locked (level below 1000), no higher than
	/// the hero's level, and at least as strong as what the hero wears.
	/// </summary>
	public void BtnAutoEquip()
	{
		for (int i = 0; i < this.bouderEquipInventorys.Count; i++)
		{
			int best = 0;
			List<SaveItem> list = DataController.instance.GetListItem((TYPEITEM)i).FindAll((SaveItem item) => item.typeItem == (TYPEITEM)i && !item.selected);
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j].Name != DataParam.NAMEEMPTYSLOT && list[j].powerItem > list[best].powerItem)
				{
					best = j;
				}
			}
			if (list.Count > 0 && list[best].Name != DataParam.NAMEEMPTYSLOT && list[best].Level < 1000 && list[best].Level <= DataController.instance.saveHero[this.currentHero].currentLevel && list[best].powerItem >= this.EquipOf(i).powerItem)
			{
				this.bouderEquipInventorys[i].SetDataSlotEquip(list[best]);
			}
		}
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		DataController.instance.SaveAllData();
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
		if (i <= 3 && this.HeroLocked(i))
		{
			this.lockHeroObj[i].SetActive(true);
			return;
		}
		if (i >= 4)
		{
			if (this.HeroLocked(4))
			{
				this.lockHeroObj[4].SetActive(true);
				return;
			}
		}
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
			this.charAnim[this.currentHero].Skeleton.SetSkin(this.SkinName());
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
			MenuController.instance.currentHero = this.currentHero;
			this.char2DAnim.Skeleton.SetSkin((this.currentHero + 1).ToString());
			this.char2DAnim.Skeleton.SetSlotsToSetupPose();
			this.char2DAnim.AnimationState.SetAnimation(0, "idle monitor5_0.5ver", true);
			this.infoItemInventoryPanel.CloseMe();
			this.DisplayAllItemInInventory();
			this.DisplayAllItemInEquip();
			this.fusePanel.UpdateRuneModule();
			this.enhancePanel.UpdateMyUiEnhance();
			this.runePanel.UpdateRune();
			this.DisplayInfoHero();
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
		if (this.chosenItem.Level >= InventoryPanel.lockLevel)
		{
			this.tableInfoSmall.DisplayMe(this.chosenItem, this.currentHero);
		}
		else
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTAVAILABLE);
		}
		this.CheckBtnActive();
	}

	/// <summary>
	/// Puts the chosen item into the first empty bag slot within maxStorage; if there is none, the
	/// item is not placed in the bag, yet the equip slot is still emptied.
	/// </summary>
	public void UnEquipItem()
	{
		for (int i = 0; i < this.MaxStorage(); i++)
		{
			if (this.bouderSlotInventorys[i].myItem.Name == DataParam.NAMEEMPTYSLOT)
			{
				this.bouderSlotInventorys[i].EnableMe(this.chosenItem);
				break;
			}
		}
		this.bouderEquipInventorys[(int)this.chosenItem.typeItem].SetDataSlotEquip(InventoryPanel.EmptySave((int)this.chosenItem.typeItem));
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		DataController.instance.SaveAllData();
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
			if (this.bouderEquipInventorys[i].GetSaveItemData((int)this.chosenItem.typeItem, this.currentHero).Name != DataParam.NAMEEMPTYSLOT)
			{
				for (int j = 0; j < this.MaxStorage(); j++)
				{
					if (this.bouderSlotInventorys[j].myItem.Name == DataParam.NAMEEMPTYSLOT)
					{
						this.bouderSlotInventorys[j].EnableMe(this.bouderEquipInventorys[i].GetSaveItemData((int)this.chosenItem.typeItem, this.currentHero));
						break;
					}
				}
			}
		}
		this.bouderEquipInventorys[(int)this.chosenItem.typeItem].SetDataSlotEquip(this.chosenItem);
		this.CalcualteAgainAfterChangeItemHero();
		this.tableInfoSmall.CloseMe();
		this.chosenItem = null;
		DataController.instance.SaveAllData();
		EventController.LogOP(EventController.keyOP.click_btnEquipItem);
	}

	/// <summary>
	/// Puts the item in the first empty sell slot unless it is already listed or is null, and does
	/// nothing when the list is full.
	/// </summary>
	public void AddItemForPrepareSell(SaveItem _itemforsell)
	{
		bool canAdd = false;
		int freeIndex = -1;
		for (int i = 0; i < this.sellListPanel.sellPrepareList.Count; i++)
		{
			if (this.sellListPanel.sellPrepareList[i] == null)
			{
				if (!canAdd)
				{
					freeIndex = i;
					canAdd = true;
				}
			}
			else if (this.sellListPanel.sellPrepareList[i] == _itemforsell)
			{
				canAdd = false;
				break;
			}
		}
		if (canAdd && freeIndex != -1 && _itemforsell != null)
		{
			this.sellListPanel.sellPrepareList[freeIndex] = _itemforsell;
			this.CalculateGoldSellItem();
		}
	}

	public void RemoveItemForPrepareSell(SaveItem _itemforsell)
	{
		for (int i = 0; i < this.sellListPanel.sellPrepareList.Count; i++)
		{
			if (this.sellListPanel.sellPrepareList[i] == _itemforsell)
			{
				this.sellListPanel.sellPrepareList[i] = null;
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
		bool canAdd = false;
		int freeIndex = -1;
		for (int i = 0; i < this.enhancePanel.enhancePrepareList.Count; i++)
		{
			if (this.enhancePanel.enhancePrepareList[i] == null)
			{
				if (!canAdd)
				{
					freeIndex = i;
					canAdd = true;
				}
			}
			else if (this.enhancePanel.enhancePrepareList[i] == _itemforenhance)
			{
				canAdd = false;
				break;
			}
		}
		if (canAdd && freeIndex != -1 && _itemforenhance != null)
		{
			this.enhancePanel.enhancePrepareList[freeIndex] = _itemforenhance;
			this.enhancePanel.UpdateMyUiEnhance();
		}
	}

	public void RemoveItemForPrepareEnhance(SaveItem _itemforenhance)
	{
		for (int i = 0; i < this.enhancePanel.enhancePrepareList.Count; i++)
		{
			if (this.enhancePanel.enhancePrepareList[i] == _itemforenhance)
			{
				this.enhancePanel.enhancePrepareList[i] = null;
				break;
			}
		}
		this.enhancePanel.UpdateMyUiEnhance();
	}

	/// <summary>
	/// Each item is worth its Sell price at its level (ItemData.Sell).
	/// </summary>
	private void CalculateGoldSellItem()
	{
		this.totalGoldSell = 0;
		if (this.sellListPanel.sellPrepareList == null || this.sellListPanel.sellPrepareList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < this.sellListPanel.sellPrepareList.Count; i++)
		{
			if (this.sellListPanel.sellPrepareList[i] != null && this.sellListPanel.sellPrepareList[i].Name != DataParam.NAMEEMPTYSLOT)
			{
				this.totalGoldSell += this.sellListPanel.sellPrepareList[i].Sell;
			}
		}
	}

	public int TotalGoldForSell()
	{
		return this.totalGoldSell;
	}

	/// <summary>
	/// Sold items leave their save lists and sell slots. If the chosen item was sold, it
	/// is cleared only after the bag has been redrawn.
	/// </summary>
	public void SellItem()
	{
		bool soldChosen = false;
		if (this.sellListPanel.sellPrepareList == null || this.sellListPanel.sellPrepareList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < this.sellListPanel.sellPrepareList.Count; i++)
		{
			if (this.sellListPanel.sellPrepareList[i] != null && this.sellListPanel.sellPrepareList[i].Name != DataParam.NAMEEMPTYSLOT)
			{
				if (this.sellListPanel.sellPrepareList[i] == this.chosenItem)
				{
					soldChosen = true;
				}
				DataController.instance.RemoveItem(this.sellListPanel.sellPrepareList[i]);
				this.sellListPanel.sellPrepareList[i] = null;
			}
		}
		this.tableInfoSmall.CloseMe();
		this.sellListPanel.DisplayAllItemPrepareSell();
		this.sellListPanel.gameObject.SetActive(false);
		DataController.instance.SaveAllData();
		EventController.LogOP(EventController.keyOP.click_btnSellItem);
		this.DisplayAllItemInInventory();
		this.DisplayAgainLockAllSlot();
		if (soldChosen)
		{
			this.chosenItem = null;
		}
		this.CheckBtnActive();
	}

	public void ShowConfirmInventoryPanel(int number, bool sellMore)
	{
		this.confirmInventoryPanel.OpenMe(number, sellMore);
	}

	/// <summary>
	/// Does nothing unless both side panels are set. The side panels slide in from x -376 and x 376
	/// over 0.2 seconds, and the panel opens on the current tab with fuse closed.
	/// The equip slots show the hero's gear.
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
		this.DisplayAllItemInEquip();
		this.panelLeft.transform.localScale = Vector3.one;
		this.tableInfoSmall.rect.pivot = new Vector2(0f, 0.5f);
		this.tableInfoSmall.rect.anchoredPosition = new Vector2(-20f, 0f);
		this.panelLeft.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.2f, false);
		this.panelRight.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.2f, false);
		// Loops up to MaxStorage, so bouderSlotInventorys must hold at least that many slots; the
		// same holds in EquipItem and UnEquipItem.
		for (int i = 0; i < this.MaxStorage(); i++)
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
		// Assumes lockHeroObj holds at least 8 entries.
		for (int i = 0; i < 8; i++)
		{
			if (i < 4)
			{
				this.charAnim[i].gameObject.SetActive(false);
			}
			this.lockHeroObj[i].SetActive(false);
		}
		if (MenuController.instance.currentHero >= 4 && this.HeroLocked(4))
		{
			this.lockHeroObj[4].SetActive(true);
		}
		this.lockHeroObj[MenuController.instance.currentHero].SetActive(false);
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
			this.bouderEquipInventorys[i].SetDataSlotEquip(this.EquipOf(i));
		}
		this.CalcualteAgainAfterChangeItemHero();
	}

	/// <summary>
	/// The bag of the current tab: the items of the tab's save list that no hero wears. Tabs 0 to 4
	/// hold weapons, helms/armors/boots, necklaces/rings, runes, and stones/keys.
	/// </summary>
	public List<SaveItem> BagItems()
	{
		return DataController.instance.GetListItem(InventoryPanel.tabTypes[this.currentTab]).FindAll((SaveItem item) => !item.selected);
	}

	/// <summary>
	/// The capacity of the current tab's bag: runes have their own.
	/// </summary>
	public int MaxStorage()
	{
		if (InventoryPanel.tabTypes[this.currentTab] == TYPEITEM.RUNE)
		{
			return DataController.instance.player.totalSlotRuneInventory;
		}
		return DataController.instance.player.totalSlotItemInventory;
	}

	/// <summary>
	/// The item of this type the current hero wears, or an empty slot.
	/// </summary>
	public SaveItem EquipOf(int type)
	{
		return InventoryPanel.EquipOf(type, this.currentHero);
	}

	public static SaveItem EquipOf(int type, int hero)
	{
		return DataController.instance.saveHero[hero].equipItems.Find((SaveItem item) => item.typeItem == (TYPEITEM)type) ?? InventoryPanel.EmptySave(type);
	}

	/// <summary>
	/// An empty slot of this type, named DataParam.NAMEEMPTYSLOT.
	/// </summary>
	public static SaveItem EmptySave(int type)
	{
		return new SaveItem
		{
			Name = DataParam.NAMEEMPTYSLOT,
			typeItem = (TYPEITEM)type
		};
	}

	/// <summary>
	/// A hero is locked until its save says it is unlocked; an index past the heroes stays locked.
	/// </summary>
	private bool HeroLocked(int hero)
	{
		return hero >= DataController.instance.saveHero.Count || !DataController.instance.saveHero[hero].Unlock;
	}

	/// <summary>
	/// The current hero's Spine skin: the name of the costume it wears.
	/// </summary>
	private string SkinName()
	{
		return DataController.instance.costumeData.costumeData[DataController.instance.saveHero[this.currentHero].costumeSelect].Name;
	}

	/// <summary>
	/// The interstitial gate: an interstitial plays first when one is ready and the event runs when
	/// it closes; with none ready the event runs at once.
	/// </summary>
	private void ShowAdsIfCanShow(UnityEvent unityEvent)
	{
		if (VideoMaster.instance.isAdReady("interstitial"))
		{
			VideoMaster.instance.ShowInterstitial("interstitial", unityEvent.Invoke);
			return;
		}
		unityEvent.Invoke();
	}

	/// <summary>
	/// Hands the popups under this panel to the ones that use them, and every bag and equip slot
	/// this panel and its place.
	/// </summary>
	private void LinkPanels()
	{
		this.tableInfoSmall = base.GetComponentInChildren<TableInfoSmall>(true);
		this.confirmInventoryPanel = base.GetComponentInChildren<ConfirmPanelInInventory>(true);
		this.addSlotPanel = base.GetComponentInChildren<AddSlotPanel>(true);
		this.fullInfoHeroPanel = base.GetComponentInChildren<FullInfoHeroPanel>(true);
		this.confirmInventoryPanel.myInventoryPanel = this;
		this.addSlotPanel.myInventoryPanel = this;
		this.fusePanel.fuseSucessPanel = base.GetComponentInChildren<FuseConfirmPanel>(true);
		this.fusePanel.fuseSucessPanel.myFusePanel = this.fusePanel;
		this.runePanel.runeConfirmPanel = base.GetComponentInChildren<ConfirmAttachRunePanel>(true);
		this.runePanel.runeConfirmPanel.runePanel = this.runePanel;
		foreach (PropertiesForBouderDisplayItem bouder in base.GetComponentsInChildren<PropertiesForBouderDisplayItem>(true))
		{
			bouder.myInventoryPanel = this;
		}
		for (int i = 0; i < this.bouderSlotInventorys.Count; i++)
		{
			this.bouderSlotInventorys[i].indexInContainer = i;
		}
		for (int j = 0; j < this.bouderEquipInventorys.Count; j++)
		{
			this.bouderEquipInventorys[j].indexInContainer = j;
		}
	}

	/// <summary>
	/// Items start at level 1, so every item reaches it.
	/// </summary>
	private const int lockLevel = 1;

	private static readonly TYPEITEM[] tabTypes = new TYPEITEM[]
	{
		TYPEITEM.WEAPON,
		TYPEITEM.ARMOR,
		TYPEITEM.RING,
		TYPEITEM.RUNE,
		TYPEITEM.STONE
	};

	public GameObject panelLeft;

	public GameObject panelRight;

	public SkeletonGraphic background;

	public SkeletonGraphic[] charAnim;

	public SkeletonGraphic char2DAnim;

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
