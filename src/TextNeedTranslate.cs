using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text shown in the current language: myKey is looked up in Language's table and numberNeed is
/// put after it. Setting text shows a string as it is. One made with new only holds a key, and
/// converts to its translation.
/// </summary>
public class TextNeedTranslate : MonoBehaviour
{
	public TextNeedTranslate()
	{
	}

	public TextNeedTranslate(string key)
	{
		myKey = key;
	}

	public static implicit operator string(TextNeedTranslate textNeedTranslate)
	{
		return textNeedTranslate.GetText(true);
	}

	public static implicit operator TextNeedTranslate(string key)
	{
		return new TextNeedTranslate(key);
	}

	private void OnEnable()
	{
		Language.onChangeLanguage += Retranslate;
		Retranslate();
	}

	private void OnDisable()
	{
		Language.onChangeLanguage -= Retranslate;
	}

	/// <summary>
	/// A shown key follows the language; a raw text stays.
	/// </summary>
	private void Retranslate()
	{
		if (!string.IsNullOrEmpty(myKey))
		{
			UpdateText();
		}
	}

	/// <summary>
	/// The key's translation when translate is true, else the key itself.
	/// </summary>
	public string GetText(bool translate)
	{
		return translate ? Language.instance.GetValue(myKey) : myKey;
	}

	/// <summary>
	/// Shows myKey in the current language; index is not used (every caller passes 0).
	/// </summary>
	public void TranslateMe(int index)
	{
		UpdateText();
	}

	public void TextKeyAssign()
	{
		UpdateText();
	}

	public void ChangeMyKey(string key)
	{
		myKey = key;
		UpdateText();
	}

	public void UpdateText(string key)
	{
		ChangeMyKey(key);
	}

	/// <summary>
	/// Shows myKey in the current language; an empty key shows nothing.
	/// </summary>
	public void UpdateText()
	{
		shownText = string.IsNullOrEmpty(myKey) ? string.Empty : GetText(true);
		Show();
	}

	private void Show()
	{
		if (label == null)
		{
			label = GetComponent<Text>() ?? gameObject.AddComponent<Text>();
		}
		label.text = shownText + myNumberNeed;
	}

	public string myKeyString
	{
		get
		{
			return myKey;
		}
		set
		{
			myKey = value;
		}
	}

	public string textKey
	{
		get
		{
			return myKey;
		}
		set
		{
			myKey = value;
		}
	}

	/// <summary>
	/// Shows value as it is; the key is dropped, so a language change leaves it.
	/// </summary>
	public string text
	{
		get
		{
			return shownText + myNumberNeed;
		}
		set
		{
			myKey = string.Empty;
			shownText = value;
			Show();
		}
	}

	public string numberNeed
	{
		get
		{
			return myNumberNeed;
		}
		set
		{
			myNumberNeed = value;
			Show();
		}
	}

	public string myKey;

	[SerializeField]
	private string myNumberNeed;

	[SerializeField]
	private string shownText;

	private Text label;
}
