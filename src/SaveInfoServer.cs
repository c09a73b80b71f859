using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SaveInfoServer
{
	/// <summary>
	/// The user has watched ads.
	/// </summary>
	public void SetTypeAds()
	{
		typeUserClient = "ads";
	}

	/// <summary>
	/// The user has bought in the store.
	/// </summary>
	public void SetTypeInapp()
	{
		typeUserClient = "inapp";
	}

	/// <summary>
	/// The user's id on the profile server (0 until a fetch gives it).
	/// </summary>
	public int id;

	public string facebookId;

	public string googleId;

	public string appstoreId;

	public string deviceid;

	public string adsid;

	public string NameuserClient;

	/// <summary>
	/// Currency is stored as a double, so whole amounts stay exact only up to 2^53.
	/// </summary>
	public double coinClient;

	public double diamondClient;

	public int userlevelClient;

	public string levelmapClient;

	public int countvideoClient;

	public double moneyinappClient;

	public int internumberClient;

	public string typeUserClient;

	public int sessionnumberClient;

	public string first_loginClient;

	public string last_loginClient;

	public string jsondataClient;

	public string saveOnlyId;

	/// <summary>
	/// Private and not serialized with the rest of this profile data.
	/// </summary>
	private DataController _dataController;
}

/// <summary>
/// Base class for panels. Subclasses override SetUpBegin for their own setup; the base version does
/// nothing.
/// </summary>
public class PropertiesForPanel : MonoBehaviour
{
	public virtual void SetUpBegin()
	{
	}

	/// <summary>
	/// These references are kept out of the inspector and are not assigned in this class.
	/// Subclasses should not rely on them before they are set.
	/// </summary>
	[HideInInspector]
	public DataController _dataController;

	[HideInInspector]
	public MenuController _menuController;

	[HideInInspector]
	public SoundController _soundController;

	/// <summary>
	/// The panel shows while it is open: setting this shows or hides it.
	/// </summary>
	public bool isOpenMe
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// The screen this panel is shown on, which UIController.Loading leaves.
	/// </summary>
	[HideInInspector]
	public PropertiesForPanel currentScreen;

	public GameObject selectObject;
}

public class PropertiesForPopUp : MonoBehaviour
{
	/// <summary>
	/// Puts the popup at its place (pos) in full size.
	/// </summary>
	public void SetRect()
	{
		rect.localPosition = pos;
		rect.localScale = Vector3.one;
	}

	/// <summary>
	/// Counts timeCount down while it runs and closes the popup when it runs out.
	/// </summary>
	public virtual void OnUpdate()
	{
		if (timeCount > 0f)
		{
			timeCount -= Time.unscaledDeltaTime;
			if (timeCount <= 0f)
			{
				CloseMe();
			}
		}
	}

	/// <summary>
	/// Puts the popup at its place (pos) at 80% size, as a small notice.
	/// </summary>
	public void SetRectSmall()
	{
		rect.localPosition = pos;
		rect.localScale = Vector3.one * 0.8f;
	}

	/// <summary>
	/// The base OpenMe overloads do nothing. Callers pick an overload by its arguments, so a
	/// subclass must override the exact signature its callers use.
	/// </summary>
	public virtual void OpenMe(Sprite bouder, Sprite icon, string nameText, Color colorText, string _propertiesText)
	{
	}

	public virtual void OpenMe(Sprite bouder, Sprite icon)
	{
	}

	public virtual void OpenMe(Sprite bouder, Sprite icon, float _posX, float _posY, string name, string des, string des1, Color color)
	{
	}

	public virtual void OpenMe(int type, int indexInData, int color)
	{
	}

	public virtual void OpenMe(int number, bool sellMore)
	{
	}

	public virtual void OpenMe()
	{
	}

	public virtual void OpenMe(int currentHero)
	{
	}

	public virtual void OpenMe(int index, int indexData, int count, int[] lstTemp)
	{
	}

	public virtual void OpenMe(string text)
	{
	}

	public virtual void CloseMe()
	{
	}

	public RectTransform rect;

	public Image icon;

