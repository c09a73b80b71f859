using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shop entry for one skin, with buttons to buy it with diamonds or real money, or to use it.
/// </summary>
public class BouderSkin : MonoBehaviour
{
	public int index;
	public Image iconSkin;
	/// <summary>
	/// Buy-by-diamond, buy-by-IAP and use buttons are separate objects, so each can be shown or
	/// hidden on its own.
	/// </summary>
	public GameObject btnBuyByDiamond, btnBuyByIAP, btnUse, effect;
	public HeroAndSkillPanel heroAndSkillPanel;
	public TextNeedTranslate[] propertiesText;
	public Text priceText;
	public Text priceIAPText;
	public TextNeedTranslate usedText;
	public TextNeedTranslate nameText;
	/// <summary>
	/// Private, so Unity does not serialize it and the inspector cannot set it.
	/// </summary>
	private ListTextCompare _listTextCompare;
	public float timedelay;

	public void WatchSkin()
	{
		
	}

	public void BtnUse()
	{
		
	}

	public void BtnBuyDiamond()
	{
		
	}

	public void BtnBuyIAP()
	{
		
	}

	public void DisplayBtn()
	{
		
	}

	public void ActiveBouderDefault()
	{
		
	}

	public void ActiveMe()
	{
		
	}

	private IEnumerator delayDisable()
	{
		yield break;
	}

	public void DisableMe()
	{
		
	}
}
