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
    }

    public void OpenMe()
    {

    }

    public void CloseMe()
    {
    }
}
