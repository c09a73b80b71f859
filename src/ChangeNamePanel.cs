using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class ChangeNamePanel : PropertiesForPopUp {
    public InputField inputfieldName;

    [HideInInspector]
    public DataController _dataController;

    [HideInInspector]
    public MenuController _menuController;

    [HideInInspector]
    public SettingPanel _settingPanel;

    public GameObject confirmed, lockChange, btnDoubleCheck;

    private bool canChange;

    public override void OpenMe() {
        canChange = true;

        lockChange.SetActive(false);
        btnDoubleCheck.SetActive(true);

        UIController.instance.isPopUp = true;
    }

    public override void CloseMe() {
        UIController.instance.isPopUp = false;
        isOpenMe = false;
    }

    public void BtnDoubleCheck() {
        SoundController.instance.Play_UI_Popup();
#if UNITY_EDITOR
        if (EventSystem.current.currentSelectedGameObject == null)
            return;

        string nameChange = inputfieldName.text.Trim().Replace(" ", "");

        if (nameChange != "" && nameChange != null) {
            if (canChange) {
                nameChange = char.ToUpper(nameChange[0]) + nameChange.Substring(1);

                inputfieldName.text = nameChange;
                game._UIController.menuPanel.inputfieldName.text = nameChange;

                lockChange.SetActive(true);
                btnDoubleCheck.SetActive(false);
            }
            else {
                game._UIController.messageNotif.ShowNotif(game.textNoticeLanguage[33]);
            }
        }
        else {
            btnDoubleCheck.SetActive(true);
        }
#elif UNITY_WEBGL
        if(EventSystem.current.currentSelectedGameObject == null)
            return;

        string nameChange = inputfieldName.text.Trim().Replace(" ", "");

        if(nameChange != "" && nameChange != null) {
            if(canChange) {
                nameChange = char.ToUpper(nameChange[0]) + nameChange.Substring(1);

                WebglAdv.ShowRewardedAdv((status) => {
                    inputfieldName.text = nameChange;
                    game._UIController.menuPanel.inputfieldName.text = nameChange;

                    lockChange.SetActive(true);
                    btnDoubleCheck.SetActive(false);
                });
            }
            else {
                game._UIController.messageNotif.ShowNotif(game.textNoticeLanguage[33]);
            }
        }
        else {
            btnDoubleCheck.SetActive(true);
        }
#else
        if (VideoMaster.instance.isAdReady(""))
        {
            if (EventSystem.current.currentSelectedGameObject == null)
                return;

            string nameChange = inputfieldName.text.Trim().Replace(" ", "");

            if (nameChange != "" && nameChange != null)
            {
                if (canChange)
                {
                    nameChange = char.ToUpper(nameChange[0]) + nameChange.Substring(1);

                    SoundController.instance.PlaySound(soundGame.sl_ui_unlockAchievement);

                    inputfieldName.text = nameChange;
                    _menuController.popUpChangeName.ChangeName(nameChange);

                    lockChange.SetActive(true);
                    btnDoubleCheck.SetActive(false);
                }
                else
                {
                    UIController.instance.messageNotif.OpenMe(DataParam.NOTICECHANGENAMEFAIL);
                }
            }
            else
            {
                btnDoubleCheck.SetActive(true);
            }
        }
        else
        {
            UIController.instance.messageNotif.OpenMe(DataParam.NOTICENOTAVAILABLE);
        }
#endif
    }

    public void ChangeEdit() {
        string textInput = inputfieldName.text.Trim().Replace(" ", "");

        if (EventSystem.current.currentSelectedGameObject == null)
            return;

        if (textInput == "" || textInput == null) {
            inputfieldName.text = "";
        }
        else {
            inputfieldName.text = textInput.ToUpper();
        }
    }

    public void EndEditInputField() {
        inputfieldName.text = _dataController.player.UserName.Replace(@"\", "");
    }

    public void BtnChange() {
        if (UIController.instance.isPopUp || UIController.instance.popupPanel.isOpenMe)
            return;

        SoundController.instance.Play_UI_Popup();

        lockChange.SetActive(false);
        btnDoubleCheck.SetActive(true);
    }
}
