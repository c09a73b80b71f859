// Analytics and the profile server, from the start: the menu's settings save the profile
// to the server's stand-in and load it back.
using System;
using System.Collections.Generic;
using AppsFlyerSDK;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ServerTests
    {
        /// <summary>The settings of a new player signed in to the store with a new Google account.</summary>
        static DataController OpenSettings()
        {
            Play.Boot();
            // A fresh GUID makes each call a new account, so it does not match server state left
            // by earlier runs.
            Environment.SetEnvironmentVariable("SOCIAL_USER_ID", "g" + Guid.NewGuid().ToString("N"));
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(1.5f);
            Play.Click("MenuController.BtnSetting");
            // Store sign-in reads that variable as the account id.
            Play.Click("SettingPanel.BtnLoginGG");
            return DataController.instance;
        }

        /// <summary>Posts the profile, then forgets what was sent.</summary>
        static void SaveOnServer(DataController data, string firstLogin = null)
        {
            // First login is null unless a test passes one, and BtnSave then posts the profile.
            data.saveInfoServer.first_loginClient = firstLogin;
            Play.Click("SettingPanel.BtnSave", "0");
            // Clearing the client fields afterwards means that any value seen after BtnLoad came
            // back from the server.
            data.saveInfoServer.coinClient = 0;
            data.saveInfoServer.userlevelClient = 0;
            data.saveInfoServer.saveOnlyId = "";
        }

        [Fact]
        public void EventsOfSeveralJobsAreRecorded()
        {
            Play.Boot();
            // Boot makes these two SDK calls, in this order, before any tap.
            Assert.Equal(new[] { "Init", "ActivateApp" }, FB.Calls);
            Play.Click("TouchToPlay.BtnTouchToPlay");
            Play.Wait(1.5f);
            Play.Click("MenuController.BtnInventory");
            // Opening the inventory logs a view event for that panel.
            Assert.Contains("view_panelInventory", FirebaseAnalytics.Logged);
            Play.Click("InventoryPanel.CloseMe");
            Play.Click("MenuController.BtnCampain");
            Play.Click("LevelBouder.ClickMe");
            Assert.Contains("click_LevelBouder", FirebaseAnalytics.Logged);
            Play.Click("CampainPanel.BtnPlay");
            // Pressing play records a content-view event that carries a content id.
            Assert.Contains(AppsFlyer.Events, e => e.StartsWith("af_content_view af_content_id="));
        }

        [Fact]
        public void AProfileSavedOnTheServerIsLoadedBack()
        {
            DataController data = OpenSettings();
            SaveOnServer(data);
            Play.Click("SettingPanel.BtnLoad");
            // A tenth of a second lets the fetch complete.
            Play.Wait(0.1f);
            Assert.True(data.saveInfoServer.id > 0);
            // The server returns the new player's 1000 gold and level 1 into the cleared fields.
            Assert.Equal(1000, data.saveInfoServer.coinClient);
            Assert.Equal(1, data.saveInfoServer.userlevelClient);
            Play.Click("SettingPanel.CloseMe");
            Play.Click("MenuController.BtnSetting");
            Assert.Contains("ID: 0", Play.Show("SettingPanel"));
        }

        [Fact]
        public void TheMapBoosterWaitsForAnAccountOlderThanToday()
        {
            DataController data = OpenSettings();
            GameObject booster = MenuController.instance.campainPanel.bouderBooster;
            // With a past first-login time the booster stays on after loading; with none, it is
            // hidden.
            SaveOnServer(data, "2020-01-01T00:00:00Z");
            booster.SetActive(true);
            Play.Click("SettingPanel.BtnLoad");
            Play.Wait(0.1f);
            Assert.True(booster.activeSelf);
            SaveOnServer(data);
            Play.Click("SettingPanel.BtnLoad");
            Play.Wait(0.1f);
            Assert.False(booster.activeSelf);
        }

        [Fact]
        public void FetchingAnUnknownUserTakesTheErrorPath()
        {
            DataController data = OpenSettings();
            var log = new List<string>();
            Application.logMessageReceived += (text, trace, type) => log.Add(text);
            // Loading before any save asks the server for an account it does not hold.
            Play.Click("SettingPanel.BtnLoad");
            Play.Wait(0.1f);
            Assert.Contains("Get user error", log);
            Assert.Equal(0, data.saveInfoServer.id);
            // On that path the id stays 0 and the waiting panel is closed.
            Assert.False(MenuController.instance.waitDataPanel.isOpenMe);
        }

        [Fact]
        public void AFailedUploadShowsTheNotice()
        {
            Play.Boot();
            string url = Environment.GetEnvironmentVariable("PROFILE_SERVER_URL");
            // The server address is pointed at a local port with nothing listening, and the old
            // value is restored in finally so that later tests reach the server again.
            Environment.SetEnvironmentVariable("PROFILE_SERVER_URL", "http://127.0.0.1:9");
            try
            {
                OpenSettings();
                Play.Click("SettingPanel.BtnSave", "0");
                Play.Wait(0.1f);
                // The failed upload puts the error notice in WarningPanel.
                Assert.Contains("Lỗi xảy ra, vui lòng thử lại sau", Play.Show("WarningPanel"));
            }
            finally { Environment.SetEnvironmentVariable("PROFILE_SERVER_URL", url); }
        }
    }
}
