/*
 * Runs the enemy waves of one mission level. Start takes the shared DataTableManager, and InitData
 * picks the level's row for the current difficulty and chapter, stores it on Gamecontroller and
 * places one copy of the row's spawner at each spawn point. Every frame, LoadEnemyWave reads the
 * turn and wave totals from that row and starts the next spawner when its lock or the living-enemy
 * count allows. CheckDieAllEnemy then ends the level once every wave has started and
 * allEnemyNormal is down to zero. The counters currentWave, currentTurn and allEnemyNormal link
 * the three.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mapcontroller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is available to other scripts' Start. If several instances exist, the
    /// last one to wake wins.
    /// </summary>
    public static Mapcontroller instance;
    private DataTableManager _dataTable;
    [HideInInspector]
    public List<Transform> pointAppear; // Dựa vào vị trí này để đẻ ra 
    /// <summary>
    /// Holds one spawner copy per spawn point, in point order. currentWave indexes this list, one
    /// entry per wave started.
    /// </summary>
    [HideInInspector]
    public List<SpawnEnemy> spawnWave;

    public List<Transform> point_easy; 
    public List<Transform> point_normal; 
    public List<Transform> point_hard;

    public List<SpawnEnemy> spawn_easy;
    public List<SpawnEnemy> spawn_normal;
    public List<SpawnEnemy> spawn_hard;

    [HideInInspector]
    public int allEnemyNormal; //All Enemy chưa bị chết
    [HideInInspector]
    public int numberEnemySummon; //số lượng enemy đang xuất hiện trên màn hình
    [HideInInspector]
    public List<UnitParent> allEnemySummon;
    /// <summary>
    /// totalWave and totalTurn are refreshed every frame by LoadEnemyWave. currentWave and
    /// currentTurn only grow in NextTurnEnemy, apart from the Sky reset of currentTurn to -1.
    /// </summary>
    private int totalWave;
    private int currentWave;
    private int totalTurn;
    private int currentTurn;
    private bool isLockWave;
    public Animator anim_blackmask; //Điều khiển nền đen
    public Transform targetHero;
    private Gamecontroller gamecontrol;

    /// <summary>
    /// Copied from CheckSetMode only when the level is won.
    /// </summary>
    private int currentMode;
    /// <summary>
    /// Latches true once the level is won, so the win steps run a single time.
    /// </summary>
    private bool dieAll = false;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The DataTableManager must exist before Start, because the table it returns drives
        // InitData.
        _dataTable = DataTableManager.instance;

        InitData();
    }
    /// <summary>
    /// Appends to pointAppear and spawnWave without clearing them, so a second call adds another
    /// full set of spawners. Nothing happens if no DataTableManager was found, or for a mode or
    /// chapter not listed below.
    /// </summary>
    public void InitData()
    {
        gamecontrol = Gamecontroller.instance; // lấy data từ script gamecontround

        if (_dataTable == null) return;

        switch (gamecontrol._CheckModeMission)
        {
            case CheckModeMission.Easy:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    // The spawner prefab is chosen from the levelIndex of the level's row, loaded
                    // first.
                    Gamecontroller.instance._chapterEasy = _dataTable.GetData<DataWave>().inforChapter[Gamecontroller.instance._CheckLevelEasy];

                    // Two indices are chained: _CheckLevelEasy picks the row, and the row's
                    // levelIndex picks the prefab. For example, level 3 whose row has levelIndex 1
                    // copies spawn_easy[1] once per point, so with 4 points spawnWave and
                    // pointAppear each gain 4 entries.
                    SpawnEnemy spawnEnemy = spawn_easy[Gamecontroller.instance._chapterEasy.levelIndex];

                    for (int i = 0; i < point_easy.Count; i++)
                    {
                        pointAppear.Add(point_easy[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemy, point_easy[i].position, Quaternion.identity) as SpawnEnemy;
                        // SetParent keeps world position by default, so each copy stays where
                        // Instantiate placed it.
                        newSpawnEnemy.transform.SetParent(spawnEnemy.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    // The progress bar is sized by _TotalCurrentStageStart, the same value
                    // LoadEnemyWave uses as totalTurn.
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterEasy._TotalCurrentStageStart);
                }
                else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 stores its row in _chapterEasyCT2 and picks the prefab from it.
                    Gamecontroller.instance._chapterEasyCT2 = _dataTable.GetData<DataWave>().inforChapter[Gamecontroller.instance._CheckLevelEasy];

                    SpawnEnemy spawnEnemy = spawn_easy[Gamecontroller.instance._chapterEasyCT2.levelIndex];

                    for (int i = 0; i < point_easy.Count; i++)
                    {
                        pointAppear.Add(point_easy[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemy, point_easy[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemy.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterEasyCT2._TotalCurrentStageStart);
                }

                break;
            case CheckModeMission.Normal:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    // Normal mode reads DataWave_Normal and indexes it by _CheckLevelNormal.
                    Gamecontroller.instance._chapterNormal = _dataTable.GetData<DataWave_Normal>().inforChapter[Gamecontroller.instance._CheckLevelNormal];

                    SpawnEnemy spawnEnemyNormal = spawn_normal[Gamecontroller.instance._chapterNormal.levelIndex];

                    for (int i = 0; i < point_normal.Count; i++)
                    {
                        pointAppear.Add(point_normal[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyNormal, point_normal[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyNormal.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterNormal._TotalCurrentStageStart);
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 stores its row in _chapterNormalCT2 and picks the prefab from it.
                    Gamecontroller.instance._chapterNormalCT2 = _dataTable.GetData<DataWave_Normal>().inforChapter[Gamecontroller.instance._CheckLevelNormal];

                    SpawnEnemy spawnEnemyNormal = spawn_normal[Gamecontroller.instance._chapterNormalCT2.levelIndex];

                    for (int i = 0; i < point_normal.Count; i++)
                    {
                        pointAppear.Add(point_normal[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyNormal, point_normal[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyNormal.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterNormalCT2._TotalCurrentStageStart);
                }
                break;
            case CheckModeMission.Hard:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    // Hard mode reads DataWave_Hard, indexed by _CheckLevelHard; the prefab choice
                    // and the point loop match easy.
                    Gamecontroller.instance._chapterHard = _dataTable.GetData<DataWave_Hard>().inforChapter[Gamecontroller.instance._CheckLevelHard];

                    SpawnEnemy spawnEnemyHard = spawn_hard[Gamecontroller.instance._chapterHard.levelIndex];

                    for (int i = 0; i < point_hard.Count; i++)
                    {
                        pointAppear.Add(point_hard[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyHard, point_hard[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyHard.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterHard._TotalCurrentStageStart);
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 stores its row in _chapterHardCT2 and picks the prefab from it.
                    Gamecontroller.instance._chapterHardCT2 = _dataTable.GetData<DataWave_Hard>().inforChapter[Gamecontroller.instance._CheckLevelHard];

                    SpawnEnemy spawnEnemyHard = spawn_hard[Gamecontroller.instance._chapterHardCT2.levelIndex];

                    for (int i = 0; i < point_hard.Count; i++)
                    {
                        pointAppear.Add(point_hard[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyHard, point_hard[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyHard.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(Gamecontroller.instance._chapterHardCT2._TotalCurrentStageStart);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // LoadEnemyWave must run first because it sets totalWave. Before that, totalWave is 0,
        // which with currentWave at 0 and no enemies counted would let CheckDieAllEnemy declare a
        // win on the first frame.
        LoadEnemyWave();
        CheckDieAllEnemy();
    }

    /// <summary>
    /// Reads the turn and wave counts each frame from the row of the chapter being played.
    /// </summary>
    public void LoadEnemyWave()
    {
        // Refetched every frame, so a replaced Gamecontroller instance is picked up.
        gamecontrol = Gamecontroller.instance;

        switch (gamecontrol._CheckModeMission)
        {
            case CheckModeMission.Easy:
                // Chapter 2 reads the CT2 row; any other chapter falls back to the chapter 1 row.
                var easy = gamecontrol._CheckChapter == CheckChapter.chapter2 ? Gamecontroller.instance._chapterEasyCT2 : Gamecontroller.instance._chapterEasy;
                totalTurn = easy._TotalCurrentStageStart;

                totalWave = easy.listWave.Count;
                break;
            case CheckModeMission.Normal:
                var normal = gamecontrol._CheckChapter == CheckChapter.chapter2 ? Gamecontroller.instance._chapterNormalCT2 : Gamecontroller.instance._chapterNormal;
                totalTurn = normal._TotalCurrentStageStart;

                totalWave = normal.listWave.Count;
                break;
            case CheckModeMission.Hard:
                var hard = gamecontrol._CheckChapter == CheckChapter.chapter2 ? Gamecontroller.instance._chapterHardCT2 : Gamecontroller.instance._chapterHard;
                totalTurn = hard._TotalCurrentStageStart;

                totalWave = hard.listWave.Count;
                break;
        }
              
        // Short-circuit order keeps spawnWave from being read once currentWave reaches totalWave.
        // A null spawner at currentWave also sends control to the else branch.
        if(currentWave < totalWave && spawnWave[currentWave] != null)
        {
            // Waves also stop once currentTurn reaches totalTurn, even if listWave has more
            // entries.
            if (currentTurn < totalTurn)
            {               
                // The lock read here belongs to the spawner at currentWave, which has not started
                // yet. If it is unlocked, that wave starts this frame; if it is already locked,
                // the wave waits until allEnemyNormal is 0 and isLockWave is false.
                if (!spawnWave[currentWave]._isLockSpawn)
                {
                    NextTurnEnemy();
                }
                else if (!isLockWave && allEnemyNormal <= 0)
                {
                    NextTurnEnemy();
                }
            }
        }
        else
        {
            // In Sky missions the clear adds 10 to _TotalMonsterDie once: currentTurn is then set
            // to -1.
            if (Gamecontroller.instance._typeMission == TypeMission.Sky && currentTurn > -1)
            {
                Gamecontroller.instance._TotalMonsterDie += 10;
                currentTurn = -1;

                Debug.LogError("Stage clear");
            }
        }
    }

    /// <summary>
    /// Starts the wave at currentWave: it locks and enables that spawner, adds one to
    /// allEnemyNormal and numberEnemySummon per entry in its _enemy2 roster, then moves currentTurn
    /// and currentWave on by one. All six mode and chapter branches do the same. In any other mode
    /// or chapter, the spawner is still locked and enabled, but the counters do not move.
    /// </summary>
    public void NextTurnEnemy()
    {
        spawnWave[currentWave]._isLockSpawn = true;
        spawnWave[currentWave].enabled = true;

        switch (gamecontrol._CheckModeMission)
        {
            case CheckModeMission.Easy:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    // For example, a roster of 4 entries raises allEnemyNormal from 0 to 4, and
                    // the next locked wave then waits for it to fall back to 0.
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    // currentTurn and currentWave rise together, so in this code they differ only
                    // after the Sky reset sets currentTurn to -1.
                    currentTurn += 1;
                    currentWave += 1;
                }
                else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                }
                break;
            case CheckModeMission.Normal:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                }
                else  if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                }
                break;
            case CheckModeMission.Hard:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy enemy in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                }
                break;
        }       
    }

    /// <summary>
    /// Returns whether the level has been won. Update ignores the result and relies on the side
    /// effects.
    /// </summary>
    public bool CheckDieAllEnemy()
    {
        // The level ends once: dieAll is set on the first frame after the last kill.
        if (dieAll)
        {
            return dieAll;
        }
        // currentWave equals totalWave only after the last wave has started. An empty listWave
        // makes totalWave 0, so with no counted enemies the win fires on the first frame.
        if (allEnemyNormal <= 0 && currentWave == totalWave)
        {
            dieAll = true;
            currentMode = Gamecontroller.instance.CheckSetMode;

            if (currentMode == 1) //Mode chạy
            {
                // In run mode, the only step before the win is the change to the hero's speed.
                Herocontroller.instance.controllerSpeedHero = 2;
            }
            else if (currentMode == 2) // Mode nhảy
            {
                // Only one bird coroutine is stopped; the normal one takes precedence when both
                // flags are set.
                if (JumpCharacter.instance._isSpawnBird)
                {
                    JumpCharacter.instance.StopCoroutineSpawnBirdNormal();
                }
                else if (JumpCharacter.instance._isSpawnBirdOrange)
                {
                    JumpCharacter.instance.StopCoroutineSpawnBirdOrange();
                }

                // In jump mode the black mask plays for every mission except Story.
                if (Gamecontroller.instance._CheckModeMission != CheckModeMission.Story)
                {
                    anim_blackmask.enabled = true;
                    anim_blackmask.SetTrigger("StartBlackMask");
                }
            }
            // GameWin is called in every mode, including modes other than 1 and 2.
            Gamecontroller.instance.GameWin();
            return dieAll;

        }
        else
        {
            return dieAll;
        }
    }
}
