using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Mkey;
using Com.LuisPedroFonseca.ProCamera2D;

public class HealthBar_Herocontrol : MonoBehaviour
{
	/// <summary>
	/// Static reference for other scripts to reach this overlay; nothing shown assigns it, so it
	/// stays null until some code sets it.
	/// </summary>
	public static HealthBar_Herocontrol instance;
	public Sprite[] lstSpriteHero_iconhealbar;
	public Sprite[] lstSpriteHero_swap;
	public Image iconHero1;
	public Image iconHero2;

	/// <summary>
	/// Public but hidden from the Inspector, so it can only be set from code, never by hand in the
	/// editor.
	/// </summary>
	[HideInInspector]
	public int current_heroselected;

	public GameObject maskCountdown;
	public Text txtCountdown;
	private float timeCountdown;

	public Gamecontroller gamecontrol;
	private ProCamera2D procam;
	public SkillManager skillhero;

	public Image hpHeroSlot1;
	public Image hpHeroSlot2;

	private bool isSwapHero;

	public Text txtTotalhpslot1;
	public Text txtTotalhpslot2;

	public List<int> heroSelected;

	public Image iconHeroSwap;
	public GameObject btnSwapHero;
	public GameObject slotHealbar2;
	private GameObject effectswap;

	private Vector2 pos_crr;


	/// <summary>
	/// Hidden from the Inspector like the selected hero; these totals are only ever changed from
	/// code.
	/// </summary>
	[HideInInspector]
	public float hpQuest;
	[HideInInspector]
	public float totalRevive;
	private float oldCrrHp;
	private float oldTotalHp;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void BtnSelectHero()
	{
	}

	public void InssEffectSwap(Transform pos)
	{
	}
	private void SpawnPlayer(Transform spawnTransform)
	{
	}

	private void SetHealthbar2()
	{
	}

	public void SetHealthBar_Hero(float currentHp, float totalHp)
	{
	}
}
