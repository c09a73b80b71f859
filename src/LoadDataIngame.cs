/*
 * Builds the mission tables and the enemy rosters from JSON TextAssets. Each mission loader picks
 * a first-load or later-load asset set from a PlayerPrefs flag, using chapter 2 assets only on
 * later loads. It fills the chapter's level list from a DataTableManager, decodes waves and turns
 * into the chapter object, and passes that object on through SetChapter. The enemy, miniboss and
 * boss loaders clear a static list on their controller, refill it from their assets in a fixed
 * order, and switch from the Loading scene to Main when run there. Wave and roster files hold
 * lists of JSON strings, so each entry is parsed twice.
 */
using UnityEngine;

using LitJson;
using static Mission_Easy;
using static Mission_Normal;
using static Mission_Hard;
using static Enemy_Data;
using UnityEngine.SceneManagement;
using static Boss_Data;
using static Miniboss_Data;

public class LoadDataIngame : MonoBehaviour
{
    /// <summary>
    /// When left unassigned, each mission loader builds its own table for the level data and resets
    /// isOpening on every entry. When assigned, its level list is used as it stands.
    /// </summary>
    public DataTableManager _dataTable;

    /// <summary>
    /// Easy level, wave and turn assets, read when the PLAYERLOADDATA preference is 0 or unset. The
    /// easy2 set below is read on later loads outside chapter 2.
    /// </summary>
    public TextAsset txtLevel_easy; 
    public TextAsset txtWave_easy;
    public TextAsset txtTurn_easy;

    public TextAsset txtLevel_easy2;
    public TextAsset txtWave_easy2;
    public TextAsset txtTurn_easy2;

    public TextAsset txtLevel_normal;
    public TextAsset txtWave_normal;
    public TextAsset txtTurn_normal;

    public TextAsset txtLevel_normal2;
    public TextAsset txtWave_normal2;
    public TextAsset txtTurn_normal2;

    public TextAsset txtLevel_hard;
    public TextAsset txtWave_hard;
    public TextAsset txtTurn_hard;

    public TextAsset txtLevel_hard2;
    public TextAsset txtWave_hard2;
    public TextAsset txtTurn_hard2;

    public TextAsset txtLevel_easy_CT2;
    public TextAsset txtWave_easy_CT2;
    public TextAsset txtTurn_easy_CT2;

    /// <summary>
    /// Read on later loads when Gamecontroller reports chapter 2. The normal2 and hard2 CT2 sets
    /// follow the same pattern.
    /// </summary>
    public TextAsset txtLevel_easy2_CT2;
    public TextAsset txtWave_easy2_CT2;
    public TextAsset txtTurn_easy2_CT2;

    public TextAsset txtLevel_normal_CT2;
    public TextAsset txtWave_normal_CT2;
    public TextAsset txtTurn_normal_CT2;

    public TextAsset txtLevel_normal2_CT2;
    public TextAsset txtWave_normal2_CT2;
    public TextAsset txtTurn_normal2_CT2;

    public TextAsset txtLevel_hard_CT2;
    public TextAsset txtWave_hard_CT2;
    public TextAsset txtTurn_hard_CT2;

    public TextAsset txtLevel_hard2_CT2;
    public TextAsset txtWave_hard2_CT2;
    public TextAsset txtTurn_hard2_CT2;

    /// <summary>
    /// Per-difficulty holders that are kept across calls. The chapter objects keep their lists,
    /// which each loader clears before refilling, and the map and wave fields are overwritten on
    /// every parse.
    /// </summary>
    InfoChapter_Easy infochapter_easy = new InfoChapter_Easy();
    InfoMapEasy infomap_easy = new InfoMapEasy();
    InfoChapter_Normal infochapter_normal = new InfoChapter_Normal();
    InfoMapNormal infomap_normal = new InfoMapNormal();
    InfoChapter_Hard infochapter_hard = new InfoChapter_Hard();
    InfoMapHard infomap_hard = new InfoMapHard();
    InfoLevelEasy infolevel_easy = new InfoLevelEasy();
    InfoWaveEasy infowave_easy = new InfoWaveEasy();
    InfoTurnEasy infoturn_easy = new InfoTurnEasy();
    InfoLevelNormal infolevel_normal = new InfoLevelNormal();
    InfoWaveNormal infowave_normal = new InfoWaveNormal();
    InfoTurnNormal infoturn_normal = new InfoTurnNormal();
    InfoLevelHard infolevel_hard = new InfoLevelHard();
    InfoWaveHard infowave_hard = new InfoWaveHard();
    InfoTurnHard infoturn_hard = new InfoTurnHard();
    /// <summary>
    /// Loop counter shared by the three wave loops. Each loader resets it to 0 before use.
    /// </summary>
    int indexWave = 0;