	public Image bouder;

	/// <summary>
	/// HideInInspector only hides the field in the editor. Unity still serializes it because it is
	/// public.
	/// </summary>
	[HideInInspector]
	public float timeCount;

	private Vector3 pos;

	/// <summary>
	/// The popup shows while it is open: setting this shows or hides it.
	/// </summary>
	public bool isOpenMe
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}

	public GameObject background;
}

public class ResultCompareItem : MonoBehaviour
{
	/// <summary>
	/// Compares value1 (the item looked at) with value2 (the one worn): result is the signed
	/// difference ("+5", "-3", empty when equal) and color its rich-text colour, green for better,
	/// red for worse.
	/// </summary>
	public void CompareResultItem(int value1, int value2)
	{
		int diff = value1 - value2;
		result = diff == 0 ? string.Empty : ((diff > 0) ? "+" : string.Empty) + diff;
		color = diff > 0 ? "green" : ((diff < 0) ? "red" : "white");
	}

	[HideInInspector]
	public string color;

	[HideInInspector]
	public string result;
}

public class PropertiesForBouderDisplayRuneSupport : UIBouder
{
	public virtual void ActiveMyRuneSupport()
	{
	}

	public virtual void DisableMyRuneSupport()
	{
	}

	public virtual void BtnClickMe()
	{
	}

	public virtual void ActiveReady()
	{
	}

	public virtual void DisableReady()
	{
	}

	public PropertiesForBouderDisplayRuneSupport()
	{
	}

	public HeroAndSkillPanel heroAndSkillPanel;

	public SaveRuneSupport myRuneSupport;
}

public class PropertiesForBouderDisplayItem : UIBouder
{
	public virtual void ActiveMyItem()
	{
	}

	public virtual void DisableMyItem()
	{
	}

	public virtual void BtnClickMe()
	{
	}

	public PropertiesForBouderDisplayItem()
	{
	}

	public InventoryPanel myInventoryPanel;

	public GameObject lockAndUnlock;

	public GameObject maxObj;

	public SaveItem myItem;

	public Text numberText;

	public GameObject bouderNumber;

	public GameObject newObj;

	public GameObject[] bouderParentRune;

	/// <summary>
	/// Shows myItem on the tile: its icon, its level, its lock, new and max-level marks and one mark
	/// per attached rune; an empty slot (no item or DataParam.NAMEEMPTYSLOT) shows none of them.
	/// </summary>
	public void DisplayItem()
	{
		bool show = myItem != null && myItem.Name != DataParam.NAMEEMPTYSLOT;
		icon.enabled = show;
		icon.sprite = show ? DataController.instance.GetSpriteItem(myItem.typeItem, myItem.IndexInData) : null;
		bouderNumber.SetActive(show);
		numberText.text = show ? "+" + myItem.Level : string.Empty;
		lockAndUnlock.SetActive(show && myItem.lockInInventory);
		newObj.SetActive(show && myItem.newItem);
		maxObj.SetActive(show && myItem.Level >= myItem.MaxLevel());
		for (int i = 0; i < bouderParentRune.Length; i++)
		{
			bouderParentRune[i].SetActive(show && i < myItem.Slot_rune.Count);
		}
	}
}

