using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TrackEntry = Spine.TrackEntry;

/// <summary>
/// Upgrade screen for one item: the player picks other items to use up, and the panel shows level,
/// experience, stats and gold cost.
/// </summary>
public class EnhancePanel : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnCompleteEnhanceEffect(TrackEntry trackEntry)
	{
	}

	public void SetPos(float x, float y, float posY)
	{
	}

	/// <summary>
	/// Returns the level the item would reach. The value is only 0 here, so callers get no level
	/// change.
	/// </summary>
	public int GetLevelCanUp()
	{
		return 0;
	}

	private void DisplayInfoProperties()
	{
	}

	private void DisplayInfoItem()
	{
	}

	private void GetToTalExp()
	{
	}

	private void GetTotalGold()
	{
	}

	public void ShowTextLevelUp()
	{
	}

	private void DisplayProcessBar()
	{
	}

	public void DisplayAgainAllEhanceList()
	{
	}

	public void OpenMe()
	{
	}

	public void CloseMe()
	{
	}

	private void AfterShowEffectEnhance()
	{
	}

	public void ConfirmEnhance()
	{
	}

	public void BtnEnhance()
	{
	}

	/// <summary>
	/// Returns false for every item as written, so no stone passes this check.
	/// </summary>
	private bool stoneCanRemove(SaveItem _saveItem)
	{
		return default(bool);
	}

	private void EndCalculate()
	{
	}

	public void LoadBouderEnhanceList()
	{
	}

	public SkeletonGraphic anim;

	public SkeletonGraphic animEnhance;

	public InventoryPanel myInventoryPanel;

	public List<BouderEnhanceInventory> bouderEnhanceInventorys;

	public GridLayoutGroup grid;

	public EnhancePreparePanel enhancePreparePanel;

	public GameObject panelRight;

	/// <summary>
	/// Hidden from the Inspector because the list is filled at runtime from the inventory, not set
	/// up in the scene.
	/// </summary>
	[HideInInspector]
	public List<SaveItem> allenhanceList;

	/// <summary>
	/// Holds the items chosen to be used up in the upgrade. It is kept apart from allenhanceList,
	/// which holds every candidate.
	/// </summary>
	[HideInInspector]
	public List<SaveItem> enhancePrepareList;

	public Image bouderItemImg;

	public Image iconItemImg;

	public TextNeedTranslate nameText;

	public Text levelText;

	public Text nextLevelText;

	public Text processText;

	public Text goldText;

	public Button btnEnhance;

	private int levelCanUp;

	public GameObject[] BouderInfos;

	public TextMeshProUGUI[] propertiesBaseInfoTexts;

	public GameObject[] bouderInfoPropertiesItem;

	public TextNeedTranslate[] propertiesTexts;

	public GameObject panelInfoPropertiesBonusSetItem;

	public ProgressBarPro processBarTest;

	public ScrollRect sc;

	/// <summary>
	/// totalExp and totalGold hold the summed result of the current choice, shown in processText
	/// and goldText.
	/// </summary>
	private int totalExp;

	private int totalGold;

	private int exp2;

	private int exp1;

	private int currentLevelTemp;

	private float result;

	private int oldLevelTemp;

	private int levelOldItem;

	private bool asksell;
}
