/*
 * Runs one battle scene, reached by other objects through the static instance set in Awake. On
 * Start it hooks the log handler, reads the saved level, derives map, chapter and mode from it,
 * loads the matching map prefab and starts the battle through InitBattle. Update advances play
 * time and the combo countdown only while the static state is GamePlay. Popups are loaded from
 * Resources by enum name through a coroutine, and victory or fail popups also switch the music.
 * Per-battle counters such as combo hits, skill use and kills are reset in InitData and fed by
 * other gameplay code.
 */
using System.Collections;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Gamecontroller : MonoBehaviour
{


    /// <summary>
    /// Set in Awake and read throughout this class as well as by other objects; the last
    /// Gamecontroller to wake replaces it.
    /// </summary>
    public static Gamecontroller instance;
    public Com.LuisPedroFonseca.ProCamera2D.ProCamera2D procam;
    public Camera _cam;
    public ProCamera2DRooms[] roomCam;

    public FixedJoystick _joystick;

    [HideInInspector]
    public int typeMode;
    [HideInInspector]
    public int currentLevel;
    [HideInInspector]
    public int currentMap;
    [HideInInspector]
    public int currenChapter;
    /// <summary>
    /// Static, so the value is shared by every instance and survives scene loads; Update reads it
    /// each frame to decide whether gameplay time runs.
    /// </summary>
    public static StateGame stategame;
    public static TypePopupIngame typePopup;

    public Transform container_popup;
    public HealthBarEnemy healbar_enemy;

    public List<GameObject> lstHero;
    [HideInInspector]
    public GameObject targetEnemy;

    [HideInInspector]
    public DataController _datacontrol;

    public Animator animControlUI;

    public float[] damageOriginal;
    public float[] defOriginal;
    public float[] hpOriginal;
    public float[] crrateOriginal;
    public float[] crDamageoriginal;

    public Text txtWave;
    public TextMeshProUGUI txtCombohit;
    /// <summary>
    /// Hit count for the current combo run; ComHit raises it and saves it at once.
    /// </summary>
    int totalCombohit = 0;
    int bestCombohit = 0;
    /// <summary>
    /// Seconds left in the combo window; ComHit sets it to 2.4 and CountDownCombo runs only during
    /// GamePlay.
    /// </summary>
    float timeCombohit = 0f;
    public DOTweenAnimation tweenTexthit;

    [HideInInspector]
    public List<int> lvHero_original;
    [HideInInspector]
    public List<int> crrLevelHero;
    [HideInInspector]
    public List<float> indexOldHero;

    [HideInInspector]
    public int indexHero = 0;

    [HideInInspector]
    public int lvUseroriginal = 0;
    [HideInInspector]
    public int crrLvUser = 0;
    [HideInInspector]
    public int staminaOriginal;
    [HideInInspector]
    public int totalHero;

    public MusicControlGameplay _musicgameplay;

    public LoadingPanel loadingPanel;
    public GameObject parentPopUp;
    public TextNeedTranslate txtdisplayinfolevel;

    float timeGameplay = 0;
    public bool isHack;

    UI_Victory _uivictory;
    private GameObject currentPopup;
    string namePopup;
    bool isCheckPopup;
    float timeQuest = 0;

    [HideInInspector]
    public int enemyDieSkill;
    [HideInInspector]
    public int numberUseSkill;
    [HideInInspector]
    public int numberUseFlash;
    [HideInInspector]
    public int numberUseFlashattack;
    [HideInInspector]
    public int totalHitHero;
    [HideInInspector]
    public int numberSwaphero;
    [HideInInspector]
    public int enemyDieNormal;

    public HealthBar_Herocontrol healbarHero;

    int ranSecondReward;
    int ranSoul;
    bool isFirstPlay;
    [HideInInspector]
    public int oldLvUpUser;
    bool isLvUpHero;

    public void Hack()
    {
        isHack = true;
    }
    /// <summary>
    /// The play-time value is stored before SaveData so the save includes it, and InitData runs
    /// after the save.
    /// </summary>
    public void AddTimeCountPlayToSave()
    {
        GameData.Instance.SetValue("time_count", GameData.Instance.TimeCountPlay.ToString());
        GameData.Instance.SetLevelAndHeroValues();
        GameData.Instance.SaveData();
        GameData.Instance.InitData();
    }
    /// <summary>
    /// Runs before any Start, so other objects can use instance in their own Start. vSync is turned
    /// off because Unity ignores targetFrameRate while vSyncCount is nonzero.
    /// </summary>
    void Awake()
    {
        instance = this;
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// Each call adds LogCatcher once more, so a second AddAction without DisAction makes it run
    /// twice per message.
    /// </summary>
    public void AddAction()
    {
        Application.logMessageReceived += LogCatcher;
    }
    public void DisAction()
    {
        Application.logMessageReceived -= LogCatcher;
    }

    /// <summary>
    /// Does nothing in the Init state. The field is replaced by the spawned copy, so a later call
    /// clones that copy rather than the original prefab.
    /// </summary>
    public void SetLoading(int indexScene)
    {
        if (stategame != StateGame.Init)
        {
            loadingPanel = Instantiate(loadingPanel).GetComponent<LoadingPanel>();
            loadingPanel.SetProcessPanel(indexScene);
        }
    }
    /// <summary>
    /// Each hit restarts the 2.4 second window and shows the best count, which equals the total
    /// unless the total was lowered elsewhere.
    /// </summary>
    public void ComHit()
    {
        totalCombohit += 1;
        GameData.Instance.SetValue("total_combohit", "" + totalCombohit);
        GameData.Instance.SaveData();
        timeCombohit = 2.4f;
        if (bestCombohit < totalCombohit)
        {
            bestCombohit = totalCombohit;
        }
        txtCombohit.text = "" + bestCombohit;
        txtCombohit.transform.parent.localScale = Vector3.one;
        tweenTexthit.DORestart();
    }
    /// <summary>
    /// The log hook is attached before InitData so messages from setup are caught; _cam is set to
    /// Camera.main only after InitData returns.
    /// </summary>
    void Start()
    {
        AddAction();
        InitData();
        _cam = Camera.main;
    }
    public void InitData()
    {
        stategame = StateGame.LoadPlayer;
        _datacontrol = DataController.instance;

        _musicgameplay.SetMusicBackgroundGame(MusicControlGameplay.TypeBG.GamePlay);
        _musicgameplay.OnPlayMusicGamePlay(this.transform.position);


        _joystick.transform.parent.parent.gameObject.SetActive(true);
        // The joystick group is switched on but scaled to zero, so it stays invisible until
        // something rescales it.
        _joystick.transform.parent.localScale = Vector3.zero;

        currentLevel = GameData.Instance.User.LevelGame;
        
        // Level 7 gives map 1, chapter (7-1)/2+1 = 4, mode 0 and wave text "4-1"; level 8 gives
        // chapter 4, mode 1 and "4-2".
        currentMap = currentLevel / 100 + 1;
        currenChapter = (currentLevel - 1) / 2 + 1;
        typeMode = (currentLevel - 1) % 2;
        SetMission();
        // Needs currenChapter, so it must follow the chapter calculation above.
        LoadLevelMap();
        txtWave.text = (currenChapter) + "-" + (typeMode + 1);


        // The list is read at currentLevel - 1, so the level must be between 1 and the list's
        // count.
        staminaOriginal = Gamecontroller.instance._datacontrol.lstLevel[currentLevel - 1].Stamina;

        GameData.Instance.indexSeasonUsing = 0;
        GameData.Instance.typeSeasonUsing = 0;

        // The combo display stays hidden until the first ComHit scales it back to one.
        txtCombohit.transform.parent.localScale = Vector3.zero;

        // These counters are cleared before InitBattle so each battle counts from zero.
        enemyDieSkill = 0;
        numberUseSkill = 0;
        numberUseFlash = 0;
        numberUseFlashattack = 0;
        totalHitHero = 0;
        numberSwaphero = 0;
        InitBattle();
    }
    /// <summary>
    /// Space switches to 4x speed, and R restores 1x only while sped up. Any state other than
    /// GamePlay forces 1x every frame and pauses timeGameplay.
    /// </summary>
    void Update()
    {
        if (stategame == StateGame.GamePlay)
        {
            timeGameplay += Time.deltaTime;
            CountDownCombo();
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Time.timeScale = 4f;
            }
            if (Time.timeScale > 1)
            {
                if (Input.GetKeyDown(KeyCode.R))
                {
                    Time.timeScale = 1;
                }
            }
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void SetHealthBar_Enemy(float _currentHealth, float _totalHealth, bool _isboss)
    {

        // The argument order differs: total health comes first and current health last.
        Gamecontroller.instance.healbar_enemy.UpdateHealthBar_Enemy(_totalHealth, _isboss, _currentHealth);
    }


    void LoadLevelMap()
    {
        string mapName = "";
        // Chapters 1 to 10 use a lowercase prefix and 11 to 13 a capital one. Any other chapter
        // leaves mapName empty, so only the folder prefix is loaded.
        switch (currenChapter)
        {
            case 1:
                mapName = "mapLevel1";
                break;
            case 2:
                mapName = "mapLevel2";
                break;
            case 3:
                mapName = "mapLevel3";
                break;
            case 4:
                mapName = "mapLevel4";
                break;
            case 5:
                mapName = "mapLevel5";
                break;
            case 6:
                mapName = "mapLevel6";
                break;
            case 7:
                mapName = "mapLevel7";
                break;
            case 8:
                mapName = "mapLevel8";
                break;
            case 9:
                mapName = "mapLevel9";
                break;
            case 10:
                mapName = "mapLevel10";
                break;
            case 11:
                mapName = "MapLevel11";
                break;
            case 12:
                mapName = "MapLevel12";
                break;
            case 13:
                mapName = "MapLevel13";
                break;
        }
        Instantiate(Resources.Load<GameObject>("mapforlevel/" + mapName));
    }
    public void SpawnPlayer(Transform spawnTransform)
    {

        (Instantiate(Resources.Load<GameObject>("hero/" + GameData.Instance.Hero.Heroes[GameData.Instance.indexHero].Id))).transform.position = spawnTransform.position;
    }
    public void BtnPause()
    {
        LoadUI(TypePopupIngame.Pause);
    }
    public void LoadUI(TypePopupIngame _typepopup)
    {
        // Cancels every coroutine on this component, including a victory popup still waiting its
        // 1.2 seconds, so only the newest request continues.
        StopAllCoroutines();

        StartCoroutine(InstancePopup(_typepopup, 0));
    }
    IEnumerator InstancePopup(TypePopupIngame type, float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        var popup = Instantiate(Resources.Load<GameObject>("UI/Ingame/" + type));
        popup.SetActive(true);
        // Parented after spawning, then the local position is zeroed so the popup sits at the
        // container's origin.
        popup.transform.SetParent(container_popup);
        popup.transform.localPosition = Vector3.zero;
        if (type == TypePopupIngame.Victory)
        {
            _musicgameplay.OnPlayMusicVictoryOrLost();
            // On every tenth level (10, 20, …) a victory plays the UpDirection animation and
            // restarts the gameplay music after 1.2 seconds.
            if (GameData.Instance.User.LevelGame % 10 == 0)
            {

                animControlUI.SetBool("UpDirection", true);
                yield return new WaitForSeconds(1.2f);
                _musicgameplay.InitData();

                _musicgameplay.SetMusicBackgroundGame(MusicControlGameplay.TypeBG.GamePlay);
                _musicgameplay.OnPlayMusicGamePlay(this.transform.position);
            }
        }
        else if (type == TypePopupIngame.Fail)
        {
            _musicgameplay.SetMusicBackgroundGame(MusicControlGameplay.TypeBG.Lost);
            _musicgameplay.OnPlayMusicVictoryOrLost();
        }
    }
    /// <summary>
    /// One star for the win and one for each level quest done.
    /// </summary>
    public void CheckQuestLevel()
    {
        // With two of three quests done, the result is 1 + 2 = 3 stars.
        numberStarWin = 1;
        foreach (QuestLevel.InfoQuest quest in GetQuestLevel().infoQuest)
        {
            if (QuestDone(quest))
            {
                numberStarWin += 1;
            }
        }
    }
    /// <summary>
    /// Opens the hero level-up popup once, when a hero of the team went up a level in this battle.
    /// </summary>
    public void EventHeroLevelup()
    {
        if (isLvUpHero)
        {
            // The flag is cleared before loading, so repeated calls open only one popup until
            // something sets the flag again.
            isLvUpHero = false;
            LoadUI(TypePopupIngame.LevelUpHero);
        }
    }
    public void DailyQuest(int typeQuest, int values)
    {
        // Passes the quest type and amount straight to the panel's static counter.
        DailyQuestAndAchievmentPanel.AddProcess(typeQuest, values);
    }
}
