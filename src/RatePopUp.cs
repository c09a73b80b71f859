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

    /// <summary>
    /// The chosen stars, and the send button once a star is chosen.
    /// </summary>
    private void DisplayStar()
    {
        for (int i = 0; i < star.Length; i++)
        {
            star[i].SetActive(i < totalStar);
        }
        btnSend.SetActive(totalStar > 0);
    }
    /// <summary>
    /// Four stars or more open the store page; fewer open the feedback form.
    /// </summary>
    public void BtnRate()
    {
        if (totalStar == 0)
        {
            return;
        }
        _dataController.player.rateGame = totalStar;
        _dataController.SaveData(DataParam.PLAYER);
        if (totalStar >= 4)
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
            _menuController.warningPanel.OpenMe(DataParam.NOTICETHANKRATE);
            CloseMe();
        }
        else
        {
            FeedBackPanel.SetActive(true);
            btnFeedBack.SetActive(true);
        }
    }
    /// <summary>
    /// Sends the written feedback with the rating.
    /// </summary>
    public void BtnFeedBack()
    {
        EventController.FEEDBACK_USER(totalStar + "_" + feedBackText.text);
        _menuController.warningPanel.OpenMe(DataParam.NOTICETHANKRATE);
        CloseMe();
    }
    public override void CloseMe()
    {
        isOpenMe = false;
    }


    /// <summary>
    /// A public method with one int parameter can be bound to a Unity Button's OnClick with the
    /// star index.
    /// </summary>
    public void BtnSelectStar(int i)
    {
        totalStar = i + 1;
        DisplayStar();
    }
    public override void OpenMe()
    {
        totalStar = 0;
        FeedBackPanel.SetActive(false);
        btnFeedBack.SetActive(false);
        DisplayStar();
        SetRect();
        isOpenMe = true;
    }
}
