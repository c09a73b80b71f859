// The prefabs the enemies code loads by path.
using UnityEngine;

namespace Example.Prefabs
{
    public static class Enemies
    {
        public static void Register()
        {
        }
    }
}
