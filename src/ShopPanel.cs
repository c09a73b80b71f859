using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ShopPanel : PropertiesForPanel
{
	public override void SetUpBegin()
	{
	}

	public void OpenMe()
	{
		// Every open starts on the first tab, whichever tab was in use before.
		ChangeTab(0);
		SoundController.instance.PlaySoundBtn(36);
		isOpenMe = true;
		// Clearing the UI selection stops a button from staying highlighted.
		EventSystem.current.SetSelectedGameObject(null);
	}

	public void CloseMe()
	{
		SoundController.instance.PlaySoundBtn(37);
		isOpenMe = false;
		// The right panel is hidden on close, so it is not showing when the shop next opens.
		panelRight.SetActive(false);
		EventSystem.current.SetSelectedGameObject(null);
	}

	public void ChangeTab(int index)
	{
	}

	public void Load()
	{
	}

	[HideInInspector]
	public CompleteProject.Purchaser _purchaser;

	public TabShopManager[] tabs;

	public GameObject[] highLight;

	public GameObject[] unHilight;

	public int currentTab;

	public ScrollRect[] sc;

	public GameObject panelRight;

	private SaveItem itemChosenOfInventory;

	private int currentTabOfInventory;
}
