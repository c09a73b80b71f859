using UnityEngine;
using UnityEngine.UI;

public class PopUpMonthlyPack : PropertiesForPopUp
{
    public Image[] bouderItems;
    public Image[] iconItems;
    public Text[] numberRewardTexts;
    public DataController _dataController;

    public int type;

    /// <summary>
    /// Overrides the four-argument OpenMe of PropertiesForPopUp, so this signature must stay in
    /// step with the base class.
    /// </summary>
    /// <summary>
    /// Shows count rewards of pack index of ShopData row indexDataShop, with amounts lstTemp (a
    /// daily pack: at once, each day, in all).
    /// </summary>
    public override void OpenMe(int index, int indexDataShop, int count, int[] lstTemp)
    {
        _dataController = DataController.instance;
        type = _dataController.shopData.dataShop[indexDataShop].Type_items[index];
        for (int i = 0; i < bouderItems.Length; i++)
        {
            bouderItems[i].gameObject.SetActive(i < count);
            if (i < count)
            {
                iconItems[i].sprite = Resources.Load<Sprite>("Sprite/Reward/" + ShopPanel.nameTypeItems[type]);
                numberRewardTexts[i].text = DataParam.ParseChuoi(lstTemp[i].ToString());
            }
        }
        isOpenMe = true;
    }

    public override void CloseMe()
    {
        isOpenMe = false;
    }
}
