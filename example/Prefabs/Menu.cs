// The prefabs the menu code loads by path.
using UnityEngine;

namespace Example.Prefabs
{
    public static class Menu
    {
        public static void Register()
        {
        }
    }
}
