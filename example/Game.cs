// What the start registers with the engine stand-in: the scenes (build order: Loading first) and
// the prefabs that src/ loads by path. Each builder's objects get placeholders for the engine
// fields it leaves unset (Placeholders), then wake up together, as a loaded scene does.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Game
    {
        public static void Register()
        {
            Scene("Loading", Scenes.Loading.Build);
        }

        public static void Start()
        {
            Register();
            SceneManager.LoadScene("Loading");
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

        static void Prefab(string path, Func<GameObject> build)
        {
            EngineHost.RegisterPrefab(path, () => Placeholders.Fill(build()));
        }
    }
}
