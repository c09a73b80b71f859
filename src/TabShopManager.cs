using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// One shop tab. The index field tells tabs apart, and myShop links back to the owning ShopPanel.
/// </summary>
public class TabShopManager : MonoBehaviour
{
	public void OpenMe()
	{
	}

	public void CloseMe()
	{
	}

	public void Load()
	{
	}

	public int index;

	public ShopPanel myShop;

	public List<BouderPackShop> bouderPackShops;

	public GameObject grid;
}
