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
    public override void OpenMe(int index, int indexDataShop, int count, int[] lstTemp)
    {

    }

    public override void CloseMe()
    {
    }
}
