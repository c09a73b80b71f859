using UnityEngine;

public class SelectChapterController : PropertiesForPanel
{
    public TextNeedTranslate[] chapterNameText;
    public GameObject[] lockChapter;

    /// <summary>
    /// Takes one int, so each chapter button's OnClick can pass its own index.
    /// </summary>
    public void BtnSelectChapter(int index)
    {
        if (lockChapter[index].activeSelf)
        {
            UIController.instance.messageNotif.OpenMe(DataParam.NOTICEUNLOCKLEVEL);
            return;
        }
        CampainPanel campainPanel = _menuController.campainPanel;
        campainPanel.currentMap = index;
        campainPanel.currentChapter = index;
        campainPanel.LoadMap();
        CloseMe();
    }

    /// <summary>
    /// Lists the chapters (the campaign's maps) by name; a chapter stays locked until the last
    /// level of the one before it is cleared in the first mode.
    /// </summary>
    public void OpenMe()
    {
        isOpenMe = true;
        MapManager[] mapManagers = _menuController.campainPanel.mapManagers;
        for (int i = 0; i < chapterNameText.Length; i++)
        {
            chapterNameText[i].textKey = mapManagers[i].dataLevelBouder[0].name_quest;
            chapterNameText[i].TextKeyAssign();
            lockChapter[i].SetActive(i > 0 && mapManagers[i - 1].dataLevelBouder[mapManagers[i - 1].NUMBERLEVEL - 1].star == 0);
        }
    }

    public void CloseMe()
    {
        isOpenMe = false;
    }
}
