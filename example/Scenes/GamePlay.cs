// The GamePlay scene.
using UnityEngine;

namespace Example.Scenes
{
    public static class GamePlay
    {
        public static void Build()
        {
        }
    }
}
