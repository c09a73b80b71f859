// Stand-in for the AppsFlyer SDK (AppsFlyerSDK): no attribution service here. Each event sent is
// recorded in AppsFlyer.Events and printed as "[appsflyer] NAME key=value".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AppsFlyerSDK
{
    public static class AFInAppEvents
    {
        public const string CONTENT_VIEW = "af_content_view";
        public const string CONTENT_ID = "af_content_id";
    }

    public static class AppsFlyer
    {
        public static readonly List<string> Events = new List<string>();

        static AppsFlyer() { EngineHost.ResetHooks += () => Events.Clear(); }

        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            string sent = eventName + string.Concat(eventValues.Select(v => " " + v.Key + "=" + v.Value));
            Events.Add(sent);
            Debug.Log("[appsflyer] " + sent);
        }
    }
}
