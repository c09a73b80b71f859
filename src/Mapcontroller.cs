using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ControllerHero = Herocontroller;

/// <summary>
/// Creates spawners at the spawn points for the current mode and chapter, then each frame starts
/// the next wave and checks whether every enemy is dead.
/// </summary>
public class Mapcontroller : MonoBehaviour
{
    public static Mapcontroller instance;
    private DataTableManager _dataTable;
    [HideInInspector]
    public List<Transform> pointAppear; // Dựa vào vị trí này để đẻ ra 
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
    private int totalWave;
    private int currentWave;
    private int totalTurn;
    private int currentTurn;
    private bool isLockWave;
    public Animator anim_blackmask; //Điều khiển nền đen
    public Transform targetHero;
    private Gamecontroller gamecontrol;

    private int currentMode;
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
    /// When no table is loaded, nothing is spawned and spawnWave stays empty.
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
                    // The spawner prefab is chosen from the chapter's levelIndex before the
                    // chapter row is replaced on the next line, so the index comes from the
                    // chapter that was there before.
                    SpawnEnemy spawnEnemy = spawn_easy[Gamecontroller.instance._chapterEasy.levelIndex];

                    Gamecontroller.instance._chapterEasy = _dataTable.GetData<DataWave>().inforChapter[Gamecontroller.instance._CheckLevelEasy];

