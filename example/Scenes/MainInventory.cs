// The Main scene's inventory panels.
using UnityEngine;

namespace Example.Scenes
{
    public static partial class Main
    {
        static void Inventory(MenuController menu)
        {
        }
    }
}
