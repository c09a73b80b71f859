// The Main scene's campaign: the campaign panel with one MapManager per ChapterData map (its level
// tiles: mode 0's levels, then mode 1's, then mode 2's), the mode buttons, the first-stage booster
// and the map tutorial; the chapter select; and the translated list of the settings' quality dropdown.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example.Scenes
{
    public static partial class Main
    {
        /// <summary>
        /// Builds the whole campaign screen in one pass. The map count and the number of quest and
        /// star objects come from ChapterData's mode 0, while each map's tiles come from every
        /// mode. It must run after the menu holds its settingPanel, because the quality list is
        /// hung under that panel's graphicDd.
        /// </summary>
        static void Campaign(MenuController menu)
        {
            ChapterData chapters = DataController.instance.chapterData;
            // The quest text and star object counts come from map 0 of mode 0 alone. For example,
            // ten levels there give quest0..quest9 and starObj0..starObj9, whatever the other maps
            // hold.
            int levels = chapters.dataMode[0].dataMap[0].dataLevel.Count;
            CampainPanel campain = menu.campainPanel = Add<CampainPanel>(menu.transform, "CampainPanel");
            Transform c = campain.transform;

            // Three modes are fixed here. Index i ties together btnSelectMode[i], modeText[i] and
            // lockModeObj[i].
            campain.btnSelectMode = new GameObject[3];
            campain.modeText = new Text[3];
            campain.lockModeObj = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                Button b = Add<Button>(c, "btnSelectMode" + i, true);
                // The mode index i is stored with the listener, so each button calls BtnSelectMode
                // with its own mode.
                b.onClick.AddPersistentListener(campain.BtnSelectMode, i);
                campain.btnSelectMode[i] = b.gameObject;
                campain.modeText[i] = Ui.Label(b.transform, "modeText", "");
                // The lock overlay is a child of the mode button and is kept in lockModeObj[i].
                campain.lockModeObj[i] = Locked(b.transform);
            }
            campain.questTexts = Enumerable.Range(0, levels).Select(i => Ui.Label(c, "quest" + i, "").gameObject.AddComponent<TextNeedTranslate>()).ToArray();
            campain.starObj = Enumerable.Range(0, levels).Select(i => Add<Image>(c, "starObj" + i, true)).ToArray();
            campain.selectMapobj = Obj(c, "selectMapobj");
            campain.warningStarReward = Obj(c, "warningStarReward");
            Label(campain.warningStarReward.transform, "Star reward ready");
            // Mode 0's map count decides how many MapManagers exist. Map(k) then reads dataMap[k]
            // of every mode, so each mode needs at least as many maps as mode 0.
            campain.mapManagers = Enumerable.Range(0, chapters.dataMode[0].dataMap.Count).Select(k => Map(campain, k)).ToArray();

            campain.btnPlayCampain = Btn(c, "Play", campain.BtnPlay).gameObject;
            Btn(c, "Back", campain.CloseMe);
            // Both map buttons share BtnChangeMap: false is passed for the previous map and true
            // for the next.
            Btn(c, "Previous map", campain.BtnChangeMap, false);
            Btn(c, "Next map", campain.BtnChangeMap, true);
            Btn(c, "Star reward", campain.BtnShowStarReward);
            campain.bouderBooster = Obj(c, "bouderBooster");
            Transform booster = campain.bouderBooster.transform;
            Btn(booster, "Booster x1 video", campain.BtnClaimBooster1ByVideo);
            Btn(booster, "Booster x10 video", campain.BtnClaimBooster10ByVideo);
            Btn(booster, "Booster x1 stamina", campain.BtnClaimBooster1ByStamina);
            Btn(booster, "Booster x10 stamina", campain.BtnClaimBooster10ByStamina);
            campain.staminaBooster1Text = Ui.Label(booster, "staminaBooster1Text", "50");
            campain.staminaBooster10Text = Ui.Label(booster, "staminaBooster10Text", "300");

            // The tutorial is created under the campaign panel, and its step object is made with
            // the same false flag used for hidden objects elsewhere.
            TutorialMap tutorial = Add<TutorialMap>(c, "TutorialMap", true);
            tutorial.objStep1 = Obj(tutorial.transform, "objStep1", false);
            Label(tutorial.objStep1.transform, "Tutorial map");

            // The chapter select hangs under the menu, beside the campaign panel rather than
            // inside it. The campaign's Chapters button opens it.
            SelectChapterController select = Add<SelectChapterController>(menu.transform, "SelectChapterController");
            Btn(c, "Chapters", select.OpenMe);
            // Both arrays are sized by the map count, so chapter button k, its name text and its
            // lock match mapManagers[k].
            select.chapterNameText = new TextNeedTranslate[campain.mapManagers.Length];
            select.lockChapter = new GameObject[campain.mapManagers.Length];
            for (int k = 0; k < campain.mapManagers.Length; k++)
            {
                Button b = Add<Button>(select.transform, "chapter" + k, true);
                // The chapter index k is stored with the listener and passed to BtnSelectChapter.
                b.onClick.AddPersistentListener(select.BtnSelectChapter, k);
                select.chapterNameText[k] = Ui.Label(b.transform, "Text", "").gameObject.AddComponent<TextNeedTranslate>();
                select.lockChapter[k] = Locked(b.transform);
            }
            Btn(select.transform, "Back", select.CloseMe);

            // The camera carries an AudioListener and the MainCamera tag, so lookups by that tag
            // find it.
            new GameObject("Main Camera", typeof(Camera), typeof(AudioListener)) { tag = "MainCamera" };

            // The quality dropdown's shown list: one item label per option, as the Dropdown fills it.
            DropDownListController list = Add<DropDownListController>(menu.settingPanel.graphicDd.transform, "Dropdown List", true);
            list.content = Obj(list.transform, "Content").transform;
            // Each option gets an object named "Item " plus the option, with an "Item Label" child
            // showing the option text, in the order Low, Medium, High.
            foreach (string option in new[] { "Low", "Medium", "High" })
                Ui.Label(Obj(list.content, "Item " + option).transform, "Item Label", option);
        }

        /// <summary>
        /// Makes a "lock" child holding a translated "Locked" label and returns it, so callers can
        /// keep it in their lock arrays (lockModeObj, lockChapter) and switch it on or off.
        /// </summary>
        static GameObject Locked(Transform parent)
        {
            GameObject lockObj = Obj(parent, "lock");
            Label(lockObj.transform, "Locked");
            return lockObj;
        }

        static void Label(Transform parent, string key)
        {
            // The label is created empty, and its TextNeedTranslate key alone decides what it
            // shows.
            Ui.Label(parent, "Text", "").gameObject.AddComponent<TextNeedTranslate>().myKey = key;
        }

        /// <summary>Map k: its tiles, index 1.. over the three modes, each showing its mode and level name.</summary>
        static MapManager Map(CampainPanel campain, int k)
        {
            // The object name is one-based (Map1 for k = 0), while indexMap keeps the zero-based
            // k.
            MapManager map = Add<MapManager>(campain.transform, "Map" + (k + 1));
            map.campainPanel = campain;
            map.indexMap = k;
            map.starPosGroup = Obj(map.transform, "starPosGroup").transform;
            map.sliceTwoTexture = Art("sliceTwoTexture");
            // Modes are walked in dataMode order, and within a mode the levels of map k in order,
            // so one map's tiles run through mode 0's levels, then mode 1's, then mode 2's.
            foreach (ChapterData.DataModeReadJson mode in DataController.instance.chapterData.dataMode)
                foreach (ChapterData.DataLevelReadJson level in mode.dataMap[k].dataLevel)
                {
                    // The count is read before the tile is added, so names and indexes run 1..N
                    // without restarting per mode. With ten levels per mode, mode 1's first level
                    // becomes level11 with index 11.
                    LevelBouder tile = Add<LevelBouder>(map.transform, "level" + (map.dataLevelBouder.Count + 1), true);
                    tile.index = map.dataLevelBouder.Count + 1;
                    tile.myMapManager = map;
                    tile.levelText = Ui.Label(tile.transform, "levelText", "");
                    TextNeedTranslate name = tile.levelText.gameObject.AddComponent<TextNeedTranslate>();
                    // The key is the mode's name, and numberNeed appends a space and the level's
                    // name, so each tile shows its mode followed by its level.
                    name.myKey = mode.Name;
                    name.numberNeed = " " + level.Name;
                    Button b = tile.gameObject.AddComponent<Button>();
                    // Both handlers are registered on one button, ShowInfo first and ClickMe
                    // second.
                    b.onClick.AddPersistentListener(tile.ShowInfo);
                    b.onClick.AddPersistentListener(tile.ClickMe);
                    map.dataLevelBouder.Add(tile);
                }
            return map;
        }
    }
}
