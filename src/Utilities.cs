using UnityEngine;

public class Utilities : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// Static, so callers format cash without needing an instance.
	/// </summary>
	public static string ConvertCash(double cash)
	{
		return null;
	}

	public static int GetOfflineTime(string dateTime)
	{
		return 0;
	}

	private static Utilities instance;

	/// <summary>
	/// Format tables are serialized so they can be set in the Inspector.
	/// </summary>
	[SerializeField]
	private string[] timeFormat;

	[SerializeField]
	private string[] cashFormat;
}
