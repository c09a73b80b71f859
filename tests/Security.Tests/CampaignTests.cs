/*
 * Covers the campaign panel on a freshly booted profile: its map, level and mode display, and the
 * locks between levels, maps and modes. It also covers stamina spending and refill, boosters, the
 * map tutorial and the localized quality list. Open boots to Main, lets a test edit DataController
 * before the Campaign button is pressed, and returns the panel. Clear fakes progress by fully
 * starring levels. Refusals are checked through the WarningPanel text. Tap presses a button found
 * by child name and runs one frame so its effects show.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class CampaignTests
    {
        /// <summary>Main up on a new profile; arrange edits it; then the Campaign button.</summary>
        static CampainPanel Open(Action<DataController> arrange = null)
        {
            ToMain();
            // The edit runs before the Campaign button is pressed, so the panel opens on the
            // edited save.
            arrange?.Invoke(DataController.instance);
            Play.Click("MenuController.BtnCampain");
            return MenuController.instance.campainPanel;
        }

        static void ToMain()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
        }

        /// <summary>All three stars on these levels (mode, map, level in the map).</summary>
        static void Clear(DataController data, params (int mode, int map, int level)[] levels)
        {
            // Indices are positions in saveChapter: mode, map within the mode, and level within
            // the map. The tests rely on three stars counting as cleared.
            foreach (var (mode, map, level) in levels)
            {
                SaveChapter.InfoLevel info = data.saveChapter.infoMode[mode].infoMap[map].infoLevel[level];
                info.star1 = info.star2 = info.star3 = true;
            }
        }

        static void Tap(Component parent, string button)
        {
            // Invokes the button's click handlers directly, then runs one engine frame so their
            // effects apply.
            parent.transform.Find(button).GetComponent<Button>().onClick.Invoke();
            EngineHost.Frame();
        }

        static string Notice() { return Play.Show("WarningPanel"); }

        [Fact]
        public void PanelShowsTheMapsLevelRewardsQuestsAndModeLocks()
        {
            CampainPanel panel = Open();
            string shown = Play.Show("CampainPanel");
            Assert.Contains("nameMapText: \"Map 1\"", shown);
            Assert.Contains("goldRewardText: \"200\"", shown);
            // Map 1's first level pays 200 gold and costs 5 stamina. Mode 2 is locked, and its
            // button only raises a notice, leaving currentMode at 0.
            Assert.Contains("staminaText: \"5\"", shown);
            Assert.Contains("quest0: \"Defeat enemies\"", shown);
            Assert.Contains("btnSelectMode1/lock/Text: \"Locked\"", shown);

            Play.Click("CampainPanel.BtnSelectMode", "1");
            Assert.Contains("UNLOCK MODE 2 DOING LEVEL 2 IN MODE 1!", Notice());
            Assert.Equal(0, panel.currentMode);

            // Two forward map presses leave currentMap at 1, showing Map 2 with 600 gold and a
            // first level named Easy 2-1.
            Play.Click("CampainPanel.BtnChangeMap", "true");
            Play.Click("CampainPanel.BtnChangeMap", "true");
            shown = Play.Show("CampainPanel");
            Assert.Contains("nameMapText: \"Map 2\"", shown);
            Assert.Contains("goldRewardText: \"600\"", shown);
            Assert.Contains("Map2/level1/levelText: \"Easy 2-1\"", shown);
            Assert.Equal(1, panel.currentMap);
        }

        [Fact]
        public void ClearedLevelsUnlockTheNextModeAndCountTheirStarsOnce()
        {
            // Clearing the first two levels of map 1 unlocks mode 2 but not mode 3. Their 3 + 3
            // stars give countStar 6 and a ready star reward.
            CampainPanel panel = Open(data => Clear(data, (0, 0, 0), (0, 0, 1)));
            string shown = Play.Show("CampainPanel");
            Assert.DoesNotContain("btnSelectMode1/lock", shown);
            Assert.Contains("btnSelectMode2/lock", shown);
            Assert.Contains("warningStarReward/Text: \"Star reward ready\"", shown);
            Assert.Equal(6, panel.countStar);

            // Mode 3 is still refused. Switching to mode 2 drops countStar to 0, counting only
            // that mode's stars. Its first tile reads Normal 1-1, and Play records mode 1, level
            // 0.
            Play.Click("CampainPanel.BtnSelectMode", "2");
            Assert.Contains("UNLOCK MODE 3 DOING LEVEL 2 IN MODE 2!", Notice());
            Play.Click("CampainPanel.BtnSelectMode", "1");
            Assert.Equal(0, panel.countStar);
            Assert.Contains("Map1/level3/levelText: \"Normal 1-1\"", Play.Show("CampainPanel"));
            Play.Click("CampainPanel.BtnPlay");
            Assert.Equal((1, 0), (DataController.instance.player.currentMode, DataController.instance.player.currentLevelMap));
        }

        [Fact]
        public void PlaySpendsTheLevelsStaminaAndLoadsItsBattle()
        {
            Open();
            Player player = DataController.instance.player;
            // Play on map 2 costs 5 of the 50 stamina and records map 1, mode 0, level 0 before
            // the battle scene loads.
            Play.Click("CampainPanel.BtnChangeMap", "true");
            Play.Click("CampainPanel.BtnPlay");
            Assert.Equal(45, player.stamina);
            Assert.Equal((1, 0, 0), (player.currentMap, player.currentMode, player.currentLevelMap));
            Play.Wait(2f);
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            Assert.Equal(3, GameData.Instance.User.LevelGame);
        }

        [Fact]
        public void PlayIsRefusedWithTheStaminaNoticeWhenShort()
        {
            // With 4 stamina, one short of the level's 5, Play shows the notice, stays in Main and
            // spends nothing.
            Open(data => data.player.stamina = 4);
            Play.Click("CampainPanel.BtnPlay");
            Play.Wait(1f);
            Assert.Contains("Not enough stamina", Notice());
            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Assert.Equal(4, DataController.instance.player.stamina);
        }

        [Fact]
        public void StaminaRefillsAPointAnIntervalSinceTheSavedMarkUpToTheCap()
        {
            Open(data => data.player.stamina = 0);
            Play.Click("CampainPanel.BtnPlay");
            Assert.Contains("Not enough stamina", Notice());

            // The refill mark is backdated 7.5 intervals and saved, and a restart reloads it.
            // Seven whole points are added and the leftover half interval is kept, so the mark
            // sits 150–160 seconds back rather than at now.
            DataController.instance.player.timeOutPlayCalculateStamina = DateTime.Now.AddSeconds(-7.5 * DataController.TIMEREFILLSTAMINA);
            DataController.instance.SaveData(DataParam.PLAYER);
            Play.Restart();
            Player player = DataController.instance.player;
            Assert.Equal(7, player.stamina);
            Assert.InRange((DateTime.Now - player.timeOutPlayCalculateStamina).TotalSeconds, 150, 160);
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2f);
            // Playing then spends 5 of the 7 points, leaving 2.
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnPlay");
            Assert.Equal(2, player.stamina);

            // A mark at DateTime.MinValue gives an enormous elapsed time, yet stamina refills only
            // up to the 50 cap.
            player.timeOutPlayCalculateStamina = DateTime.MinValue;
            DataController.instance.SaveData(DataParam.PLAYER);
            Play.Restart();
            Assert.Equal(50, DataController.instance.player.stamina);
        }

        [Fact]
        public void ANewProfilesStaminaPaysTheBoosterForHeroTwoNotAnAdThatIsNeverReady()
        {
            CampainPanel panel = Open();
            DataController data = DataController.instance;
            // On a new profile the booster frame is shown, the video option reports "Not
            // available", and the 10-stamina booster is refused at 50 stamina.
            Assert.True(panel.bouderBooster.activeSelf);
            Play.Click("CampainPanel.BtnClaimBooster1ByVideo");
            Assert.Contains("Not available", Notice());
            Play.Click("CampainPanel.BtnClaimBooster10ByStamina");
            Assert.Contains("Not enough stamina", Notice());
            Assert.Equal(0, data.unlockHero2);
            Assert.Equal(50, data.player.stamina);

            // The single booster spends all 50 stamina, sets unlockHero2 to 5, puts hero 1 on the
            // team beside hero 0 and hides the booster frame. Afterwards, pressing the 10-booster
            // at 350 stamina spends nothing.
            Play.Click("CampainPanel.BtnClaimBooster1ByStamina");
            Assert.Contains("UNLOCKED NEW HERO!", Notice());
            Assert.Equal(5, data.unlockHero2);
            Assert.Equal(new[] { 0, 1 }, data.player.currentHero);
            Assert.Equal(0, data.player.stamina);
            Assert.False(panel.bouderBooster.activeSelf);
            data.player.stamina = 350;
            Play.Click("CampainPanel.BtnClaimBooster10ByStamina");
            Assert.Equal(350, data.player.stamina);
        }

        [Fact]
        public void ALevelOpensOnlyAfterTheOneBeforeItIsCleared()
        {
            CampainPanel panel = Open();
            Player player = DataController.instance.player;
            LevelBouder[] tiles = panel.mapManagers[0].dataLevelBouder.ToArray();
            // The second tile is refused until the first level of map 1 is cleared. It then
            // selects mode 0, level 1, with a 400 gold reward.
            tiles[1].GetComponent<Button>().onClick.Invoke();
            Assert.Contains("Clear the previous level first", Notice());
            Assert.Equal(0, player.currentLevelMap);

            Clear(DataController.instance, (0, 0, 0));
            tiles[1].GetComponent<Button>().onClick.Invoke();
            Assert.Equal((0, 1), (player.currentMode, player.currentLevelMap));
            Assert.Contains("goldRewardText: \"400\"", Play.Show("CampainPanel"));
        }

        [Fact]
        public void AChapterOpensOnlyAfterThePreviousMapIsCleared()
        {
            CampainPanel panel = Open();
            SelectChapterController select = MenuController.instance.GetComponentInChildren<SelectChapterController>(true);
            // The chapter list shows Map 2, but selecting it is refused until the second level of
            // map 1 is cleared. After that the chapter is unlocked, the chooser closes and the
            // panel moves to Map 2.
            Tap(panel, "btnChapters");
            Assert.Contains("chapter1/Text: \"Map 2\"", Play.Show("SelectChapterController"));
            Tap(select, "chapter1");
            Assert.Contains("You must clear the previous level", Notice());
            Assert.Equal(0, panel.currentMap);

            Clear(DataController.instance, (0, 0, 1));
            Tap(panel, "btnChapters");
            Assert.DoesNotContain("chapter1/lock", Play.Show("SelectChapterController"));
            Tap(select, "chapter1");
            Assert.False(select.isOpenMe);
            Assert.Contains("nameMapText: \"Map 2\"", Play.Show("CampainPanel"));
        }

        [Fact]
        public void TheMapTutorialShowsOnAFirstRunAndEndsWhenItsLevelIsPlayed()
        {
            Open();
            // A first run shows the Play hint, and playing moves TutorialMap progress to 6. A new
            // boot with level 1 cleared shows no hint.
            Assert.Contains("objStep1/Text: \"Tap Play to start your first level\"", Play.Show("CampainPanel"));
            Play.Click("CampainPanel.BtnPlay");
            Play.Wait(0.5f);
            Assert.Equal(6, TutorialMap.instance.progress);

            Open(data => Clear(data, (0, 0, 0)));
            Assert.DoesNotContain("objStep1", Play.Show("CampainPanel"));
        }

        [Fact]
        public void TheQualityListFollowsTheLanguage()
        {
            ToMain();
            Play.Click("MenuController.BtnSetting");
            Assert.Contains("Item Label: \"Medium\"", Play.Show("DropDownListController"));
            // Setting the dropdown to entry 1 relabels the quality list in the other language. The
            // test sets it back to 0 afterwards.
            Play.Click("Dropdown.set_value", "1");
            Assert.Contains("Item Label: \"Moyenne\"", Play.Show("DropDownListController"));
            Play.Click("Dropdown.set_value", "0");
        }
    }
}
