using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Mission_Easy;
using static Mission_Normal;
using static Mission_Hard;

/// <summary>
/// The rest of the battle controller: the level's mission rows that Mapcontroller reads, the log
/// forwarding, and the end of a level (victory, defeat, revive, rewards, quests).
/// </summary>
public partial class Gamecontroller
{
    [HideInInspector]
    public CheckModeMission _CheckModeMission;
    [HideInInspector]
    public CheckChapter _CheckChapter;
    [HideInInspector]
    public TypeMission _typeMission;

    /// <summary>
    /// The level's row of the mission table for each mode (the *CT2 ones are written in chapter 2).
    /// </summary>
    [HideInInspector]
    public InfoChapter_Easy _chapterEasy, _chapterEasyCT2;
    [HideInInspector]
    public InfoChapter_Normal _chapterNormal, _chapterNormalCT2;
    [HideInInspector]
    public InfoChapter_Hard _chapterHard, _chapterHardCT2;

    [HideInInspector]
    public int _CheckLevelEasy, _CheckLevelNormal, _CheckLevelHard;
    [HideInInspector]
    public int _TotalMonsterDie;

    /// <summary>
    /// What the hero does once a stage is clear: 1 runs on, 2 jumps on; 0 (every level here) only
    /// ends the level.
    /// </summary>
    [HideInInspector]
    public int CheckSetMode;

    /// <summary>
    /// Where a rocket's score text flies to.
    /// </summary>
    public GameObject textPointBox;

