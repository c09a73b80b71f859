/*
 * Fills a rune confirmation popup with the rune's frame, icon, colored translated name and
 * properties, then shows it.
 */
using UnityEngine;

public class ConfirmAttachRunePanel : PropertiesForPopUp
{
	public override void OpenMe(Sprite bouder, Sprite icon, string nameText, Color colorText, string _propertiesText)
	{
		this.bouder.sprite = bouder;
		this.icon.sprite = icon;
		this.nameRuneText.ChangeMyKey(nameText);
		this.nameRuneText.GetComponent<UnityEngine.UI.Text>().color = colorText;
		this.propertiesText.text = _propertiesText;
		base.gameObject.SetActive(true);
	}

	public override void CloseMe()
	{
		base.gameObject.SetActive(false);
	}

	public void BtnYesAttackRune()
	{
		// The yes button attaches through runePanel, which must be assigned before use, then hides
		// this popup.
		this.runePanel.BtnYesAttachRune();
		this.CloseMe();
	}

	[HideInInspector]
	public RunePanel runePanel;

	public TextNeedTranslate nameRuneText;

	public TextNeedTranslate propertiesText;
}
