using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spawner of one wave, cloned by Mapcontroller at a spawn point and enabled when its wave
/// starts: it puts one PointInssEnemy per enemy of the wave's turn, which brings the enemy in after
/// its time.
/// </summary>
public class SpawnEnemy : MonoBehaviour
{
    /// <summary>
    /// An unlocked spawner's wave starts at once; a locked one waits for the field to be clear.
    /// </summary>
    public bool _isLockSpawn;

    /// <summary>
    /// The enemies this wave spawns, one stat row each (what Mapcontroller counts).
    /// </summary>
    public class EnemyWave
    {
        public InfoWave information = new InfoWave();
    }

    public class InfoWave
    {
        public List<Enemy_Data.InfoEnemy> infoEnemy = new List<Enemy_Data.InfoEnemy>();
    }

    [HideInInspector]
    public EnemyWave _enemy2 = new EnemyWave();

    /// <summary>
    /// Wave i of the level (this spawner's place in Mapcontroller.spawnWave) spawns turn i: enemy k
    /// is type TypeEnemy[k] at level LevelEnemy[k] (both from 0; 8 and 9 are the bosses), after
    /// TimeAppear[k] s, at the child named LocationAppear[k] (else here).
    /// </summary>
    private void OnEnable()
    {
        Mission_Easy.InfoTurnEasy turn = Turn(Mapcontroller.instance.spawnWave.IndexOf(this));
        _enemy2.information.infoEnemy.Clear();
        for (int k = 0; k < turn.TypeEnemy.Length; k++)
        {
            int type = turn.TypeEnemy[k];
            int level = turn.LevelEnemy[k];
            int perType = EnemyController.dataEnemy.Count / 8;
            _enemy2.information.infoEnemy.Add(type < 8 ? EnemyController.dataEnemy[type * perType + level] : new Enemy_Data.InfoEnemy { Level = level });

            Transform place = k < turn.LocationAppear.Length ? transform.Find(turn.LocationAppear[k]) : null;
            GameObject point = new GameObject("PointInssEnemy");
            point.SetActive(false);
            point.transform.SetParent(transform);
            point.transform.position = (place != null ? place : transform).position;
            PointInssEnemy inss = point.AddComponent<PointInssEnemy>();
            inss._typeEnemy = type;
            inss._levelEne = level;
            inss._timeInss = (float)turn.TimeAppear[k];
            point.SetActive(true);
        }
    }

    /// <summary>
    /// Turn wave of the level, in the mode played.
    /// </summary>
    private Mission_Easy.InfoTurnEasy Turn(int wave)
    {
        Gamecontroller gamecontrol = Gamecontroller.instance;
        switch (gamecontrol._CheckModeMission)
        {
            case CheckModeMission.Normal:
                Mission_Normal.InfoTurnNormal normal = gamecontrol._chapterNormal.listTurn[wave];
                return new Mission_Easy.InfoTurnEasy { TypeEnemy = normal.TypeEnemy, LevelEnemy = normal.LevelEnemy, TimeAppear = normal.TimeAppear, LocationAppear = normal.LocationAppear };
            case CheckModeMission.Hard:
                Mission_Hard.InfoTurnHard hard = gamecontrol._chapterHard.listTurn[wave];
                return new Mission_Easy.InfoTurnEasy { TypeEnemy = hard.TypeEnemy, LevelEnemy = hard.LevelEnemy, TimeAppear = hard.TimeAppear, LocationAppear = hard.LocationAppear };
            default:
                return gamecontrol._chapterEasy.listTurn[wave];
        }
    }
}
