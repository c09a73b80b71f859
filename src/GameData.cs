using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The battle's save store: string values by key, kept in PlayerPrefs under "gamedata", with the
/// level to play, the heroes and the hero in use read from them.
/// </summary>
public class GameData
{
    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameData();
                instance.InitData();
            }
            return instance;
        }
    }

    private static GameData instance;

    private const string KEY = "gamedata";

    private Dictionary<string, string> values = new Dictionary<string, string>();

    public UserData User = new UserData();

    public HeroList Hero = new HeroList();

    public int indexHero;

    public int indexSeasonUsing;

    public int typeSeasonUsing;

    /// <summary>
    /// Battles played, counting the one starting now: "time_count" saved plus one.
    /// </summary>
    public int TimeCountPlay
    {
        get { return int.Parse(GetValue("time_count", "0")) + 1; }
    }

    public class UserData
    {
        /// <summary>
        /// The campaign level to play, 1-based.
        /// </summary>
        public int LevelGame = 1;
    }

    public class HeroList
    {
        public List<HeroInfo> Heroes = new List<HeroInfo>();
    }

    public class HeroInfo
    {
        /// <summary>
        /// The hero's prefab name under Resources/hero (its HeroData name).
        /// </summary>
        public string Id;
    }

    public void SetValue(string key, string value)
    {
        values[key] = value;
    }

    private string GetValue(string key, string defaultValue)
    {
        return values.TryGetValue(key, out string value) ? value : defaultValue;
    }

    /// <summary>
    /// Writes every value to PlayerPrefs.
    /// </summary>
    public void SaveData()
    {
        PlayerPrefs.SetString(KEY, JsonConvert.SerializeObject(values));
    }

    /// <summary>
    /// Puts the level to play and the hero in use back into the values (SaveData then writes them).
    /// </summary>
    public void SetLevelAndHeroValues()
    {
        SetValue("level_game", User.LevelGame.ToString());
        SetValue("index_hero", indexHero.ToString());
    }

    /// <summary>
    /// Reads the values from PlayerPrefs, then the level, the hero in use and the heroes of HeroData.
    /// </summary>
    public void InitData()
    {
        string json = PlayerPrefs.GetString(KEY, "");
        values = json == "" ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        User.LevelGame = int.Parse(GetValue("level_game", "1"));
        indexHero = int.Parse(GetValue("index_hero", "0"));
        Hero.Heroes.Clear();
        foreach (HeroData.DataHeroReadJson hero in Resources.Load<HeroData>(DataController.PATHDATA + "HeroData").dataHero)
        {
            Hero.Heroes.Add(new HeroInfo { Id = hero.Name });
        }
    }
}