/// <summary>
/// Unlike SaveItem, this class has no [Serializable] attribute. When it is nested in a Unity
/// object, Unity's serializer and JsonUtility skip its fields.
/// </summary>
public class SaveHero
{
	/// <summary>
	/// Levels the hero up while its exp reaches HeroData.Exp[level - 1] (the exp to the next level),
	/// then recomputes every stat: the level's row, the evolve row of countStar, the equipped items
	/// and the runes set in them, their unlocked properties and the set bonuses reached (kept in
	/// propertiesSetUnlock).
	/// </summary>
	public void LevelUp(int currentHero)
	{
		DataController data = DataController.instance;
		HeroData.DataHeroReadJson hero = data.heroData.dataHero[currentHero];
		while (currentLevel < hero.Exp.Length && currentExp >= hero.Exp[currentLevel - 1])
		{
			currentExp -= hero.Exp[currentLevel - 1];
			currentLevel++;
		}
		damageHero = hero.Damage[currentLevel - 1];
		hpHero = hero.Hp[currentLevel - 1];
		defHero = hero.Def[currentLevel - 1];
		combatPowerHero = hero.Combat_power[currentLevel - 1];
		critRateHero = hero.Crit_rate;
		critDamageHero = hero.Crit_damage;
		moveSpeedHero = hero.Move_speed;
		attackSpeedHero = hero.Atk_speed;
		lifeStealHero = skillDamageHero = pieceArmorEnemy = decreaDamageEnemy = goldIncreaBattle = expIncreaBattle = 0;
		attackSpeedIncreaAfter4s = createBarrier = decreaCritDamageFromEnemy = coolDownSkill = blockDamage = chanceBlessEnemy = resistance = 0;
		if (countStar > 0)
		{
			EvolveData.EvolveDataReadJson evolve = data.evolveData.evolveData[countStar - 1];
			damageHero += evolve.Damage;
			defHero += evolve.Defense;
			hpHero += evolve.Hp;
			critRateHero += evolve.Critical_rate;
			critDamageHero += evolve.Critical_damage;
		}
		double[] percent = new double[5];
		foreach (SaveItem item in equipItems.Concat(equipItems.SelectMany(equip => equip.Slot_rune)))
		{
			damageHero += item.Damage;
			hpHero += item.Hp;
			defHero += item.Def;
			critDamageHero += item.Critical_damage;
			critRateHero += item.Critical_rate;
			combatPowerHero += item.powerItem;
			foreach (PropertiesItem properties in item.properties.Where(p => p.Unlock))
			{
				AddProperties(properties, percent);
			}
		}
		propertiesSetUnlock = new List<PropertiesItem>();
		foreach (IGrouping<int, SaveItem> set in equipItems.GroupBy(item => item.Set))
		{
			foreach (PropertiesItem properties in set.First().propertiesSet.Where(p => set.Count() >= p.levelUnlock))
			{
				propertiesSetUnlock.Add(properties);
				AddProperties(properties, percent);
			}
		}
		damageHero *= 1 + percent[0] / 100;
		hpHero *= 1 + percent[1] / 100;
		defHero *= 1 + percent[2] / 100;
		moveSpeedHero *= 1 + percent[3] / 100;
		attackSpeedHero *= 1 + percent[4] / 100;
	}

	/// <summary>
	/// Adds one property's value (named by a DataParam description) to its stat; the percent
	/// bonuses of damage, HP, defense, move and attack speed are summed into percent.
	/// </summary>
	private void AddProperties(PropertiesItem properties, double[] percent)
	{
		double value = properties.valueProperties[0];
		switch (properties.nameProperties)
		{
			case DataParam.INCREASE_XX_DAMAGE: damageHero += value; break;
			case DataParam.INCREASE_XX_DEFENSIVE: defHero += value; break;
			case DataParam.INCREASE_XX_HP: hpHero += value; break;
			case DataParam.INCREASE_XXPERCENT_CRITICAL_DAMAGE: critDamageHero += value; break;
			case DataParam.INCREASE_XXPERCENT_CRITICAL_RATE: critRateHero += value; break;
			case DataParam.INCREASE_XXPERCENT_DAMAGE: percent[0] += value; break;
			case DataParam.INCREASE_XXPERCENT_HP: percent[1] += value; break;
			case DataParam.INCREASE_XXPERCENT_DEFENSIVE: percent[2] += value; break;
			case DataParam.INCREASE_XXPERCENT_MOVEMENT_SPEED: percent[3] += value; break;
			case DataParam.INCREASE_XXPERCENT_ATTACK_SPEED: percent[4] += value; break;
			case DataParam.LIFE_STEAL_XXPERCENT_DAMAGE_DEAL: lifeStealHero += value; break;
			case DataParam.INCREASE_XXPERCENT_SKILL_DAMAGE: skillDamageHero += value; break;
			case DataParam.XXPERCENT_CHANCE_PIECE_ARMOR: pieceArmorEnemy += value; break;
			case DataParam.DECREASE_XXPERCENT_DAMAGE_DEAL_FROM_ENEMIES: decreaDamageEnemy += value; break;
			case DataParam.INCREASE_XXPERCENT_GOLD_FROM_BATTLE: goldIncreaBattle += value; break;
			case DataParam.INCREASE_XXPERCENT_EXP_FROM_BATTLE: expIncreaBattle += value; break;
			case DataParam.WHEN_CRITICAL_HIT_INCREASE_ATTACK_SPEED_XXPERCENT_FOR_4_SEC: attackSpeedIncreaAfter4s += value; break;
			case DataParam.WHEN_ATTACKED_XXPERCENT_CHANCE_TO_CREATE_A_BARRIER_EQUAL_10PERCENT_TOTAL_HP: createBarrier += value; break;
			case DataParam.DECREASE_XXPERCENT_CRITICAL_DAMAGE_FROM_ENEMY: decreaCritDamageFromEnemy += value; break;
			case DataParam.SKILL_COUNT_DOWN_REDUCTION_XXPERCENT: coolDownSkill += value; break;
			case DataParam.XXPERCENT_CHANCE_TO_BLOCK_30PERCENT_DAMAGE: blockDamage += value; break;
			case DataParam.INCREASE_XXPERCENT_EFFECT_RESISTANCE: resistance += value; break;
			case DataParam.WHEN_ATTACK_XXPERCENT_CHANCE_BLESS_TO_ENEMY: chanceBlessEnemy += value; break;
		}
	}

