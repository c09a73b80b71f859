using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DropDownListController : MonoBehaviour {
    /// <summary>
    /// Texts in this dropdown that need translating, paired with the list's content transform.
    /// </summary>
    public List<TextNeedTranslate> textNeedTranslate;
	public Transform content;
	/// <summary>
	/// Shows every item of the list in the current language: a label under content without its own
	/// TextNeedTranslate gets one keyed by the option it shows.
	/// </summary>
	void Start () {
		foreach (Text label in content.GetComponentsInChildren<Text>(true)) {
			if (label.GetComponent<TextNeedTranslate>() == null) {
				TextNeedTranslate translate = label.gameObject.AddComponent<TextNeedTranslate>();
				translate.myKey = label.text;
				textNeedTranslate.Add(translate);
			}
		}
		foreach (TextNeedTranslate translate in textNeedTranslate) {
			translate.TextKeyAssign();
		}
	}
}
