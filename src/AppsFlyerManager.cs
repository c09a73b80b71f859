using System.Collections.Generic;
using AppsFlyerSDK;

/// <summary>
/// The game's calls to AppsFlyer.
/// </summary>
public class AppsFlyerManager
{
	public static AppsFlyerManager instance = new AppsFlyerManager();

	/// <summary>
	/// The player opened this level of the campaign map.
	/// </summary>
	public void LogContentView(int level)
	{
		AppsFlyer.sendEvent(AFInAppEvents.CONTENT_VIEW, new Dictionary<string, string> { { AFInAppEvents.CONTENT_ID, level.ToString() } });
	}
}