                    for (int i = 0; i < point_easy.Count; i++)
                    {
                        pointAppear.Add(point_easy[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemy, point_easy[i].position, Quaternion.identity) as SpawnEnemy;
                        // Each clone is parented under the prefab chosen from the list, so that
                        // object must be a scene instance.
                        newSpawnEnemy.transform.SetParent(spawnEnemy.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    // totalTurn is still 0 here because LoadEnemyWave sets it only in Update.
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                }
                else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 picks the prefab from the chapter 1 easy levelIndex and stores its
                    // row in _chapterEasyCT2.
                    SpawnEnemy spawnEnemy = spawn_easy[Gamecontroller.instance._chapterEasy.levelIndex];

                    Gamecontroller.instance._chapterEasyCT2 = _dataTable.GetData<DataWave>().inforChapter[Gamecontroller.instance._CheckLevelEasy];

                    for (int i = 0; i < point_easy.Count; i++)
                    {
                        pointAppear.Add(point_easy[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemy, point_easy[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemy.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                }

                break;
            case CheckModeMission.Normal:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    SpawnEnemy spawnEnemyNormal = spawn_normal[Gamecontroller.instance._chapterNormal.levelIndex];

                    Gamecontroller.instance._chapterNormal = _dataTable.GetData<DataWave_Normal>().inforChapter[Gamecontroller.instance._CheckLevelNormal];

                    for (int i = 0; i < point_normal.Count; i++)
                    {
                        pointAppear.Add(point_normal[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyNormal, point_normal[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyNormal.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 picks the prefab from the chapter 1 normal levelIndex and stores
                    // its row in _chapterNormalCT2.
                    SpawnEnemy spawnEnemyNormal = spawn_normal[Gamecontroller.instance._chapterNormal.levelIndex];

                    Gamecontroller.instance._chapterNormalCT2 = _dataTable.GetData<DataWave_Normal>().inforChapter[Gamecontroller.instance._CheckLevelNormal];

                    for (int i = 0; i < point_normal.Count; i++)
                    {
                        pointAppear.Add(point_normal[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyNormal, point_normal[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyNormal.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                }
                break;
            case CheckModeMission.Hard:
                if (gamecontrol._CheckChapter == CheckChapter.chapter1)
                {
                    SpawnEnemy spawnEnemyHard = spawn_hard[Gamecontroller.instance._chapterHard.levelIndex];

                    Gamecontroller.instance._chapterHard = _dataTable.GetData<DataWave_Hard>().inforChapter[Gamecontroller.instance._CheckLevelHard];

                    for (int i = 0; i < point_hard.Count; i++)
                    {
                        pointAppear.Add(point_hard[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyHard, point_hard[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyHard.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    // Chapter 2 picks the prefab from the chapter 1 hard levelIndex and stores its
                    // row in _chapterHardCT2.
                    SpawnEnemy spawnEnemyHard = spawn_hard[Gamecontroller.instance._chapterHard.levelIndex];

                    Gamecontroller.instance._chapterHardCT2 = _dataTable.GetData<DataWave_Hard>().inforChapter[Gamecontroller.instance._CheckLevelHard];

                    for (int i = 0; i < point_hard.Count; i++)
                    {
                        pointAppear.Add(point_hard[i]);

                        SpawnEnemy newSpawnEnemy = Instantiate(spawnEnemyHard, point_hard[i].position, Quaternion.identity) as SpawnEnemy;
                        newSpawnEnemy.transform.SetParent(spawnEnemyHard.transform);
                        spawnWave.Add(newSpawnEnemy);
                    }
                    InitProgressBar.instance.SetProgressBar(totalTurn);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Waves are advanced before the death check, so a wave that starts this frame raises
        // allEnemyNormal before the check runs.
        LoadEnemyWave();
        CheckDieAllEnemy();
    }

    /// <summary>
    /// Reads the turn and wave counts from the chapter 1 chapter object each frame, even when
    /// chapter 2 is playing.
    /// </summary>
    public void LoadEnemyWave()
    {
        gamecontrol = Gamecontroller.instance;

        switch (gamecontrol._CheckModeMission)
        {
            case CheckModeMission.Easy:
                totalTurn = Gamecontroller.instance._chapterEasy._TotalCurrentStageStart;

                totalWave = Gamecontroller.instance._chapterEasy.listWave.Count;
                break;
            case CheckModeMission.Normal:
                totalTurn = Gamecontroller.instance._chapterNormal._TotalCurrentStageStart;

                totalWave = Gamecontroller.instance._chapterNormal.listWave.Count;
                break;
            case CheckModeMission.Hard:
                totalTurn = Gamecontroller.instance._chapterHard._TotalCurrentStageStart;

                totalWave = Gamecontroller.instance._chapterHard.listWave.Count;
                break;
        }
              
        // currentWave indexes spawnWave, so totalWave must not be larger than the number of spawn
        // points or this index fails.
        if(currentWave < totalWave && spawnWave[currentWave] != null)
        {
            if (currentTurn < totalTurn)
            {               
                // An unlocked spawner starts at once; after that the next wave waits until
                // isLockWave is false and every enemy counted so far is dead.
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
            // currentTurn is never below 0, so in Sky missions this adds 10 to _TotalMonsterDie on
            // every frame once all waves have started.
            if (Gamecontroller.instance._typeMission == TypeMission.Sky && currentTurn > -1)
            {
                Gamecontroller.instance._TotalMonsterDie += 10;

                Debug.LogError("Stage clear");
            }
        }
    }

    /// <summary>
    /// Locks and enables the current spawner, adds its enemy count to both counters, then moves on
    /// one wave and one turn.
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
                    // Each InfoEnemy entry adds one to both counters; the loop variable itself is
                    // not used.
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    // Turn and wave go up together, so with totalTurn less than totalWave the last
                    // waves never start.
                    currentTurn += 1;
                    currentWave += 1;
                }
                else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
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
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                }
                else  if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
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
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
                    {
                        allEnemyNormal += 1;
                        numberEnemySummon += 1;
                    }
                    currentTurn += 1;
                    currentWave += 1;
                } else if (gamecontrol._CheckChapter == CheckChapter.chapter2)
                {
                    foreach (Enemy_Data.InfoEnemy list in spawnWave[currentWave]._enemy2.information.infoEnemy)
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
    /// Runs once all waves have started and every enemy is dead; the action depends on
    /// CheckSetMode, 1 for run and 2 for jump.
    /// </summary>
    public bool CheckDieAllEnemy()
    {
        // The level ends once: dieAll is set on the first frame after the last kill.
        if (dieAll)
        {
            return dieAll;
        }
        if (allEnemyNormal <= 0 && currentWave == totalWave)
        {
            dieAll = true;
            currentMode = Gamecontroller.instance.CheckSetMode;

            if (currentMode == 1) //Mode chạy
            {
                ControllerHero.instance.controllerSpeedHero = 2;
            }
            else if (currentMode == 2) // Mode nhảy
            {
                // Only one bird coroutine is stopped: the normal one when its flag is set, and the
                // orange one only otherwise.
                if (JumpCharacter.instance._isSpawnBird)
                {
                    JumpCharacter.instance.StopCoroutineSpawnBirdNormal();
                }
                else if (JumpCharacter.instance._isSpawnBirdOrange)
                {
                    JumpCharacter.instance.StopCoroutineSpawnBirdOrange();
                }

                // Story missions skip the black mask.
                if (Gamecontroller.instance._CheckModeMission != CheckModeMission.Story)
                {
                    anim_blackmask.enabled = true;
                    anim_blackmask.SetTrigger("StartBlackMask");
                }
            }
            Gamecontroller.instance.GameWin();
            return dieAll;

        }
        else
        {
            return dieAll;
        }
    }
}
