// What the start registers with the engine stand-in: the platform (the game is built for Android),
// the scenes (build order: Loading, Main, GamePlay, Afk) and the prefabs that src/ loads by path;
// and the profile server's stand-in on this machine, which the setting PROFILE_SERVER_URL points
// the game at. Each builder's objects get placeholders for the engine fields it leaves unset
// (Placeholders), then wake up together, as a loaded scene does.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Game
    {
        static ProfileServer server;

        public static void Register()
        {
            Application.platform = RuntimePlatform.Android;
            if (server == null)
            {
                server = ProfileServer.Start();
                Environment.SetEnvironmentVariable("PROFILE_SERVER_URL", server.Url);
            }
            Scene("Loading", Scenes.Loading.Build);
            Scene("Main", Scenes.Main.Build);
            Scene("GamePlay", Scenes.GamePlay.Build);
            Scene("Afk", Scenes.Afk.Build);
            Scene("Examples", Scenes.Examples.Build);
            Prefabs.Battle.Register();
            Prefabs.Enemies.Register();
            Prefabs.Menu.Register();
        }

        public static void Start(string scene)
        {
            Register();
            SceneManager.LoadScene(scene);
            EngineHost.Run(0.5f);
        }

        static void Scene(string name, Action build)
        {
            EngineHost.RegisterScene(name, () =>
            {
                var before = EngineHost.LiveObjects().ToList();
                build();
                foreach (GameObject go in EngineHost.LiveObjects().Except(before).Where(g => g.transform.parent == null).ToList())
                    Placeholders.Fill(go);
            });
        }

        /// <summary>A prefab that src/ loads by this path, built (with its placeholders) on first load.</summary>
        public static void Prefab(string path, Func<GameObject> build)
        {
            EngineHost.RegisterPrefab(path, () => Placeholders.Fill(build()));
        }
    }
}
