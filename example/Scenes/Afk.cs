// The Afk scene.
using UnityEngine;

namespace Example.Scenes
{
    public static class Afk
    {
        public static void Build()
        {
        }
    }
}
