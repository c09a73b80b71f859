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
/// Fuse screen: one item goes into the slot, the next-level preview is built, and fusing pays gold
/// for it.
/// </summary>
public class FusePanel : MonoBehaviour
{
	private void Start()
	{
		// Cached in Start, so OpenMe and AddSlotPrepareFuse need it to have run first.
		myInventoryPanel = MenuController.instance.inventoryPanel;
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
				MenuController.instance.soundController.PlaySound(soundGame.sl_ui_fuse_item);
			}
			else if (e.IntValue == 2)
			{
				MenuController.instance.soundController.PlaySound(soundGame.sl_ui_rune_combine);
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
				MenuController.instance.soundController.PlaySound(soundGame.sl_ui_fuse_item);
			}
			else if (e.IntValue == 2)
			{
				MenuController.instance.soundController.PlaySound(soundGame.sl_ui_rune_combine);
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
		foreach (BouderFuse bouderFuse in bouderFuses)
		{
			bouderFuse.UpdateContainer(bouderFuse.itemInSlot, false, bouderFuse.itemInSlot != null);
		}
	}

	public void OpenMe(int currentTab)
	{
		DisplayAgainAllFuseList();
		this.myInventoryPanel.OpenMe();
        // ChangeTab runs unconditionally and then a second time for tab 0.
        this.myInventoryPanel.btnFuse.SetActive(true);
			this.myInventoryPanel.BtnChangeTab(currentTab);
		if (currentTab == 0)
		{
			this.myInventoryPanel.BtnChangeTab(currentTab);
		}
	}

	public void CloseMe()
	{
        MenuController.instance.soundController.Play_UI_Popup();
        gameObject.SetActive(false);
		myInventoryPanel.BtnChangeTab(myInventoryPanel.GetCurrentTab());
	}

	/// <summary>
	/// Puts an item of the bag in the fuse slot and previews what it fuses into; an item with a
	/// rune attached is refused.
	/// </summary>
	public void AddSlotPrepareFuse(SaveItem item)
	{
		if (item.attachRune)
		{
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEITEMHAVERUNE);
			return;
		}
		panelLeft.SetActive(true);
		effectFuseItem.AnimationState.SetEmptyAnimations(0f);
		myInventoryPanel.sc.normalizedPosition = new Vector2(0f, 1f);
		MenuController.instance.soundController.Play_Click_Item();
		// Picking a different type clears any fuse border still holding the old type, so only one
		// type is ever shown selected.
		if (itemInSlot.Count > 0 && itemInSlot[0] != null && itemInSlot[0].typeItem != item.typeItem)
		{
			foreach (BouderFuse bouderFuse in bouderFuses)
			{
				if (bouderFuse.TypeItem == itemInSlot[0].typeItem)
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
			if (bouderFuse2.TypeItem == item.typeItem)
			{
				bouderFuse2.itemInSlot = itemInSlot[0];
				bouderFuse2.UpdateContainer(bouderFuse2.itemInSlot, true, true);
			}
		}
		myInventoryPanel.LoadBouderSlotList();
		// The preview is a new item of the next tier; with no higher tier nothing can be fused.
		ItemData.DataItemReadJson next;
		if (!NextTier(item, out next))
		{
			btnFuse.gameObject.SetActive(false);
			MenuController.instance.warningPanel.OpenMe(DataParam.NOTICECANNOTADDFUSE);
			return;
		}
		newItem = new SaveItem(next);
		LoadBouderFuseList();
		sc.gameObject.SetActive(true);
		btnFuse.gameObject.SetActive(true);
		priceFuseText.text = new TextNeedTranslate("Price: ") + priceFuseItem.ToString();
		// Affordable only when the gold reaches priceFuseItem; the price turns red otherwise.
		bool affordable = DataController.instance.player.gold >= priceFuseItem;
		priceFuseText.color = (affordable ? Color.white : Color.red);
		// Gear uses the item layout with a passive description (its first property); runes use the
		// rune layout with the power gained.
		if (item.typeItem != TYPEITEM.RUNE)
		{
			nameTableText.UpdateText("Chain of");
			desText1FuseItem.SetActive(true);
			desTextFuseRune.SetActive(false);
			desText2FuseItem.SetActive(true);
			nextItemText.gameObject.SetActive(true);
			nextItemText.text = string.Format("{0} has {1}", newItem.Name, (newItem.properties.Count > 0) ? InfoItemPanelInventory.PropertiesText(newItem.properties[0]) : string.Empty);
			desText1FuseItem.GetComponent<TextNeedTranslate>().text = new TextNeedTranslate(Language.instance.GetValue("Increase"));
			desText1FuseItem.GetComponent<TextNeedTranslate>().numberNeed = "0";
			desText2FuseItem.GetComponent<TextNeedTranslate>().text = "0.1%";
			return;
		}
		nameTableText.UpdateText("Chain of");
		desText1FuseItem.SetActive(false);
		desTextFuseRune.SetActive(true);
		desText2FuseItem.SetActive(false);
		nextItemText.gameObject.SetActive(true);
		nextItemText.text = string.Format(Language.instance.GetValue("{0} has +{1}%(s)"), newItem.Name, newItem.powerItem - item.powerItem);
		desTextFuseRune.GetComponent<TextNeedTranslate>().text = new TextNeedTranslate(Language.instance.GetValue("Increase"));
		desTextFuseRune.GetComponent<TextNeedTranslate>().numberNeed = "";
	}

