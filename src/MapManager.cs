using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One map of the campaign: its level tiles (mode 0's NUMBERLEVEL levels, then mode 1's, then
/// mode 2's) and the info of the level picked on it, which the campaign panel shows.
/// </summary>
public class MapManager : MonoBehaviour
{
    public CampainPanel campainPanel;

    /// <summary>
    /// The map's index in ChapterData's modes and in the saved chapter.
    /// </summary>
    public int indexMap;

    public Transform starPosGroup;

    public Sprite sliceTwoTexture;

    public List<LevelBouder> dataLevelBouder;

    /// <summary>
    /// Levels a mode has on the map (ChapterData).
    /// </summary>
    public int NUMBERLEVEL => DataController.instance.chapterData.dataMode[0].dataMap[indexMap].dataLevel.Count;

    /// <summary>
    /// The map's first level, counted in its mode (0-based): the panel shows the map once the shown
    /// mode's current level is past it.
    /// </summary>
    [HideInInspector]
    public int levelCurrent;

    /// <summary>
    /// The picked level's index in dataLevelBouder.
    /// </summary>
    [HideInInspector]
    public int shopBouderIndex;

    /// <summary>
    /// The data of the level at index in dataLevelBouder.
    /// </summary>
    public ChapterData.DataLevelReadJson DataLevel(int index)
    {
        return DataController.instance.chapterData.dataMode[index / NUMBERLEVEL].dataMap[indexMap].dataLevel[index % NUMBERLEVEL];
    }

    public void CloseMe()
    {
        campainPanel.selectObject.SetActive(false);
    }

    /// <summary>
    /// Picks levelBouder's level: it becomes the campaign's current level (the profile's currentMap,
    /// currentMode and currentLevelMap). star is its stars, which its tile shows.
    /// </summary>
    public void SetUp(int star, LevelBouder levelBouder)
    {
        Player player = DataController.instance.player;
        shopBouderIndex = levelBouder.index - 1;
        player.currentMap = indexMap;
        player.currentMode = shopBouderIndex / NUMBERLEVEL;
        player.currentLevelMap = shopBouderIndex % NUMBERLEVEL;
    }

    /// <summary>
    /// Shows the picked level's info on the campaign panel, in the level's mode.
    /// </summary>
    public void ShowMe()
    {
        campainPanel.currentMode = shopBouderIndex / NUMBERLEVEL;
        campainPanel.LoadMap();
        campainPanel.selectObject.SetActive(true);
    }
}
