using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DropDownListController : MonoBehaviour {
    /// <summary>
    /// Texts in this dropdown that need translating, paired with the list's content transform.
    /// </summary>
    public List<TextNeedTranslate> textNeedTranslate;
	public Transform content;
	void Start () {
	}
}
