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
    }

    private int indexSlotEmpty;

    private SaveItem newSlot;
    public void ClickRune(SaveItem _rune)
    {
    }

    public void BtnYesAttachRune()
    {
    }

    private bool attachRune;
    private void AfterEffectEquip()
    {
    }

    public void OpenMe()
    {
    }

    public void CloseMe()
    {
    }

    void DisplaySlotRuneInItem()
    {
    }

    void DisplayRuneCanEquip()
    {
    }

    void AddRuneCanEquip()
    {
    }


    //Bỏ rune ra ngoài
    public void BtnRemoveRune()
    {
    }

    public void ConfirmRemoveSlot()
    {
    }
    /// <summary>
    /// Takes one int, so a slot button's OnClick can pass the slot index.
    /// </summary>
    public void SelectSlotRune(int _indexSlot)
    {
    }
    public void LoadBouderRuneList()
    {
    }
}
