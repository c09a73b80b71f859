/*
 * Drives the menu as a player would: Play.Boot starts from an empty save, and a named tap plus
 * timed waits pass the loading screen. Play.Click, Play.Show and the audio and analytics logs
 * serve as input and output. Play.Restart relaunches on the same save, so names, settings and
 * popup flags can be checked across a restart. Menu and WinTwoLevels build shared starting points,
 * and Toast reads whatever notice is currently shown.
 */
using System;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class MenuTests
    {
        /// <summary>A new player taps to play and closes the first-run name popup: the menu's opening panel.</summary>
        static DataController Menu()
        {
            // A fresh save makes the name popup appear on the first run, and it covers the menu
            // until it is closed.
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            // 2.1 seconds outlasts the loading panel, which reaches Main after 1.5 seconds in
            // LoadingTests.
            Play.Wait(2.1f);
            Play.Click("PopUpChangeName.CloseMe");
            return DataController.instance;
        }

        /// <summary>
        /// Toasts and refusals render in WarningPanel, so its text is what the asserts search.
        /// </summary>
        static string Toast() { return Play.Show("WarningPanel"); }

        /// <summary>Two levels won through the battle (its own win), then home.</summary>
        static void WinTwoLevels()
        {
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnPlay");
            Play.Wait(3f);
            // GameWin is called straight on the battle's controller, so no fighting is needed; the
            // three-second waits let the level load and the victory screen appear before its
            // buttons are clicked.
            Play.Find<Gamecontroller>().GameWin(); // the test's own win
            Play.Wait(3f);
            // Next starts the following level, which the second GameWin also wins, giving two wins
            // in all.
            Play.Click("UI_Victory.BtnNext");
            Play.Wait(4f);
            Play.Find<Gamecontroller>().GameWin(); // the test's own win
            Play.Wait(3f);
            // Home returns to the menu scene, and four seconds covers that load.
            Play.Click("UI_Victory.BtnHome");
            Play.Wait(4f);
        }

        [Fact]
        public void TapToPlayOpensTheMenuWithTheNamePopupOnTheFirstRunOnly()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            string screen = Play.Show();
            Assert.Contains("OpeningPanel/btnCampaign/Text: \"Campaign\"", screen);
            Assert.Contains("PopUpChangeName/inputField", screen);
            // Same checks reference identity, so the settings panel holds the singleton itself.
            Assert.Same(DataController.instance, MenuController.instance.settingPanel._dataController);

            // Restart keeps the save, so the second tap finds the popup already seen and skips it.
            Play.Restart();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            Assert.DoesNotContain("PopUpChangeName", Play.Show());
        }

        [Fact]
        public void APanelOpensAndClosesAndAToastGoesAfterItsTime()
        {
            Menu();
            Play.Click("MenuController.BtnSetting");
            Assert.Equal("btn_0", AudioSource.Played[AudioSource.Played.Count - 1]);
            Assert.Contains("title0: \"Setting\"", Play.Show("SettingPanel"));
            Play.Click("SettingPanel.CloseMe");
            Assert.DoesNotContain("SettingPanel", Play.Show());

            Play.Click("MenuController.BtnDailyLogin");
            // The X2 claim is refused with the Not available notice.
            Play.Click("DailyLoginPanel.BtnClaimX2");
            // The toast is still up 1.5 seconds after the click and gone by 2.1, so its lifetime
            // falls between those two times.
            Play.Wait(1.5f);
            Assert.Contains("Not available", Toast());
            Play.Wait(0.6f);
            Assert.DoesNotContain("Not available", Toast());
        }

        [Fact]
        public void SwitchingTheLanguageRetranslatesShownTextsAndTheToast()
        {
            Menu();
            Play.Click("MenuController.BtnSetting");
            // Index 1 of the first dropdown found selects the language whose texts the asserts
            // expect in French; texts already on screen are retranslated without reopening
            // anything.
            Play.Click("Dropdown.set_value", "1");
            Assert.Contains("btnSetting/Text: \"Paramètres\"", Play.Show("MenuController"));
            Assert.Contains("title1: \"Compte\"", Play.Show("SettingPanel"));
            Play.Click("SettingPanel.BtnLoginFB");
            // The failed-login toast also comes out in the chosen language.
            Assert.Contains("Échec de la connexion", Toast());
            // An unknown key falls back to the key text itself.
            Assert.Equal("no such key", Language.instance.GetValue("no such key"));
        }

        [Fact]
        public void SettingsAreSavedAppliedAndSurviveARestart()
        {
            Menu();
            Play.Click("MenuController.BtnSetting");
            // These by-type clicks reach the sound slider and the HP-text toggle, as the state
            // checked after the restart shows.
            Play.Click("Slider.set_value", "0.3");
            Play.Click("Toggle.set_isOn", "false");
            // The music slider and the graphics dropdown are set through their fields instead.
            MenuController.instance.settingPanel.musicSl.value = 0.5f;
            MenuController.instance.settingPanel.graphicDd.value = 2;
            // au follows the sound slider and auBG follows the music slider; dropdown index 2
            // becomes the engine's quality level.
            Assert.Equal(0.3f, SoundController.instance.au.volume, 3);
            Assert.Equal(0.5f, SoundController.instance.auBG.volume, 3);
            Assert.Equal(2, QualitySettings.GetQualityLevel());

            Play.Restart();
            // Quality is forced back to 0 first, so reading 2 after the tap proves that the saved
            // choice is reapplied at start.
            QualitySettings.SetQualityLevel(0);
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            Assert.Equal(0.3f, SoundController.instance.au.volume, 3);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Play.Click("MenuController.BtnSetting");
            string shown = Play.Show("SettingPanel");
            Assert.Contains("soundSl [slider 0.3]", shown);
            Assert.Contains("hpTG [toggle off]", shown);
            Assert.Contains("selectQualityText: \"High\"", shown);
            // The HP toggle that was set off is kept as displayHpText false.
            Assert.False(DataController.instance.player.displayHpText);
        }

        [Fact]
        public void ANameIsRefusedWhenTooShortOrWithASpecialCharacterAndSavedWhenValid()
        {
            Play.Boot();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            string before = DataController.instance.player.UserName;
            // Bo has 2 characters, which is under the 3-to-16 range.
            Play.Click("InputField.set_text", "Bo");
            Play.Click("PopUpChangeName.BtnConfirm");
            Assert.Contains("3 to 16 characters", Toast());
            // Bob! has 4 characters, so the exclamation mark is what makes it fail.
            Play.Click("InputField.set_text", "Bob!");
            Play.Click("PopUpChangeName.BtnConfirm");
            Assert.Contains("special characters", Toast());
            Assert.Equal(before, DataController.instance.player.UserName);

            Play.Click("InputField.set_text", "Robin");
            Play.Click("PopUpChangeName.BtnConfirm");
            Assert.Contains("Name changed", Toast());
            Assert.DoesNotContain("PopUpChangeName", Play.Show());

            Play.Click("MenuController.BtnSetting");
            Play.Click("SettingPanel.BtnChangeName");
            // The name check in settings gives the Not available notice.
            Play.Click("ChangeNamePanel.BtnDoubleCheck");
            Assert.Contains("Not available", Toast());

            // After the restart the settings panel still shows Robin, so the name was saved.
            Play.Restart();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            Play.Click("MenuController.BtnSetting");
            Assert.Contains("nameHeroText: \"Robin\"", Play.Show("SettingPanel"));
        }

        [Fact]
        public void DailyLoginPaysTodayOnceThenCountsDownToTheNextDay()
        {
            DataController data = Menu();
            double gold = data.player.gold, diamond = data.player.diamond;
            Play.Click("MenuController.BtnDailyLogin");
            Assert.Contains("day6/numberText: \"Diamond x100\"", Play.Show("DailyLoginPanel"));
            // The X2 claim is refused and leaves gold untouched.
            Play.Click("DailyLoginPanel.BtnClaimX2");
            Assert.Contains("Not available", Toast());
            Assert.Equal(gold, data.player.gold);

            // The first claim pays today's 500 gold and opens the reward popup.
            Play.Click("DailyLoginPanel.BtnClaim");
            Assert.Contains("Gold x500", Play.Show("PopupShowReward"));
            Play.Click("PopupShowReward.CloseMe");
            // A second claim after closing the popup pays nothing more, so gold is still up by
            // only 500.
            Play.Click("DailyLoginPanel.BtnClaim");
            Assert.Equal(gold + 500, data.player.gold);
            // Once today is claimed, the panel's timer shows an hh:mm:ss countdown after its next
            // refresh.
            Play.Wait(1.1f);
            Assert.Matches("timeText: \"\\d\\d:\\d\\d:\\d\\d\"", Play.Show("DailyLoginPanel"));

            // Moving the next-day time one second into the past makes the next day due; within the
            // 1.1-second wait the panel marks day1 as today, and its claim pays 20 diamonds.
            data.player.nextDayDailyLogin = DateTime.Now.AddSeconds(-1);
            Play.Wait(1.1f);
            Assert.Contains("day1/todayObj", Play.Show("DailyLoginPanel"));
            Play.Click("DailyLoginPanel.BtnClaim");
            Assert.Equal(diamond + 20, data.player.diamond);
        }

        [Fact]
        public void DailyQuestsCountWhatThePlayerDoesAndPayOnlyOnceDone()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnDailyQuest");
            // Claims made before any progress change nothing: the quest points stay at 0 and
            // achievement 3 stays at level 0.
            Play.Click("BouderDailyQuest#3.BtnClaim");
            Play.Click("DailyQuestAndAchievmentPanel.BtnChangeTab", "1");
            Play.Click("BouderAchievement#3.BtnClaim");
            Assert.Equal(0, data.saveDailyQuest.totalPoint);
            Assert.Equal(0, data.saveAchievment[3].currentLevel);
            Play.Click("DailyQuestAndAchievmentPanel.CloseMe");

            Play.Click("MenuController.BtnChest");
            // Opening the free silver chest is the action that quest 3 counts, taking it to 1/1.
            Play.Click("ChestPanel.BtnSilverOpenFree");
            Play.Wait(3f);
            Play.Click("ChestPanel.CloseMe");
            Play.Click("MenuController.BtnDailyQuest");
            Assert.Contains("quest3/processText: \"1/1\"", Play.Show("DailyQuestAndAchievmentPanel"));
            double gold = data.player.gold, diamond = data.player.diamond;
            // Reward tier 0 pays nothing while the quest points are still 0.
            Play.Click("BouderRewardailyQuest#0.BtnClaim");
            Assert.Equal(gold, data.player.gold);

            Play.Click("BouderDailyQuest#3.BtnClaim");
            Play.Click("BouderDailyQuest#3.BtnClaim");
            // After the quest claim the total is 20 points, which is enough for tier 0, and that
            // tier now pays 500 gold.
            Assert.Equal(20, data.saveDailyQuest.totalPoint);
            Play.Click("BouderRewardailyQuest#0.BtnClaim");
            Assert.Equal(gold + 500, data.player.gold);
            Play.Click("PopupShowReward.CloseMe");
            Play.Click("DailyQuestAndAchievmentPanel.BtnChangeTab", "1");
            // Achievement 3 pays 20 diamonds and moves to level 1, shown as 1/3.
            Play.Click("BouderAchievement#3.BtnClaim");
            Assert.Equal(diamond + 20, data.player.diamond);
            Play.Click("PopupShowReward.CloseMe");
            Assert.Contains("achievment3/processText: \"1/3\"", Play.Show("DailyQuestAndAchievmentPanel"));

            // Dating the last reset yesterday makes the next opening reset daily progress and
            // points to 0, while achievement levels are kept.
            data.saveDailyQuest.dateReset = DateTime.Now.Date.AddDays(-1);
            Play.Click("DailyQuestAndAchievmentPanel.CloseMe");
            Play.Click("MenuController.BtnDailyQuest");
            Assert.Contains("quest3/processText: \"0/1\"", Play.Show("DailyQuestAndAchievmentPanel"));
            Assert.Equal(0, data.saveDailyQuest.totalPoint);
            Assert.Equal(1, data.saveAchievment[3].currentLevel);
        }

        [Fact]
        public void StarRewardTierIsPaidOnceItsStarsAreWonAndWinsCountAsQuests()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnShowStarReward");
            // Before any win, tier 0 cannot be claimed and stays not done.
            Play.Click("BouderStarReward.BtnClaim");
            Assert.False(data.saveStarReward.starRewardMode[0].infoStarRewardMap[0].infoStarReward[0].done);
            Play.Click("StarRewardPanel.CloseMe");
            Play.Click("CampainPanel.CloseMe");

            WinTwoLevels();
            // Each of the two wins counts as progress on daily quest 1.
            Assert.Equal(2, data.saveDailyQuest.infoDailyQuest[1].currentProcess);
            Play.Click("MenuController.BtnCampain");
            Play.Click("CampainPanel.BtnShowStarReward");
            Assert.Equal("btn_57", AudioSource.Played[AudioSource.Played.Count - 1]);
            // The stars from two wins make tier 0 claimable while tier 2 stays locked.
            Assert.Contains("tier0/btnClaim", Play.Show("StarRewardPanel"));
            Assert.Contains("tier2/btnUnClaim", Play.Show("StarRewardPanel"));
            double gold = data.player.gold;
            // The claim pays 500 gold and plays the unlock sound.
            Play.Click("BouderStarReward.BtnClaim");
            Assert.Equal(gold + 500, data.player.gold);
            Assert.Equal("sl_ui_unlockAchievement", AudioSource.Played[AudioSource.Played.Count - 1]);
            Play.Click("PopupShowReward.CloseMe");
            // Claiming again pays nothing, and the tier shows as done.
            Play.Click("BouderStarReward.BtnClaim");
            Assert.Equal(gold + 500, data.player.gold);
            Assert.Contains("tier0/doneObj", Play.Show("StarRewardPanel"));
        }

        [Fact]
        public void VideoRewardsStayBehindTheAdGate()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnVideoReward");
            // A new save shows 0 of 5 videos watched, and the list holds NUMBERVIDEO entries.
            Assert.Contains("desText1: \"Videos watched 0/5\"", Play.Show("VideoRewardPanel"));
            Assert.Equal(VideoRewardPanel.NUMBERVIDEO, data.saveVideoReward.infoVideoReward.Count);
            // Watching is refused, so the claim that follows finds no watched video and changes
            // nothing.
            Play.Click("VideoRewardPanel.BtnWatchVideo");
            Assert.Contains("Not available", Toast());
            Play.Click("VideoRewardPanel.BtnClaim");
            Assert.Equal(0, data.saveVideoReward.countWatchVideoReward);
            Assert.False(data.saveVideoReward.infoVideoReward[0].watched);
            Assert.NotNull(data.saveVideoReward.specialReward);
        }

        [Fact]
        public void TheRewardPopupListsEveryRewardAndTellsOfALevelUpOnClose()
        {
            DataController data = Menu();
            double gold = data.player.gold;
            PopupShowReward popup = MenuController.instance.popupShowReward;
            // Rewards queued with AddReward are shown together when OpenMe runs, and the gold is
            // credited on opening, before the popup is closed.
            popup.AddReward("gold", 0, 100);
            popup.AddReward("diamond", 0, 5);
            popup.OpenMe(1);
            string shown = Play.Show("PopupShowReward");
            Assert.Contains("Gold x100", shown);
            Assert.Contains("Diamond x5", shown);
            Assert.Equal(gold + 100, data.player.gold);
            Play.Click("PopupShowReward.CloseMe");
            Assert.Contains("Level up!", Toast());
        }

        [Fact]
        public void RatingHighOpensTheStoreAndLowAsksForFeedback()
        {
            Menu();
            Play.Click("MenuController.BtnRate");
            // Rating with no star selected keeps the popup open and shows no feedback form.
            Play.Click("RatePopUp.BtnRate");
            Assert.True(MenuController.instance.ratePopUp.isOpenMe);
            Assert.DoesNotContain("FeedBackPanel", Play.Show("RatePopUp"));
            // A low rating, star index 1, opens the feedback form instead of the store.
            Play.Click("RatePopUp.BtnSelectStar", "1");
            Play.Click("RatePopUp.BtnRate");
            Assert.Contains("FeedBackPanel/btnFeedback", Play.Show("RatePopUp"));
            Play.Click("InputField.set_text", "hard");
            Play.Click("RatePopUp.BtnFeedBack");
            // The logged value joins the rating to the typed text with an underscore, and star
            // index 1 is logged as 2.
            Assert.Contains("FEEDBACK_USER value=2_hard", string.Join("\n", Firebase.Analytics.FirebaseAnalytics.Logged));

            Play.Click("MenuController.BtnRate");
            // Star index 4 opens this app's store page and saves rateGame as 5, again index plus
            // one.
            Play.Click("RatePopUp.BtnSelectStar", "4");
            Play.Click("RatePopUp.BtnRate");
            Assert.Contains("market://details?id=" + Application.identifier, Application.OpenedURLs);
            Assert.Equal(5, DataController.instance.player.rateGame);
            Assert.Contains("Thanks for rating us", Toast());
        }

        [Fact]
        public void SignInFailsWithoutAStoreAccountAndSignedInTheAccountButtonsShowUntilLogOut()
        {
            DataController data = Menu();
            Play.Click("MenuController.BtnSetting");
            // Without SOCIAL_USER_ID set, store sign-in fails and the save button stays hidden.
            Play.Click("SettingPanel.BtnLoginGG");
            Assert.Contains("Login failed", Toast());
            Assert.False(data.player.logInStore);
            Assert.DoesNotContain("btnSave", Play.Show("SettingPanel"));

            // With the variable set, sign-in succeeds and the panel shows that id as the account
            // name.
            Environment.SetEnvironmentVariable("SOCIAL_USER_ID", "u42");
            Play.Click("SettingPanel.BtnLoginGG");
            Assert.Contains("accountNameText: \"u42\"", Play.Show("SettingPanel"));
            // The first log-out click opens a confirmation, and the second click confirms it.
            Play.Click("SettingPanel.BtnLogOut");
            Assert.Contains("confirmLogOutPopUp", Play.Show("SettingPanel"));
            Play.Click("SettingPanel.BtnLogOut");
            Assert.False(data.player.logInStore);
            Assert.Contains("btnConnectGooglePlay", Play.Show("SettingPanel"));
            Assert.DoesNotContain("btnSave", Play.Show("SettingPanel"));
        }

        [Fact]
        public void AnUnlockedModeIsAnnouncedOnTheWayHomeAndPlayNowOpensTheCampaign()
        {
            DataController data = Menu();
            // The flag is saved before the restart so that the next start reads it.
            data.player.showUnlockPopUp = 2;
            data.SaveData(DataParam.PLAYER);
            Play.Restart();
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(2.1f);
            // The start-up popup names mode 2 and clears the flag to 0, so it is shown once.
            Assert.Contains("desText: \"Unlocked mode 2\"", Play.Show("UnlockModePopUp"));
            Assert.Equal(0, DataController.instance.player.showUnlockPopUp);
            Play.Click("UnlockModePopUp.BtnPlayNow");
            Assert.DoesNotContain("UnlockModePopUp", Play.Show());
            Assert.Contains("CampainPanel", Play.Show());
        }
    }
}
