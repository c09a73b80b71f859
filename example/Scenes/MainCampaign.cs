// The Main scene's campaign panels.
using UnityEngine;

namespace Example.Scenes
{
    public static partial class Main
    {
        static void Campaign(MenuController menu)
        {
        }
    }
}