    //save data enemy
    public TextAsset txtEnemy1;
    public TextAsset txtEnemy2;
    public TextAsset txtEnemy3;
    public TextAsset txtEnemy4;
    public TextAsset txtEnemy5;
    public TextAsset txtEnemy6;
    public TextAsset txtEnemy7;
    public TextAsset txtEnemy8;
    /// <summary>
    /// Scratch objects for parsing. Each FromJson call returns a fresh object, so the entries added
    /// to dataEnemy are distinct even though these fields are reused.
    /// </summary>
    TypeEnemy typeEne = new TypeEnemy();
    InfoEnemy enemy = new InfoEnemy();

    //save data miniboss
    public TextAsset txtMiniboss1;
    /// <summary>
    /// Eight miniboss files, read in numeric order into MinibossController.dataMiniBoss.
    /// </summary>
    public TextAsset txtMiniboss2;
    public TextAsset txtMiniboss3;
    public TextAsset txtMiniboss4;
    public TextAsset txtMiniboss5;
    public TextAsset txtMiniboss6;
    public TextAsset txtMiniboss7;
    public TextAsset txtMiniboss8;
    /// <summary>
    /// Reused scratch for the miniboss parse. TypeMiniboss holds its entries as JSON strings in
    /// infoMinibosses.
    /// </summary>
    Miniboss_Data.TypeMiniboss _typeMiniboss = new Miniboss_Data.TypeMiniboss();
    Miniboss_Data.InfoMiniboss _infoMiniboss = new Miniboss_Data.InfoMiniboss();

    //save data Boss
    public TextAsset txtBoss1;
    /// <summary>
    /// Two boss files, read in order into BossController.dataBoss.
    /// </summary>
    public TextAsset txtBoss2;
    /// <summary>
    /// Boss scratch, parsed the same way as the other rosters.
    /// </summary>
    Boss_Data.TypeBoss _typeBoss = new Boss_Data.TypeBoss();
    Boss_Data.InfoBoss _infoBoss = new Boss_Data.InfoBoss();

    /// <summary>
    /// A missing asset or bad JSON throws partway through, before SetChapter is reached. listWave
    /// or listTurn can then be left partly rebuilt.
    /// </summary>
    public void LoadDataMission_Easy()
    {
        string dataLevel = "";
        string dataWave = "";
        string dataTurn = "";
        // PlayerPrefs.GetInt returns 0 for a key that was never written, so a fresh install takes
        // the first-load assets. Any other value takes the later-load assets, and only then is the
        // chapter consulted.
        if (PlayerPrefs.GetInt(DataController.PLAYERLOADDATA) == 0) // lần đầu
        {
            // The first-load set is the same whatever the chapter; chapter 2 assets are chosen
            // only on later loads.
            dataLevel = txtLevel_easy.text;
            dataWave = txtWave_easy.text;
            dataTurn = txtTurn_easy.text;
        }
        else
        {
            // A missing Gamecontroller counts as chapter 1 here, so the easy2 set is used.
            if (Gamecontroller.instance != null && Gamecontroller.instance._CheckChapter == CheckChapter.chapter2)
            {
                dataLevel = txtLevel_easy2_CT2.text;
                dataWave = txtWave_easy2_CT2.text;
                dataTurn = txtTurn_easy2_CT2.text;
                dataLevel = dataLevel.Replace("id_align", "id_align_CT2");
            }
            else
            {
                dataLevel = txtLevel_easy2.text;
                dataWave = txtWave_easy2.text;
                dataTurn = txtTurn_easy2.text;
            }
        }

        // Without an assigned table, a new table for DataManager.LEVEL is built and loaded, and
        // every non-null level is marked not opening. Null slots are skipped and stay in the list.
        if(_dataTable == null)
        {
            DataTableManager dt = new DataTableManager(DataManager.LEVEL);
            dt.LoadData<DataLevel>();
            infochapter_easy._datalevel = dt.GetData<DataLevel>().inforLevel;
            for (int i = 0; i < infochapter_easy._datalevel.Count; i++)
            {
                if(infochapter_easy._datalevel[i]!= null)
                {
                    infochapter_easy._datalevel[i].isOpening = false;
                }
            }
            Debug.Log("data level DATA: " + infochapter_easy._datalevel.Count);
        }
        else
        {
            // An assigned table's level list is taken without touching isOpening.
            infochapter_easy._datalevel = _dataTable.GetData<DataLevel>().inforLevel;
            Debug.Log("data level: " + infochapter_easy._datalevel.Count);
        }

        // inforWave is a list of JSON strings, and each string is parsed again into its own
        // InfoWaveEasy below. For a wave file whose list holds three strings, listWave ends with
        // three entries.
        infomap_easy = JsonUtility.FromJson<InfoMapEasy>(dataWave);
        infochapter_easy.listWave.Clear();

        if(_dataTable != null)
        {
            Debug.Log("Loi count : " + _dataTable.GetData<DataWave>().inforWave.Count);
        }

        // indexWave is a field, so it must be reset here. Otherwise a leftover value from an
        // earlier loader would skip waves.
        indexWave = 0;
        // An empty inforWave leaves listWave empty after the clear.
        while (indexWave < infomap_easy.inforWave.Count)
        {
            infowave_easy = JsonUtility.FromJson<InfoWaveEasy>(infomap_easy.inforWave[indexWave]);

            infochapter_easy.listWave.Add(infowave_easy);

            indexWave += 1;
        }

        int indexTurn = 0;
        // listTurn is cleared first, so a reload replaces the turns.
        infochapter_easy.listTurn.Clear();
        // Turn entries are already objects after this first parse, so they are added as they come,
        // in file order.
        InfoMapTurnEasy map = JsonUtility.FromJson<InfoMapTurnEasy>(dataTurn);
        while (indexTurn < map.inforTurn.Count)
        {
            infochapter_easy.listTurn.Add(map.inforTurn[indexTurn]);
            indexTurn += 1;
        }
        // SetChapter receives the filled chapter through a fresh DataTableManager keyed by
        // DataManager.WAVE.
        new DataTableManager(DataManager.WAVE).GetData<DataWave>().SetChapter(infochapter_easy);
    }