    /// <summary>
    /// Errors and exceptions logged during a battle go to analytics.
    /// </summary>
    void LogCatcher(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            EventController.ERROR_EVENT(condition);
        }
    }

    /// <summary>
    /// An enemy died: it is counted off its wave and off the enemies on screen, and its kill is
    /// counted for the level's quests (by skill or by a normal attack).
    /// </summary>
    public void EneDie(UnitParent ene)
    {
        Mapcontroller.instance.allEnemyNormal -= 1;
        Mapcontroller.instance.numberEnemySummon -= 1;
        Mapcontroller.instance.allEnemySummon.Remove(ene);
        if (isHitSkill)
            enemyDieSkill += 1;
        else
            enemyDieNormal += 1;
    }

    /// <summary>
    /// True while the hero in play is using a skill, so its hits are skill hits.
    /// </summary>
    public bool isHitSkill
    {
        get { return (Hero1.hero1 != null && Hero1.hero1.isSkill) || (Hero2.hero2 != null && Hero2.hero2.isSkill); }
    }

    /// <summary>
    /// The object hit effects and blood are placed under.
    /// </summary>
    public GameObject poolGround;

    /// <summary>
    /// The sandstorm enemy's state: a boss charges while its near attacks stay below number_attack
    /// and stands still unless a sandstorm is up or isState is set; gameobj_insideSandstorm holds
    /// it when it leaves the fight.
    /// </summary>
    [HideInInspector]
    public int number_attack;
    [HideInInspector]
    public bool isSpawnsandstorm, isState, state_check, check_backpackbossdie;
    public Transform gameobj_insideSandstorm;

    /// <summary>
    /// The boss marker that follows the boss over the battle.
    /// </summary>
    public GameObject iconBoss1;

    /// <summary>
    /// Daily quest rows Gamecontroller counts (DailyQuestData order).
    /// </summary>
    public const int QUEST_PLAY_LEVEL = 0, QUEST_WIN_LEVEL = 1, QUEST_KILL_ENEMY = 2;

    /// <summary>
    /// The stars the level was won with (1 + each level quest done), the gold, user exp and hero
    /// exp it paid, and the other rewards it granted, for the victory popup.
    /// </summary>
    [HideInInspector]
    public int numberStarWin;
    [HideInInspector]
    public int goldReward, expUserReward, expHeroReward;
    [HideInInspector]
    public List<ChapterData.InfoRewardLevel> lstReward = new List<ChapterData.InfoRewardLevel>();

    /// <summary>
    /// Picks the level's mission row (one per level, in level order) in the profile's mode before
    /// the map loads.
    /// </summary>
    void SetMission()
    {
        _CheckModeMission = (CheckModeMission)_datacontrol.player.currentMode;
        _CheckChapter = currenChapter == 1 ? CheckChapter.chapter1 : CheckChapter.chapter2;
        _CheckLevelEasy = _CheckLevelNormal = _CheckLevelHard = currentLevel - 1;
        switch (_CheckModeMission)
        {
            case CheckModeMission.Normal:
                _chapterNormal = DataTableManager.instance.GetData<DataWave_Normal>().inforChapter[_CheckLevelNormal];
                break;
            case CheckModeMission.Hard:
                _chapterHard = DataTableManager.instance.GetData<DataWave_Hard>().inforChapter[_CheckLevelHard];
                break;
            default:
                _chapterEasy = DataTableManager.instance.GetData<DataWave>().inforChapter[_CheckLevelEasy];
                break;
        }
    }

    /// <summary>
    /// Keeps the levels and stats the heroes start with (for the victory and level-up popups),
    /// counts the level played, starts the tutorial and spawns the first hero of the team at the
    /// map's hero point.
    /// </summary>
    void InitBattle()
    {
        lvUseroriginal = crrLvUser = oldLvUpUser = _datacontrol.player.currentLevel;
        List<int> team = _datacontrol.player.currentHero;
        totalHero = team.Count;
        lvHero_original = new List<int>();
        crrLevelHero = new List<int>();
        indexOldHero = new List<float>();
        damageOriginal = new float[totalHero];
        defOriginal = new float[totalHero];
        hpOriginal = new float[totalHero];
        crrateOriginal = new float[totalHero];
        crDamageoriginal = new float[totalHero];
        for (int i = 0; i < totalHero; i++)
        {
            SaveHero hero = _datacontrol.saveHero[team[i]];
            lvHero_original.Add(hero.currentLevel);
            crrLevelHero.Add(hero.currentLevel);
            indexOldHero.Add(ExpRatioHero(team[i]));
            damageOriginal[i] = (float)hero.damageHero;
            defOriginal[i] = (float)hero.defHero;
            hpOriginal[i] = (float)hero.hpHero;
            crrateOriginal[i] = (float)hero.critRateHero;
            crDamageoriginal[i] = (float)hero.critDamageHero;
        }
        isFirstPlay = SaveLevel(false).isFirstTime;
        isLvUpHero = false;
        DailyQuest(QUEST_PLAY_LEVEL, 1);
        if (TutorialIngame.instance != null)
        {
            TutorialIngame.instance.gameObject.SetActive(true);
            TutorialIngame.instance.InitTutorial();
        }
        GameData.Instance.indexHero = team[0];
        SpawnPlayer(Mapcontroller.instance.targetHero);
    }

    /// <summary>
    /// The hero in play is on the field: the joystick shows and the fight begins.
    /// </summary>
    public void SetGamePlay()
    {
        _joystick.transform.parent.localScale = Vector3.one;
        stategame = StateGame.GamePlay;
    }

    void CountDownCombo()
    {
        if (timeCombohit > 0)
        {
            timeCombohit -= Time.deltaTime;
            if (timeCombohit <= 0)
            {
                totalCombohit = 0;
                txtCombohit.transform.parent.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// The campaign save of the level in play (the profile's currentMode, currentMap and
    /// currentLevelMap), or with next the level after it: the next map's first after a map's last,
    /// null after the last.
    /// </summary>
    SaveChapter.InfoLevel SaveLevel(bool next)
    {
        Player player = _datacontrol.player;
        List<SaveChapter.InfoMap> maps = _datacontrol.saveChapter.infoMode[player.currentMode].infoMap;
        List<SaveChapter.InfoLevel> levels = maps.Skip(player.currentMap).SelectMany(m => m.infoLevel).ToList();
        int index = player.currentLevelMap + (next ? 1 : 0);
        return index < levels.Count ? levels[index] : null;
    }

    /// <summary>
    /// How far a hero is through its level's exp (0 to 1).
    /// </summary>
    public float ExpRatioHero(int hero)
    {
        SaveHero save = _datacontrol.saveHero[hero];
        int[] exp = _datacontrol.heroData.dataHero[hero].Exp;
        return save.currentLevel - 1 < exp.Length ? (float)(save.currentExp / exp[save.currentLevel - 1]) : 1f;
    }

    /// <summary>
    /// How far the player is through the user level's exp (0 to 1).
    /// </summary>
    public float ExpRatioUser()
    {
        Player player = _datacontrol.player;
        List<PlayerData.InfoPlayer> info = _datacontrol.playerData.infoPlayer;
        return player.currentLevel - 1 < info.Count ? (float)(player.currentExp / info[player.currentLevel - 1].Exp) : 1f;
    }

    /// <summary>
    /// The level quests with their progress: Quest[i] is the kind, Count_quest[i] the number. Kinds:
    /// 0 kill enemies, 1 reach a combo, 2 kill enemies with skills, 3 use skills, 4 dash, 5 dash
    /// into enemies, 6 swap heroes (at least that many); 7 hits taken, 8 seconds (at most).
    /// </summary>
    public QuestLevel GetQuestLevel()
    {
        ChapterData.DataLevelReadJson level = _datacontrol.lstLevel[currentLevel - 1];
        QuestLevel quest = new QuestLevel { infoQuest = new List<QuestLevel.InfoQuest>() };
        for (int i = 0; i < level.Quest.Length; i++)
        {
            int[] counters = { enemyDieNormal + enemyDieSkill, bestCombohit, enemyDieSkill, numberUseSkill, numberUseFlash, numberUseFlashattack, numberSwaphero, totalHitHero, (int)timeGameplay };
            quest.infoQuest.Add(new QuestLevel.InfoQuest { type = level.Quest[i], maxNumber = level.Count_quest[i], currentNumber = counters[level.Quest[i]] });
        }
        return quest;
    }

    /// <summary>
    /// A level quest is done once its count is reached; for hits taken (7) and seconds (8) while it
    /// is not passed.
    /// </summary>
    public static bool QuestDone(QuestLevel.InfoQuest quest)
    {
        return quest.type >= 7 ? quest.currentNumber <= quest.maxNumber : quest.currentNumber >= quest.maxNumber;
    }

    /// <summary>
    /// Every wave has started and no enemy is left: the level is won, once.
    /// </summary>
    public void GameWin()
    {
        if (stategame == StateGame.win)
        {
            return;
        }
        stategame = StateGame.win;
        _joystick.transform.parent.localScale = Vector3.zero;
        CheckQuestLevel();
        SetRewardVictory();
        EventController.WIN_LEVEL(currentLevel.ToString());
        LoadUI(TypePopupIngame.Victory);
    }

    /// <summary>
    /// Pays the level: gold (plus the team's gold bonus), diamonds, user and hero exp, the first-clear rewards
    /// the first time or else each second reward by its rate, the soul by its rate; saves the stars
    /// and unlocks the next level.
    /// </summary>
    void SetRewardVictory()
    {
        ChapterData.DataLevelReadJson level = _datacontrol.lstLevel[currentLevel - 1];
        List<int> team = _datacontrol.player.currentHero;
        goldReward = (int)(level.Gold * (1 + _datacontrol.saveHero[team[0]].goldIncreaBattle / 100));
        expUserReward = level.Exp_user;
        expHeroReward = level.Exp_hero;
        _datacontrol.AddGold(goldReward);
        _datacontrol.AddDiamond(level.Diamond);
        _datacontrol.AddExpUser(expUserReward);
        crrLvUser = _datacontrol.player.currentLevel;
        for (int i = 0; i < totalHero; i++)
        {
            _datacontrol.AddExpHero(team[i], expHeroReward);
            crrLevelHero[i] = _datacontrol.saveHero[team[i]].currentLevel;
            isLvUpHero = isLvUpHero || crrLevelHero[i] > lvHero_original[i];
        }
        lstReward = new List<ChapterData.InfoRewardLevel>();
        foreach (ChapterData.InfoRewardLevel reward in isFirstPlay ? level.firstReward.infoRewardCampain : level.secondReward.infoRewardCampain)
        {
            ranSecondReward = Random.Range(0, 100);
            if (isFirstPlay || ranSecondReward < reward.rateForSecondReward)
            {
                lstReward.Add(reward);
            }
        }
        ranSoul = Random.Range(0, 100);
        if (ranSoul < level.rateTakeSoulReward)
        {
            lstReward.Add(new ChapterData.InfoRewardLevel { Name = "soul", Number = level.soulReward });
        }
        foreach (ChapterData.InfoRewardLevel reward in lstReward)
        {
            _datacontrol.AddReward(reward.Name, reward.indexInData, reward.Number);
        }
        SaveChapter.InfoLevel save = SaveLevel(false);
        save.isFirstTime = false;
        save.star1 = true;
        save.star2 = save.star2 || numberStarWin >= 2;
        save.star3 = save.star3 || numberStarWin >= 3;
        SaveChapter.InfoLevel next = SaveLevel(true);
        if (next != null)
        {
            next.unlockLevel = true;
        }
        Player player = _datacontrol.player;
        if (isFirstPlay && player.currentMode < 2 && player.currentLevelMap == _datacontrol.saveChapter.infoMode[player.currentMode].infoMap[player.currentMap].infoLevel.Count - 1)
        {
            // The mode's last level of the map, cleared the first time, opens the next mode: the
            // menu tells of it on the way home.
            player.showUnlockPopUp = player.currentMode + 2;
            _datacontrol.SaveData(DataParam.PLAYER);
        }
        _datacontrol.SaveData(DataParam.SAVECHAPTER);
        DailyQuest(QUEST_WIN_LEVEL, 1);
        DailyQuest(QUEST_KILL_ENEMY, enemyDieNormal + enemyDieSkill);
    }

    /// <summary>
    /// The hero in play died: the fight waits while the revive popup offers to continue.
    /// </summary>
    public void HeroDie()
    {
        stategame = StateGame.pause;
        _joystick.transform.parent.localScale = Vector3.zero;
        LoadUI(TypePopupIngame.Revive);
    }

    /// <summary>
    /// The hero was brought back: the fight goes on.
    /// </summary>
    public void HeroRevive()
    {
        healbarHero.totalRevive += 1;
        EventController.REVIVE_LEVEL(currentLevel.ToString());
        SetGamePlay();
    }

    /// <summary>
    /// No revive was taken: the level is lost.
    /// </summary>
    public void GameLose()
    {
        stategame = StateGame.lose;
        DailyQuest(QUEST_KILL_ENEMY, enemyDieNormal + enemyDieSkill);
        EventController.LOSE_LEVEL(currentLevel.ToString());
        LoadUI(TypePopupIngame.Fail);
    }

    /// <summary>
    /// Leaves the battle for the menu.
    /// </summary>
    public void GoHome()
    {
        Time.timeScale = 1;
        SetLoading(SCENE_MAIN);
    }

    /// <summary>
    /// Plays the level to play again for its stamina (home when short): the battle scene reloads.
    /// </summary>
    public void PlayLevel()
    {
        Time.timeScale = 1;
        if (!_datacontrol.SpendStamina(_datacontrol.lstLevel[GameData.Instance.User.LevelGame - 1].Stamina))
        {
            GoHome();
            return;
        }
        AddTimeCountPlayToSave();
        SetLoading(SCENE_GAMEPLAY);
    }

    /// <summary>
    /// After a win, plays the level after this one (the next map's first after a map's last); none
    /// after the last level, which goes home.
    /// </summary>
    public void AddActionNextLevel()
    {
        Player player = _datacontrol.player;
        if (SaveLevel(true) == null)
        {
            GoHome();
            return;
        }
        if (player.currentLevelMap + 1 < _datacontrol.saveChapter.infoMode[player.currentMode].infoMap[player.currentMap].infoLevel.Count)
        {
            player.currentLevelMap += 1;
        }
        else
        {
            player.currentMap += 1;
            player.currentLevelMap = 0;
        }
        _datacontrol.SaveData(DataParam.PLAYER);
        GameData.Instance.User.LevelGame = currentLevel + 1;
        PlayLevel();
    }

    /// <summary>
    /// Build indexes of the scenes the battle leaves for.
    /// </summary>
    public const int SCENE_MAIN = 1, SCENE_GAMEPLAY = 2;

    /// <summary>
    /// Name of the battle controller's object, by which enemies find it.
    /// </summary>
    public const string NameObject = "GameController";

    /// <summary>
    /// An enemy's health for the bars: a boss's goes to the boss bar. Mode 0 reports it as it
    /// stands, 1 when the enemy comes back full; both show the values given.
    /// </summary>
    public void SetValueHealthBoss(float currentHealth, float totalHealth, UnitParent unit, int mode)
    {
        SetHealthBar_Enemy(currentHealth, totalHealth, unit.role == RoleEnemy.Boss);
    }

    /// <summary>
    /// The heroes the enemies go for: [0] is the hero in play.
    /// </summary>
    public Transform[] pos_hero
    {
        get { return new[] { Mapcontroller.instance.targetHero }; }
    }

    /// <summary>
    /// The heroes' HP bars (the victory screen's name for healbarHero).
    /// </summary>
    public HealthBar_Herocontrol h_herocontrol { get { return healbarHero; } }

    /// <summary>
    /// The animator of the stage's end gate (KeyEventGeneral.OpenGate stops it open).
    /// </summary>
    public Animator animEnd;
}
