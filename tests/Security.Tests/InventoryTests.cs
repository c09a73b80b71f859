/*
 * Drives the Main inventory and hero screens the way a player would, clicking named buttons
 * through Play.Click. Each test then checks both the DataController saves and the texts the panels
 * show. OpenBag is the usual start: boot, tap to play, wait two seconds, add rewards, then open
 * the bag so that its first listing already holds them. Card clicks a bag card by index, and the
 * same click picks items in the sell, fuse or enhance mode the preceding button switched on.
 * Notice reads the warning toast, so a refused action is checked by its toast text and by the data
 * staying unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    /// <summary>The inventory and hero screens of Main, driven by the start's commands.</summary>
    public class InventoryTests
    {
        static DataController Data { get { return DataController.instance; } }

        /// <summary>A new player in Main with these rewards (name, indexInData, number), the bag open.</summary>
        static InventoryPanel OpenBag(params (string name, int index, int number)[] rewards)
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            // Each tuple goes to AddReward as name, indexInData and number, before the inventory
            // button is clicked.
            foreach (var reward in rewards) Data.AddReward(reward.name, reward.index, reward.number);
            Play.Click("MenuController.BtnInventory");
            return Play.Find<InventoryPanel>();
        }

        /// <summary>The toast's text while it is up, else empty.</summary>
        static string Notice()
        {
            WarningPanel warning = MenuController.instance.warningPanel;
            // The text is read only while the toast is open, so text left over from an earlier
            // toast never matches.
            return warning.isOpenMe ? warning.warningText.text : "";
        }

        /// <summary>
        /// Clicks the card at path "BouderSlotInventory#slot.BtnClickMe"; what the click does
        /// depends on the mode the bag is in.
        /// </summary>
        static void Card(int slot) { Play.Click("BouderSlotInventory#" + slot + ".BtnClickMe"); }

        static SaveItem Weapon(string name) { return Data.saveWeapon.First(w => w.Name == name); }

        [Fact]
        public void TheBagShowsEachTabsItemsOverItsCapacity()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 2), ("helm", 0, 1), ("rune", 0, 1));
            // The two swords on the opening weapons tab count against a capacity of 30; the helm
            // and the rune are listed on their own tabs.
            Assert.Contains("slotText: \"2/30\"", Play.Show("InventoryPanel"));
            Play.Click("InventoryPanel.BtnChangeTab", "1");
            Assert.Equal("Iron Helm", inv.bouderSlotInventorys[0].myItem.Name);
            Assert.Equal("1/30", inv.slotText.text);
            // The rune tab reads its capacity when it is opened, so the 20 set here is shown.
            Data.player.totalSlotRuneInventory = 20;
            Play.Click("InventoryPanel.BtnChangeTab", "3");
            Assert.Equal("1/20", inv.slotText.text);

            Card(0);
            Assert.Contains("nameItemText: \"Rune of Fire\"", Play.Show("InfoItemPanelInventory"));
            // Asking to fuse from the rune tab leaves the fuse panel closed.
            Play.Click("InventoryPanel.BtnFuse", "true");
            Assert.False(inv.fusePanel.gameObject.activeSelf);
        }

        [Fact]
        public void SwitchingHeroShowsThatHerosGearAndStatsAndALockedHeroOnlyItsLock()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 1));
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            Assert.Equal("Iron Sword", inv.bouderEquipInventorys[0].myItem.Name);

            // Hero 1 is still locked, so the current hero stays 0 and only the lock object is
            // shown.
            Play.Click("InventoryPanel.BtnChangeDisplayHero", "1");
            Assert.Equal(0, MenuController.instance.currentHero);
            Assert.True(inv.lockHeroObj[1].activeSelf);

            // With unlockHero2 set to 5 the switch goes through, and hero 2's first equip slot
            // shows NAMEEMPTYSLOT because gear is kept per hero.
            Data.unlockHero2 = 5;
            Play.Click("InventoryPanel.BtnChangeDisplayHero", "1");
            Assert.Equal(1, MenuController.instance.currentHero);
            Assert.Equal("Hero2", inv.nameText.text);
            Assert.Equal(DataParam.NAMEEMPTYSLOT, inv.bouderEquipInventorys[0].myItem.Name);
        }

        [Fact]
        public void AfterARestartTheWornGearAndOnlyTheCurrentHeroShow()
        {
            OpenBag(("weapon", 0, 1));
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            Data.unlockHero2 = 5;
            // Only the hero data is saved before the restart, yet the equipped sword still shows
            // afterwards.
            Data.SaveData(DataParam.SAVEHERODATA);
            Play.Restart();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            Play.Click("MenuController.BtnInventory");
            InventoryPanel inv = Play.Find<InventoryPanel>();
            Assert.Equal("Iron Sword", inv.bouderEquipInventorys[0].myItem.Name);
            // Only the current hero's animation object is active; the second one stays hidden.
            Assert.Equal(new[] { true, false }, inv.charAnim.Take(2).Select(c => c.gameObject.activeSelf));
        }

        [Fact]
        public void AnItemsCardComparesItWithWhatTheHeroWears()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 1), ("weapon", 1, 1));
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            // With the sword worn, bag card 0 is the Flame Blade. Its card compares its 18 damage
            // with the sword's 10 for +8 and lists the worn sword in TableInfoSmall.
            Card(0);
            string card = Play.Show("InfoItemPanelInventory");
            Assert.Contains("nameItemText: \"Flame Blade\"", card);
            Assert.Contains("colorItemText: \"Rare\"", card);
            Assert.Contains("compare/desText: \"+8\"", card);
            Assert.Contains("nameText: \"Iron Sword\"", Play.Show("TableInfoSmall"));

            Play.Click("InfoItemPanelInventory.CloseMe");
            Play.Click("InventoryPanel.BtnFuse", "true");
            Card(0);
            // In fuse mode the slot shows the next tier: a Flame Blade fuses into a Storm Blade.
            Play.Click("BouderFuseSlot#0.BtnClickMe");
            Assert.Contains("nameText: \"Storm Blade\"", Play.Show("InfoItemNoBtnPanel"));
        }

        [Fact]
        public void EquipUnequipAndAutoEquipRecalculateTheHerosStats()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 1), ("weapon", 1, 1), ("helm", 0, 1));
            SaveHero hero = Data.saveHero[0];
            double bare = hero.damageHero;
            Card(1);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            // The Flame Blade adds 18 and then 8% of that sum; with a bare 20 that is 38 * 1.08 =
            // 41.04.
            Assert.Equal(bare + 18 + (bare + 18) * 0.08, hero.damageHero, 3);
            // The panel formats damage through ConvertCash, so the text is compared with that
            // formatting.
            Assert.Equal(Utilities.ConvertCash(hero.damageHero), inv.damageText.text);

            Play.Click("BouderEquipInventory#0.BtnClickMe");
            Play.Click("InfoItemPanelInventory.BtnUnEquip");
            Assert.Equal(bare, hero.damageHero);
            Assert.Empty(hero.equipItems);

            // Auto-equip picks the Flame Blade over the sword and adds the helm.
            Play.Click("InventoryPanel.BtnAutoEquip");
            Assert.Equal(new[] { "Flame Blade", "Iron Helm" }, hero.equipItems.Select(i => i.Name).OrderBy(n => n));

            // With the sword's Level raised to 2 and the hero not levelled, equipping is refused
            // and the worn weapon stays the Flame Blade.
            Weapon("Iron Sword").Level = 2;
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            Assert.Equal(DataParam.NOTICEHEROCANNOTEQUIP, Notice());
            Assert.Equal("Flame Blade", InventoryPanel.EquipOf(0, 0).Name);
        }

        [Fact]
        public void ALockedItemIsNeverPickedToBeSold()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 2));
            Card(0);
            // The lock is stored on the item itself, and both the info card and the bag card show
            // it.
            Play.Click("InfoItemPanelInventory.BtnLockItemInventory");
            Assert.True(Data.saveWeapon[0].lockInInventory);
            Assert.Contains("lockImg [image lockItem]", Play.Show("InfoItemPanelInventory"));
            Play.Click("InfoItemPanelInventory.CloseMe");
            Assert.True(inv.bouderSlotInventorys[0].lockAndUnlock.activeSelf);

            Play.Click("InventoryPanel.BtnBulkSell", "true");
            Card(0);
            Card(1);
            // The picked list can hold null entries, hence the filter; clicking the locked card
            // adds nothing to it.
            Assert.Equal(new[] { Data.saveWeapon[1] }, inv.sellListPanel.sellPrepareList.Where(i => i != null));
        }

        [Fact]
        public void BulkSellCreditsTheGoldAndRefusesAnItemWithARune()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 2), ("weapon", 1, 1), ("rune", 0, 1));
            // Both the slot entry and attachRune are set, matching what attaching a rune through
            // the rune panel leaves behind.
            Weapon("Flame Blade").Slot_rune.Add(Data.saveRune[0]);
            Weapon("Flame Blade").attachRune = true;
            double gold = Data.player.gold;
            Play.Click("InventoryPanel.BtnBulkSell", "true");
            // Selling with nothing picked only shows a toast.
            Play.Click("SellListPanel.BtnSell");
            Assert.Equal(DataParam.NOTICESELECTATLEASTSELL, Notice());
            Card(0);
            Card(1);
            Card(2);
            // Each of the three picked weapons sells for 50, so 150 in total.
            Assert.Equal("150", inv.sellListPanel.goldText.text);
            Play.Click("SellListPanel.BtnSell");
            // One picked item with a rune blocks the whole sale, and all three weapons remain.
            Assert.Equal(DataParam.NOTICEITEMATTACHRUNE, Notice());
            Assert.Equal(3, Data.saveWeapon.Count);

            // Clicking a picked card again drops it, and after the confirm the two swords sell for
            // 100.
            Card(2);
            Play.Click("SellListPanel.BtnSell");
            Play.Click("ConfirmPanelInInventory.BtnYes");
            Assert.Equal(gold + 100, Data.player.gold);
            Assert.Equal(new[] { "Flame Blade" }, Data.saveWeapon.Select(w => w.Name));
            // The slot counter is refreshed after the sale and now counts only the Flame Blade.
            Assert.Equal("1/30", inv.slotText.text);
        }

        [Fact]
        public void EnhanceSpendsGoldAndUsesUpThePickedItemsForExpAndLevels()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 4), ("stone", 0, 1));
            SaveItem sword = Data.saveWeapon[0];
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEnhance");
            // With nothing picked the enhance button stays disabled, so the click does nothing and
            // shows no toast.
            Play.Click("EnhancePanel.BtnEnhance");
            Assert.False(inv.enhancePanel.btnEnhance.interactable); // locked until something is picked
            Assert.Equal("", Notice());

            // Three picks from the enhance list preview level 2 at a gold cost of 650.
            Play.Click("BouderEnhanceInventory#0.BtnClickMe");
            Play.Click("BouderEnhanceInventory#1.BtnClickMe");
            Play.Click("BouderEnhanceInventory#3.BtnClickMe");
            Assert.Equal("Lv 2", inv.enhancePanel.nextLevelText.text);
            Assert.Equal("650", inv.enhancePanel.goldText.text);
            // 600 gold is short of 650, so the enhance is refused and the sword stays at level 1.
            Data.player.gold = 600;
            Play.Click("EnhancePanel.BtnEnhance");
            Assert.Equal(DataParam.NOTICENOTENOUGHGOLD, Notice());
            Assert.Equal(1, sword.Level);

            Data.player.gold = 1000;
            Play.Click("EnhancePanel.BtnEnhance");
            // 1000 - 650 leaves 350. The fed exp passes the 100 needed by 30, which carries over,
            // and the two fed swords and the stone are used up. A Damage of 14 matches level 2.
            Assert.Equal(350, Data.player.gold);
            Assert.Equal(2, sword.Level);
            Assert.Equal(30, sword.currentExp);
            Assert.Equal(2, Data.saveWeapon.Count);
            Assert.Empty(Data.saveStoneAndKey);
            Assert.Equal(14, sword.Damage);
        }

        [Fact]
        public void FuseTurnsAnItemIntoTheNextTierForGoldAndIsRefusedWhenShort()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 2), ("rune", 0, 1));
            Play.Click("InventoryPanel.BtnFuse", "true");
            // Fusing with nothing picked spends no gold.
            Play.Click("FusePanel.BtnFuse");
            Assert.Equal(1000, Data.player.gold);
            Card(0);
            // The fuse costs 500, so 400 gold is refused and both swords are kept.
            Assert.Equal("Price: 500", inv.fusePanel.priceFuseText.text);
            Data.player.gold = 400;
            Play.Click("FusePanel.BtnFuse");
            Assert.Equal(DataParam.NOTICENOTENOUGHGOLD, Notice());
            Assert.Equal(2, Data.saveWeapon.Count(w => w.Name == "Iron Sword"));

            Data.player.gold = 1000;
            // With enough gold one sword becomes a Flame Blade added at the end of the list, and
            // the confirm panel opens.
            Play.Click("FusePanel.BtnFuse");
            Assert.Equal(500, Data.player.gold);
            Assert.Equal(new[] { "Iron Sword", "Flame Blade" }, Data.saveWeapon.Select(w => w.Name));
            Assert.True(Play.Find<FuseConfirmPanel>().gameObject.activeSelf);
            Play.Click("FuseConfirmPanel.CloseMe");

            // A sword marked attachRune cannot be picked for fusing.
            Weapon("Iron Sword").attachRune = true;
            Play.Click("InventoryPanel.BtnFuse", "true");
            Card(0);
            Assert.Equal(DataParam.NOTICEITEMHAVERUNE, Notice());
        }

        [Fact]
        public void ARuneGoesIntoAnEmptySlotAndComesOutForItsSellPrice()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 1), ("rune", 0, 2));
            SaveItem sword = Data.saveWeapon[0];
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnRune");
            Play.Click("BouderRune#0.BtnClickMe");
            Assert.Contains("nameRuneText: \"Rune of Fire\"", Play.Show("ConfirmAttachRunePanel"));
            // Attaching moves one rune out of saveRune into the sword's slot.
            Play.Click("ConfirmAttachRunePanel.BtnYesAttackRune");
            Assert.Single(sword.Slot_rune);
            Assert.True(sword.attachRune);
            Assert.Single(Data.saveRune);
            // A slot that is already filled refuses a second rune.
            Play.Click("BouderRune#0.BtnClickMe");
            Assert.Equal(DataParam.NOTICEITEMNOTEMPTYSLOT, Notice());

            // Removing a rune needs a slot chosen first.
            Play.Click("RunePanel.BtnRemoveRune");
            Assert.Equal(DataParam.NOTICESELECTRUNESLOT, Notice());
            double gold = Data.player.gold;
            Play.Click("BouderSlotRune#0.BtnClickMe");
            // Removal puts the rune back in the bag and takes 30 gold.
            Play.Click("RunePanel.BtnRemoveRune");
            Assert.Empty(sword.Slot_rune);
            Assert.False(sword.attachRune);
            Assert.Equal(2, Data.saveRune.Count);
            Assert.Equal(gold - 30, Data.player.gold);
        }

        [Fact]
        public void TheBagGrowsByTenForDiamondsUpToItsCap()
        {
            InventoryPanel inv = OpenBag(("weapon", 0, 1));
            // Each purchase adds 10 slots for 50 diamonds: capacity goes from 30 to 40 and
            // diamonds from 100 to 50.
            Play.Click("InventoryPanel.BtnAddSlot");
            Play.Click("AddSlotPanel.BtnYes");
            Assert.Equal(40, Data.player.totalSlotItemInventory);
            Assert.Equal(50, Data.player.diamond);
            Assert.Equal("1/40", inv.slotText.text);
            // 10 diamonds is short of the 50 needed, so the purchase is refused.
            Data.player.diamond = 10;
            Play.Click("InventoryPanel.BtnAddSlot");
            Play.Click("AddSlotPanel.BtnYes");
            Assert.Equal(DataParam.NOTICENOTENOUGHDIAMOND, Notice());

            Data.player.diamond = 1000;
            // Ten more purchases from 40 reach the cap of 140 at 50 diamonds each, taking 1000
            // down to 500. At the cap the button is hidden, and a click opens no panel and charges
            // nothing.
            for (int i = 0; i < 10; i++)
            {
                Play.Click("InventoryPanel.BtnAddSlot");
                Play.Click("AddSlotPanel.BtnYes");
            }
            Assert.Equal(140, Data.player.totalSlotItemInventory);
            Assert.False(inv.btnAddSlot.activeSelf);
            Play.Click("InventoryPanel.BtnAddSlot");
            Assert.DoesNotContain("AddSlotPanel", Play.Show("InventoryPanel"));
            Assert.Equal(500, Data.player.diamond);
        }

        [Fact]
        public void FullHeroStatsOpenWithNoAdReady()
        {
            OpenBag(("weapon", 1, 1));
            Card(0);
            Play.Click("InfoItemPanelInventory.BtnEquip");
            Play.Click("InventoryPanel.BtnFullInfoHero");
            string stats = Play.Show("FullInfoHeroPanel");
            // The Flame Blade alone gives 38 * 1.08 = 41.04, shown as "41".
            Assert.Contains("damageText: \"41\"", stats);
            Assert.Contains("lifeStealIncreaPercentText: \"0%\"", stats);
        }

        [Fact]
        public void SkillsAndRuneSupportSlotsUnlockByLevelOrDiamondsAndTakeARuneSupport()
        {
            OpenBag(("runesupport", 0, 1));
            // The bag is closed first, then the hero screen is opened.
            Play.Click("InventoryPanel.CloseMe");
            Play.Click("MenuController.BtnHeroAndSkill");
            HeroAndSkillPanel panel = Play.Find<HeroAndSkillPanel>();
            // Skill 1 is refused while the hero is not levelled, but rune-support slot 1 can be
            // bought for 50 diamonds.
            Play.Click("BouderSkill#1.BtnUnlock");
            Assert.Equal(DataParam.NOTICETRAININGHEROTOUPGRADE, Notice());
            Play.Click("BouderRuneSupportHero#1.BtnUnlock");
            Assert.True(Data.saveSlotRuneSupportHero[0].infoSaveSlotRune[1].unlock);
            Assert.Equal(50, Data.player.diamond);

            // 1000 hero exp is enough for skill 1 to unlock, and its lock object is hidden.
            Data.AddExpHero(0, 1000);
            Play.Click("BouderSkill#1.BtnUnlock");
            Assert.True(Data.saveSkill[0].infoSaveSkill[1].unlock);
            Assert.False(panel.bouderSkills[1].lockObj.activeSelf);

            // A rune support needs a slot picked first; once one is picked, the rune support goes
            // in and is marked selected.
            Play.Click("BouderRuneSupport#0.BtnClickMe");
            Assert.Equal(DataParam.NOTICESELECTRUNESLOT, Notice());
            Play.Click("BouderRuneSupportHero#1.BtnClickMe");
            Play.Click("BouderRuneSupport#0.BtnClickMe");
            Assert.Same(Data.saveRuneSupport[0], Data.saveSlotRuneSupportHero[0].infoSaveSlotRune[1].myRuneSupport);
            Assert.True(Data.saveRuneSupport[0].selected);
        }

        [Fact]
        public void ASkinIsBoughtWithDiamondsWhenTheyAreEnoughAndInTheStoreOnlyWhenPaid()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            Play.Click("MenuController.BtnHeroAndSkill");
            SaveHero hero = Data.saveHero[0];
            // 100 diamonds is not enough for skin 1, and skin 2's store button unlocks nothing
            // while the purchase is unpaid.
            Play.Click("BouderSkin#1.BtnBuyDiamond");
            Assert.Equal(DataParam.NOTICENOTENOUGHDIAMOND, Notice());
            Assert.False(hero.costumeUnlock[1]);
            Play.Click("BouderSkin#2.BtnBuyIAP");
            Assert.False(hero.costumeUnlock[2]);

            // With 300 diamonds, the diamond button on skin 2 unlocks nothing, and Use on the
            // unowned skin 1 leaves the selection at 0. Buying skin 1 costs 200 and leaves 100,
            // after which Use selects it.
            Data.AddDiamond(200);
            Play.Click("BouderSkin#2.BtnBuyDiamond");
            Play.Click("BouderSkin#1.BtnUse");
            Assert.False(hero.costumeUnlock[2]);
            Assert.Equal(0, hero.costumeSelect);
            Play.Click("BouderSkin#1.BtnBuyDiamond");
            Assert.True(hero.costumeUnlock[1]);
            Assert.Equal(100, Data.player.diamond);
            Play.Click("BouderSkin#1.BtnUse");
            Assert.Equal(1, hero.costumeSelect);

            // With TestPays set the store purchase succeeds, so skin 2 unlocks and its use button
            // appears.
            UnityEngine.Purchasing.UnityPurchasing.TestPays = true;
            Play.Click("BouderSkin#2.BtnBuyIAP");
            Assert.True(hero.costumeUnlock[2]);
            Assert.Contains("skin2/btnUse [button]", Play.Show("HeroAndSkillPanel"));
        }

        [Fact]
        public void AHeroLevelledUpByTheAfkClaimShowsItsOldAndNewStatsWithRetreatLockedUntilClosed()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            // The AFK start is set three hours back, and the test waits three seconds after
            // opening the AFK screen before claiming.
            Data.player.beginAfk = System.DateTime.Now.AddHours(-3);
            Play.Click("MenuController.BtnAfk");
            Play.Wait(3f);
            Play.Click("AfkController.BtnClaim");
            string popup = Play.Show("LevelHeroUpPanel");
            // The claim levels hero 0 up, and the popup shows the old and new damage as "20 > 26".
            Assert.Contains("damageText: \"20 > 26\"", popup);
            Assert.Contains("levelText: \"Lv 2\"", popup);
            LevelHeroUpPanel panel = Play.Find<LevelHeroUpPanel>();
            // While the popup is up the retreat button is disabled, and the close button appears
            // only after one second.
            Assert.False(panel.btnRetreat.interactable);
            Assert.False(panel.btnClose.activeSelf);
            Play.Wait(1f);
            Assert.True(panel.btnClose.activeSelf);

            // Closing hides the popup and enables retreat again.
            Play.Click("LevelHeroUpPanel.CloseMe");
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(panel.btnRetreat.interactable);
        }

        [Fact]
        public void EvolveSpendsSoulsRaisesTheStarsAndShowsTheNewStats()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            Play.Click("MenuController.BtnHeroAndSkill");
            // With no souls, evolving is refused.
            Play.Click("HeroAndSkillPanel.BtnEvolve");
            Assert.Equal(DataParam.NOTICENOTENOUGHSOUL, Notice());

            // With 30 souls, evolving spends 20 and adds a star, leaving 10 souls; after the 1.5 s
            // effect the panel shows 30 damage.
            Data.AddSoul(30);
            Play.Click("HeroAndSkillPanel.BtnEvolve");
            Play.Wait(1.5f);
            Assert.Equal(1, Data.saveHero[0].countStar);
            Assert.Equal(10, Data.player.soul);
            Assert.Contains("damageText: \"30\"", Play.Show("EvolvelEffectPanel"));
            // After CloseMe, Play.Find no longer returns the effect panel.
            Play.Click("EvolvelEffectPanel.CloseMe");
            Assert.Null(Play.Find<EvolvelEffectPanel>());
        }
    }
}