    /// <summary>
    /// Same steps as the easy loader, but against the normal assets, DataManager.LEVEL_NORMAL and
    /// WAVE_NORMAL, and without the count logs.
    /// </summary>
    public void LoadDataMission_Normal()
    {
        string dataLevel = "";
        string dataWave = "";
        string dataTurn = "";

        if (PlayerPrefs.GetInt(DataController.PLAYERLOADDATA) == 0) // lần đầu
        {
            dataLevel = txtLevel_normal.text;
            dataWave = txtWave_normal.text;
            dataTurn = txtTurn_normal.text;
        }
        else
        {
            if (Gamecontroller.instance != null && Gamecontroller.instance._CheckChapter == CheckChapter.chapter2)
            {
                dataLevel = txtLevel_normal2_CT2.text;
                dataWave = txtWave_normal2_CT2.text;
                dataTurn = txtTurn_normal2_CT2.text;
                dataLevel = dataLevel.Replace("id_align", "id_align_CT2");
            }
            else
            {
                dataLevel = txtLevel_normal2.text;
                dataWave = txtWave_normal2.text;
                dataTurn = txtTurn_normal2.text;
            }
        }

        // As in the easy path, isOpening is reset only when the table is built here.
        if (_dataTable == null)
        {
            DataTableManager dt = new DataTableManager(DataManager.LEVEL_NORMAL);
            dt.LoadData<DataLevel_Normal>();
            infochapter_normal._datalevel = dt.GetData<DataLevel_Normal>().inforLevel;
            for (int i = 0; i < infochapter_normal._datalevel.Count; i++)
            {
                if (infochapter_normal._datalevel[i] != null)
                {
                    infochapter_normal._datalevel[i].isOpening = false;
                }
            }
        }
        else
        {
            infochapter_normal._datalevel = _dataTable.GetData<DataLevel_Normal>().inforLevel;
        }
        // Clearing listWave before the loop means a repeated call replaces the waves instead of
        // appending to them.
        infomap_normal = JsonUtility.FromJson<InfoMapNormal>(dataWave);
        infochapter_normal.listWave.Clear();
        indexWave = 0;
        while (indexWave < infomap_normal.inforWave.Count)
        {
            infowave_normal = JsonUtility.FromJson<InfoWaveNormal>(infomap_normal.inforWave[indexWave]);

            infochapter_normal.listWave.Add(infowave_normal);

            indexWave += 1;
        }

        int indexTurn = 0;
        // listTurn is cleared first, so a reload replaces the turns.
        infochapter_normal.listTurn.Clear();
        // An empty inforTurn leaves listTurn empty.
        InfoMapTurnNormal map = JsonUtility.FromJson<InfoMapTurnNormal>(dataTurn);
        while (indexTurn < map.inforTurn.Count)
        {
            infochapter_normal.listTurn.Add(map.inforTurn[indexTurn]);
            indexTurn += 1;
        }
        // The normal chapter goes to DataWave_Normal, not DataWave.
        new DataTableManager(DataManager.WAVE_NORMAL).GetData<DataWave_Normal>().SetChapter(infochapter_normal);
    }

