using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveInfoServer
{
	public void SetTypeAds()
	{
	}

	public void SetTypeInapp()
	{
	}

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
}

public class PropertiesForPopUp : MonoBehaviour
{
	public void SetRect()
	{
	}

	public virtual void OnUpdate()
	{
	}

	public void SetRectSmall()
	{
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
}

public class ResultCompareItem : MonoBehaviour
{
	public void CompareResultItem(int value1, int value2)
	{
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
}

/// <summary>
/// Unlike SaveItem, this class has no [Serializable] attribute. When it is nested in a Unity
/// object, Unity's serializer and JsonUtility skip its fields.
/// </summary>
public class SaveHero
{
	public void LevelUp(int currentHero)
	{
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
	public void CalculatePower()
	{
	}

	public void CheckUnlockProperties()
	{
	}

	public void UpgradeItem()
	{
	}

	public void SelectItem(int _indexHero)
	{
	}

	public void UnSelectItem(int _indexHero)
	{
	}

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
}
