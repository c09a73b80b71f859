using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RunePanel : MonoBehaviour
{
    public GameObject panelLeft, panelRight;
    public SkeletonGraphic anim;
    public SkeletonGraphic animEffectChain;
    public SkeletonAnimation animEffectEquip;

    public InventoryPanel myInventoryPanel;
    public List<BouderRune> bourderRunes = new List<BouderRune>();
    public List<BouderSlotRune> bouderSlotRunes = new List<BouderSlotRune>();
    public GridLayoutGroup grid;
    public List<SaveItem> runeCanEquipLists = new List<SaveItem>();
    public Image bouderItem, iconItem;
    public GameObject selectedSlot;
    [HideInInspector]
    public ConfirmAttachRunePanel runeConfirmPanel;
    public Image[] iconOfSlot;
    public Sprite lockSp;
    public Sprite plusSp;
    private int indexSlotSelected;
    private int goldToRemove;
    private SaveItem rune;

    public ScrollRect sc;

    public void SetPos(float x, float y, float posY)
    {

    }

    private void Start()
    {

    }
    /// <summary>
    /// Its signature matches Spine's TrackEntry delegate, so it can be attached to an animation
    /// state's Complete event.
    /// </summary>
    private void OnCompleteEquipEffect(TrackEntry trackEntry)
    {
    }

    private void DisplayTableInfo()
    {
        SaveItem item = myInventoryPanel.chosenItem;
        iconItem.sprite = DataController.instance.GetSpriteItem(item.typeItem, item.IndexInData);
    }

    private int indexSlotEmpty;

    private SaveItem newSlot;
    /// <summary>
    /// Asks to attach the rune in the item's first empty slot; refused when the item has none.
    /// </summary>
    public void ClickRune(SaveItem _rune)
    {
        SaveItem item = myInventoryPanel.chosenItem;
        if (item.Slot_rune.Count >= RunePanel.CountSlotRune(item.colorItem))
        {
            MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEITEMNOTEMPTYSLOT);
            return;
        }
        rune = _rune;
        indexSlotEmpty = item.Slot_rune.Count;
        runeConfirmPanel.OpenMe(null, DataController.instance.GetSpriteItem(rune.typeItem, rune.IndexInData), rune.Name, Color.white, string.Join("\n", rune.properties.ConvertAll(InfoItemPanelInventory.PropertiesText)));
    }

    /// <summary>
    /// The rune leaves the bag for the item's empty slot; the hero wearing the item gets its stats
    /// again.
    /// </summary>
    public void BtnYesAttachRune()
    {
        SaveItem item = myInventoryPanel.chosenItem;
        newSlot = rune;
        DataController.instance.RemoveItem(rune);
        item.Slot_rune.Insert(indexSlotEmpty, newSlot);
        attachRune = true;
        MenuController.instance.soundController.PlaySound(soundGame.sl_ui_insert_rune);
        AfterEffectEquip();
    }

    private bool attachRune;
    /// <summary>
    /// Saves the item after a rune went in or out, gives the wearer its stats again and shows it.
    /// </summary>
    private void AfterEffectEquip()
    {
        SaveItem item = myInventoryPanel.chosenItem;
        item.attachRune = item.Slot_rune.Count > 0;
        int wearer = DataController.instance.saveHero.FindIndex(hero => hero.equipItems.Contains(item));
        if (wearer >= 0)
        {
            DataController.instance.saveHero[wearer].LevelUp(wearer);
        }
        DataController.instance.SaveData(DataController.GetKeyItem(item.typeItem));
        DataController.instance.SaveData(DataParam.SAVERUNE);
        DataController.instance.SaveData(DataParam.SAVEHERODATA);
        UpdateRune();
    }

    /// <summary>
    /// Opens on the chosen item with no slot selected.
    /// </summary>
    public void OpenMe()
    {
        gameObject.SetActive(true);
        indexSlotSelected = -1;
        selectedSlot.SetActive(false);
        LoadBouderRuneList();
        UpdateRune();
    }

    public void CloseMe()
    {
        gameObject.SetActive(false);
        myInventoryPanel.chosenItem = null;
        myInventoryPanel.CalcualteAgainAfterChangeItemHero();
    }

    /// <summary>
    /// Shows the item and the runes that can go in while the panel is open.
    /// </summary>
    public void UpdateRune()
    {
        if (!gameObject.activeSelf || myInventoryPanel.chosenItem == null)
        {
            return;
        }
        DisplayTableInfo();
        DisplaySlotRuneInItem();
        DisplayRuneCanEquip();
    }

    /// <summary>
    /// Each slot past the item's count shows lockSp, an empty one plusSp, a filled one its rune.
    /// </summary>
    void DisplaySlotRuneInItem()
    {
        SaveItem item = myInventoryPanel.chosenItem;
        int count = RunePanel.CountSlotRune(item.colorItem);
        for (int i = 0; i < iconOfSlot.Length; i++)
        {
            iconOfSlot[i].sprite = (i >= count) ? lockSp : plusSp;
        }
        for (int j = 0; j < bouderSlotRunes.Count; j++)
        {
            bouderSlotRunes[j].indexInContainer = j;
            bouderSlotRunes[j].myItem = (j < item.Slot_rune.Count) ? item.Slot_rune[j] : InventoryPanel.EmptySave((int)TYPEITEM.RUNE);
            bouderSlotRunes[j].ActiveMyItem();
        }
    }

    void DisplayRuneCanEquip()
    {
        AddRuneCanEquip();
        for (int i = 0; i < bourderRunes.Count; i++)
        {
            bourderRunes[i].myItem = (i < runeCanEquipLists.Count) ? runeCanEquipLists[i] : null;
            if (bourderRunes[i].myItem == null)
            {
                bourderRunes[i].DisableMyItem();
            }
            else
            {
                bourderRunes[i].ActiveMyItem();
            }
        }
    }

    void AddRuneCanEquip()
    {
        runeCanEquipLists = DataController.instance.GetListItem(TYPEITEM.RUNE).FindAll(item => item.typeItem == TYPEITEM.RUNE);
    }


    //Bỏ rune ra ngoài
    public void BtnRemoveRune()
    {
        if (indexSlotSelected < 0)
        {
            MenuController.instance.warningPanel.OpenMe(DataParam.NOTICESELECTRUNESLOT);
            return;
        }
        ConfirmRemoveSlot();
    }

    /// <summary>
    /// Pays goldToRemove (the rune's sell price) and puts the rune of the selected slot back in
    /// the bag.
    /// </summary>
    public void ConfirmRemoveSlot()
    {
        if (!DataController.instance.SpendGold(goldToRemove))
        {
            MenuController.instance.warningPanel.OpenMe(DataParam.NOTICENOTENOUGHGOLD);
            return;
        }
        SaveItem item = myInventoryPanel.chosenItem;
        DataController.instance.GetListItem(TYPEITEM.RUNE).Add(item.Slot_rune[indexSlotSelected]);
        item.Slot_rune.RemoveAt(indexSlotSelected);
        attachRune = false;
        indexSlotSelected = -1;
        selectedSlot.SetActive(false);
        MenuController.instance.soundController.PlaySound(soundGame.sl_ui_rune_drop);
        AfterEffectEquip();
    }
    /// <summary>
    /// Takes one int, so a slot button's OnClick can pass the slot index.
    /// </summary>
    public void SelectSlotRune(int _indexSlot)
    {
        SaveItem item = myInventoryPanel.chosenItem;
        if (_indexSlot >= item.Slot_rune.Count)
        {
            indexSlotSelected = -1;
            selectedSlot.SetActive(false);
            return;
        }
        indexSlotSelected = _indexSlot;
        goldToRemove = item.Slot_rune[_indexSlot].Sell;
        selectedSlot.transform.position = iconOfSlot[_indexSlot].transform.position;
        selectedSlot.SetActive(true);
    }
    public void LoadBouderRuneList()
    {
        foreach (BouderRune bouderRune in bourderRunes)
        {
            bouderRune.myInventoryPanel = myInventoryPanel;
        }
        foreach (BouderSlotRune bouderSlotRune in bouderSlotRunes)
        {
            bouderSlotRune.myInventoryPanel = myInventoryPanel;
        }
    }

    /// <summary>
    /// An item has one rune slot per colour step: a Common item has 1, a Legend item 6.
    /// </summary>
    public static int CountSlotRune(COLORITEM color)
    {
        return (int)color + 1;
    }
}
