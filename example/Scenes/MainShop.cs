// The Main scene's shop panels: the ShopPanel (one tab per ShopData row, each with one pack tile
// that it copies for the row's other packs, and the daily pack's detail popup), the ChestPanel
// with the drop-rate, reward and opening popups its SetUpBegin finds among its children, the
// offers (first purchase, starter pack, costume pack) with their buttons on the opening panel,
// and the store (Purchaser) with the product ids the shop data names.
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example.Scenes
{
    public static partial class Main
    {
        /// <summary>
        /// Builds the shop, the chest screen, the three offer popups and the store product lists.
        /// The tab count is the ShopData row count, and the offer buttons go onto
        /// menu.openingPanel, which must already exist when this runs.
        /// </summary>
        static void Shop(MenuController menu)
        {
            Transform m = menu.transform;
            int rows = DataController.instance.shopData.dataShop.Count;
            // One ShopPanel serves as both menu.shopPanel and menu.packController.
            ShopPanel shop = menu.shopPanel = menu.packController = Add<ShopPanel>(m, "ShopPanel");
            // highLight and unHilight hold one object per ShopData row, matched to tab i by index.
            shop.highLight = Objs(shop.transform, "highLight", rows);
            shop.unHilight = Objs(shop.transform, "unHilight", rows);
            shop.tabs = new TabShopManager[rows];
            for (int i = 0; i < rows; i++)
            {
                TabShopManager tab = shop.tabs[i] = Add<TabShopManager>(shop.transform, "tab" + i);
                tab.index = i;
                tab.myShop = shop;
                tab.grid = Obj(tab.transform, "grid");
                // The tiles sit in a List started with one tile under the tab's grid, so more
                // tiles can be added to it.
                tab.bouderPackShops = new List<BouderPackShop> { PackTile(tab.grid.transform) };
                // Tab button i passes i to ChangeTab.
                Btn(shop.transform, "Tab " + i, shop.ChangeTab, i);
            }
            Btn(shop.transform, "Close", shop.CloseMe);
            PopUpMonthlyPack monthly = shop.popUpMonthlyPack = Add<PopUpMonthlyPack>(shop.transform, "PopUpMonthlyPack");
            monthly.bouderItems = Tiles<Image>(monthly.transform, "bouderItem", 3).ToArray();
            // Each of the three item frames gets an icon and a number label as children, kept in
            // arrays matched to bouderItems by index.
            monthly.iconItems = monthly.bouderItems.Select(b => Add<Image>(b.transform, "icon", true)).ToArray();
            monthly.numberRewardTexts = monthly.bouderItems.Select(b => Ui.Label(b.transform, "number", "")).ToArray();
            Btn(monthly.transform, "Close", monthly.CloseMe);

            ChestPanel chest = menu.chestPanel = Add<ChestPanel>(m, "ChestPanel");
            // Two entries each, and BtnInfo below uses 0 for silver and 1 for gold.
            chest.shadowBtn = Objs(chest.transform, "shadowBtn", 2);
            chest.warningObj = Objs(chest.transform, "warningObj", 2);
            // OpenButtons fills the chest's ten button fields by reflection and binds each to the
            // method of the same row.
            OpenButtons(chest.transform, chest, typeof(ChestPanel));
            // The next-day countdown stands where the free opening was; a tap on it offers the opening for a video.
            chest.nextDaySilver = Tap(Obj(chest.transform, "nextDaySilver").transform, chest.BtnSilverOpenFree).gameObject;
            // The gold countdown works like the silver one and is bound to BtnGoldOpenFree.
            chest.nextDayGold = Tap(Obj(chest.transform, "nextDayGold").transform, chest.BtnGoldOpenFree).gameObject;
            Btn(chest.transform, "Silver info", chest.BtnInfo, 0);
            Btn(chest.transform, "Gold info", chest.BtnInfo, 1);
            Btn(chest.transform, "Close", chest.CloseMe);
            InfoChestPanel info = Add<InfoChestPanel>(chest.transform, "InfoChestPanel");
            info.grid = Obj(info.transform, "grid");
            // The info popup has one row template, bound to its own ClickMe.
            info.bouderItemInInfoChest = Add<BouderItemInInfoChest>(info.transform, "rowTemplate");
            Tap(info.bouderItemInInfoChest, info.bouderItemInInfoChest.ClickMe);
            Btn(info.transform, "Close", info.CloseMe);
            // The four description labels are kept as a List.
            info.desText = Enumerable.Range(0, 4).Select(i => Ui.Label(info.transform, "des" + i, "")).ToList();
            InfoItemRewardChestPanel reward = Add<InfoItemRewardChestPanel>(chest.transform, "InfoItemRewardChestPanel");
            reward.anim = reward.gameObject.AddComponent<Animator>();
            reward.anim.animFile = "InfoItemRewardChestPanel";
            // The six names are in a fixed order, so their index follows this order.
            reward.nameSkin = new[] { "common", "great", "rare", "epic", "legend", "mythic" };
            // Ten reward tiles each get a SkeletonGraphic that starts on the "open" animation.
            reward.bouderInfoRewardChest = Tiles<BouderInfoRewardChest>(reward.transform, "reward", 10).ToArray();
            foreach (BouderInfoRewardChest tile in reward.bouderInfoRewardChest)
            {
                tile.anim = Add<SkeletonGraphic>(tile.transform, "anim", true);
                tile.anim.startingAnimation = "open";
            }
            reward.allBtn = Obj(reward.transform, "allBtn", false);
            // The reward popup gets the same ten buttons under its hidden allBtn, so
            // InfoItemRewardChestPanel must declare the same field and method names as ChestPanel.
            OpenButtons(reward.allBtn.transform, reward, typeof(InfoItemRewardChestPanel));
            Btn(reward.transform, "Close", reward.CloseMe);
            Add<AnimChestOpenPanel>(chest.transform, "AnimChestOpenPanel");

            FirstPurchasePopUp first = menu.firstPurchasePopUp = Add<FirstPurchasePopUp>(m, "FirstPurchasePopUp");
            first.parent = Obj(first.transform, "rewards");
            // The reward list starts with one template under the popup. The reward parent is a
            // separate "rewards" object.
            first.bouderDisplayForPack = new List<BouderDisplayForPack> { Add<BouderDisplayForPack>(first.transform, "rewardTemplate") };
            Btn(first.transform, "Recharge", first.BtnRecharge);
            Btn(first.transform, "Close", first.CloseMe);
            StarterPackPopUp starter = menu.starterPackPopUp = Add<StarterPackPopUp>(m, "StarterPackPopUp");
            starter.parent = Obj(starter.transform, "rewards");
            starter.bouderDisplayForPack = new List<BouderDisplayForPack> { Add<BouderDisplayForPack>(starter.transform, "rewardTemplate") };
            // The starter pack's lockBtnBuy carries an "Owned" label.
            starter.lockBtnBuy = Obj(starter.transform, "lockBtnBuy");
            Ui.Label(starter.lockBtnBuy.transform, "Text", "Owned");
            Btn(starter.transform, "Buy", starter.BtnBuy);
            Btn(starter.transform, "Close", starter.CloseMe);
            CostumePackPopUp costume = menu.costumePackPopUp = Add<CostumePackPopUp>(m, "CostumePackPopUp");
            costume.propertiesText = Enumerable.Range(0, 2).Select(i => Ui.Label(costume.transform, "property" + i, "").gameObject.AddComponent<TextNeedTranslate>()).ToArray();
            Btn(costume.transform, "Buy", costume.BtnBuy);
            Btn(costume.transform, "Close", costume.CloseMe);
            // These three buttons go on the opening panel, not on the popups, and call the menu's
            // own handlers.
            Btn(menu.openingPanel.transform, "First purchase", menu.BtnFirstPurchase);
            Btn(menu.openingPanel.transform, "Starter pack", menu.BtnStarterPack);
            Btn(menu.openingPanel.transform, "Costume pack", menu.BtnCostumePack);

            var store = new GameObject("Purchaser").AddComponent<CompleteProject.Purchaser>();
            // gempacks is an empty array, not null.
            store.gempacks = new string[0];
            store.bundlepacks = new[] { "gems_25", "gems_100_i" };
            store.monthlypack = new[] { "monthly_1", "monthly_2", "monthly_3", "monthly_4" };
            store.starterPack = "starter_pack";
            store.costumePack = "costume_pack";
            // A single SkinPacks entry holds three ids.
            store.skinpacks = new[] { new SkinPacks { skinPack = new[] { "skin_0_0", "skin_0_1", "skin_0_2" } } };
        }

        /// <summary>A pack tile: one slot for what it gives now, each day and in all; the icons of gem, gold and keys it picks from.</summary>
        static BouderPackShop PackTile(Transform grid)
        {
            BouderPackShop tile = Add<BouderPackShop>(grid, "pack", true);
            Transform t = tile.transform;
            GameObject icons = Obj(t, "icons", false);
            // The chained assignment puts one and the same array of three images in all three
            // fields. The images sit under the hidden "icons" object, with sprites loaded from
            // Reward/diamond, Reward/gold and Reward/key.
            tile.bouderIconRewards = tile.bouderIconDailyRewards = tile.bouderIconTotalRewards =
                new[] { "diamond", "gold", "key" }.Select(n => { Image i = Add<Image>(icons.transform, n, true); i.sprite = Art("Reward/" + n); return i; }).ToArray();
            // Each reward kind gets a single image and a single text, wrapped in one-element
            // arrays.
            tile.iconRewards = new[] { Add<Image>(t, "iconReward", true) };
            tile.dailyRewards = new[] { Add<Image>(t, "dailyReward", true) };
            tile.totalRewards = new[] { Add<Image>(t, "totalReward", true) };
            tile.numberRewardTexts = new[] { Ui.Label(t, "numberReward", "") };
            tile.dailyRewardTexts = new[] { Ui.Label(t, "dailyRewardText", "") };
            tile.totalRewardTexts = new[] { Ui.Label(t, "totalRewardText", "") };
            tile.btnBuy = Add<Button>(t, "btnBuy", true).gameObject;
            // BtnBuy is bound through the Button found on btnBuy, since only the GameObject is
            // stored.
            tile.btnBuy.GetComponent<Button>().onClick.AddPersistentListener(tile.BtnBuy);
            return tile;
        }

        /// <summary>The chest's opening buttons (ChestPanel and the reward popup hold the same set), each calling its handler.</summary>
        static void OpenButtons(Transform parent, MonoBehaviour panel, System.Type type)
        {
            // Each row pairs a field name, which is also the button object's name, with the name
            // of the handler on the panel. Ten rows make ten buttons.
            string[,] buttons =
            {
                { "btnSilverFree", "BtnSilverOpenFree" }, { "btnSilverDiamond", "BtnSilverOpenDiamond1" }, { "btnSilverKey", "BtnSilverOpenKey" },
                { "btnSilverKey10", "BtnSilverOpenKey10" }, { "btnSilverDiamond10", "BtnSilverOpen10" }, { "btnGoldFree", "BtnGoldOpenFree" },
                { "btnGoldDiamond", "BtnGoldOpenDiamond1" }, { "btnGoldKey", "BtnGoldOpenKey" }, { "btnGoldKey10", "BtnGoldKey10" }, { "btnGoldDiamond10", "BtnGoldOpen10" }
            };
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                string method = buttons[i, 1];
                Button b = Add<Button>(parent, buttons[i, 0], true);
                // The handler is bound by name to this panel. CreateDelegate throws if the panel
                // has no matching parameterless instance method.
                b.onClick.AddPersistentListener((UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), panel, method));
                // GetField finds public fields only. If there is no such field it returns null,
                // and SetValue then throws, so every field name must be a public GameObject field
                // of the given type.
                type.GetField(buttons[i, 0]).SetValue(panel, b.gameObject);
            }
        }
    }
}