	private void AfterEffectFuse()
	{
		// Triggered from the Spine "icon" event of a fuse effect, so it runs once per such event.
		MenuController.instance.soundController.Play_Finish_Evol_Hero(newItem.IndexInData);
		panelLeft.SetActive(false);
		if (itemInSlot[0].typeItem != TYPEITEM.RUNE)
		{
			effectFuseItem.AnimationState.SetEmptyAnimations(0f);
			effectFuseItem.gameObject.SetActive(true);
			iconAfterEffectFuseItem.sprite = DataController.instance.GetSpriteItem(itemInSlot[0].typeItem, itemInSlot[0].IndexInData);
			effectFuseItem.AnimationState.SetAnimation(0, "animation", false);
			// Each handler is removed before it is added, so repeated fuses keep one of each.
			effectFuseItem.AnimationState.Event -= this.OnEventFuseItem;
			effectFuseItem.AnimationState.Event += this.OnEventFuseItem;
			effectFuseItem.AnimationState.Complete -= this.OnCompleteFuseItemEffect;
			effectFuseItem.AnimationState.Complete += this.OnCompleteFuseItemEffect;
			return;
		}
		effectFuseRune.AnimationState.SetEmptyAnimations(0f);
		effectFuseRune.gameObject.SetActive(true);
		iconAfterEffectFuseRune.sprite = DataController.instance.GetSpriteItem(itemInSlot[0].typeItem, itemInSlot[0].IndexInData);
		effectFuseRune.AnimationState.SetAnimation(0, "animation", false);
		effectFuseRune.AnimationState.Event -= this.OnEventFuseRune;
		effectFuseRune.AnimationState.Event += this.OnEventFuseRune;
		effectFuseRune.AnimationState.Complete -= this.OnCompleteFuseRuneEffect;
		effectFuseRune.AnimationState.Complete += this.OnCompleteFuseRuneEffect;
	}

