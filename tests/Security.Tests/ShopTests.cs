/*
 * Checks the shop, the offers and the chests from a new player's menu, buying through Play.Click.
 * Results are read from DataController's player, shop and hero data and from Play.Show text. A
 * store purchase fails unless UnityPurchasing.TestPays is set. Menu(true) restarts on the same
 * save, so limits, locks and daily payouts can be checked after a relaunch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Security.Tests
{
    public class ShopTests
    {
        /// <summary>Tap to play on a new phone (1000 gold, 100 diamonds), or again on the same one.</summary>
        static DataController Menu(bool restart = false)
        {
            // Restart keeps the save, while Boot starts a new one.
            if (restart) Play.Restart();
            else Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            return DataController.instance;
        }

        static int Items(DataController data)
        {
            // Sums the counts of every item type except keys, so granting or spending keys does
            // not move it, while each item from a chest adds one.
            return data.itemData.dataItem.Where(i => i.typeItem != TYPEITEM.KEY).Sum(i => data.CountItem(i.typeItem, i.indexInData));
        }

        static int Count(string text, string pattern) { return Regex.Matches(text, pattern).Count; }

        [Fact]
        public void TheShopOpensOnItsFirstTabAndShowsEachTabsPacks()
        {
            Menu();
            Play.Click("MenuController.BtnShop");
            string gold = Play.Show("ShopPanel");
            Assert.Contains("nameBundleText: \"Gold pouch\"", gold);
            // The first tab is the gold tab, and its pouch pack shows 5,000 and a limit of 5 buys.
            Assert.Contains("numberReward: \"5,000\"", gold);
            Assert.Contains("countBuyText: \"Bought 0/5\"", gold);
            Assert.Contains("[image gold]", gold);

            Play.Click("ShopPanel.ChangeTab", "2");
            string keys = Play.Show("ShopPanel");
            // Tab 2 holds two key packs and none of the gold tab's packs.
            Assert.Equal(2, Count(keys, "iconReward \\[image key\\]"));
            Assert.Contains("nameBundleText: \"Gold key\"", keys);
            Assert.DoesNotContain("Gold pouch", keys);
        }

        [Fact]
        public void AGoldPackCostsDiamondsGivesTheFirstBuyBonusOnceAndIsRefusedWhenShort()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnShop");
            // Starting from 1000 gold and 100 diamonds, the first buy brings gold to 2500 and the
            // second adds 1000 to reach 3500, while the diamonds are spent down to 0.
            Play.Click("BouderPackShop.BtnBuy");
            Assert.Equal(2500.0, data.player.gold);
            Play.Click("BouderPackShop.BtnBuy");
            Play.Wait(0.5f);
            Assert.Equal(3500.0, data.player.gold);
            Assert.Equal(0.0, data.player.diamond);
            Assert.Contains("Bought 2/5", Play.Show("ShopPanel"));

            // A third buy without diamonds is refused, and the buy count stays 2.
            Play.Click("BouderPackShop.BtnBuy");
            Assert.Contains("Not enough diamond", Play.Show("WarningPanel"));
            Assert.Equal(3500.0, data.player.gold);
            Assert.Equal(2, data.saveShop.infoShop[0].countBuy);
        }

        [Fact]
        public void APackBoughtUpToItsLimitLocksItsBuyButtonForGood()
        {
            DataController data = Menu();
            // With 300 diamonds in hand, pack 1 costs 200 and adds 5000 gold, taking 1000 to 6000.
            data.AddDiamond(200);
            Play.Click("MenuController.BtnShop");
            Play.Click("BouderPackShop#1.BtnBuy");
            Play.Wait(0.5f);
            Assert.Equal(6000.0, data.player.gold);
            // One purchase reaches this pack's limit, so its clone's button is locked and a second
            // click changes nothing.
            Assert.Contains("pack(Clone)/btnBuy [button, locked]", Play.Show("ShopPanel"));
            Play.Click("BouderPackShop#1.BtnBuy");
            Assert.Equal(6000.0, data.player.gold);
            Assert.Equal(100.0, data.player.diamond);

            Menu(true);
            Play.Click("MenuController.BtnShop");
            // After the restart the lock is kept, while the other pack's button stays active.
            Assert.Contains("pack(Clone)/btnBuy [button, locked]", Play.Show("ShopPanel"));
            Assert.Contains("pack/btnBuy [button]", Play.Show("ShopPanel"));
        }

        [Fact]
        public void ADailyPackGivesItsValueNowAndItsDailyValueOnceForEachDayDue()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnShop");
            Play.Click("ShopPanel.ChangeTab", "3");
            Play.Click("BouderPackShop.BtnBuy");
            string detail = Play.Show("PopUpMonthlyPack");
            Assert.Contains("number: \"1,500\"", detail);
            Assert.Contains("number: \"15,000\"", detail);
            Play.Wait(0.5f);
            // Gold is 1000, plus 1500 on purchase, plus 500 for the first day's payout, giving
            // 3000.
            Assert.Equal(1000.0 + 1500 + 500, data.player.gold);
            string tile = Play.Show("TabShopManager");
            Assert.Contains("leftdayText: \"30 days left\"", tile);
            // The bought card shows 30 days left and no buy button.
            Assert.DoesNotContain("btnBuy", tile);

            SaveShop.InfoShop card = data.saveShop.infoShop[6];
            // Backdating the purchase by two days and saving makes two more daily payouts due.
            card.timeBuy = card.timeBuy.AddDays(-2);
            data.SaveData(DataParam.SAVESHOP);
            for (int start = 0; start < 2; start++)
            {
                // The first restart pays both, 3000 + 2 × 500 = 4000; the second restart pays
                // nothing more, so gold is still 4000.
                data = Menu(true);
                Play.Click("MenuController.BtnShop");
                Assert.Equal(4000.0, data.player.gold);
            }
            Play.Click("ShopPanel.ChangeTab", "3");
            // The days left drop by the two backdated days, from 30 to 28.
            Assert.Contains("28 days left", Play.Show("TabShopManager"));
        }

        [Fact]
        public void AStorePurchaseIsUnpaidFromTheStartAndGrantsNothing()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnStarterPack");
            // Without TestPays the store purchase fails, and no reward, flag or gold is granted.
            Play.Click("StarterPackPopUp.BtnBuy");
            Assert.Contains("Purchase fail", Play.Show("WarningPanel"));
            Assert.DoesNotContain("Owned", Play.Show("StarterPackPopUp"));
            Assert.False(data.player.starterPacked);
            Assert.False(data.player.firstPurchased);
            Assert.Equal(1000.0, data.player.gold);

            var log = new List<string>();
            Application.logMessageReceived += (text, trace, type) => log.Add(text);
            Play.Click("MenuController.BtnShop");
            Play.Click("ShopPanel.ChangeTab", "1");
            // The gem pack also fails, logging its product id as unpaid and leaving diamonds at
            // 100.
            Play.Click("BouderPackShop.BtnBuy");
            Assert.Contains("[iap] gems_25 unpaid", log);
            Assert.Equal(100.0, data.player.diamond);
        }

        [Fact]
        public void APaidStarterPackGrantsItWithTheFirstPurchaseRewardsAndLocksItsButton()
        {
            DataController data = Menu();
            // From here on, TestPays makes store purchases succeed.
            UnityPurchasing.TestPays = true;
            Play.Click("MenuController.BtnStarterPack");
            Play.Click("StarterPackPopUp.BtnBuy");
            // The starter pack together with the first-purchase rewards adds 8000 gold and gives 3
            // keys of index 0 and 1 key of index 1, and the user type becomes inapp.
            Assert.Equal(1000.0 + 5000 + 3000, data.player.gold);
            Assert.Equal(3, data.CountItem(TYPEITEM.KEY, 0));
            Assert.Equal(1, data.CountItem(TYPEITEM.KEY, 1));
            Assert.Contains("Owned", Play.Show("StarterPackPopUp"));
            Assert.Equal("inapp", data.saveInfoServer.typeUserClient);

            Play.Click("StarterPackPopUp.CloseMe");
            Play.Click("MenuController.BtnShop");
            Play.Click("ShopPanel.ChangeTab", "1");
            // Diamond pack 1 adds 1000 diamonds to reach 1100 while gold stays at 9000, so the
            // first-purchase rewards are not granted again.
            Play.Click("BouderPackShop#1.BtnBuy");
            Assert.Equal(1100.0, data.player.diamond);
            Assert.Equal(9000.0, data.player.gold);

            Menu(true);
            Play.Click("MenuController.BtnStarterPack");
            Assert.Contains("Owned", Play.Show("StarterPackPopUp"));
        }

        [Fact]
        public void AChestOpensFreeOnceADayThenForAKeyOrDiamondsAndIsRefusedWhenShort()
        {
            DataController data = Menu();
            int items = Items(data);
            Play.Click("MenuController.BtnChest");
            Assert.Contains("ChestPanel/btnSilverFree [button]", Play.Show("ChestPanel"));
            Play.Click("ChestPanel.BtnSilverOpenFree");
            Play.Wait(2f);
            // The free opening gives one item of colour 0 to 2, shown with that item's image and a
            // diamond re-open button.
            Assert.Equal(items + 1, Items(data));
            ListItemRewardInfo got = Play.Find<ChestPanel>().lstItemRewardChest.Single();
            Assert.InRange(got.color, 0, 2);
            Assert.Contains("[image " + data.GetItemData((TYPEITEM)got.type, got.indexInData).Name + "]", Play.Show("InfoItemRewardChestPanel"));
            Assert.Contains("allBtn/btnSilverDiamond [button]", Play.Show("InfoItemRewardChestPanel"));
            string screen = Play.Show("ChestPanel");
            // Afterwards the free button is replaced by the diamond one, and the countdown is
            // running.
            Assert.Contains("ChestPanel/btnSilverDiamond [button]", screen);
            Assert.DoesNotContain("ChestPanel/btnSilverFree [button]", screen);
            Assert.DoesNotContain("timeSilverChestText: \"00:00:00\"", screen);
            Play.Click("ChestPanel.BtnSilverOpenFree"); // the next-day countdown offers an opening for a video
            Assert.Contains("Not available", Play.Show("WarningPanel"));
            Assert.Equal(items + 1, Items(data));

            // With no key and 100 diamonds, both the key opening and the ten-chest opening are
            // refused, and calling OpenChest directly with these arguments adds nothing either.
            Play.Click("ChestPanel.BtnSilverOpenKey");
            Assert.Contains("Not enough key", Play.Show("WarningPanel"));
            Play.Click("ChestPanel.BtnSilverOpen10");
            Assert.Contains("Not enough diamond", Play.Show("WarningPanel"));
            Play.Click("ChestPanel.OpenChest", "1", "10");
            Assert.Equal(items + 1, Items(data));

            // One diamond opening costs 50, taking 100 to 50, and adds one item.
            Play.Click("InfoItemRewardChestPanel.BtnSilverOpenDiamond1");
            Assert.Equal(50.0, data.player.diamond);
            // A granted silver key is spent by the key opening, so items are now up by 3 and keys
            // are back to 0.
            data.AddReward("key", 0, 1);
            Play.Click("ChestPanel.BtnSilverOpenKey");
            Assert.Equal(items + 3, Items(data));
            Assert.Equal(0, data.CountItem(TYPEITEM.KEY, 0));

            // The free opening stays used across a restart.
            Menu(true);
            Play.Click("MenuController.BtnChest");
            Assert.Contains("ChestPanel/btnSilverDiamond [button]", Play.Show("ChestPanel"));
        }

        [Fact]
        public void TenGoldKeysOpenTenGoldChestsOfTheColoursItGives()
        {
            DataController data = Menu();
            // The ten gold keys are granted before counting, and Items ignores keys anyway.
            data.AddReward("key", 1, 10);
            int items = Items(data);
            Play.Click("MenuController.BtnChest");
            Assert.Contains("totalGoldKeyText: \"10\"", Play.Show("ChestPanel"));
            // All ten keys open ten chests at once, giving ten items of colour 1 to 4, each listed
            // as x1, with no engine errors logged.
            Play.Click("ChestPanel.BtnGoldKey10");
            Play.Wait(2f);
            Assert.Equal(0, data.CountItem(TYPEITEM.KEY, 1));
            Assert.Equal(items + 10, Items(data));
            Assert.All(Play.Find<ChestPanel>().lstItemRewardChest, r => Assert.InRange(r.color, 1, 4));
            Assert.Equal(10, Count(Play.Show("InfoItemRewardChestPanel"), "numberText: \"x1\""));
            Assert.Contains("totalGoldKeyText: \"0\"", Play.Show("ChestPanel"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void DropRatesListOnlyTheRaritiesAChestGivesWithTheirItems()
        {
            Menu();
            Play.Click("MenuController.BtnChest");
            Play.Click("ChestPanel.BtnInfo", "1");
            string gold = Play.Show("InfoChestPanel");
            // The gold chest lists four rarity rows, including 40% and 5%.
            Assert.Equal(4, Count(gold, "rowTemplate\\(Clone\\)/rateText"));
            Assert.Contains("rateText: \"40%\"", gold);
            Assert.Contains("rateText: \"5%\"", gold);
            Assert.Contains("des0: \"Jade Necklace\"", gold);
            // Clicking the row at container index 3 changes the item described.
            Object.FindObjectsOfType<BouderItemInInfoChest>().First(row => row.indexInContainer == 3).ClickMe();
            Assert.Contains("des0: \"Dragon Armor\"", Play.Show("InfoChestPanel"));

            Play.Click("ChestPanel.BtnInfo", "0");
            string silver = Play.Show("InfoChestPanel");
            // The silver chest lists three rows and its own items.
            Assert.Equal(3, Count(silver, "rowTemplate\\(Clone\\)/rateText"));
            Assert.Contains("des0: \"Iron Sword\"", silver);
        }

        [Fact]
        public void TheFirstPurchaseOfferShowsItsRewardsAndRechargeOpensTheDiamondPacks()
        {
            Menu();
            // The offer is opened twice to check that reopening shows the same five rewards, the
            // X3000 amount and no gold key.
            for (int open = 0; open < 2; open++)
            {
                Play.Click("MenuController.BtnFirstPurchase");
                string offer = Play.Show("FirstPurchasePopUp");
                Assert.Equal(5, Count(offer, "TextIcon"));
                Assert.Contains("amountText: \"X3000\"", offer);
                Assert.DoesNotContain("Gold key", offer);
                Play.Click("FirstPurchasePopUp.CloseMe");
            }
            Play.Click("MenuController.BtnFirstPurchase");
            // Recharge closes the offer and opens the shop on the tab that holds the diamond
            // chest.
            Play.Click("FirstPurchasePopUp.BtnRecharge");
            Assert.Empty(Example.Commands.Active("FirstPurchasePopUp"));
            Assert.Contains("Diamond chest", Play.Show("ShopPanel"));
        }

        [Fact]
        public void TheCostumeOfferSellsTheFirstCostumeNotOwnedForItsCurrency()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnCostumePack");
            // The offer picks the first costume not owned, Knight.
            Assert.Contains("nameHeroText: \"Knight\"", Play.Show("CostumePackPopUp"));
            Play.Click("CostumePackPopUp.BtnBuy");
            Assert.Contains("Not enough diamond", Play.Show("WarningPanel"));
            // With 100 diamonds the buy is refused and costume 1 stays locked.
            Assert.False(data.saveHero[0].costumeUnlock[1]);

            data.AddDiamond(200);
            // With 300 diamonds the buy unlocks costume 1 and spends 200, leaving 100, and the
            // offer closes.
            Play.Click("CostumePackPopUp.BtnBuy");
            Assert.True(data.saveHero[0].costumeUnlock[1]);
            Assert.Equal(100.0, data.player.diamond);
            Assert.Empty(Example.Commands.Active("CostumePackPopUp"));

            var log = new List<string>();
            Application.logMessageReceived += (text, trace, type) => log.Add(text);
            Play.Click("MenuController.BtnCostumePack");
            // The next offer moves on to Shadow, which is sold through the store, so without
            // TestPays it logs unpaid and unlocks nothing.
            Assert.Contains("nameHeroText: \"Shadow\"", Play.Show("CostumePackPopUp"));
            Play.Click("CostumePackPopUp.BtnBuy");
            Assert.Contains("[iap] costume_pack unpaid", log);
            Assert.False(data.saveHero[0].costumeUnlock[2]);
            Assert.Equal(100.0, data.player.diamond);
        }
    }
}
