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
    /// </summary>
    [HideInInspector]
    public List<SaveItem> sellPrepareList = new List<SaveItem>();

    private bool asksell;

    /// <summary>
    /// Public and parameterless, so it can be bound directly to a Button's OnClick.
    /// </summary>
    public void BtnSell()
    {
    }


    public void EndSell()
    {
    }

    public void DisplayAllItemPrepareSell()
    {
    }

    public void ActiveInventoryAgain()
    {
    }

    public void OpenMe()
    {
    }

    public void CloseMe()
    {
    }

    public void LoadBouderSlotList()
    {
    }
}
