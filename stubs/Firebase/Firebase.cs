// Stand-in for Firebase (Firebase, Firebase.Extensions, Firebase.Analytics): no Google service
// here. The dependency check answers Available at once (its continuation runs then, on the main
// thread), and FirebaseAnalytics records each event it is given in FirebaseAnalytics.Logged,
// printed as "[firebase] NAME param=value", and sends nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public sealed class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        /// <summary>The task is always done already, so the continuation runs at once.</summary>
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            continuation(task);
            return Task.CompletedTask;
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly List<string> Logged = new List<string>();

        static FirebaseAnalytics() { EngineHost.ResetHooks += () => Logged.Clear(); }

        public static void LogEvent(string name) { Record(name); }

        public static void LogEvent(string name, string parameterName, string parameterValue) { Record(name + " " + parameterName + "=" + parameterValue); }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            Record(name + " " + parameterName + "=" + parameterValue.ToString(CultureInfo.InvariantCulture));
        }

        static void Record(string logged)
        {
            Logged.Add(logged);
            Debug.Log("[firebase] " + logged);
        }
    }
}
