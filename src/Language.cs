using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The translation table (Resources/Language/language.json: the languages, then each key with one
/// text per language) and the language in use, which the settings choose.
/// </summary>
public class Language
{
	private Language()
	{
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>("Language/language").text);
		for (int i = 0; i < data["languages"].Count; i++)
		{
			languages.Add((string)data["languages"][i]);
		}
		foreach (string key in data["texts"].Keys)
		{
			List<string> values = new List<string>();
			for (int i = 0; i < data["texts"][key].Count; i++)
			{
				values.Add((string)data["texts"][key][i]);
			}
			texts[key] = values;
		}
	}

	/// <summary>
	/// The key in the current language; a key the table lacks is shown as it is.
	/// </summary>
	public string GetValue(string key)
	{
		List<string> values;
		if (key != null && texts.TryGetValue(key, out values) && currentLanguage < values.Count)
		{
			return values[currentLanguage];
		}
		return key;
	}

	/// <summary>
	/// Switches to languages[index] and retranslates every shown TextNeedTranslate.
	/// </summary>
	public void SetLanguage(int index)
	{
		currentLanguage = index;
		if (onChangeLanguage != null)
		{
			onChangeLanguage();
		}
	}

	public static readonly Language instance = new Language();

	public static event Action onChangeLanguage;

	public readonly List<string> languages = new List<string>();

	public int currentLanguage;

	private readonly Dictionary<string, List<string>> texts = new Dictionary<string, List<string>>();

	/// <summary>
	/// The table, the same as instance.
	/// </summary>
	public static Language GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// The key in the current language with {0} {1} {2} filled by a, b, c.
	/// </summary>
	public string getIngame(string key, object a, object b, object c, bool translate)
	{
		return string.Format(GetValue(key), a, b, c);
	}
}

public static class LanguageExtension
{
	/// <summary>
	/// The string as a key in the current language when translate is true, else the string itself.
	/// </summary>
	public static string GetText(this string key, bool translate)
	{
		return translate ? Language.instance.GetValue(key) : key;
	}
}
