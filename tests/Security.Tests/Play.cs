// Starts the game as the start does (example/'s scenes and prefabs), on a fresh engine and a
// fresh save file, and drives it with the start's own commands.
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    public static class Play
    {
        /// <summary>A new player on a new phone: nothing saved, no store account, the Loading scene up.</summary>
        public static void Boot()
        {
            string prefs = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N") + ".json");
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
            Environment.SetEnvironmentVariable("SOCIAL_USER_ID", null);
            Restart();
        }

        /// <summary>Quit and start again on the same phone: what was saved stays.</summary>
        public static void Restart()
        {
            foreach (GameObject go in EngineHost.LiveObjects().ToList()) UnityEngine.Object.DestroyImmediate(go);
            EngineHost.Reset();
            Game.Register();
            SceneManager.LoadScene("Loading");
            EngineHost.Run(0.5f);
        }

        public static void Click(string target, params string[] args) { Commands.Click(target, args); }

        public static void Wait(float seconds) { EngineHost.Run(seconds); }

        public static string Show(string type = null) { return Example.Screen.Show(type); }

        public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    }
}
