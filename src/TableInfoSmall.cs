using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TableInfoSmall : PropertiesForPopUp
{
	/// <summary>
	/// The caller supplies the card position as posX and posY, along with the sprites, texts and
	/// tint colour.
	/// </summary>
	public override void OpenMe(Sprite bouder, Sprite icon, float posX, float posY, string name, string des1, string des2, Color color)
	{
	}

	private void Update()
	{
	}

	public TextNeedTranslate desText;

	public TextNeedTranslate desText1;

	public TextNeedTranslate nameText;

	/// <summary>
	/// Text stored with the card alongside nameText.
	/// </summary>
	public string tailNameText;
}
