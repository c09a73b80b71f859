// The prefabs the battle code loads by path.
using UnityEngine;

namespace Example.Prefabs
{
    public static class Battle
    {
        public static void Register()
        {
        }
    }
}
