using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game's data owner: one object for the whole run (it survives scene loads), reached through
/// instance.
/// </summary>
public class DataController : MonoBehaviour
{
	private void Awake()
	{
		if (DataController.instance != null && DataController.instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DataController.instance = this;
		DontDestroyOnLoad(gameObject);
		LoadTables();
		LoadAllData();
	}

	public static DataController instance;

	/// <summary>
	/// Folder under Resources holding one JSON file per table, named after the table's class.
	/// </summary>
	public const string PATHDATA = "Data/";

	/// <summary>
	/// PlayerPrefs flag: 0 until the first run has built and saved the default profile.
	/// </summary>
	public const string PLAYERLOADDATA = "PlayerLoadData";

	/// <summary>
	/// Seconds for one point of stamina to come back (counted from Player.timeOutPlayCalculateStamina).
	/// </summary>
	public const int TIMEREFILLSTAMINA = 300;

	#region Tables
	public HeroData heroData;
	public ItemData itemData;
	public ChestData chestData;
	public ShopData shopData;
	public SkillData skillData;
	public RuneSupportData runeSupportData;
	public SlotRuneSupportData slotRuneSupportData;
	public CostumeData costumeData;
	public EvolveData evolveData;
	public DailyLoginData dailyLoginData;
	public DailyQuestData dailyQuestData;
	public DailyQuestRewardData dailyQuestRewardData;
	public StarRewardData starRewardData;
	public StarRewardFromJsonData starRewardFromJsonData;
	public StarterPackData starterPackData;
	public FirstPurchaseData firstPurchaseData;
	public AfkRewardData afkRewardData;
	public PlayerData playerData;
	public ChapterData chapterData;
	public DataChapterFromJson dataChapterFromJson;
	public NameData nameData;
	public SpriteItemData spriteItemData;
	public Sprite_Container spriteContainer;

	/// <summary>
	/// The number pop shown over each stat of the hero level-up popup.
	/// </summary>
	public GameObject hp_heroDamage_number_scale_2;

	/// <summary>
	/// The levels of the first mode in play order, so level number L is lstLevel[L - 1].
	/// </summary>
	public List<ChapterData.DataLevelReadJson> lstLevel;
	#endregion

	#region Saves
	public Player player;
	public List<SaveHero> saveHero;
	public List<SaveItem> saveWeapon;
	/// <summary>
	/// Helms, armors and boots.
	/// </summary>
	public List<SaveItem> saveArmorAndHelm;
	public List<SaveItem> saveRingAndNecklace;
	public List<SaveItem> saveRune;
	public List<SaveItem> saveStoneAndKey;
	public List<SaveRuneSupport> saveRuneSupport;
	/// <summary>
	/// One entry per hero, built from slotRuneSupportData row 0.
	/// </summary>
	public List<SaveSlotRuneSupport> saveSlotRuneSupportHero;
	/// <summary>
	/// One entry per hero, built from slotRuneSupportData row 1.
	/// </summary>
	public List<SaveSlotRuneSupport> saveSlotRuneSupportSkill;
	/// <summary>
	/// One entry per hero, each holding every skill row of skillData.
	/// </summary>
	public List<SaveSkill> saveSkill;
	public SaveChapter saveChapter;
	public int countRuneSp;
	public SaveChest saveChest;
	public SaveShop saveShop;
	public SaveStarReward saveStarReward;
	public SaveDailyQuest saveDailyQuest;
	public List<SaveAchievment> saveAchievment;
	public SaveVideoReward saveVideoReward;
	public List<SaveDailyLogin> saveDailyLogin;
	public SaveInfoServer saveInfoServer;
	/// <summary>
	/// The profile server's copy of the user (ClientServerData's name for saveInfoServer).
	/// </summary>
	public SaveInfoServer globalData { get { return saveInfoServer; } }
	#endregion

	private static readonly string[] saveKeys =
	{
		DataParam.PLAYER, DataParam.SAVEHERODATA, DataParam.SAVEWEAPON, DataParam.SAVEARMORANDHELM,
		DataParam.SAVERINGANDNECKLACE, DataParam.SAVERUNE, DataParam.SAVESTONEANDKEY, DataParam.SAVERUNESUPPORT,
		DataParam.SAVESLOTRUNESUPPORTHERO, DataParam.SAVESLOTRUNESUPPORTSKILL, DataParam.SAVESKILL,
		DataParam.SAVECHAPTER, DataParam.COUNTRUNESP, DataParam.SAVECHEST, DataParam.SAVESHOP,
		DataParam.SAVESTARREWARD, DataParam.SAVEDAILYQUEST, DataParam.SAVEACHIEVMENT,
		DataParam.SAVEVIDEOREWARD, DataParam.SAVEDAILYLOGIN, DataParam.SAVEINFOSERVER
	};

	#region Load tables
	private static T LoadTable<T>() where T : ScriptableObject
	{
		return Resources.Load<T>(PATHDATA + typeof(T).Name);
	}

	/// <summary>
	/// Loads every table, then parses the raw reward and rate strings into their structured fields.
	/// A reward string is "Name_indexInData_Number" (a second reward adds "_rate"); a rate string
	/// lists the six colours' rates, white to orange, as "w_g_b_p_r_o".
	/// </summary>
	public void LoadTables()
	{
		heroData = LoadTable<HeroData>();
		itemData = LoadTable<ItemData>();
		chestData = LoadTable<ChestData>();
		shopData = LoadTable<ShopData>();
		skillData = LoadTable<SkillData>();
		runeSupportData = LoadTable<RuneSupportData>();
		slotRuneSupportData = LoadTable<SlotRuneSupportData>();
		costumeData = LoadTable<CostumeData>();
		evolveData = LoadTable<EvolveData>();
		dailyLoginData = LoadTable<DailyLoginData>();
		dailyQuestData = LoadTable<DailyQuestData>();
		dailyQuestRewardData = LoadTable<DailyQuestRewardData>();
		starRewardData = LoadTable<StarRewardData>();
		starRewardFromJsonData = LoadTable<StarRewardFromJsonData>();
		starterPackData = LoadTable<StarterPackData>();
		firstPurchaseData = LoadTable<FirstPurchaseData>();
		afkRewardData = LoadTable<AfkRewardData>();
		playerData = LoadTable<PlayerData>();
		chapterData = LoadTable<ChapterData>();
		dataChapterFromJson = LoadTable<DataChapterFromJson>();
		nameData = LoadTable<NameData>();
		spriteItemData = LoadTable<SpriteItemData>();
		spriteContainer = LoadTable<Sprite_Container>();

		foreach (ChapterData.DataModeReadJson mode in chapterData.dataMode)
		{
			foreach (ChapterData.DataMapReadJson map in mode.dataMap)
			{
				foreach (ChapterData.DataLevelReadJson level in map.dataLevel)
				{
					DataChapterFromJson.LevelInfo info = dataChapterFromJson.levelInfo.Find(l => l.Level == level.Level);
					level.Exp_user = info.Exp_user;
					level.Gold = info.Gold;
					level.Exp_hero = info.Exp_hero;
					level.Stamina = info.Stamina;
					level.Diamond = info.Diamond;
					level.Quest = info.Quest;
					level.Count_quest = info.Count_quest;
					int[] soul = ParseInts(info.Soul);
					level.soulReward = soul[0];
					level.rateTakeSoulReward = soul[1];
					level.firstReward.infoRewardCampain = new List<ChapterData.InfoRewardLevel> { ParseRewardLevel(info.First_reward) };
					level.secondReward.infoRewardCampain = info.Second_reward.Select(ParseRewardLevel).ToList();
				}
			}
		}
		lstLevel = chapterData.dataMode[0].dataMap.SelectMany(map => map.dataLevel).ToList();

		starRewardData.dataStarRewardMode = new List<StarRewardData.StarRewardMode>();
		foreach (ChapterData.DataModeReadJson mode in chapterData.dataMode)
		{
			StarRewardData.StarRewardMode starMode = new StarRewardData.StarRewardMode { starRewardMap = new List<StarRewardData.StarRewardMap>() };
			for (int i = 0; i < mode.dataMap.Count; i++)
			{
				StarRewardFromJsonData.StarRewardInfo row = starRewardFromJsonData.starRewardInfo[i];
				starMode.starRewardMap.Add(new StarRewardData.StarRewardMap
				{
					Star = row.Star,
					infoRewardStar = row.Reward.Select(reward =>
					{
						string[] s = reward.Split('_');
						return new StarRewardData.InfoRewardStar { Name = s[0], indexInData = int.Parse(s[1]), Number = int.Parse(s[2]) };
					}).ToList()
				});
			}
			starRewardData.dataStarRewardMode.Add(starMode);
		}

		foreach (DailyQuestRewardData.DataRewardDailyQuestReadJson row in dailyQuestRewardData.dataRewardDailyQuest)
		{
			string[] s = row.Reward.Split('_');
			row.rewardDailyQuest = new DailyQuestRewardData.RewardDailyQuest { Name = s[0], indexInData = int.Parse(s[1]), Number = int.Parse(s[2]) };
		}

		foreach (AfkRewardData.DataAfkRewardReadJson row in afkRewardData.dataAfkReward)
		{
			float[] item = row.rate_item_string.Split('_').Select(float.Parse).ToArray();
			float[] stone = row.rate_stone_string.Split('_').Select(float.Parse).ToArray();
			row.rateItemWhite = item[0];
			row.rateItemGreen = item[1];
			row.rateItemBlue = item[2];
			row.rateItemPurple = item[3];
			row.rateItemRed = item[4];
			row.rateItemOrange = item[5];
			row.rateStoneWhite = stone[0];
			row.rateStoneGreen = stone[1];
			row.rateStoneBlue = stone[2];
			row.rateStonePurple = stone[3];
			row.rateStoneRed = stone[4];
			row.rateStoneOrange = stone[5];
		}
	}

	private static int[] ParseInts(string raw)
	{
		return raw.Split('_').Select(int.Parse).ToArray();
	}

	private static ChapterData.InfoRewardLevel ParseRewardLevel(string raw)
	{
		string[] s = raw.Split('_');
		return new ChapterData.InfoRewardLevel
		{
			Name = s[0],
			indexInData = int.Parse(s[1]),
			Number = int.Parse(s[2]),
			rateForSecondReward = s.Length > 3 ? int.Parse(s[3]) : 0
		};
	}
	#endregion

	#region Save and load
	/// <summary>
	/// Reads every part from PlayerPrefs; a part never saved is built from the tables. The first
	/// run saves all the parts and sets PlayerLoadData to 1.
	/// </summary>
	public void LoadAllData()
	{
		bool firstRun = PlayerPrefs.GetInt(PLAYERLOADDATA) == 0;
		player = Read(DataParam.PLAYER, NewPlayer);
		RefillStamina();
		saveHero = Read(DataParam.SAVEHERODATA, () => heroData.dataHero.Select((data, i) => NewHero(i)).ToList());
		saveWeapon = Read(DataParam.SAVEWEAPON, () => new List<SaveItem>());
		saveArmorAndHelm = Read(DataParam.SAVEARMORANDHELM, () => new List<SaveItem>());
		saveRingAndNecklace = Read(DataParam.SAVERINGANDNECKLACE, () => new List<SaveItem>());
		saveRune = Read(DataParam.SAVERUNE, () => new List<SaveItem>());
		saveStoneAndKey = Read(DataParam.SAVESTONEANDKEY, () => new List<SaveItem>());
		saveRuneSupport = Read(DataParam.SAVERUNESUPPORT, () => new List<SaveRuneSupport>());
		saveSlotRuneSupportHero = Read(DataParam.SAVESLOTRUNESUPPORTHERO, () => heroData.dataHero.Select(data => NewSlotRuneSupport(0)).ToList());
		saveSlotRuneSupportSkill = Read(DataParam.SAVESLOTRUNESUPPORTSKILL, () => heroData.dataHero.Select(data => NewSlotRuneSupport(1)).ToList());
		saveSkill = Read(DataParam.SAVESKILL, () => heroData.dataHero.Select(data => NewSkill()).ToList());
		saveChapter = Read(DataParam.SAVECHAPTER, NewChapter);
		countRuneSp = Read(DataParam.COUNTRUNESP, () => 0);
		saveChest = Read(DataParam.SAVECHEST, () => new SaveChest
		{
			infoChest = chestData.dataChest.Select(data => new SaveChest.InfoChest { free = true, endTime = DateTime.Now }).ToList()
		});
		saveShop = Read(DataParam.SAVESHOP, () => new SaveShop
		{
			infoShop = shopData.dataShop.SelectMany(data => data.Name).Select(name => new SaveShop.InfoShop { isFirstTime = true }).ToList()
		});
		saveStarReward = Read(DataParam.SAVESTARREWARD, () => new SaveStarReward
		{
			starRewardMode = starRewardData.dataStarRewardMode.Select(mode => new SaveStarReward.StarRewardMode
			{
				infoStarRewardMap = mode.starRewardMap.Select(map => new SaveStarReward.StarRewardMap
				{
					infoStarReward = map.Star.Select(star => new SaveStarReward.InfoStarReward()).ToList()
				}).ToList()
			}).ToList()
		});
		saveDailyQuest = Read(DataParam.SAVEDAILYQUEST, () => new SaveDailyQuest
		{
			infoDailyQuest = dailyQuestData.dataDailyQuest.Select((data, i) => new SaveDailyQuest.InfoDailyQuest
			{
				index = i, Name = data.Name, maxProcess = data.Count[0], numberPointReward = data.Point[0]
			}).ToList(),
			infoRewardDailyQuestPoint = dailyQuestRewardData.dataRewardDailyQuest.Select(data => new SaveDailyQuest.InfoRewardDailyQuestPoint()).ToList()
		});
		saveAchievment = Read(DataParam.SAVEACHIEVMENT, () => dailyQuestData.dataDailyQuest.Select(data => new SaveAchievment()).ToList());
		saveVideoReward = Read(DataParam.SAVEVIDEOREWARD, () => new SaveVideoReward { infoVideoReward = new List<InfoVideoReward>() });
		saveDailyLogin = Read(DataParam.SAVEDAILYLOGIN, () => dailyLoginData.infoRewardDailyLogin.Select(data => new SaveDailyLogin
		{
			type = data.Type, number = data.Count, videoBonus = data.Videobonus
		}).ToList());
		saveInfoServer = Read(DataParam.SAVEINFOSERVER, () => new SaveInfoServer { NameuserClient = player.UserName });

		foreach (SaveHero hero in saveHero)
		{
			for (int i = 0; i < hero.equipItems.Count; i++)
			{
				SaveItem equip = hero.equipItems[i];
				hero.equipItems[i] = GetListItem(equip.typeItem).Find(item => item.GUID == equip.GUID);
			}
		}
		if (firstRun)
		{
			SaveAllData();
			PlayerPrefs.SetInt(PLAYERLOADDATA, 1);
		}
	}

	private static T Read<T>(string key, Func<T> build)
	{
		string json = PlayerPrefs.GetString(key, "");
		return json == "" ? build() : JsonConvert.DeserializeObject<T>(json);
	}

	/// <summary>
	/// Writes the part kept under this DataParam key (DataParam.PLAYER, DataParam.SAVEWEAPON, ...).
	/// </summary>
	public void SaveData(string key)
	{
		PlayerPrefs.SetString(key, JsonConvert.SerializeObject(GetSaveData(key)));
	}

	public void SaveAllData()
	{
		foreach (string key in saveKeys)
		{
			SaveData(key);
		}
	}

	/// <summary>
	/// The object kept under a DataParam save key.
	/// </summary>
	public object GetSaveData(string key)
	{
		switch (key)
		{
			case DataParam.PLAYER: return player;
			case DataParam.SAVEHERODATA: return saveHero;
			case DataParam.SAVEWEAPON: return saveWeapon;
			case DataParam.SAVEARMORANDHELM: return saveArmorAndHelm;
			case DataParam.SAVERINGANDNECKLACE: return saveRingAndNecklace;
			case DataParam.SAVERUNE: return saveRune;
			case DataParam.SAVESTONEANDKEY: return saveStoneAndKey;
			case DataParam.SAVERUNESUPPORT: return saveRuneSupport;
			case DataParam.SAVESLOTRUNESUPPORTHERO: return saveSlotRuneSupportHero;
			case DataParam.SAVESLOTRUNESUPPORTSKILL: return saveSlotRuneSupportSkill;
			case DataParam.SAVESKILL: return saveSkill;
			case DataParam.SAVECHAPTER: return saveChapter;
			case DataParam.COUNTRUNESP: return countRuneSp;
			case DataParam.SAVECHEST: return saveChest;
			case DataParam.SAVESHOP: return saveShop;
			case DataParam.SAVESTARREWARD: return saveStarReward;
			case DataParam.SAVEDAILYQUEST: return saveDailyQuest;
			case DataParam.SAVEACHIEVMENT: return saveAchievment;
			case DataParam.SAVEVIDEOREWARD: return saveVideoReward;
			case DataParam.SAVEDAILYLOGIN: return saveDailyLogin;
			case DataParam.SAVEINFOSERVER: return saveInfoServer;
		}
		return null;
	}
	#endregion

	#region Defaults
	private Player NewPlayer()
	{
		return new Player
		{
			itemRewardAfk = new List<ListItemRewardInfo>(),
			currentHero = new List<int> { 0 },
			stamina = playerData.infoPlayer[0].Stamina,
			totalSlotRuneInventory = 30,
			totalSlotItemInventory = 30,
			gold = 1000,
			diamond = 100,
			timeOutPlayCalculateStamina = DateTime.Now,
			currentLevel = 1,
			oldDate = DateTime.Now,
			sound = 1,
			music = 1,
			displayHpText = true,
			displayDmgText = true,
			UserName = nameData.listName[UnityEngine.Random.Range(0, nameData.listName.Count)],
			cantakeDailyLogin = true,
			nextDayDailyLogin = DateTime.Now.Date.AddDays(1),
			currentAnimChest = ""
		};
	}

	private SaveHero NewHero(int index)
	{
		SaveHero hero = new SaveHero
		{
			Name = heroData.dataHero[index].Name,
			currentLevel = 1,
			Unlock = index == 0,
			costumeUnlock = costumeData.costumeData.Select(costume => costume.Class == index && costume.Price == 0).ToList(),
			equipItems = new List<SaveItem>(),
			propertiesSetUnlock = new List<PropertiesItem>()
		};
		hero.LevelUp(index);
		return hero;
	}

	private SaveSlotRuneSupport NewSlotRuneSupport(int row)
	{
		SlotRuneSupportData.DataSlotRuneSupportReadJson data = slotRuneSupportData.dataSlotRuneSupport[row];
		return new SaveSlotRuneSupport
		{
			infoSaveSlotRune = data.Level_unlock.Select((level, i) => new SaveSlotRuneSupport.InfoSaveSlotRune
			{
				indexData = i,
				unlock = level <= 1 && data.Diamond_unlock[i] == 0,
				levelUnlock = level,
				Diamond_unlock = data.Diamond_unlock[i]
			}).ToList()
		};
	}

	private SaveSkill NewSkill()
	{
		return new SaveSkill
		{
			infoSaveSkill = skillData.dataSkill.Select((data, i) => new SaveSkill.InfoSkill
			{
				unlock = data.Level_unlock <= 1 && data.Diamond_unlock == 0,
				levelUnlock = data.Level_unlock,
				Diamond_unlock = data.Diamond_unlock,
				Level = 1,
				goldUpgrade = data.Gold_upgrade[0],
				Damage = data.Damage[0],
				cooldown = data.Count_down[0],
				indexInData = i,
				typeRune = new List<int>()
			}).ToList()
		};
	}

	private SaveChapter NewChapter()
	{
		return new SaveChapter
		{
			Name = "Chapter",
			unlockChapter = true,
			infoMode = chapterData.dataMode.Select((mode, m) => new SaveChapter.InfoMode
			{
				Name = mode.Name,
				unlockMode = m == 0,
				infoMap = mode.dataMap.Select(map => new SaveChapter.InfoMap
				{
					Name = map.Name,
					infoLevel = map.dataLevel.Select((level, l) => new SaveChapter.InfoLevel
					{
						Name = level.Name, isFirstTime = true, unlockLevel = m == 0 && level.Level == 1
					}).ToList()
				}).ToList()
			}).ToList()
		};
	}
	#endregion

	#region Currency
	public void AddGold(double value)
	{
		player.gold += value;
		SaveData(DataParam.PLAYER);
	}

	/// <summary>
	/// Takes the gold and saves, or returns false and takes nothing when there is not enough.
	/// </summary>
	public bool SpendGold(double value)
	{
		if (player.gold < value)
		{
			return false;
		}
		AddGold(-value);
		return true;
	}

	public void AddDiamond(double value)
	{
		player.diamond += value;
		SaveData(DataParam.PLAYER);
	}

	public bool SpendDiamond(double value)
	{
		if (player.diamond < value)
		{
			return false;
		}
		AddDiamond(-value);
		return true;
	}

	public void AddStamina(int value)
	{
		player.stamina += value;
		SaveData(DataParam.PLAYER);
	}

	public bool SpendStamina(int value)
	{
		RefillStamina();
		if (player.stamina < value)
		{
			return false;
		}
		AddStamina(-value);
		return true;
	}

	/// <summary>
	/// One point for each TIMEREFILLSTAMINA seconds since timeOutPlayCalculateStamina, up to
	/// MaxStamina(); the mark moves on by the points given, or to now once stamina is full.
	/// </summary>
	private void RefillStamina()
	{
		int points = (int)((DateTime.Now - player.timeOutPlayCalculateStamina).TotalSeconds / TIMEREFILLSTAMINA);
		int given = Mathf.Clamp(MaxStamina() - player.stamina, 0, points);
		player.stamina += given;
		player.timeOutPlayCalculateStamina = player.stamina >= MaxStamina() ? DateTime.Now : player.timeOutPlayCalculateStamina.AddSeconds(given * TIMEREFILLSTAMINA);
		SaveData(DataParam.PLAYER);
	}

	public void AddSoul(int value)
	{
		player.soul += value;
		SaveData(DataParam.PLAYER);
	}

	public bool SpendSoul(int value)
	{
		if (player.soul < value)
		{
			return false;
		}
		AddSoul(-value);
		return true;
	}

	/// <summary>
	/// Stamina cap at the player's level (PlayerData).
	/// </summary>
	public int MaxStamina()
	{
		return playerData.infoPlayer[player.currentLevel - 1].Stamina;
	}

	/// <summary>
	/// Adds user exp; each level reached (PlayerData.Exp is the exp from that level to the next)
	/// refills stamina up to the new cap. Returns true when the level went up.
	/// </summary>
	public bool AddExpUser(double exp)
	{
		int oldLevel = player.currentLevel;
		player.currentExp += exp;
		while (player.currentLevel < playerData.infoPlayer.Count && player.currentExp >= playerData.infoPlayer[player.currentLevel - 1].Exp)
		{
			player.currentExp -= playerData.infoPlayer[player.currentLevel - 1].Exp;
			player.currentLevel++;
			player.stamina = Mathf.Max(player.stamina, MaxStamina());
		}
		SaveData(DataParam.PLAYER);
		return player.currentLevel > oldLevel;
	}

	/// <summary>
	/// Grants one reward by its table name: "gold", "diamond", "stamina", "soul", "exp" or a TYPEITEM
	/// name (any case), which adds Number items of that type and indexInData, or "runesupport".
	/// </summary>
	public void AddReward(string name, int indexInData, int number)
	{
		switch (name.ToLower())
		{
			case "gold": AddGold(number); return;
			case "diamond": AddDiamond(number); return;
			case "stamina": AddStamina(number); return;
			case "soul": AddSoul(number); return;
			case "exp": AddExpUser(number); return;
			case "runesupport": AddRuneSupport(indexInData, number); return;
		}
		TYPEITEM type = (TYPEITEM)Enum.Parse(typeof(TYPEITEM), name, true);
		for (int i = 0; i < number; i++)
		{
			AddItem(type, indexInData);
		}
	}

	/// <summary>
	/// Adds level 1 rune supports of that RuneSupportData row, raises DataParam.newRuneSupport and saves.
	/// </summary>
	public void AddRuneSupport(int indexInData, int number)
	{
		RuneSupportData.DataRuneSupportReadJson data = runeSupportData.dataRune[indexInData];
		for (int i = 0; i < number; i++)
		{
			saveRuneSupport.Add(new SaveRuneSupport
			{
				Name = data.Name, indexInData = indexInData, Level = 1, Class = data.Class, typeRune = data.Type_rune,
				goldUpgrade = data.Gold_upgrade[0], Color = data.Color, Stats = data.Stats[0], newItem = true
			});
		}
		DataParam.newRuneSupport = true;
		SaveData(DataParam.SAVERUNESUPPORT);
	}
	#endregion

	#region Items and heroes
	/// <summary>
	/// The DataParam save key of the list holding items of this type.
	/// </summary>
	public static string GetKeyItem(TYPEITEM type)
	{
		switch (type)
		{
			case TYPEITEM.WEAPON: return DataParam.SAVEWEAPON;
			case TYPEITEM.HELM:
			case TYPEITEM.ARMOR:
			case TYPEITEM.BOOT: return DataParam.SAVEARMORANDHELM;
			case TYPEITEM.NECKLAKE:
			case TYPEITEM.RING: return DataParam.SAVERINGANDNECKLACE;
			case TYPEITEM.RUNE: return DataParam.SAVERUNE;
		}
		return DataParam.SAVESTONEANDKEY;
	}

	/// <summary>
	/// The saved list holding items of this type (shared by the types saved under one key).
	/// </summary>
	public List<SaveItem> GetListItem(TYPEITEM type)
	{
		return (List<SaveItem>)GetSaveData(GetKeyItem(type));
	}

	public ItemData.DataItemReadJson GetItemData(TYPEITEM type, int indexInData)
	{
		return itemData.dataItem.Find(data => data.typeItem == type && data.indexInData == indexInData);
	}

	/// <summary>
	/// Creates a level 1 item from ItemData, adds it to its list, raises the matching DataParam.new*
	/// flag and saves the list.
	/// </summary>
	public SaveItem AddItem(TYPEITEM type, int indexInData)
	{
		SaveItem item = new SaveItem(GetItemData(type, indexInData));
		GetListItem(type).Add(item);
		switch (type)
		{
			case TYPEITEM.WEAPON: DataParam.newItemWeapon = true; break;
			case TYPEITEM.RUNE: DataParam.newRune = true; break;
			case TYPEITEM.STONE:
			case TYPEITEM.KEY: DataParam.newStone = true; break;
			case TYPEITEM.NECKLAKE:
			case TYPEITEM.RING: DataParam.newItemRing = true; break;
			default: DataParam.newItemArmor = true; break;
		}
		SaveData(GetKeyItem(type));
		return item;
	}

	/// <summary>
	/// Takes an item out of its list (unequipping it first) and saves.
	/// </summary>
	public void RemoveItem(SaveItem item)
	{
		int hero = saveHero.FindIndex(h => h.equipItems.Contains(item));
		if (hero >= 0)
		{
			item.UnSelectItem(hero);
		}
		GetListItem(item.typeItem).Remove(item);
		SaveData(GetKeyItem(item.typeItem));
	}

	/// <summary>
	/// How many items of this type and indexInData are held (stones and keys are one item each).
	/// </summary>
	public int CountItem(TYPEITEM type, int indexInData)
	{
		return GetListItem(type).Count(item => item.typeItem == type && item.IndexInData == indexInData);
	}

	/// <summary>
	/// Removes that many such items, or returns false and removes none when there are fewer.
	/// </summary>
	public bool SpendItem(TYPEITEM type, int indexInData, int number)
	{
		if (CountItem(type, indexInData) < number)
		{
			return false;
		}
		for (int i = 0; i < number; i++)
		{
			RemoveItem(GetListItem(type).Find(item => item.typeItem == type && item.IndexInData == indexInData));
		}
		return true;
	}

	/// <summary>
	/// Adds exp to a hero, levels it up as far as HeroData allows and saves the heroes.
	/// </summary>
	public void AddExpHero(int indexHero, double exp)
	{
		saveHero[indexHero].currentExp += exp;
		saveHero[indexHero].LevelUp(indexHero);
		SaveData(DataParam.SAVEHERODATA);
	}

	/// <summary>
	/// The icon of an item from SpriteItemData, or null when the table has none for it.
	/// </summary>
	public Sprite GetSpriteItem(TYPEITEM type, int indexInData)
	{
		SpriteItemData.Info info = Array.Find(spriteItemData.info, data => data.typeItem == type);
		return info.sp != null && indexInData < info.sp.Length ? info.sp[indexInData] : null;
	}
	#endregion

	#region Campaign
	/// <summary>
	/// The campaign's first-stage booster heroes: hero N (saveHero[N - 1]) reads 5 once unlocked, 0
	/// while locked; setting above 0 unlocks it.
	/// </summary>
	public int unlockHero1 { get { return UnlockHero(0); } set { UnlockHero(0, value); } }
	public int unlockHero2 { get { return UnlockHero(1); } set { UnlockHero(1, value); } }
	public int unlockHero3 { get { return UnlockHero(2); } set { UnlockHero(2, value); } }
	public int unlockHero4 { get { return UnlockHero(3); } set { UnlockHero(3, value); } }
	public int unlockHero5 { get { return UnlockHero(4); } set { UnlockHero(4, value); } }

	private int UnlockHero(int index)
	{
		return saveHero[index].Unlock ? 5 : 0;
	}

	/// <summary>
	/// A hero unlocked joins the battle team while it has room for the two the battle swaps.
	/// </summary>
	private void UnlockHero(int index, int value)
	{
		saveHero[index].Unlock = value > 0;
		if (saveHero[index].Unlock && player.currentHero.Count < 2 && !player.currentHero.Contains(index))
		{
			player.currentHero.Add(index);
		}
	}
	#endregion
}
