using System.Collections.Generic;
using AssetKits.ParticleImage;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the slots for items picked to be used up in the upgrade, separate from the full candidate
/// grid on EnhancePanel.
/// </summary>
public class EnhancePreparePanel : MonoBehaviour
{
	public void ClearBouderPrepare()
	{
	}

	public void DisplayBouderPrepare()
	{
	}

	public void LoadBouderEnhanceList()
	{
	}

	public InventoryPanel myInventoryPanel;

	public List<BouderPrepareEnhanceInventory> bouderPrepareEnhanceInventorys;

	public GridLayoutGroup grid;
}
