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
	}

	private void Update()
	{
	}

	public TextNeedTranslate warningText;
}
