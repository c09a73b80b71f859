using System.Collections;
using UnityEngine;

/// <summary>
/// Comparison label shown through UnitParent's Display override, with an optional delay before it
/// appears.
/// </summary>
public class CompareObj : UnitParent
{
	public override void Display(string text, Color color, float timeDelay, string xx, string zero)
	{
	}

	private IEnumerator DelayDisplay()
	{
		return null;
	}

	private void OnDisable()
	{
	}

	public CompareObj()
	{
	}

	public GameObject animObj;

	public TextNeedTranslate desText;

	/// <summary>
	/// Delay in seconds before the label is displayed.
	/// </summary>
	public float timeDelayDisplay;

	private WaitForSeconds wait;
}
