using UnityEngine;
using UnityEngine.UI;

public class WarningPanel : PropertiesForPopUp
{
	/// <summary>
	/// Opens the warning with caller-supplied text, which is shown through a translatable text
	/// field.
	/// </summary>
	public override void OpenMe(string text)
	{
		warningText.ChangeMyKey(text);
		timeCount = timeShow;
		SetRectSmall();
		isOpenMe = true;
	}

	public override void CloseMe()
	{
		isOpenMe = false;
	}

	private void Update()
	{
		OnUpdate();
	}

	public TextNeedTranslate warningText;

	/// <summary>
	/// Seconds the warning stays before it closes itself.
	/// </summary>
	public float timeShow = 2f;
}