    /// <summary>
    /// Hard counterpart of the two loaders above, using LEVEL_HARD and WAVE_HARD.
    /// </summary>
    public void LoadDataMission_Hard()
    {
        string dataLevel = "";
        string dataWave = "";
        string dataTurn = "";

        if (PlayerPrefs.GetInt(DataController.PLAYERLOADDATA) == 0) // lần đầu
        {
            dataLevel = txtLevel_hard.text;
            dataWave = txtWave_hard.text;
            dataTurn = txtTurn_hard.text;
        }
        else
        {
            if (Gamecontroller.instance != null && Gamecontroller.instance._CheckChapter == CheckChapter.chapter2)
            {
                dataLevel = txtLevel_hard2_CT2.text;
                dataWave = txtWave_hard2_CT2.text;
                dataTurn = txtTurn_hard2_CT2.text;
                dataLevel = dataLevel.Replace("id_align", "id_align_CT2");
            }
            else
            {
                dataLevel = txtLevel_hard2.text;
                dataWave = txtWave_hard2.text;
                dataTurn = txtTurn_hard2.text;
            }
        }

        if (_dataTable == null)
        {
            DataTableManager dt = new DataTableManager(DataManager.LEVEL_HARD);
            dt.LoadData<DataLevel_Hard>();
            infochapter_hard._datalevel = dt.GetData<DataLevel_Hard>().inforLevel;
            for (int i = 0; i < infochapter_hard._datalevel.Count; i++)
            {
                if (infochapter_hard._datalevel[i] != null)
                {
                    infochapter_hard._datalevel[i].isOpening = false;
                }
            }
        }
        else
        {
            infochapter_hard._datalevel = _dataTable.GetData<DataLevel_Hard>().inforLevel;
        }
        infomap_hard = JsonUtility.FromJson<InfoMapHard>(dataWave);
        infochapter_hard.listWave.Clear();
        indexWave = 0;
        while (indexWave < infomap_hard.inforWave.Count)
        {
            infowave_hard = JsonUtility.FromJson<InfoWaveHard>(infomap_hard.inforWave[indexWave]);

            infochapter_hard.listWave.Add(infowave_hard);

            indexWave += 1;
        }

        int indexTurn = 0;
        // listTurn is cleared first, so a reload replaces the turns.
        infochapter_hard.listTurn.Clear();
        InfoMapTurnHard map = JsonUtility.FromJson<InfoMapTurnHard>(dataTurn);
        while (indexTurn < map.inforTurn.Count)
        {
            infochapter_hard.listTurn.Add(map.inforTurn[indexTurn]);
            indexTurn += 1;
        }
        // This is the last step, so the hard chapter reaches DataWave_Hard only if every parse
        // above succeeded.
        new DataTableManager(DataManager.WAVE_HARD).GetData<DataWave_Hard>().SetChapter(infochapter_hard);
    }

