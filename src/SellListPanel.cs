using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SellListPanel : MonoBehaviour
{
    public InventoryPanel myInventoryPanel;

    public Text goldText;
    public Text totalItemText;

    public List<BouderInListSell> bouderInListSells = new List<BouderInListSell>();
    public GridLayoutGroup grid;

    /// <summary>
    /// Hidden but created with the field, so items can be added before the panel is first opened.
    /// One entry per sell tile; an empty tile holds null.
    /// </summary>
    [HideInInspector]
    public List<SaveItem> sellPrepareList = new List<SaveItem>();

    private bool asksell;

    /// <summary>
    /// Public and parameterless, so it can be bound directly to a Button's OnClick.
    /// Refused with nothing listed, or when a listed item has a rune attached; otherwise asks to confirm.
    /// </summary>
    public void BtnSell()
    {
        int count = sellPrepareList.FindAll(item => item != null).Count;
        if (count == 0)
        {
            MenuController.instance.warningPanel.OpenMe(DataParam.NOTICESELECTATLEASTSELL);
            return;
        }
        if (sellPrepareList.Exists(item => item != null && item.attachRune))
        {
            MenuController.instance.warningPanel.OpenMe(DataParam.NOTICEITEMATTACHRUNE);
            return;
        }
        asksell = true;
        myInventoryPanel.ShowConfirmInventoryPanel(count, asksell);
    }


    /// <summary>
    /// Credits the listed items' gold, then takes them out of the bag.
    /// </summary>
    public void EndSell()
    {
        asksell = false;
        DataController.instance.AddGold(myInventoryPanel.TotalGoldForSell());
        MenuController.instance.soundController.PlaySound(soundGame.sl_ui_bulksell_item);
        myInventoryPanel.SellItem();
        ActiveInventoryAgain();
    }

    public void DisplayAllItemPrepareSell()
    {
        int count = sellPrepareList.FindAll(item => item != null).Count;
        LoadBouderSlotList();
        goldText.text = (count == 0 ? 0 : myInventoryPanel.TotalGoldForSell()).ToString();
        totalItemText.text = count + "/" + sellPrepareList.Count;
    }

    public void ActiveInventoryAgain()
    {
        myInventoryPanel.BtnChangeTab(myInventoryPanel.GetCurrentTab());
    }

    /// <summary>
    /// Shown, the list starts empty, one place per sell tile; hidden, it forgets what was listed.
    /// </summary>
    private void OnEnable()
    {
        sellPrepareList = new List<SaveItem>(new SaveItem[bouderInListSells.Count]);
        DisplayAllItemPrepareSell();
    }

    private void OnDisable()
    {
        sellPrepareList = new List<SaveItem>(new SaveItem[bouderInListSells.Count]);
    }

    public void OpenMe()
    {
        gameObject.SetActive(true);
    }

    public void CloseMe()
    {
        gameObject.SetActive(false);
        ActiveInventoryAgain();
    }

    public void LoadBouderSlotList()
    {
        for (int i = 0; i < bouderInListSells.Count; i++)
        {
            bouderInListSells[i].myInventoryPanel = myInventoryPanel;
            bouderInListSells[i].myItem = sellPrepareList[i];
            if (sellPrepareList[i] == null)
            {
                bouderInListSells[i].DisableMyItem();
            }
            else
            {
                bouderInListSells[i].ActiveMyItem();
            }
        }
    }
}
