/*
 * Confirmation popup shown after a fuse, displaying the frame and icon sprites it is given. OpenMe
 * hides the FusePanel's fuse controls and moves the inventory fuse button off screen. CloseMe
 * restores them, reloads the inventory and fuse lists, and empties the fuse slot. myFusePanel must
 * be set before either runs.
 */
using UnityEngine;

public class FuseConfirmPanel : PropertiesForPopUp
{
	public override void OpenMe(Sprite bouder, Sprite icon)
	{
		this.bouder.sprite = bouder;
		this.icon.sprite = icon;
		this.rect.localPosition = new Vector3(0f, 14.95f, 0f);
        // A y of 1000 moves the inventory fuse button out of view; CloseMe puts it back at (-125,
        // 80).
        myFusePanel.myInventoryPanel.btnFuse.transform.localPosition = new Vector3(0f, 1000f, 0f);
		myFusePanel.btnFuse.gameObject.SetActive(false);
		myFusePanel.desText1FuseItem.SetActive(false);
		myFusePanel.desTextFuseRune.SetActive(false);
		myFusePanel.desText2FuseItem.SetActive(false);
		myFusePanel.nextItemText.gameObject.SetActive(false);
		myFusePanel.parentBouder1.SetActive(false);
		myFusePanel.parentBouder.SetActive(false);
		nameItemText.gameObject.SetActive(true);
		gameObject.SetActive(true);
		MenuController.instance.soundController.Play_Click_Equip();
	}

	public override void CloseMe()
	{
		this.nameItemText.gameObject.SetActive(false);
		myFusePanel.myInventoryPanel.LoadBouderSlotList();
		// The slot is cleared before LoadBouderFuseList, so the fuse tiles and result slots
		// rebuild empty.
		myFusePanel.itemInSlot.Clear();
		myFusePanel.LoadBouderFuseList();
		myFusePanel.panelLeft.SetActive(true);
		myFusePanel.iconAfterEffectFuseItem.GetComponent<RectTransform>().localPosition = Vector3.zero;
		myFusePanel.iconAfterEffectFuseItem.rectTransform.transform.localScale = Vector3.one;
		myFusePanel.parentBouder.SetActive(true);
		myFusePanel.sc.gameObject.SetActive(false);
		myFusePanel.myInventoryPanel.btnFuse.SetActive(true);
        myFusePanel.myInventoryPanel.btnFuse.transform.localPosition = new Vector3(-125, 80, 0f);
		MenuController.instance.soundController.Play_UI_Popup();
		gameObject.SetActive(false);
	}

	public TextNeedTranslate nameItemText;

	[HideInInspector]
	public FusePanel myFusePanel;
}
