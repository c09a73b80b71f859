/*
 * Keeps the tiles that show the items picked for enhancing in step with the enhance panel.
 * LoadBouderEnhanceList gives every tile the inventory panel. DisplayBouderPrepare reads the
 * enhance panel's prepare list through that same panel, so it needs myInventoryPanel set first.
 */
using System.Collections.Generic;
using AssetKits.ParticleImage;
using UnityEngine;
using UnityEngine.UI;

public class EnhancePreparePanel : MonoBehaviour
{
	public void ClearBouderPrepare()
	{
		foreach (BouderPrepareEnhanceInventory bouderPrepareEnhanceInventory in bouderPrepareEnhanceInventorys)
		{
			bouderPrepareEnhanceInventory.DisableMyItem();
		}
	}

	/// <summary>
	/// Tile i shows the item picked in place i of EnhancePanel.enhancePrepareList.
	/// </summary>
	public void DisplayBouderPrepare()
	{
		// Clearing every tile first keeps a tile from showing an earlier pick when the list is
		// shorter than the row of tiles.
		ClearBouderPrepare();
		List<SaveItem> enhancePrepareList = myInventoryPanel.enhancePanel.enhancePrepareList;
		// The loop stops at the shorter of the two lists. With 5 tiles and 3 places, tiles 3 and 4
		// stay cleared; with 3 tiles and 5 places, places 3 and 4 are not shown.
		for (int i = 0; i < bouderPrepareEnhanceInventorys.Count && i < enhancePrepareList.Count; i++)
		{
			bouderPrepareEnhanceInventorys[i].myItem = enhancePrepareList[i];
			bouderPrepareEnhanceInventorys[i].ActiveMyItem();
		}
	}

	public void LoadBouderEnhanceList()
	{
		foreach (BouderPrepareEnhanceInventory bouderPrepareEnhanceInventory in bouderPrepareEnhanceInventorys)
		{
			bouderPrepareEnhanceInventory.myInventoryPanel = myInventoryPanel;
		}
	}

	public InventoryPanel myInventoryPanel;

	public List<BouderPrepareEnhanceInventory> bouderPrepareEnhanceInventorys;

	public GridLayoutGroup grid;
}
