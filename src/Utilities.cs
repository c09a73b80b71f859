/*
 * Holds format tables that Awake loads from a JSON resource into the static instance. The static
 * helpers read them, so Awake must run first.
 */
using System;
using System.Globalization;
using UnityEngine;

public class Utilities : MonoBehaviour
{
	private void Awake()
	{
		Utilities.instance = this;
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(DataController.PATHDATA + "Utilities").text, this);
	}

	public static string ConvertCash(double cash)
	{
		int index = 0;
		// Divides by 1000 per suffix while the rounded value is 1000 or more, and stops at the
		// last suffix. For example, 1,234,567 becomes 1234.567 and then 1.234567, at index 2.
		while (Math.Round(cash, 1) >= 1000 && index < instance.cashFormat.Length - 1)
		{
			cash /= 1000;
			index++;
		}
		return DataParam.RoundNumber(cash, 1) + instance.cashFormat[index];
	}

	/// <summary>
	/// Whole seconds from a saved date (invariant culture, e.g. DateTime.ToString("o")) until now.
	/// </summary>
	public static int GetOfflineTime(string dateTime)
	{
		return (int)(DateTime.Now - DateTime.Parse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)).TotalSeconds;
	}

	private static Utilities instance;

	[SerializeField]
	private string[] timeFormat;

	[SerializeField]
	private string[] cashFormat;
}
