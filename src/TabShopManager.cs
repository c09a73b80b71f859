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
		gameObject.SetActive(true);
		Load();
	}

	public void CloseMe()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// One tile per pack of this tab's ShopData row; tiles beyond the first are copies of it under
	/// grid.
	/// </summary>
	public void Load()
	{
		dataPackShop = myShop.allItems;
		firstPack = myShop.IndexPack(index, 0);
		int count = myShop._dataController.shopData.dataShop[index].Name.Length;
		for (int i = 0; i < count || i < bouderPackShops.Count; i++)
		{
			if (i == bouderPackShops.Count)
			{
				bouderPackShops.Add(Instantiate(bouderPackShops[0], grid.transform));
			}
			bouderPackShops[i].gameObject.SetActive(i < count);
			if (i < count)
			{
				bouderPackShops[i].myTab = this;
				bouderPackShops[i].index = firstPack + i;
				bouderPackShops[i].Display();
				bouderPackShops[i].DisplayCountBuy(dataPackShop[firstPack + i].originalPackageProductID);
			}
		}
	}

	public int index;

	public ShopPanel myShop;

	public List<BouderPackShop> bouderPackShops;

	public GameObject grid;

	/// <summary>
	/// The shop's packs (ShopPanel.allItems); a tile's index is its pack's place there.
	/// </summary>
	[HideInInspector]
	public List<ItemForShopPack> dataPackShop;

	/// <summary>
	/// Index in SaveShop.infoShop of this tab's first pack.
	/// </summary>
	[HideInInspector]
	public int firstPack;
}
