using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Comparison label shown through UnitParent's Display override, with an optional delay before it
/// appears.
/// </summary>
public class CompareObj : UnitParent
{
	/// <summary>
	/// Shows text with xx put in place of "xx" (or zero instead when xx is empty or "0"), in color,
	/// after timeDelay seconds.
	/// </summary>
	public override void Display(string text, Color color, float timeDelay, string xx, string zero)
	{
		this.animObj.SetActive(false);
		this.desText.text = (string.IsNullOrEmpty(xx) || xx == "0") ? zero : text.Replace("xx", xx);
		this.desText.GetComponent<Text>().color = color;
		this.timeDelayDisplay = timeDelay;
		base.gameObject.SetActive(true);
		base.StartCoroutine(this.DelayDisplay());
	}

	private IEnumerator DelayDisplay()
	{
		this.wait = new WaitForSeconds(this.timeDelayDisplay);
		yield return this.wait;
		this.animObj.SetActive(true);
	}

	private void OnDisable()
	{
		base.StopAllCoroutines();
		this.animObj.SetActive(false);
	}

	public GameObject animObj;

	public TextNeedTranslate desText;

	/// <summary>
	/// Delay in seconds before the label is displayed.
	/// </summary>
	public float timeDelayDisplay;

	private WaitForSeconds wait;
}