	public string Name;

	public int currentLevel;

	public bool Unlock;

	public int countStar;

	public int costumeSelect;

	public List<bool> costumeUnlock;

	public double currentExp;

	public double damageHero;

	public double hpHero;

	public double defHero;

	public double critDamageHero;

	public double critRateHero;

	public double moveSpeedHero;

	public double attackSpeedHero;

	public double lifeStealHero;

	public double skillDamageHero;

	public double pieceArmorEnemy;

	public double decreaDamageEnemy;

	public double goldIncreaBattle;

	public double expIncreaBattle;

	public double attackSpeedIncreaAfter4s;

	public double createBarrier;

	public double decreaCritDamageFromEnemy;

	public double coolDownSkill;

	public double blockDamage;

	public double chanceBlessEnemy;

	public double resistance;

	public double combatPowerHero;

	public List<SaveItem> equipItems;

	public List<PropertiesItem> propertiesSetUnlock;
}

/// <summary>
/// Marked Serializable so Unity can store it by its public fields. The private _dataController is
/// left out. Slot_rune nests SaveItem inside SaveItem, and Unity's serializer limits how deep such
/// nesting can go.
/// </summary>
[Serializable]
public class SaveItem
{
	public SaveItem()
	{
	}

	/// <summary>
	/// A new level 1 item from its ItemData row. Property n takes one entry of Properties_n (with
	/// its Value_properties_n) and unlocks at Level_unlock[n]; set bonus j needs j + 2 items of the
	/// set on one hero.
	/// </summary>
	public SaveItem(ItemData.DataItemReadJson data)
	{
		GUID = Guid.NewGuid().ToString();
		Name = data.Name;
		typeItem = data.typeItem;
		colorItem = (COLORITEM)data.Color;
		IndexInData = data.indexInData;
		Set = data.Set;
		Class = data.Class;
		Enhance = data.Enhance;
		Level = 1;
		newItem = true;
		Slot_rune = new List<SaveItem>();
		properties = new List<PropertiesItem>();
		string[][] names = { data.Properties_1, data.Properties_2, data.Properties_3, data.Properties_4 };
		double[][] values = { data.Value_properties_1, data.Value_properties_2, data.Value_properties_3, data.Value_properties_4 };
		for (int i = 0; i < names.Length; i++)
		{
			if (names[i] != null && names[i].Length > 0)
			{
				int index = UnityEngine.Random.Range(0, names[i].Length);
				properties.Add(new PropertiesItem { nameProperties = names[i][index], levelUnlock = data.Level_unlock[i], valueProperties = new List<double> { values[i][index] } });
			}
		}
		propertiesSet = (data.Set_properties ?? new string[0]).Select((name, j) => new PropertiesItem
		{
			nameProperties = name, levelUnlock = j + 2, valueProperties = new List<double> { data.Value_set[j] }
		}).ToList();
		UpgradeItem();
	}

