using UnityEngine;
using UnityEngine.UI;

public class RatePopUp : PropertiesForPopUp
{
    /// <summary>
    /// These controllers are plain public fields here, unlike the hidden ones in the other popups,
    /// so they show in the Inspector.
    /// </summary>
    public DataController _dataController;
    public MenuController _menuController;
    private int totalStar;
    public GameObject[] star;
    public GameObject btnSend;
    public GameObject btnFeedBack;

    public GameObject FeedBackPanel;
    public InputField feedBackText;

    private void DisplayStar()
    {
    }
    public void BtnRate()
    {
    }
    public void BtnFeedBack()
    {
    }
    public override void CloseMe()
    {
    }


    /// <summary>
    /// A public method with one int parameter can be bound to a Unity Button's OnClick with the
    /// star index.
    /// </summary>
    public void BtnSelectStar(int i)
    {
    }
    public override void OpenMe()
    {
    }
}
