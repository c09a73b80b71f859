using UnityEngine;

/// <summary>
/// Confirmation popup for attaching a rune, opened with the rune's frame, icon, name and
/// properties.
/// </summary>
public class ConfirmAttachRunePanel : PropertiesForPopUp
{
	public override void OpenMe(Sprite bouder, Sprite icon, string nameText, Color colorText, string _propertiesText)
	{
	}

	public override void CloseMe()
	{
	}

	public void BtnYesAttackRune()
	{
	}

	public ConfirmAttachRunePanel()
	{
	}

	/// <summary>
	/// Hidden in the Inspector, so it has to be assigned in code before the Yes button is used.
	/// </summary>
	[HideInInspector]
	public RunePanel runePanel;

	public TextNeedTranslate nameRuneText;

	public TextNeedTranslate propertiesText;
}