    /// <summary>
    /// All eight texts are read before dataEnemy is cleared. An unassigned asset therefore fails
    /// here and leaves the previous roster in place.
    /// </summary>
    public void LoadDataEnemy()
    {
        string dataEnemy1 = txtEnemy1.text;
        string dataEnemy2 = txtEnemy2.text;
        string dataEnemy3 = txtEnemy3.text;
        string dataEnemy4 = txtEnemy4.text;
        string dataEnemy5 = txtEnemy5.text;
        string dataEnemy6 = txtEnemy6.text;
        string dataEnemy7 = txtEnemy7.text;
        string dataEnemy8 = txtEnemy8.text;
        // Clearing first makes a second call rebuild the roster instead of doubling it.
        EnemyController.dataEnemy.Clear();

        int index = 0;
        // Entries are appended file by file. If file 1 holds 5 entries and file 2 holds 3, file
        // 2's first entry lands at index 5, and the list holds 8 entries before file 3 is read.
        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy1);
        while (index < typeEne.infoEnemy.Count)
        {
            // Each infoEnemy element is itself a JSON string, decoded into a new InfoEnemy.
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy2);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy3);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy4);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy5);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy6);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy7);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        // This is the eighth and last file, and the scene check below runs only after all eight
        // are in.
        typeEne = JsonUtility.FromJson<TypeEnemy>(dataEnemy8);
        index = 0;
        while (index < typeEne.infoEnemy.Count)
        {
            enemy = JsonUtility.FromJson<InfoEnemy>(typeEne.infoEnemy[index]);

            EnemyController.dataEnemy.Add(enemy);

            index += 1;
        }

        Debug.Log("done: " + SceneManager.GetActiveScene().name);
        // The switch to Main happens only from the Loading scene; run anywhere else, the loader
        // just refreshes the list. LoadScene takes effect on the next frame, so other loaders
        // called later in the same frame still complete.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            // Main is loaded in single mode, which replaces the Loading scene.
            SceneManager.LoadScene("Main");
        }
    }

    /// <summary>
    /// Same pattern as LoadDataEnemy, but for MinibossController.dataMiniBoss, with all eight
    /// miniboss texts read before the clear.
    /// </summary>
    public void LoadDataMiniboss()
    {
        string dataMiniboss1 = txtMiniboss1.text;
        string dataMiniboss2 = txtMiniboss2.text;
        string dataMiniboss3 = txtMiniboss3.text;
        string dataMiniboss4 = txtMiniboss4.text;
        string dataMiniboss5 = txtMiniboss5.text;
        string dataMiniboss6 = txtMiniboss6.text;
        string dataMiniboss7 = txtMiniboss7.text;
        string dataMiniboss8 = txtMiniboss8.text;
        MinibossController.dataMiniBoss.Clear();
        int index = 0;
        // infoMinibosses is a list of JSON strings. Each string is parsed into its own
        // InfoMiniboss and appended, starting with file 1.
        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss1);
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss2);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss3);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss4);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss5);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss6);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss7);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        _typeMiniboss = JsonUtility.FromJson<Miniboss_Data.TypeMiniboss>(dataMiniboss8);
        index = 0;
        while (index < _typeMiniboss.infoMinibosses.Count)
        {
            this._infoMiniboss = JsonUtility.FromJson<Miniboss_Data.InfoMiniboss>(_typeMiniboss.infoMinibosses[index]);
            MinibossController.dataMiniBoss.Add(_infoMiniboss);
            index += 1;
        }

        Debug.Log("done: " + SceneManager.GetActiveScene().name);
        // Each of the three roster loaders ends with this check, so the first one to finish in the
        // Loading scene starts the switch to Main.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            SceneManager.LoadScene("Main");
        }
    }

    /// <summary>
    /// Boss roster built from two files. Both texts are read before BossController.dataBoss is
    /// cleared.
    /// </summary>
    public void LoadDataBoss()
    {
        string dataBoss1 = txtBoss1.text;
        string dataBoss2 = txtBoss2.text;
        BossController.dataBoss.Clear();
        int index = 0;
        _typeBoss = JsonUtility.FromJson<Boss_Data.TypeBoss>(dataBoss1);
        while (index < _typeBoss.infoBoss.Count)
        {
            _infoBoss = JsonUtility.FromJson<Boss_Data.InfoBoss>(_typeBoss.infoBoss[index]);
            BossController.dataBoss.Add(_infoBoss);
            index += 1;
        }

        // The second file's bosses follow the first file's. With 2 bosses in file 1, file 2's
        // first boss is at index 2.
        _typeBoss = JsonUtility.FromJson<Boss_Data.TypeBoss>(dataBoss2);
        index = 0;
        while (index < _typeBoss.infoBoss.Count)
        {
            _infoBoss = JsonUtility.FromJson<Boss_Data.InfoBoss>(_typeBoss.infoBoss[index]);
            BossController.dataBoss.Add(_infoBoss);
            index += 1;
        }

        Debug.Log("done: " + SceneManager.GetActiveScene().name);
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            SceneManager.LoadScene("Main");
        }
    }

    /// <summary>
    /// Does nothing without an assigned table; otherwise it hands off to SaveToScriptableObject and
    /// logs.
    /// </summary>
    public void SaveDataToScriptObjectTable()
    {
        if (_dataTable != null)
        {
            _dataTable.SaveToScriptableObject();
            Debug.Log("done savedata");
        }
    }
}
