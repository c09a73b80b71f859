// The Main scene: the menu. MenuController holds every panel and popup under it; the areas'
// parts are built in MainCampaign.cs, MainInventory.cs and MainShop.cs.
using UnityEngine;

namespace Example.Scenes
{
    public static partial class Main
    {
        public static void Build()
        {
            MenuController menu = new GameObject("MenuController", typeof(RectTransform)).AddComponent<MenuController>();
            Campaign(menu);
            Inventory(menu);
            Shop(menu);
        }
    }
}
