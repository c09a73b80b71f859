/*
 * Checks DataController and GameData against fixed table data. Play.Boot loads the tables and, on
 * a first run, writes default player, hero and chapter saves; Play.Restart reloads only what was
 * saved. The stat tests trace hero damage and hp through equipping, runes and level-ups, then item
 * upgrades, spending refusals and the text helpers. Every test boots afresh and reaches shared
 * state only through the DataController.instance singleton, so Play.Boot must come before any use
 * of Data.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The property body runs on each access, so every read goes back to
        /// DataController.instance, including reads after Play.Restart.
        /// </summary>
        static DataController Data => DataController.instance;

        [Fact]
        public void TheTablesLoadAtStartWithTheirRawStringsParsed()
        {
            Play.Boot();
            // Reflection picks every public field whose type derives from ScriptableObject, so a
            // table field added to DataController is covered without editing this test.
            Assert.All(typeof(DataController).GetFields().Where(f => typeof(ScriptableObject).IsAssignableFrom(f.FieldType)),
                f => Assert.NotNull(f.GetValue(Data)));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Data.lstLevel.Select(l => l.Level));
            Assert.Equal(2, Data.chapterData.dataMode[2].dataMap.Count);
            ChapterData.InfoRewardLevel second = Data.lstLevel[0].secondReward.infoRewardCampain[0];
            // The second reward of the first level is 2 stones of table index 0, with a rate of
            // 50.
            Assert.Equal(("stone", 0, 2, 50), (second.Name, second.indexInData, second.Number, second.rateForSecondReward));
            Assert.Equal("weapon", Data.lstLevel[0].firstReward.infoRewardCampain[0].Name);
            Assert.Equal(1, Data.lstLevel[0].soulReward);
            Assert.Equal("runesupport", Data.starRewardData.dataStarRewardMode[1].starRewardMap[1].infoRewardStar[1].Name);
            Assert.Equal(20, Data.dailyQuestRewardData.dataRewardDailyQuest[1].rewardDailyQuest.Number);
            Assert.Equal(4f, Data.afkRewardData.dataAfkReward[0].rateItemPurple);
        }

        [Fact]
        public void AFirstRunBuildsTheDefaultsAndAChangeSurvivesARestart()
        {
            Play.Boot();
            // The PLAYERLOADDATA flag set to 1 marks that the first-run defaults have been
            // written.
            Assert.Equal(1, PlayerPrefs.GetInt(DataController.PLAYERLOADDATA));
            Assert.Equal((1000d, 100d, 50, 1), (Data.player.gold, Data.player.diamond, Data.player.stamina, Data.player.currentLevel));
            Assert.Equal(new[] { true, false }, Data.saveHero.Select(h => h.Unlock));
            Assert.Equal(new[] { true, false, false }, Data.saveHero[0].costumeUnlock);
            Assert.True(Data.saveChapter.infoMode[0].infoMap[0].infoLevel[0].unlockLevel);
            // Only the first level of the first map starts unlocked; the first level of the second
            // map stays locked.
            Assert.False(Data.saveChapter.infoMode[0].infoMap[1].infoLevel[0].unlockLevel);

            Data.AddGold(500);
            Data.AddItem(TYPEITEM.WEAPON, 0).SelectItem(0);
            // The weapon list and the hero data are saved under separate DataParam codes, and both
            // are saved before the restart.
            Data.SaveData(DataParam.SAVEWEAPON);
            Data.SaveData(DataParam.SAVEHERODATA);
            double damage = Data.saveHero[0].damageHero;
            Play.Restart();

            Assert.Equal(1500d, Data.player.gold);
            // Assert.Same checks identity: the reloaded hero's equipment holds the very object in
            // saveWeapon, not an equal copy.
            Assert.Same(Data.saveWeapon.Single(), Data.saveHero[0].equipItems.Single());
            Assert.True(Data.saveWeapon[0].selected);
            // After reload the damage matches its value from before the restart, which included
            // the sword.
            Assert.Equal(damage, Data.saveHero[0].damageHero);
        }

        [Fact]
        public void GameDataKeepsTheLevelToPlayAndTheHeroAcrossARestart()
        {
            Play.Boot();
            GameData.Instance.User.LevelGame = 3;
            GameData.Instance.indexHero = 1;
            GameData.Instance.SetValue("time_count", "4");
            GameData.Instance.SetLevelAndHeroValues();
            GameData.Instance.SaveData();
            Play.Restart();

            // LevelGame is set back to 1 before InitData, so reading 3 afterwards shows that
            // InitData restores the saved level over the in-memory value; the stored time count of
            // "4" comes back as 5.
            GameData.Instance.User.LevelGame = 1;
            GameData.Instance.InitData();
            Assert.Equal((3, 1, 5), (GameData.Instance.User.LevelGame, GameData.Instance.indexHero, GameData.Instance.TimeCountPlay));
            Assert.Equal(new[] { "Hero1", "Hero2" }, GameData.Instance.Hero.Heroes.Select(h => h.Id));
        }

        [Fact]
        public void EquippingRaisesTheHeroStatsWithPropertiesRunesAndSetBonusAndReplacesTheSameType()
        {
            Play.Boot();
            SaveHero hero = Data.saveHero[0];
            // A bare hero starts with 20 damage and 200 hp.
            Assert.Equal((20d, 200d), (hero.damageHero, hero.hpHero));
            SaveItem sword = Data.AddItem(TYPEITEM.WEAPON, 0);
            sword.SelectItem(0);
            // 20 base plus the sword's Damage of 10 plus 5 more gives 35.
            Assert.Equal(20 + 10 + 5, hero.damageHero);
            Data.AddItem(TYPEITEM.HELM, 0).SelectItem(0);
            // With the helm worn the 35 is scaled by 1.1, and hp gains 30 and 20.
            Assert.Equal(35 * 1.1, hero.damageHero, 6);
            Assert.Equal(200 + 30 + 20, hero.hpHero);
            // LevelUp(0) recomputes the stats once the rune is in the slot, so its 5 damage shows:
            // (35 + 5) * 1.1 = 44.
            sword.Slot_rune.Add(Data.AddItem(TYPEITEM.RUNE, 0));
            hero.LevelUp(0);
            Assert.Equal((35 + 5) * 1.1, hero.damageHero, 6);
            // The rune is cleared so that the expected values below carry no rune term.
            sword.Slot_rune.Clear();

            // Selecting a second weapon replaces the first, so the hero wears two items, the blade
            // and the helm.
            SaveItem blade = Data.AddItem(TYPEITEM.WEAPON, 1);
            blade.SelectItem(0);
            Assert.False(sword.selected);
            Assert.Equal(2, hero.equipItems.Count);
            // The blade's 18 on the base of 20 is scaled by 1.08: 38 * 1.08 = 41.04.
            Assert.Equal((20 + 18) * 1.08, hero.damageHero, 6);
            Data.RemoveItem(blade);
            // Removing the blade leaves only the helm, which adds no damage and no multiplier on
            // its own.
            Assert.Equal(20d, hero.damageHero);
        }

        [Fact]
        public void UpgradeItemStopsAtTheLastLevelAndUnlocksTheLaterProperty()
        {
            Play.Boot();
            SaveItem sword = Data.AddItem(TYPEITEM.WEAPON, 0);
            Assert.Equal((1, 10, 100), (sword.Level, sword.Damage, sword.Exp));
            Assert.False(sword.properties[1].Unlock);
            // 250 exp against a level-1 cost of 100 gives level 2 with 150 left over.
            sword.currentExp = 250;
            sword.UpgradeItem();
            Assert.Equal((2, 150, 14), (sword.Level, sword.currentExp, sword.Damage));
            // Far more exp than needed stops at level 5, which equals MaxLevel, instead of running
            // past it.
            sword.currentExp = 100000;
            sword.UpgradeItem();
            Assert.Equal((5, 32, 32d), (sword.Level, sword.Damage, sword.powerItem));
            Assert.Equal(sword.MaxLevel(), sword.Level);
            Assert.True(sword.properties[1].Unlock);
            Assert.Equal((50, 200), (Data.AddItem(TYPEITEM.STONE, 0).Exp_feed, Data.AddItem(TYPEITEM.STONE, 1).Exp_feed));
        }

        [Fact]
        public void HeroAndUserLevelUpCarryTheExpOverAndStopAtTheLastLevel()
        {
            Play.Boot();
            // The hero follows the same carry-over: 250 exp gives level 2 with 150 left, damage 20
            // to 26 and hp 200 to 240; 1e6 stops at level 5.
            Data.AddExpHero(0, 250);
            Assert.Equal((2, 150d, 26d, 240d), (Data.saveHero[0].currentLevel, Data.saveHero[0].currentExp, Data.saveHero[0].damageHero, Data.saveHero[0].hpHero));
            Data.AddExpHero(0, 1e6);
            Assert.Equal((5, 50d), (Data.saveHero[0].currentLevel, Data.saveHero[0].damageHero));

            // AddExpUser returns true only when a level is gained: 150 exp gives level 2 with 50
            // left, and stamina rises from 3 to 52.
            Data.player.stamina = 3;
            Assert.True(Data.AddExpUser(150));
            Assert.Equal((2, 50d, 52), (Data.player.currentLevel, Data.player.currentExp, Data.player.stamina));
            Assert.False(Data.AddExpUser(10));
        }

        [Fact]
        public void SpendingIsRefusedWhenShortAndTakesNothing()
        {
            Play.Boot();
            // A refused spend leaves every balance untouched, while spending exactly the balance
            // of 100 diamonds succeeds and leaves 0.
            Assert.False(Data.SpendGold(1001));
            Assert.False(Data.SpendStamina(51));
            Assert.True(Data.SpendDiamond(100));
            Assert.False(Data.SpendDiamond(1));
            Assert.Equal((1000d, 50, 0d), (Data.player.gold, Data.player.stamina, Data.player.diamond));

            // Key index 1 holds 2: asking for 3 is refused, index 0 holds none and is refused, and
            // taking both clears the count.
            Data.AddReward("Key", 1, 2);
            Assert.False(Data.SpendItem(TYPEITEM.KEY, 1, 3));
            Assert.False(Data.SpendItem(TYPEITEM.KEY, 0, 1));
            Assert.True(Data.SpendItem(TYPEITEM.KEY, 1, 2));
            Assert.Equal(0, Data.CountItem(TYPEITEM.KEY, 1));

            Data.AddReward("runesupport", 1, 1);
            Assert.Equal(("Rune of Guard", 1), (Data.saveRuneSupport.Single().Name, Data.saveRuneSupport.Single().typeRune));
        }

        [Fact]
        public void StaminaSpentFromFullRefillsFromTheSpendingNotFromAnOldMark()
        {
            Play.Boot();
            // The stamina mark is set a day back; after spending 5 from full and restarting,
            // stamina reads 45, so no refill is counted from that old mark.
            Data.player.timeOutPlayCalculateStamina = DateTime.Now.AddDays(-1);
            Assert.True(Data.SpendStamina(5));
            Play.Restart();
            Assert.Equal(45, Data.player.stamina);
        }

        [Fact]
        public void TheTextHelpersFormatTheirEdges()
        {
            Play.Boot();
            // 93725 s is 26 h 2 min 5 s. Format 0 gives hours, format 1 gives 1562 whole minutes,
            // and format 2 gives days and hours.
            Assert.Equal(new[] { "26:02:05", "1562:05", "1d 02h" }, Enumerable.Range(0, 3).Select(i => DataParam.ConvertTime(93725, i)));
            Assert.Equal("1.24", DataParam.RoundNumber(1.236, 2));
            Assert.Equal(("1,234,567", "-123,456"), (DataParam.ParseChuoi("1234567"), DataParam.ParseChuoi("-123456")));
            Assert.Equal("Bo b1", DataParam.RemoveSpecialCharacters("Bo b!#1"));
            Assert.False(DataParam.IsSpecialCharacters("Élise 2"));
            Assert.True(DataParam.IsSpecialCharacters("Bob!"));
            // 999999 rounds up to 1M, and 2.5e15 stays in the T unit as 2500T.
            Assert.Equal(("999", "1M", "2500T"), (Utilities.ConvertCash(999), Utilities.ConvertCash(999999), Utilities.ConvertCash(2.5e15)));
            // The time is passed as an "o" round-trip string 90 s in the past; the 89 to 91 range
            // allows for the clock moving during the call.
            Assert.InRange(Utilities.GetOfflineTime(DateTime.Now.AddSeconds(-90).ToString("o")), 89, 91);
        }
    }
}
