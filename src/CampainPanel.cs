using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CampainPanel : PropertiesForPanel {
    public GameObject bouderBooster;
    public GameObject selectModeObj;
    public GameObject[] lockModeObj;
    public GameObject[] btnSelectMode;
    public Text[] modeText;
    public TextNeedTranslate nameMapText;
    public Text staminaText;
    public Text goldRewardText, expUserRewardText, expHeroRewardText, diamondRewardText;
    public Text numberFirstRewarText;
    public Text staminaBooster1Text, staminaBooster10Text;
    public TextNeedTranslate[] questTexts;
    public Image[] starObj;
    public Image iconFirstReward, bouderFirstReward;
    public Image BG;
    public GameObject diamondRewardBouder, secondRewardBouder, soulRewardBouder;
    public GameObject btnPlayCampain;
    public GameObject warningStarReward;
    public GameObject selectMapobj;
    public MapManager[] mapManagers;

    [HideInInspector]
    public StarRewardPanel starRewardPanel;

    public SkeletonGraphic skeletonGraphicUI;

    private bool canClaimReward;

    public int currentChapter;
    public int currentMode;
    public int currentMap;
    public int currentLevelMap;
    private string currentNameGate;
    public int countStar;
    private int currentLevel;

    /// <summary>
    /// Levels a mode has on the shown map.
    /// </summary>
    private int NUMBERLEVEL => mapManagers[currentMap].NUMBERLEVEL;

    public override void SetUpBegin() {
        skeletonGraphicUI.AnimationState.Complete += EndAnim;
    }

    private void EndAnim(TrackEntry trackEntry) {
        string animationName = trackEntry.Animation.Name;

        if (animationName == "Box_open") {
            string name = "Box_Loop" + (game.selectMap + 1);
            skeletonGraphicUI.AnimationState.SetAnimation(0, name, false);
        }
        else if (animationName == "Gate_open1" || animationName == "Gate_open2" || animationName == "Gate_open3") {
            Debug.LogError("endmap gate");
            PlayAnimGate("Gate_loop" + (game.selectMap + 1), true);
        }
    }

    private void PlayAnimGate(string name, bool loop) {
        skeletonGraphicUI.AnimationState.SetAnimation(0, name, loop);
    }

    private void SetPosSelectMapObj() {
        selectMapobj.transform.SetParent(mapManagers[currentMap].starPosGroup);
        selectMapobj.transform.localPosition = Vector3.zero;
        selectMapobj.transform.localScale = new Vector3(1, 1, 1);
    }

    public void CheckWarningStarReward() {
        int numberStarToClaimCount = 0;

        if (game.countMaxStarClaim < countStar && game.countMaxStarClaim < 75) {
            numberStarToClaimCount = 0;
            foreach (int level in game.levelRewardStarClaim) {
                if (level <= countStar) {
                    numberStarToClaimCount++;
                }
            }
        }

        if (numberStarToClaimCount > game.countMaxStarClaim) {
            warningStarReward.SetActive(true);
            warningStarReward.transform.DOLocalMove(new Vector3(61, 15), 0.1f);
        }
        else {
            warningStarReward.SetActive(false);
        }
    }

    private void ShowStarRewardPanel() {
        if (starRewardPanel == null)
            return;

        starRewardPanel.OpenMe();
    }

    private void CountStarOfMap() {
        countStar = 0;
        List<LevelBouder> levelList = game.levelCurrent;

        foreach (LevelBouder levelBouder in levelList) {
            if (levelBouder.star == 3) {
                countStar += 3;
            }
            else if (levelBouder.star == 2) {
                countStar += 2;
            }
            else if (levelBouder.star == 1) {
                countStar += 1;
            }
        }
    }

    public void BtnShowStarReward() {
        SoundController.instance.Play_UI_Popup();
        ShowStarRewardPanel();
    }

    public void OpenMe() {
        CheckWarningStarReward();

        currentChapter = game.selectMap;
        currentNameGate = "Gate_open" + (currentChapter + 1);

        currentMode = 0;
        selectModeObj.SetActive(true);
        selectModeObj.transform.localPosition = new Vector3(85 + (280 * currentMode), -220, 0);

        currentMap = game.selectMap;
        mapManagers[currentMap].gameObject.SetActive(true);

        SetPosSelectMapObj();
        currentLevelMap = mapManagers[currentMap].levelCurrent;

        DisplayLockMode();
        DisplayInfoQuestOfLevel();
        DisplayMap();

        selectObject.SetActive(true);

        UIController.instance.isPopUp = false;
    }

    public void CloseMe() {
        if (!UIController.instance.isTransition)
        {
            if (game.isLanding == 1)
            {
                game.isLanding = 0;
                UIController.instance.Loading(currentScreen, UIController.PANEL_NAME.OPENING_PANEL);
            }
            else
            {
                UIController.instance.Loading(currentScreen, UIController.PANEL_NAME.MENU_PANEL);
            }
        }
    }

    public void BtnPlay() {
        if (UIController.instance.isPopUp || UIController.instance.popupPanel.isOpenMe)
            return;

        SoundController.instance.Play_UI_Button();

        List<LevelBouder> levelList = new List<LevelBouder>(game.levelCurrent);
        int levelCurrent = game.chapterCurrent - 1;

        for (int i = 0; i < levelList.Count; i++) {
            if (levelCurrent >= 0 && levelCurrent < levelList.Count) {
                if (levelList[levelCurrent].star == 0 && game.isLanding == 1) {
                    levelCurrent -= 1;
                }
                else {
                    break;
                }
            }
            else {
                levelCurrent = levelList.Count - 1;
                break;
            }
        }

        ClickLevel(levelCurrent);
    }

    public void ClickLevel(int level) {
        if (game.mana >= game.manaCost[level]) {
            currentLevel = level;
            game.chapterCurrent = level + 1;
            game.selectChapter();
            currentLevelMap = mapManagers[currentMap].levelCurrent;
            AudioListener audioListener;

            if (GameObject.Find("Main Camera") != null &&
                GameObject.Find("Main Camera").GetComponent<AudioListener>() != null) {
                audioListener = GameObject.Find("Main Camera").GetComponent<AudioListener>();
            }
            else {
                audioListener = FindObjectOfType<AudioListener>();
            }

            if (audioListener != null) {
                Debug.Log("ClickedLvl " + (level + (currentLevelMap * 30)));
                AppsFlyerManager.instance.LogContentView(level + (currentLevelMap * 30));
            }
            void queueAction() {
                if (game.isFinishTutorial == 0) {
                    if (game.tutorialProgress == 1) {
                        UIController.instance.FadeOut(() => {
                            TutorialMap.instance.progress = 6;
                            TutorialMap.instance.objStep1.SetActive(false);
                            UIController.instance.Loading(this, UIController.PANEL_NAME.TEAM_EDIT);
                        }, 0);
                    }
                    else {
                        UIController.instance.FadeOut(() => { UIController.instance.Loading(this, UIController.PANEL_NAME.TEAM_EDIT); }, 0);
                    }
                }
                else {
                    UIController.instance.FadeOut(() => { UIController.instance.Loading(this, UIController.PANEL_NAME.TEAM_EDIT); }, 0);
                }
            }

            queueAction();
            SoundController.instance.Play_UI_Button();
        }
        else {
            UIController.instance.boosterStaminaNotif.OpenMe(DataParam.NOTICENOTENOUGHSTAMINA);
        }
    }

    private void DisplayLockMode() {
        int lastOpenMode = 0;
        if (game.chapterLock <= NUMBERLEVEL)
        {
            lastOpenMode = 0;
        }
        else if(game.chapterLock <= 2 * NUMBERLEVEL)
        {
            lastOpenMode = 1;
        }
        else
        {
            lastOpenMode = 2;
        }
        for (int i = 0; i < 3; i++)
        {
                if (i > lastOpenMode)
                {
                    lockModeObj[i].SetActive(true);
                }
                else
                {
                    lockModeObj[i].SetActive(false);
                }
        }
}

    private void DisplayInfoQuestOfLevel() {
        modeText[0].text = game.levelLanguage[27] + "\n" + game.levelLanguage[0];
        modeText[1].text = game.levelLanguage[28] + "\n" + game.levelLanguage[0];
        modeText[2].text = game.levelLanguage[29] + "\n" + game.levelLanguage[0];

        List<LevelBouder> levelList = game.levelCurrent;

        nameMapText.textKey = levelList[0].name_quest;
        nameMapText.TextKeyAssign();

        for (int i = 0; i < questTexts.Length; i++) {
            questTexts[i].textKey = levelList[i + (NUMBERLEVEL * currentMode)].mode;
            questTexts[i].TextKeyAssign();
        }

        Reward1();
        DisplayInfoLevel();

        CountStarOfMap();

        string path = "Sprite/Map/map" + (currentMap + 1) + "/icon_map" + (currentMap + 1);
        BG.sprite = Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// The current level's stamina cost and rewards.
    /// </summary>
    private void DisplayInfoLevel() {
        ChapterData.DataLevelReadJson level = mapManagers[currentMap].DataLevel(game.chapterCurrent - 1);
        staminaText.text = level.Stamina.ToString();
        goldRewardText.text = level.Gold.ToString();
        expUserRewardText.text = level.Exp_user.ToString();
        expHeroRewardText.text = level.Exp_hero.ToString();
        diamondRewardText.text = level.Diamond.ToString();
        diamondRewardBouder.SetActive(level.Diamond > 0);
        soulRewardBouder.SetActive(level.soulReward > 0);
        secondRewardBouder.SetActive(level.secondReward.infoRewardCampain.Count > 0);
    }

    private void Reward1() {
        numberFirstRewarText.gameObject.SetActive(true);
        if (game.chapterLock - 1 == currentMode * NUMBERLEVEL)
        {
            if (game.claimBoosterFirstStagePro == 0 || game.claimBoosterFirstStageNoo == 0)
            {
                bouderBooster.SetActive(true);
                numberFirstRewarText.gameObject.SetActive(false);
            }
            else
            {
                numberFirstRewarText.text = (int.Parse(game.firstRewardabc) + 5) + "k";
                bouderBooster.SetActive(false);
            }
        }
        else
        {
            string firstReward = "";
            switch (game.chapterLock - 1)
            {
                case 0:
                    firstReward = "50";
                    break;
                case 1:
                    firstReward = "100";
                    break;
                case 2:
                    firstReward = "200";
                    break;
                case 3:
                    firstReward = "300";
                    break;
                default:
                    firstReward = "1k";
                    break;
            }

            numberFirstRewarText.text = firstReward;
            bouderBooster.SetActive(false);
        }
    }

    private void Reward10() {
    }

    public void BtnClaimBooster1ByVideo() {
        Debug.Log("ClaimBooster1");

#if UNITY_EDITOR
        game.claimBooster = 1;
        UIController.instance.Save();
        game.claimBooster = 0;

        ProfileController.instance.isRewardedVideoClick = false;

        for (int i = 0; i < 5; i++)
        {
            if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
            {
                game.firstRewardTrungMu[i] = "0";
            }
        }

        bool finalClaim = false;
        if (string.Equals(game.firstRewardTrungMu[0], "0"))
        {
            DataController.instance.unlockHero1 = 5;
            finalClaim = true;
        }else if (string.Equals(game.firstRewardTrungMu[1], "0"))
        {
            DataController.instance.unlockHero2 = 5;
            finalClaim = true;
        }else if (string.Equals(game.firstRewardTrungMu[2], "0"))
        {
            DataController.instance.unlockHero3 = 5;
            finalClaim = true;
        }else if (string.Equals(game.firstRewardTrungMu[3], "0"))
        {
            DataController.instance.unlockHero4 = 5;
            finalClaim = true;
        }else if (string.Equals(game.firstRewardTrungMu[4], "0"))
        {
            DataController.instance.unlockHero5 = 5;
            finalClaim = true;
        }

        if (finalClaim == true)
        {
            UIController.instance.messageNotif.ShowNotif("UNLOCKED NEW HERO!");
        }

        UIController.instance.Save();
        bouderBooster.SetActive(false);
        ShowStarRewardPanel();
#elif UNITY_WEBGL
        WebglAdv.ShowRewardedAdv((status) => {
            game.claimBooster = 1;
            UIController.instance.Save();
            game.claimBooster = 0;

            game.firstRewardabc = (int.Parse(game.firstRewardabc) + 5).ToString();
            UIController.instance.Save();
            bouderBooster.SetActive(false);
            ShowStarRewardPanel();
        });
#else               
        if (VideoMaster.instance.isAdReady(""))
        {
            VideoMaster.instance.ShowRewardedVideo("", () => {
                game.claimBooster = 1;
                UIController.instance.Save();
                game.claimBooster = 0;

                SoundController.instance.PlaySound(soundGame.sl_ui_unlockAchievement);

                for (int i = 0; i < 5; i++)
                {
                    if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
                    {
                        game.firstRewardTrungMu[i] = "0";
                    }
                }

                bool finalClaim = false;
                if (string.Equals(game.firstRewardTrungMu[0], "0"))
                {
                    DataController.instance.unlockHero1 = 5;
                    finalClaim = true;
                }
                else if (string.Equals(game.firstRewardTrungMu[1], "0"))
                {
                    DataController.instance.unlockHero2 = 5;
                    finalClaim = true;
                }
                else if (string.Equals(game.firstRewardTrungMu[2], "0"))
                {
                    DataController.instance.unlockHero3 = 5;
                    finalClaim = true;
                }
                else if (string.Equals(game.firstRewardTrungMu[3], "0"))
                {
                    DataController.instance.unlockHero4 = 5;
                    finalClaim = true;
                }
                else if (string.Equals(game.firstRewardTrungMu[4], "0"))
                {
                    DataController.instance.unlockHero5 = 5;
                    finalClaim = true;
                }

                if (finalClaim == true)
                {
                    UIController.instance.messageNotif.OpenMe("UNLOCKED NEW HERO!");
                }

                UIController.instance.Save();
                bouderBooster.SetActive(false);

                ShowStarRewardPanel();
                StartCoroutine(game.sendUseVideoData());
            });
            return;
        }
        else
        {
            UIController.instance.boosterStaminaNotif.OpenMe(DataParam.NOTICENOTAVAILABLE);
            return;
        }
#endif

        StartCoroutine(game.sendUseVideoData());
    }

    public void BtnClaimBooster10ByVideo() {
        if (UIController.instance.isPopUp || UIController.instance.popupPanel.isOpenMe)
            return;

        Debug.Log("ClaimBooster10");

#if UNITY_EDITOR
        UIController.instance.Save();

        ProfileController.instance.isRewardedVideoClick = false;
        bool finalClaim = false;
        for (int i = 0; i < 5; i++)
        {
            if(game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
            {
                game.firstRewardTrungMu[i] = "0";
            }
        }

        int heroesUnlocked = 0;
        for (int i = 0; i < 5; i++)
        {
            if (string.Equals(game.firstRewardTrungMu[i], "0"))
            {
                switch (i)
                {
                    case 0:
                        DataController.instance.unlockHero1 = 5;
                        break;
                    case 1:
                        DataController.instance.unlockHero2 = 5;
                        break;
                    case 2:
                        DataController.instance.unlockHero3 = 5;
                        break;
                    case 3:
                        DataController.instance.unlockHero4 = 5;
                        break;
                    case 4:
                        DataController.instance.unlockHero5 = 5;
                        break;
                }
                heroesUnlocked += 1;
            }
            if (heroesUnlocked >= 5)
            {
                finalClaim = true;
            }
        }

        if (finalClaim == true)
        {
            UIController.instance.messageNotif.ShowNotif("UNLOCKED NEW HERO!");
        }
        else
        {
            game.claimBooster10ByVideo = 1;
            UIController.instance.Save();
            game.claimBooster10ByVideo = 0;
        }

        game.firstRewardabc = (int.Parse(game.firstRewardabc) + 30).ToString();
        UIController.instance.Save();

        bouderBooster.SetActive(false);
        ShowStarRewardPanel();
#elif UNITY_WEBGL
        WebglAdv.ShowRewardedAdv((status) => {
            bool finalClaim = false;
            for (int i = 0; i < 5; i++) {
                if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null") {
                    game.firstRewardTrungMu[i] = "0";
                }
            }

            int heroesUnlocked = 0;
            for (int i = 0; i < 5; i++) {
                if (string.Equals(game.firstRewardTrungMu[i], "0")) {
                    switch (i) {
                        case 0:
                            DataController.instance.unlockHero1 = 5;
                            break;
                        case 1:
                            DataController.instance.unlockHero2 = 5;
                            break;
                        case 2:
                            DataController.instance.unlockHero3 = 5;
                            break;
                        case 3:
                            DataController.instance.unlockHero4 = 5;
                            break;
                        case 4:
                            DataController.instance.unlockHero5 = 5;
                            break;
                    }
                    heroesUnlocked += 1;
                }
                if (heroesUnlocked >= 5) {
                    finalClaim = true;
                }
            }

            if (finalClaim == true) {
                UIController.instance.messageNotif.ShowNotif("UNLOCKED NEW HERO!");
            }
            else {
                game.claimBooster10ByVideo = 1;
                UIController.instance.Save();
                game.claimBooster10ByVideo = 0;
            }

            game.firstRewardabc = (int.Parse(game.firstRewardabc) + 30).ToString();
            UIController.instance.Save();

            bouderBooster.SetActive(false);
            ShowStarRewardPanel();
        });
#else               
        if (VideoMaster.instance.isAdReady(""))
        {
            VideoMaster.instance.ShowRewardedVideo("", () => {
                UIController.instance.Save();

                SoundController.instance.PlaySound(soundGame.sl_ui_unlockAchievement);

                bool finalClaim = false;
                for (int i = 0; i < 5; i++)
                {
                    if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
                    {
                        game.firstRewardTrungMu[i] = "0";
                    }
                }

                int heroesUnlocked = 0;
                for (int i = 0; i < 5; i++)
                {
                    if (string.Equals(game.firstRewardTrungMu[i], "0"))
                    {
                        switch (i)
                        {
                            case 0:
                                DataController.instance.unlockHero1 = 5;
                                break;
                            case 1:
                                DataController.instance.unlockHero2 = 5;
                                break;
                            case 2:
                                DataController.instance.unlockHero3 = 5;
                                break;
                            case 3:
                                DataController.instance.unlockHero4 = 5;
                                break;
                            case 4:
                                DataController.instance.unlockHero5 = 5;
                                break;
                        }
                        heroesUnlocked += 1;
                    }
                    if (heroesUnlocked >= 5)
                    {
                        finalClaim = true;
                    }
                }

                if (finalClaim == true)
                {
                    UIController.instance.messageNotif.OpenMe("UNLOCKED NEW HERO!");
                }
                else
                {
                    game.claimBooster10ByVideo = 1;
                    UIController.instance.Save();
                    game.claimBooster10ByVideo = 0;
                }

                game.firstRewardabc = (int.Parse(game.firstRewardabc) + 30).ToString();
                UIController.instance.Save();

                bouderBooster.SetActive(false);
                ShowStarRewardPanel();
                StartCoroutine(game.sendUseVideoData());
            });
            return;
        }
        else
        {
            UIController.instance.boosterStaminaNotif.OpenMe(DataParam.NOTICENOTAVAILABLE);
            return;
        }
#endif

        StartCoroutine(game.sendUseVideoData());
    }

    public void BtnClaimBooster1ByStamina() {
        Debug.Log("ClaimBooster5");

        if (game.mana >= 50) {
            UIController.instance.Save();

            game.mana -= 50;
            game.claimBooster = 1;
            UIController.instance.Save();
            game.claimBooster = 0;
            SoundController.instance.PlaySound(soundGame.sl_ui_fight);

            for (int i = 0; i < 5; i++)
            {
                if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
                {
                    game.firstRewardTrungMu[i] = "0";
                }
            }

            bool finalClaim = false;
            if (string.Equals(game.firstRewardTrungMu[0], "0"))
            {
                DataController.instance.unlockHero1 = 5;
                finalClaim = true;
            }
            else if (string.Equals(game.firstRewardTrungMu[1], "0"))
            {
                DataController.instance.unlockHero2 = 5;
                finalClaim = true;
            }
            else if (string.Equals(game.firstRewardTrungMu[2], "0"))
            {
                DataController.instance.unlockHero3 = 5;
                finalClaim = true;
            }
            else if (string.Equals(game.firstRewardTrungMu[3], "0"))
            {
                DataController.instance.unlockHero4 = 5;
                finalClaim = true;
            }
            else if (string.Equals(game.firstRewardTrungMu[4], "0"))
            {
                DataController.instance.unlockHero5 = 5;
                finalClaim = true;
            }

            if (finalClaim == true)
            {
                UIController.instance.messageNotif.OpenMe("UNLOCKED NEW HERO!");
            }

            game.firstRewardabc = (int.Parse(game.firstRewardabc) + 5).ToString();

            UIController.instance.Save();
            bouderBooster.SetActive(false);
            ShowStarRewardPanel();
        }
        else {
            UIController.instance.boosterStaminaNotif.OpenMe(DataParam.NOTICENOTENOUGHSTAMINA);
        }
    }

    public void BtnClaimBooster10ByStamina() {
        if (UIController.instance.isPopUp || UIController.instance.popupPanel.isOpenMe)
            return;

        Debug.Log("ClaimBooster50");

        if (game.mana >= 300) {
            UIController.instance.Save();

            game.mana -= 300;
            SoundController.instance.PlaySound(soundGame.sl_ui_fight);
            bool finalClaim = false;
            for (int i = 0; i < 5; i++)
            {
                if (game.firstRewardTrungMu.Length <= i || game.firstRewardTrungMu[i].Length <= 0 || game.firstRewardTrungMu[i] == "" || game.firstRewardTrungMu[i] == "null")
                {
                    game.firstRewardTrungMu[i] = "0";
                }
            }

            int heroesUnlocked = 0;
            for (int i = 0; i < 5; i++) {
                if (string.Equals(game.firstRewardTrungMu[i], "0")) {
                    switch(i)
                    {
                        case 0:
                            DataController.instance.unlockHero1 = 5;
                            break;
                        case 1:
                            DataController.instance.unlockHero2 = 5;
                            break;
                        case 2:
                            DataController.instance.unlockHero3 = 5;
                            break;
                        case 3:
                            DataController.instance.unlockHero4 = 5;
                            break;
                        case 4:
                            DataController.instance.unlockHero5 = 5;
                            break;
                    }
                    heroesUnlocked += 1;
                }
                if(heroesUnlocked>=5)
                {
                    finalClaim = true;
                }
            }

            if (finalClaim == true)
            {
                UIController.instance.messageNotif.OpenMe("UNLOCKED NEW HERO!");
            }
            else
            {
                game.claimBooster = 1;
                UIController.instance.Save();
                game.claimBooster = 0;
            }


            game.firstRewardabc = (int.Parse(game.firstRewardabc) + 30).ToString();

            UIController.instance.Save();
            bouderBooster.SetActive(false);
            ShowStarRewardPanel();
        }
        else {
            UIController.instance.boosterStaminaNotif.OpenMe(DataParam.NOTICENOTENOUGHSTAMINA);
        }
    }

    private void DisplayMap() {
        foreach (var item in mapManagers)
            item.gameObject.SetActive(false);

        int[] levelStars = new int[75];

        currentLevelMap = currentChapter == game.selectMap
            ? Mathf.Min(game.chapterCurrent - (currentMode * NUMBERLEVEL), NUMBERLEVEL)
            : mapManagers[currentChapter].NUMBERLEVEL;

        if (currentLevelMap > mapManagers[currentChapter].levelCurrent) {
            mapManagers[currentChapter].gameObject.SetActive(true);
            for (int i = 0; i < currentLevelMap; i++) {
                starObj[i].sprite = mapManagers[currentChapter].sliceTwoTexture;
            }

            for (int k = 0; k < starObj.Length; k++) {
                starObj[k].SetNativeSize();
            }

            for (int x = 0; x < starObj.Length; x++) {
                if (game.chapterCurrent - 1 > mapManagers[currentChapter].levelCurrent) {
                    if (x >= currentLevelMap) {
                        starObj[x].enabled = false;
                    }
                    else {
                        starObj[x].enabled = true;
                    }
                }
                else {
                    if (x > currentLevelMap) {
                        starObj[x].enabled = false;
                    }
                    else {
                        starObj[x].enabled = true;
                    }
                }
            }
        }
        else {
            for (int x = 0; x < starObj.Length; x++) {
                starObj[x].enabled = false;
            }
        }

        if (game.currentLevel.Contains("_")) {
            if (int.Parse(game.currentLevel.Split('_')[1]) == NUMBERLEVEL) {
                if (game.levelCurrent[NUMBERLEVEL * currentMode].star == 0) {
                    switch (currentMode) {
                        case 0:
                            foreach (var item in mapManagers)
                                item.gameObject.SetActive(false);

                            mapManagers[currentChapter].gameObject.SetActive(true);
                            break;
                        case 1 or 2:
                            if (game.mode2LevelUnlockStamp[currentMap]) {
                                foreach (var item in mapManagers)
                                    item.gameObject.SetActive(false);

                                mapManagers[currentChapter].gameObject.SetActive(true);
                            }
                            else {
                                for (int i = 0; i < NUMBERLEVEL; i++) {
                                    levelStars[i] = 0;
                                }
                            }

                            break;
                    }
                }
            }
            {
                for (int i = 0; i < NUMBERLEVEL; i++) {
                    switch (currentMode) {
                        case 0:
                            levelStars[i] = Mathf.Clamp(levelStars[i], game.levelCurrent[i].star, 3);
                            break;
                        case 1 or 2:
                            if (game.mode2LevelUnlockStamp[currentMap]) {
                                levelStars[i] = Mathf.Clamp(levelStars[i], game.levelCurrent[i + (NUMBERLEVEL * currentMode)].star, 3);
                            }
                            else {
                                levelStars[i] = 0;
                            }

                            break;
                    }
                }
            }
        }

        countStar = 0;
        foreach (int item in levelStars) {
            if (item == 1)
                countStar += 1;
            else if (item == 2)
                countStar += 2;
            else if (item == 3)
                countStar += 3;
        }

        CheckWarningStarReward();
    }

    public void BtnChangeMap(bool next) {
        if (!next && currentMap == 0) return;

        if (next && currentMap == mapManagers.Length - 1) return;

        mapManagers[currentMap].gameObject.SetActive(false);

        int changingMap = next ? 1 : -1;

        currentMap += changingMap;
        currentChapter = currentMap;

        SetPosSelectMapObj();

        LoadMap();
    }

    public void BtnSelectMode(int mode) {
        if (mode >= 1 && mode <= 2) {
            int i = 0;
            int numberUnlock = 0;
            i = -1 * ((game.selectMap + 1) * 15);
            switch (mode) {
                case 1:
                    i += 45;
                    break;
                case 2:
                    i += 90;
                    break;
            }

            if (mode >= 1 && mode <= 2) {
                for (int j = i; j < i + 15; j++) {
                    if (game.chapterLock <= NUMBERLEVEL && mode == 1) {
                        numberUnlock = 1;
                        break;
                    }
                    else if (game.chapterLock <= 2 * NUMBERLEVEL && mode == 2) {
                        numberUnlock = 2;
                        break;
                    }
                }

                if (numberUnlock == 1) {
                    UIController.instance.messageNotif.OpenMe("UNLOCK MODE 2 DOING LEVEL " + NUMBERLEVEL + " IN MODE 1!");
                    return;
                }
                if (numberUnlock == 2) {
                    UIController.instance.messageNotif.OpenMe("UNLOCK MODE 3 DOING LEVEL " + NUMBERLEVEL + " IN MODE 2!");
                    return;
                }
            }
        }

        currentMode = mode;
        selectModeObj.transform.localPosition = new Vector3(85 + (280 * currentMode), -220, 0);
        DisplayInfoQuestOfLevel();
        DisplayMap();
    }

    public void LoadMap() {
        DisplayLockMode();
        DisplayInfoQuestOfLevel();
        DisplayMap();
    }

    /// <summary>
    /// An account too new for the interstitial time (ClientServerData.CheckCreateDate) is not
    /// offered the map's booster.
    /// </summary>
    public void HideElementLevelMapIfTimeNotInter() {
        bouderBooster.SetActive(false);
    }

    private GameState gameState;

    /// <summary>
    /// The campaign's state as the panel reads it: the Player profile, the saved chapter and
    /// ChapterData of the DataController, on the map the panel shows. A level is numbered over the
    /// map's three modes of NUMBERLEVEL levels: mode * NUMBERLEVEL + level, 1-based.
    /// </summary>
    private GameState game => gameState ?? (gameState = new GameState(this));

    private class GameState {
        private readonly CampainPanel panel;

        public GameState(CampainPanel panel) {
            this.panel = panel;
        }

        private DataController data => DataController.instance;
        private Player player => data.player;
        private MapManager map => panel.mapManagers[panel.currentMap];

        /// <summary>
        /// 1 while the panel was opened from the opening screen (not done by this menu).
        /// </summary>
        public int isLanding;

        /// <summary>
        /// Pulsed to 1 around a save when a booster is claimed.
        /// </summary>
        public int claimBooster, claimBooster10ByVideo;

        /// <summary>
        /// The map of the level last picked or played.
        /// </summary>
        public int selectMap => player.currentMap;

        /// <summary>
        /// The current level of the shown map and mode: the one last picked or played there (the
        /// profile's currentMap, currentMode and currentLevelMap), else the mode's first not cleared yet.
        /// </summary>
        public int chapterCurrent {
            get {
                int first = panel.currentMode * map.NUMBERLEVEL;
                if (panel.currentMap == selectMap && panel.currentMode == player.currentMode)
                    return first + player.currentLevelMap + 1;
                int level = levelCurrent.FindIndex(first, map.NUMBERLEVEL, levelBouder => levelBouder.star == 0);
                return (level < 0 ? first + map.NUMBERLEVEL - 1 : level) + 1;
            }
            set {
                player.currentMap = panel.currentMap;
                player.currentMode = (value - 1) / map.NUMBERLEVEL;
                player.currentLevelMap = (value - 1) % map.NUMBERLEVEL;
            }
        }

        /// <summary>
        /// The first level of the map not cleared yet.
        /// </summary>
        public int chapterLock {
            get {
                int level = levelCurrent.FindIndex(levelBouder => levelBouder.star == 0);
                return (level < 0 ? levelCurrent.Count : level) + 1;
            }
        }

        public List<LevelBouder> levelCurrent => map.dataLevelBouder;

        /// <summary>
        /// "map_level" of the current level, both 1-based, the level counted in its mode.
        /// </summary>
        public string currentLevel => (selectMap + 1) + "_" + ((chapterCurrent - 1) % map.NUMBERLEVEL + 1);

        /// <summary>
        /// The level screen's words in the current language, by the indices the panel reads: 0 "Mode",
        /// 27 to 29 the modes' names (ChapterData).
        /// </summary>
        public string[] levelLanguage {
            get {
                string[] words = new string[30];
                words[0] = Language.instance.GetValue("Mode");
                for (int i = 0; i < 3; i++)
                    words[27 + i] = Language.instance.GetValue(data.chapterData.dataMode[i].Name);
                return words;
            }
        }

        public int mana {
            get => player.stamina;
            set => player.stamina = value;
        }

        public int[] manaCost => levelCurrent.Select(levelBouder => map.DataLevel(levelBouder.index - 1).Stamina).ToArray();

        public int tutorialProgress => TutorialMap.instance.progress;
        public int isFinishTutorial => tutorialProgress == 1 ? 0 : 1;

        public int countMaxStarClaim => data.saveStarReward.starRewardMode[panel.currentMode].infoStarRewardMap[panel.currentMap].infoStarReward.Count(reward => reward.done);
        public int[] levelRewardStarClaim => data.starRewardData.dataStarRewardMode[panel.currentMode].starRewardMap[panel.currentMap].Star;

        /// <summary>
        /// The first-stage booster's five heroes: "0" while the hero is locked, "5" once unlocked
        /// (DataController.unlockHero1..5); past the heroes of HeroData, "5".
        /// </summary>
        public string[] firstRewardTrungMu => Enumerable.Range(0, 5).Select(i => i < data.saveHero.Count && !data.saveHero[i].Unlock ? "0" : "5").ToArray();

        /// <summary>
        /// 1 once the booster has no hero left to unlock.
        /// </summary>
        public int claimBoosterFirstStagePro => firstRewardTrungMu.Contains("0") ? 0 : 1;
        public int claimBoosterFirstStageNoo => claimBoosterFirstStagePro;

        public string firstRewardabc {
            get => player.firstRewardabc ?? "0";
            set => player.firstRewardabc = value;
        }

        /// <summary>
        /// Per map: whether the shown mode is open there (mode 0, or the previous mode's last level
        /// cleared).
        /// </summary>
        public bool[] mode2LevelUnlockStamp => panel.mapManagers.Select(mapManager => panel.currentMode == 0 || mapManager.dataLevelBouder[panel.currentMode * mapManager.NUMBERLEVEL - 1].star > 0).ToArray();

        /// <summary>
        /// Starts the current level: spends its stamina and hands its Level to the battle (GameData).
        /// </summary>
        public void selectChapter() {
            ChapterData.DataLevelReadJson level = map.DataLevel(chapterCurrent - 1);
            data.SpendStamina(level.Stamina);
            GameData.Instance.User.LevelGame = level.Level;
            GameData.Instance.SetLevelAndHeroValues();
            GameData.Instance.SaveData();
        }

        /// <summary>
        /// Counts a rewarded video watched.
        /// </summary>
        public IEnumerator sendUseVideoData() {
            player.countTotalWatchVideo++;
            data.SaveData(DataParam.PLAYER);
            yield break;
        }
    }
}
