using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using System.Collections;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Spine;
using spine = Spine.Unity;
/// <summary>
/// Fuse screen: one item goes into the slot, the next-level preview is built, and fusing pays war
/// coins for it.
/// </summary>
public class FusePanel : MonoBehaviour
{
	private void Start()
	{
		// Cached in Start, so OpenMe and AddSlotPrepareFuse need it to have run first.
		myInventoryPanel = PopUpHolder.instance.panelInventory;
	}

	private void OnCompleteFuseItemEffect(TrackEntry trackEntry)
	{
		effectFuseItem.gameObject.SetActive(false);
		panelLeft.SetActive(true);
	}

	private void OnCompleteFuseRuneEffect(TrackEntry trackEntry)
	{
		effectFuseRune.gameObject.SetActive(false);
		panelLeft.SetActive(true);
	}

	private void OnEventFuseItem(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == "sound")
		{
			if (e.IntValue == 1)
			{
				AudioList.instance.PlayEvolBouderHeroScaleUp();
			}
			else if (e.IntValue == 2)
			{
				AudioList.instance.PlayEvolBouderHeroScaleFull();
			}
		}
		if (e.Data.Name == "icon")
		{
			AfterEffectFuse();
		}
	}

	private void OnEventFuseRune(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == "sound")
		{
			if (e.IntValue == 1)
			{
				AudioList.instance.PlayEvolBouderHeroScaleUp();
			}
			else if (e.IntValue == 2)
			{
				AudioList.instance.PlayEvolBouderHeroScaleFull();
			}
		}
		if (e.Data.Name == "icon")
		{
			AfterEffectFuse();
		}
	}

	public void SetPos(float x, float y, float posY)
	{
		panelLeft.GetComponent<RectTransform>().localPosition = new Vector3(x, posY, 0f);
		panelRight.GetComponent<RectTransform>().localPosition = new Vector3(-x, posY, 0);
		nameTableText.transform.localPosition = new Vector3(0f, y, 0f);
	}

	public void DisplayAgainAllFuseList()
	{
		foreach (SaveItem saveItem in allFuseList)
		{
			saveItem.itemSlot.slot.UpdateContainer(saveItem, false);
		}
	}

	public void OpenMe(int currentTab)
	{
		DisplayAgainAllFuseList();
		this.myInventoryPanel.OpenMe();
        // ChangeTab runs unconditionally and then a second time for tab 0.
        Main.m_fuseBtn.active = true;
			this.myInventoryPanel.ChangeTab(currentTab);
		if (currentTab == 0)
		{
			this.myInventoryPanel.ChangeTab(currentTab);
		}
	}

	public void CloseMe()
	{
        MenuController.instance.soundController.Play_UI_Popup();
        gameObject.SetActive(false);
	}

	public void AddSlotPrepareFuse(SaveItem item)
	{
		panelLeft.SetActive(true);
		effectFuseItem.AnimationState.SetEmptyAnimations(0f);
		myInventoryPanel.myGrid.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0f, 1f);
		MenuController.instance.soundController.Play_Click_Item();
		// Picking a different type clears any fuse border still holding the old type, so only one
		// type is ever shown selected.
		if (itemInSlot.Count > 0 && itemInSlot[0].Bouder != null && itemInSlot[0].Bouder.typeItem != item.Bouder.typeItem)
		{
			foreach (BouderFuse bouderFuse in bouderFuses)
			{
				if (bouderFuse.TypeItem == itemInSlot[0].Bouder.typeItem)
				{
					bouderFuse.itemInSlot = null;
					bouderFuse.DisActive();
				}
			}
		}
		itemInSlot.Clear();
		itemInSlot.Add(item);
		foreach (BouderFuse bouderFuse2 in bouderFuses)
		{
			if (bouderFuse2.TypeItem == item.Bouder.typeItem)
			{
				bouderFuse2.itemInSlot = itemInSlot[0];
				bouderFuse2.UpdateContainer(bouderFuse2.itemInSlot, true, true);
			}
		}
		myInventoryPanel.LoadSlotItemList();
		// The preview is a copy with amount reset to 0, carrying the shared indexInData counter.
		newItem = new SaveItem(item);
		newItem.level.amount = 0;
		newItem.idInData = indexInData;
		// Steps the preview level up, and when a level passes the type's cap (9, 19, 49, or 99 for
		// types not listed) wraps it to 0 and advances indexInData. The loop runs only while the
		// stored level is below the amount, which was just set to 0.
		while (NewPlayerDataController.instance.GetItem(newItem.Bouder.typeItem).level.level < newItem.level.amount)
		{
			switch (newItem.Bouder.typeItem)
			{
			case ItemType.VOUCUTI:
			case ItemType.CHITY:
			case ItemType.DARKNIGHT:
			case ItemType.DONCHIEN:
			{
				if (++newItem.level.level > 9)
				{
					newItem.level.level = 0;
					indexInData++;
					newItem.idInData = indexInData;
				}
				continue;
			}
			case ItemType.KIEMSY:
			case ItemType.NHATDAO:
			case ItemType.TRUONGKIEM:
			{
				int level = newItem.level.level;
				newItem.level.level = level + 1;
				if (level + 1 > 19)
				{
					newItem.level.level = 0;
					indexInData++;
					newItem.idInData = indexInData;
				}
				continue;
			}
			case ItemType.CUNGXANH:
			case ItemType.MACOXANH:
			case ItemType.MACOTIM:
			case ItemType.NONSAT:
			{
				int level = newItem.level.level;
				newItem.level.level = level + 1;
				if (level + 1 > 19)
				{
					newItem.level.level = 0;
					indexInData++;
					newItem.idInData = indexInData;
				}
				continue;
			}
			case ItemType.AOGIAP:
			case ItemType.LONGFLASH:
			case ItemType.COTVUABENHVIEN:
			case ItemType.VOVIEN:
			{
				if (++newItem.level.level > 49)
				{
					newItem.level.level = 0;
					indexInData++;
					newItem.idInData = indexInData;
				}
				continue;
			}
			}
			if (++newItem.level.level > 99)
			{
				newItem.level.level = 0;
				indexInData++;
				newItem.idInData = indexInData;
			}
		}
		sc.gameObject.SetActive(true);
		btnFuse.gameObject.SetActive(true);
		priceFuseText.text = new TextNeedTranslate("Price: ") + NewPlayerDataController.instance.mainConfig.Get().priceFuseItem.ToString();
		bool flag = false;
		using (IEnumerator<Currency> enumerator2 = MenuController.instance.dataController.currency.allCurrency.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				// Affordable only when a WAR_COIN currency exists and its amount reaches
				// priceFuseItem; the price turns red otherwise.
				if (enumerator2.Current.type == CurrencyE.WAR_COIN && (float)NewPlayerDataController.instance.GetCurrencyKeepValueWithType(CurrencyE.WAR_COIN).amount >= NewPlayerDataController.instance.mainConfig.Get().priceFuseItem)
				{
					flag = true;
				}
			}
		}
		priceFuseText.color = (flag ? Color.white : Color.red);
		// These four types use the item layout with a passive description; all others use the rune
		// layout with a percentage increase.
		if (item.Bouder.typeItem == ItemType.COTVUABENHVIEN || item.Bouder.typeItem == ItemType.AOGIAP || item.Bouder.typeItem == ItemType.LONGFLASH || item.Bouder.typeItem == ItemType.VOVIEN)
		{
			nameTableText.UpdateText("Chain of");
			desText1FuseItem.SetActive(true);
			desTextFuseRune.SetActive(false);
			desText2FuseItem.SetActive(true);
			nextItemText.gameObject.SetActive(true);
			nextItemText.text = string.Format("{0} has {1}", item.Bouder.name, item.Bouder.passiveDescription);
			desText1FuseItem.GetComponent<TextNeedTranslate>().text = new TextNeedTranslate(Language.instance.GetValue("Increase"));
			desText1FuseItem.GetComponent<TextNeedTranslate>().numberNeed = "0";
			desText1FuseItem.GetComponent<SizeOfNumber>()._value = 0f;
			desText1FuseItem.GetComponent<SizeOfNumber>()._currentValue = 0f;
			desText2FuseItem.GetComponent<TextNeedTranslate>().text = "0.1%";
			return;
		}
		nameTableText.UpdateText("Chain of");
		desText1FuseItem.SetActive(false);
		desTextFuseRune.SetActive(true);
		desText2FuseItem.SetActive(false);
		nextItemText.gameObject.SetActive(true);
		nextItemText.text = string.Format(Language.instance.GetValue("{0} has +{1}%(s)"), item.Bouder.name, item.Bouder.increasePassiveByFuse);
		desTextFuseRune.GetComponent<TextNeedTranslate>().text = new TextNeedTranslate(Language.instance.GetValue("Increase"));
		desTextFuseRune.GetComponent<TextNeedTranslate>().numberNeed = "";
	}

	private void AfterEffectFuse()
	{
		// Triggered from the Spine "icon" event of a fuse effect, so it runs once per such event.
		MenuController.instance.soundController.Play_Finish_Evol_Hero(newItem.idInInitialData);
		panelLeft.SetActive(false);
		if (itemInSlot[0].Bouder.typeItem == ItemType.AOGIAP || itemInSlot[0].Bouder.typeItem == ItemType.COTVUABENHVIEN || itemInSlot[0].Bouder.typeItem == ItemType.LONGFLASH || itemInSlot[0].Bouder.typeItem == ItemType.VOVIEN)
		{
			effectFuseItem.AnimationState.SetEmptyAnimations(0f);
			effectFuseItem.gameObject.SetActive(true);
			iconAfterEffectFuseItem.sprite = itemInSlot[0].icon;
			effectFuseItem.AnimationState.SetAnimation(0, "animation", false);
			// Handlers are added on every run without being removed, so callbacks pile up over
			// repeated fuses.
			effectFuseItem.AnimationState.Event += this.OnEventFuseItem;
			effectFuseItem.AnimationState.Complete += delegate(TrackEntry trackEntry)
			{
				OnCompleteFuseItemEffect(trackEntry);
			};
			return;
		}
		effectFuseRune.AnimationState.SetEmptyAnimations(0f);
		effectFuseRune.gameObject.SetActive(true);
		iconAfterEffectFuseRune.sprite = itemInSlot[0].icon;
		effectFuseRune.AnimationState.SetAnimation(0, "animation", false);
		effectFuseRune.AnimationState.Event += this.OnEventFuseRune;
		effectFuseRune.AnimationState.Complete += delegate(TrackEntry trackEntry)
		{
			OnCompleteFuseRuneEffect(trackEntry);
		};
	}

	public void BtnFuse()
	{
		SoundDataController sound = MenuController.instance.soundController.Play_UI_Button();
		if (sound != null)
		{
			sound.OnSoundPlayFinished += delegate (SoundDataController s)
			{
				AudioController aCtrl = MenuController.instance.soundController;
				bool isAutoCompleteSound = (aCtrl.audioSource[0].clip != null && aCtrl.m_bPauseForSound) ? aCtrl.audioSource[0].isPlaying : false;
				if (!isAutoCompleteSound) aCtrl.completeSound();
			};
		}
		DataController dataController = MenuController.instance.dataController;
		Debug.Log("xxxcc " + dataController.name);
		Currency currencyKeepValueWithType = NewPlayerDataController.instance.GetCurrencyKeepValueWithType(CurrencyE.WAR_COIN);
		// The check uses mainConfig's price, but the deduction below uses infoMainConfig's price;
		// both must match or the coins charged differ from the check.
		if ((float)currencyKeepValueWithType.amount >= NewPlayerDataController.instance.mainConfig.Get().priceFuseItem)
		{
			// The new item is added before the old one is removed, so the inventory briefly holds
			// both.
			NewPlayerDataController.instance.AddItem(newItem);
			currencyKeepValueWithType.amount -= dataController.mainConfigController.infoMainConfig.priceFuseItem;
			priceFuseText.color = Color.white;
			foreach (SaveItem saveItem in NewPlayerDataController.instance.inventory.listItemInInventory)
			{
				if (saveItem.Bouder.typeItem == newItem.Bouder.typeItem)
				{
					saveItem.itemSlot.slot.UpdateInfo(saveItem.idInData);
				}
			}
			if (itemInSlot[0].Bouder.typeItem == ItemType.AOGIAP || itemInSlot[0].Bouder.typeItem == ItemType.COTVUABENHVIEN || itemInSlot[0].Bouder.typeItem == ItemType.LONGFLASH || itemInSlot[0].Bouder.typeItem == ItemType.VOVIEN)
			{
				// Item types are removed from the inventory by GUID; rune types go through
				// DestroyItem by data id, count 1.
				int index = NewPlayerDataController.instance.inventory.listItemInInventory.FindIndex((SaveItem item) => item.GUID.Equals(itemInSlot[0].GUID));
				if (index != -1)
				{
					NewPlayerDataController.instance.inventory.listItemInInventory.RemoveAt(index);
				}
			}
			else
			{
				NewPlayerDataController.instance.DestroyItem(itemInSlot[0].Bouder.idInInitialData, 1, -1, false);
			}
			myInventoryPanel.LoadSlotItemList();
			// The panel closes before saving and then opens the confirmation; itemInSlot must
			// still hold the consumed item for its icon.
			CloseMe();
			UnityEvent onSaveAndDeposit = NewPlayerDataController.instance.OnSaveAndDeposit;
			if (onSaveAndDeposit != null)
			{
				onSaveAndDeposit.Invoke();
			}
			// Save locally through OnSaveAndDeposit, then push to cloud, before showing the
			// result.
			CloudSaveController.SaveToCloudGameData();
			PopUpHolder.instance.fuseConfirm.OpenMe(itemInSlot[0].Bouder.icon, newItem.icon);
			return;
		}
		PopUpHolder.instance.noteForBuyPanel.OpenMe(Language.instance.GetValue("medalReminder"));
	}

	public void LoadBouderFuseList()
	{
		// Capacity, not Count, is tested, so an empty list with reserved space still gets through.
		if (bouderFuses.Capacity == 0)
		{
			return;
		}

        List<BouderFuseSlot> bouderFuseItemSlots = this.bouderFuseItemSlots;
		for (int i = 0; i < bouderFuseItemSlots.Count; i++)
		{
			bouderFuseItemSlots[i].ChangeContainer(false);
		}
		bouderFuseItemSlots = bouderFuseRuneSlots;
		for (int i = 0; i < bouderFuseItemSlots.Count; i++)
		{
			bouderFuseItemSlots[i].ChangeContainer(false);
		}
		// Trim listTempFuse to the rune slot count so the indexed loops below stay in range.
		while (listTempFuse.Count > bouderFuseItemSlots.Count)
		{
			listTempFuse.RemoveAt(listTempFuse.Count - 1);
		}
		for (int i = 0; i < bouderFuseItemSlots.Count; i++)
		{
			bouderFuseItemSlots[i].ChangeContainer(true);
		}
		int j = 0;
		int num = NewPlayerDataController.instance.allListFuseItem.Count - 1;
		// Fill entries from the newest end of allListFuseItem backwards while entries remain.
		while (j < listTempFuse.Count)
		{
			if (listTempFuse[j] != 0 || NewPlayerDataController.instance.allListFuseItem.Capacity != 0)
			{
				if (num >= 0)
				{
					listTempFuse[j] = NewPlayerDataController.instance.allListFuseItem[num--];
				}
			}
			j++;
		}
		bouderFuseItemSlots = bouderFuseItemSlots;
		for (int i = 0; i < bouderFuseItemSlots.Count; i++)
		{
			bouderFuses[i].itemInSlot = null;
			bouderFuses[i].DisActive();
			if (listTempFuse[i] != 0)
			{
				SaveItem saveItem = NewPlayerDataController.instance.GetItem(listTempFuse[i]);
				bouderFuses[i].TypeItem = saveItem.Bouder.typeItem;
				bouderFuses[i].itemInSlot = saveItem;
				// If the selected item shares this type, show that selected instance rather than
				// the stored one.
				if (itemInSlot.Count > 0 && itemInSlot[0].Bouder.typeItem == saveItem.Bouder.typeItem)
				{
					bouderFuses[i].itemInSlot = itemInSlot[0];
				}
				bouderFuses[i].UpdateContainer(bouderFuses[i].itemInSlot, false, true);
			}
            

        }
		bouderFuseItemSlots = bouderFuseRuneSlots;
		for (int i = 0; i < bouderFuseItemSlots.Count; i++)
		{
			bouderFuses[i].itemInSlot = null;
			bouderFuses[i].DisActive();
			if (listTempFuse[i] != 0)
			{
				SaveItem saveItem = NewPlayerDataController.instance.GetItem(listTempFuse[i]);
				bouderFuses[i].TypeItem = saveItem.Bouder.typeItem;
				bouderFuses[i].itemInSlot = saveItem;
				if (itemInSlot.Count > 0 && itemInSlot[0].Bouder.typeItem == saveItem.Bouder.typeItem)
				{
					bouderFuses[i].itemInSlot = itemInSlot[0];
				}
				bouderFuses[i].UpdateContainer(bouderFuses[i].itemInSlot, false, true);
			}
		}
	}

	public GameObject panelLeft;

	public GameObject panelRight;

	public TextNeedTranslate nameTableText;

	public TextNeedTranslate nextItemText;

	public GameObject desText1FuseItem;

	public GameObject desText2FuseItem;

	public GameObject btnFuse;

	public GameObject desTextFuseRune;

	public Text priceFuseText;

	public spine.SkeletonGraphic anim;

	public spine.SkeletonGraphic effectFuseRune;

	public spine.SkeletonGraphic effectFuseItem;

	public spine.SkeletonGraphic animEffectChain;

	public InventoryPanel myInventoryPanel;

	public List<SaveItem> allFuseList;

	public List<SaveItem> itemInSlot;

	public List<BouderFuse> bouderFuses;

	public List<BouderFuseSlot> bouderFuseItemSlots;

	public List<BouderFuseSlot> bouderFuseRuneSlots;

	public GridLayoutGroup grid;

	public GameObject parentBouder;

	public GameObject parentBouder1;

	[HideInInspector]
	public FuseConfirmPanel fuseSucessPanel;

	public ScrollRect sc;

	private int maxFuse;

	private int countEvent;

	private int indexInData;

	private int randomType;

	private SaveItem newItem;

	public List<int> listTempFuse;

	public Image iconAfterEffectFuseItem;

	public Image iconAfterEffectFuseRune;
}