	public void BtnFuse()
	{
		MenuController.instance.soundController.Play_UI_Button();
		DataController dataController = MenuController.instance.dataController;
		Debug.Log("xxxcc " + dataController.name);
		// The fuse is paid in gold at priceFuseItem, and refused when the gold is short.
		if (dataController.SpendGold(priceFuseItem))
		{
			// The new item is added before the old one is removed, so the inventory briefly holds
			// both.
			newItem = dataController.AddItem(newItem.typeItem, newItem.IndexInData);
			priceFuseText.color = Color.white;
			dataController.RemoveItem(itemInSlot[0]);
			myInventoryPanel.LoadBouderSlotList();
			// The panel closes and then opens the confirmation; itemInSlot must still hold the
			// consumed item for its icon.
			CloseMe();
			fuseSucessPanel.OpenMe(DataController.instance.GetSpriteItem(itemInSlot[0].typeItem, itemInSlot[0].IndexInData), DataController.instance.GetSpriteItem(newItem.typeItem, newItem.IndexInData));
			return;
		}
		MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHGOLD);
	}

	/// <summary>
	/// Shows each fuse tile for the type listTempFuse holds at its place, with the item in the fuse
	/// slot when it is of that type, and the gear or the rune result slots for that item.
	/// </summary>
	public void LoadBouderFuseList()
	{
		// Capacity, not Count, is tested, so an empty list with reserved space still gets through.
		if (bouderFuses.Capacity == 0)
		{
			return;
		}

        List<BouderFuseSlot> slots = this.bouderFuseItemSlots;
		for (int i = 0; i < slots.Count; i++)
		{
			slots[i].ChangeContainer(false);
		}
		slots = bouderFuseRuneSlots;
		for (int i = 0; i < slots.Count; i++)
		{
			slots[i].ChangeContainer(false);
		}
		// The result slots for the item in the fuse slot (the rune ones for a rune) show what it fuses into.
		if (itemInSlot.Count > 0)
		{
			slots = (itemInSlot[0].typeItem == TYPEITEM.RUNE) ? bouderFuseRuneSlots : this.bouderFuseItemSlots;
			for (int i = 0; i < slots.Count; i++)
			{
				slots[i].myItem = newItem;
				slots[i].ChangeContainer(true);
			}
		}
		for (int i = 0; i < bouderFuses.Count && i < listTempFuse.Count; i++)
		{
			bouderFuses[i].itemInSlot = null;
			bouderFuses[i].DisActive();
			bouderFuses[i].TypeItem = (TYPEITEM)listTempFuse[i];
			if (itemInSlot.Count > 0 && itemInSlot[0].typeItem == bouderFuses[i].TypeItem)
			{
				bouderFuses[i].itemInSlot = itemInSlot[0];
				bouderFuses[i].UpdateContainer(bouderFuses[i].itemInSlot, false, true);
			}
		}
	}

	public void UpdateRuneModule()
	{
		if (gameObject.activeSelf)
		{
			LoadBouderFuseList();
		}
	}

	/// <summary>
	/// Empties the fuse slot.
	/// </summary>
	public void RemoveFuseItem()
	{
		itemInSlot.Clear();
		btnFuse.SetActive(false);
		LoadBouderFuseList();
	}

	/// <summary>
	/// The next tier of an item: the ItemData row of its type with the lowest colour above its own.
	/// </summary>
	private bool NextTier(SaveItem item, out ItemData.DataItemReadJson next)
	{
		List<ItemData.DataItemReadJson> higher = DataController.instance.itemData.dataItem.FindAll((ItemData.DataItemReadJson data) => data.typeItem == item.typeItem && data.Color > (int)item.colorItem);
		higher.Sort((ItemData.DataItemReadJson x, ItemData.DataItemReadJson y) => x.Color.CompareTo(y.Color));
		next = (higher.Count > 0) ? higher[0] : default(ItemData.DataItemReadJson);
		return higher.Count > 0;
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

	/// <summary>
	/// The TYPEITEM each fuse tile stands for, in the order of bouderFuses.
	/// </summary>
	public List<int> listTempFuse;

	/// <summary>
	/// Gold paid for one fuse.
	/// </summary>
	public int priceFuseItem = 500;

	public Image iconAfterEffectFuseItem;

	public Image iconAfterEffectFuseRune;
}
