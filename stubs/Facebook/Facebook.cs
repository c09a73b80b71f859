// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook here. FB.Init calls back at once;
// every call is recorded in FB.Calls and printed as "[facebook] ..."; log-in signs nobody in
// (the callback gets an error, IsLoggedIn stays false, no access token) and Graph calls answer
// with an error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }

        public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
    }

    public class AccessToken
    {
        /// <summary>Nobody is signed in: always null.</summary>
        public static AccessToken CurrentAccessToken { get { return null; } }

        public string UserId { get; private set; }
    }

    public static class FB
    {
        public static readonly List<string> Calls = new List<string>();

        static FB()
        {
            EngineHost.ResetHooks += () =>
            {
                Calls.Clear();
                IsInitialized = false;
            };
        }

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get { return false; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            Record("Init");
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { Record("ActivateApp"); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            Record("LogInWithReadPermissions " + string.Join(",", permissions ?? new string[0]));
            callback?.Invoke(new Result { Error = "Not signed in: no Facebook here" });
        }

        public static void LogOut() { Record("LogOut"); }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
        {
            Record("API " + method + " " + query);
            callback?.Invoke(new Result { Error = "Not signed in: no Facebook here" });
        }

        static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("[facebook] " + call);
        }
    }
}