	public void CalculatePower()
	{
		powerItem = Damage + Hp + Def + Critical_damage + Critical_rate;
	}

	public void CheckUnlockProperties()
	{
		foreach (PropertiesItem item in properties)
		{
			item.Unlock = Level >= item.levelUnlock;
		}
	}

	/// <summary>
	/// Levels up while currentExp reaches Exp (the exp to the next level, ItemData.Exp[Level - 1]),
	/// up to the last level of the row, then takes the level's stats, sell price and feed exp.
	/// </summary>
	public void UpgradeItem()
	{
		ItemData.DataItemReadJson data = DataController.instance.GetItemData(typeItem, IndexInData);
		int maxLevel = data.Damage == null ? 1 : data.Damage.Length;
		while (Level < maxLevel && currentExp >= ValueAtLevel(data.Exp))
		{
			currentExp -= ValueAtLevel(data.Exp);
			Level++;
		}
		Exp = ValueAtLevel(data.Exp);
		Exp_feed = ValueAtLevel(data.Exp_feed);
		Sell = ValueAtLevel(data.Sell);
		Damage = ValueAtLevel(data.Damage);
		Hp = ValueAtLevel(data.Hp);
		Def = ValueAtLevel(data.Def);
		Critical_damage = ValueAtLevel(data.Critical_damage);
		Critical_rate = ValueAtLevel(data.Critical_rate);
		CheckUnlockProperties();
		CalculatePower();
	}

	/// <summary>
	/// Stones, keys and runes leave some ItemData arrays empty: they count as 0.
	/// </summary>
	private int ValueAtLevel(int[] values)
	{
		return values == null || values.Length == 0 ? 0 : values[Math.Min(Level, values.Length) - 1];
	}

	/// <summary>
	/// Equips this item on the hero, taking off the item of the same type it wore, and recomputes
	/// the hero's stats.
	/// </summary>
	public void SelectItem(int _indexHero)
	{
		SaveHero hero = DataController.instance.saveHero[_indexHero];
		SaveItem old = hero.equipItems.Find(item => item.typeItem == typeItem);
		if (old != null)
		{
			old.UnSelectItem(_indexHero);
		}
		selected = true;
		newItem = false;
		hero.equipItems.Add(this);
		hero.LevelUp(_indexHero);
	}

	public void UnSelectItem(int _indexHero)
	{
		SaveHero hero = DataController.instance.saveHero[_indexHero];
		selected = false;
		hero.equipItems.Remove(this);
		hero.LevelUp(_indexHero);
	}

	/// <summary>
	/// Kept across saves, so a hero's equipped items are found again in the item lists on load.
	/// </summary>
	public string GUID;

	public string Name;

	public TYPEITEM typeItem;

	public COLORITEM colorItem;

	public int IndexInData;

	public int Level;

	public int Set;

	public int Class;

	public int Damage;

	public int Hp;

	public int Def;

	public int Critical_damage;

	public int Critical_rate;

	public int Exp;

	public int currentExp;

	public int Exp_feed;

	public bool lockInInventory;

	public bool selected;

	public bool attachRune;

	public bool newItem;

	public double powerItem;

	public int Sell;

	public int Enhance;

	public List<SaveItem> Slot_rune;

	public List<PropertiesItem> properties;

	public List<PropertiesItem> propertiesSet;

	private DataController _dataController;

	/// <summary>
	/// The last level of the item's ItemData row, as UpgradeItem counts it.
	/// </summary>
	public int MaxLevel()
	{
		ItemData.DataItemReadJson data = DataController.instance.GetItemData(typeItem, IndexInData);
		return data.Damage == null ? 1 : data.Damage.Length;
	}
}
