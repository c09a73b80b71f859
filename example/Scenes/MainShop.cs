// The Main scene's shop panels.
using UnityEngine;

namespace Example.Scenes
{
    public static partial class Main
    {
        static void Shop(MenuController menu)
        {
        }
    }
}
