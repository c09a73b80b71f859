/*
 * Lets the player type or randomly pick a display name and checks it before saving. OpenMe fills
 * the field from the stored name, and BtnConfirm trims the text and passes it to ChangeName. The
 * popup closes only when ChangeName accepts the name.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpChangeName : PropertiesForPopUp
{
    [HideInInspector]
    public DataController _dataController;
    [HideInInspector]
    public MenuController _menuController;
    public InputField inputField;

    public override void OpenMe()
    {
        inputField.text = _dataController.player.UserName;
        SetRect();
        isOpenMe = true;
    }

    public override void CloseMe()
    {
        isOpenMe = false;
    }

    /// <summary>
    /// A name drawn from NameData.
    /// </summary>
    public void BtnRandomName()
    {
        // The int overload of Random.Range excludes its upper bound, so the index stays within 0
        // to Count-1.
        inputField.text = _dataController.nameData.listName[Random.Range(0, _dataController.nameData.listName.Count)];
    }

    public void BtnConfirm()
    {
        // Trimming first keeps outer spaces out of the length check: "  ab " becomes "ab" (2
        // characters) and is refused.
        if (ChangeName(inputField.text.Trim()))
        {
            CloseMe();
        }
    }

    /// <summary>
    /// Saves and shows the name if it is 3 to 16 letters, digits or spaces; else says why not.
    /// </summary>
    public bool ChangeName(string nameChange)
    {
        if (nameChange == "" || DataParam.IsSpecialCharacters(nameChange))
        {
            _menuController.warningPanel.OpenMe(DataParam.NOTICECHANGENAMEFAIL);
            return false;
        }
        // This check runs after the character check, so "a!" gets the failure notice rather than
        // the length notice.
        if (nameChange.Length < 3 || nameChange.Length > 16)
        {
            _menuController.warningPanel.OpenMe(DataParam.NOTICENAMELONGER);
            return false;
        }
        // The name goes into both the player record and the server-info record, and each record is
        // saved under its own key.
        _dataController.player.UserName = nameChange;
        _dataController.saveInfoServer.NameuserClient = nameChange;
        _dataController.SaveData(DataParam.PLAYER);
        _dataController.SaveData(DataParam.SAVEINFOSERVER);
        _menuController.settingPanel.nameHeroText.text = nameChange;
        _menuController.warningPanel.OpenMe(DataParam.NOTICECHANGENAMESUCESS);
        return true;
    }
}
