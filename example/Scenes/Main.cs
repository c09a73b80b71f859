// The Main scene: the menu. Canvas > MenuController, which holds the opening panel and every panel
// and popup under it (closed ones inactive); UIController beside it. A button's onClick holds its
// handler, then the button sound where the handler plays none. The areas' parts are built in
// MainCampaign.cs, MainInventory.cs and MainShop.cs, after the shell, under `menu`.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example.Scenes
{
    public static partial class Main
    {
        /// <summary>
        /// Builds the menu in one pass. Add creates each panel inactive under MenuController and
        /// stores it in a menu field, tile counts come from tables in DataController.instance, and
        /// the final loop adds button sounds.
        /// </summary>
        public static void Build()
        {
            // The instance must already hold its loaded tables. The tile counts below read them
            // directly.
            DataController data = DataController.instance;
            Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
            // MenuController and UIController are created active. Every panel below uses Add's
            // default, inactive.
            MenuController menu = Add<MenuController>(canvas, "MenuController", true);
            Transform m = menu.transform;

            menu.openingPanel = new GameObject("OpeningPanel", typeof(RectTransform));
            menu.openingPanel.transform.SetParent(m, false);
            Btn(menu.openingPanel.transform, "Campaign", menu.BtnCampain);
            Btn(menu.openingPanel.transform, "Inventory", menu.BtnInventory);
            Btn(menu.openingPanel.transform, "Hero", menu.BtnHeroAndSkill);
            Btn(menu.openingPanel.transform, "Shop", menu.BtnShop);
            Btn(menu.openingPanel.transform, "Chest", menu.BtnChest);
            // The quest button is kept so that the daily quest panel's "New" mark, made further
            // down, sits on this menu button.
            Button questButton = Btn(menu.openingPanel.transform, "Daily quest", menu.BtnDailyQuest);
            Btn(menu.openingPanel.transform, "Daily login", menu.BtnDailyLogin);
            Btn(menu.openingPanel.transform, "Video reward", menu.BtnVideoReward);
            Btn(menu.openingPanel.transform, "AFK", menu.BtnAfk);
            Btn(menu.openingPanel.transform, "Rate", menu.BtnRate);
            Btn(menu.openingPanel.transform, "Setting", menu.BtnSetting);

            UIController ui = Add<UIController>(canvas, "UIController", true);
            ui._menuController = menu;

            SettingPanel setting = menu.settingPanel = Add<SettingPanel>(m, "SettingPanel");
            // Two of each, named highLight0, highLight1, unHighLight0 and unHighLight1, all
            // active.
            setting.highLights = Objs(setting.transform, "highLight", 2);
            setting.unHighLights = Objs(setting.transform, "unHighLight", 2);
            setting.txtTitles = Enumerable.Range(0, 2).Select(i => Ui.Label(setting.transform, "title" + i, "")).ToArray();
            setting.soundSl = Add<Slider>(setting.transform, "soundSl", true);
            setting.musicSl = Add<Slider>(setting.transform, "musicSl", true);
            setting.hpTG = Add<Toggle>(setting.transform, "hpTG", true);
            setting.damageTG = Add<Toggle>(setting.transform, "damageTG", true);
            setting.languageDd = Add<Dropdown>(setting.transform, "languageDd", true);
            setting.languageDd.captionText = Ui.Label(setting.languageDd.transform, "Label", "");
            setting.graphicDd = Add<Dropdown>(setting.transform, "graphicDd", true);
            setting.graphicDd.captionText = Ui.Label(setting.graphicDd.transform, "Label", "");
            // Each listener discards the new value and calls a handler that takes no argument.
            // These are runtime listeners on sliders, toggles and dropdowns, so the sound loop,
            // which reads only Button persistent calls, never sees them.
            setting.soundSl.onValueChanged.AddListener(v => setting.ChangeValueSound());
            setting.musicSl.onValueChanged.AddListener(v => setting.ChangeValueMusic());
            setting.hpTG.onValueChanged.AddListener(v => setting.ChangeValueDisplayHpText());
            setting.damageTG.onValueChanged.AddListener(v => setting.ChangeValueDisplayDmgText());
            setting.languageDd.onValueChanged.AddListener(v => setting.ChangeValueLanguage());
            setting.graphicDd.onValueChanged.AddListener(v => setting.ChangeValueQuality());
            setting.SelectAvatarPanel = new GameObject("SelectAvatarPanel", typeof(RectTransform));
            setting.SelectAvatarPanel.transform.SetParent(setting.transform, false);
            // Four active tiles, avatar0 to avatar3. Each is a Button with an Image showing
            // Sprite/Avatar/avatar0 to avatar3 in order.
            setting.avatarImgs = Tiles<Button>(setting.SelectAvatarPanel.transform, "avatar", 4);
            for (int i = 0; i < 4; i++) setting.avatarImgs[i].gameObject.AddComponent<Image>().sprite = Art("Avatar/avatar" + i);
            // The confirmation is created hidden and carries the translated "Log out?" label.
            setting.confirmLogOutPopUp = Mark(setting.transform, "confirmLogOutPopUp", "Log out?", false);
            setting.btnLinkFB = Btn(setting.transform, "Connect Facebook", setting.BtnLoginFB).gameObject;
            setting.btnLinkGG = Btn(setting.transform, "Connect Google Play", setting.BtnLoginGG).gameObject;
            // Save passes the argument 0 through the generic Btn.
            setting.btnSave = Btn(setting.transform, "Save", setting.BtnSave, 0).gameObject;
            setting.btnLoad = Btn(setting.transform, "Load", setting.BtnLoad).gameObject;
            setting.btnLogOut = Btn(setting.transform, "Log out", setting.BtnLogOut).gameObject;
            setting.btnRestoreAndroid = Btn(setting.transform, "Restore purchases", setting.BtnRestoreAndroid).gameObject;
            Btn(setting.transform, "Change name", setting.BtnChangeName);
            Btn(setting.transform, "Avatar", setting.BtnShowSelectAvatarPanel);
            Btn(setting.SelectAvatarPanel.transform, "Confirm", setting.BtnConfirmSelectAvatar);
            Btn(setting.transform, "Close", setting.CloseMe);

            ChangeNamePanel changeName = menu.changeNamePanel = Add<ChangeNamePanel>(m, "ChangeNamePanel");
            changeName.btnDoubleCheck = Btn(changeName.transform, "Confirm", changeName.BtnDoubleCheck).gameObject;
            changeName.lockChange = Mark(changeName.transform, "lockChange", "Change name success");
            PopUpChangeName popUpName = menu.popUpChangeName = Add<PopUpChangeName>(m, "PopUpChangeName");
            Btn(popUpName.transform, "Random name", popUpName.BtnRandomName);
            Btn(popUpName.transform, "Confirm", popUpName.BtnConfirm);
            Btn(popUpName.transform, "Close", popUpName.CloseMe);

            DailyLoginPanel login = menu.dailyLoginPanel = Add<DailyLoginPanel>(m, "DailyLoginPanel");
            // There is one day tile per entry of infoRewardDailyLogin, so tiles and table rows
            // line up one to one. An empty table gives no tiles.
            login.bouderDailyLogin = Tiles<BouderDailyLogin>(login.transform, "day", data.dailyLoginData.infoRewardDailyLogin.Count);
            foreach (BouderDailyLogin day in login.bouderDailyLogin)
            {
                day.doneObj = Mark(day.transform, "doneObj", "Claimed");
                day.todayObj = Mark(day.transform, "todayObj", "Today");
            }
            login.btnClaim = Btn(login.transform, "Claim", login.BtnClaim).gameObject;
            login.btnClaimX2 = Btn(login.transform, "Claim x2", login.BtnClaimX2).gameObject;
            login.bouderDayNormal = new[] { Art("dayNormal"), Art("dayNormalDone") };
            login.bouderDaySpecial = new[] { Art("daySpecial"), Art("daySpecialDone") };
            Btn(login.transform, "Close", login.CloseMe);

            DailyQuestAndAchievmentPanel quest = menu.dailyQuestPanel = Add<DailyQuestAndAchievmentPanel>(m, "DailyQuestPanel");
            // Tab 0 (daily quest) starts shown and tab 1 (achievements) hidden. sc holds one
            // ScrollRect per tab in the same order, and the BtnChangeTab arguments 0 and 1 below
            // match these indices.
            quest.tabs = new[] { Obj(quest.transform, "tabDailyQuest", true), Obj(quest.transform, "tabAchievment", false) };
            quest.sc = quest.tabs.Select(t => t.AddComponent<ScrollRect>()).ToArray();
            quest.highLight = Objs(quest.transform, "highLight", 2);
            quest.unHilight = Objs(quest.transform, "unHilight", 2);
            quest.thanh = new[] { Art("thanh0"), Art("thanh1") };
            // The achievement tiles also use this daily quest row count, not a count of their own.
            int rows = data.dailyQuestData.dataDailyQuest.Count;
            quest.bouderDailyQuests = Tiles<BouderDailyQuest>(quest.tabs[0].transform, "quest", rows);
            // The point chests count comes from the reward table, independent of the quest rows.
            quest.bouderRewardQuests = Tiles<BouderRewardailyQuest>(quest.tabs[0].transform, "pointChest", data.dailyQuestRewardData.dataRewardDailyQuest.Count);
            quest.bouderAchievmenets = Tiles<BouderAchievement>(quest.tabs[1].transform, "achievment", rows);
            foreach (BouderDailyQuest tile in quest.bouderDailyQuests)
            {
                tile.btnClaim = Btn(tile.transform, "Claim", tile.BtnClaim).gameObject;
                tile.doneObj = Mark(tile.transform, "doneObj", "Claimed");
            }
            foreach (BouderRewardailyQuest tile in quest.bouderRewardQuests)
            {
                tile.btnClaim = Btn(tile.transform, "Claim", tile.BtnClaim).gameObject;
                tile.doneObj = Mark(tile.transform, "doneObj", "Claimed");
                tile.chuatoi = Mark(tile.transform, "chuatoi", "Not reached");
            }
            foreach (BouderAchievement tile in quest.bouderAchievmenets)
            {
                tile.btnClaim = Btn(tile.transform, "Claim", tile.BtnClaim).gameObject;
                tile.doneObj = Mark(tile.transform, "doneObj", "Claimed");
            }
            // The daily warning is placed on the menu's quest button, while the achievement
            // warning stays inside the panel.
            quest.warningDailyQuest = Mark(questButton.transform, "warningDailyQuest", "New");
            quest.warningAchievment = Mark(quest.transform, "warningAchievment", "New");
            Btn(quest.transform, "Daily quest", quest.BtnChangeTab, 0);
            Btn(quest.transform, "Achievement", quest.BtnChangeTab, 1);
            Btn(quest.transform, "Close", quest.CloseMe);

            StarRewardPanel star = menu.starRewardPanel = Add<StarRewardPanel>(m, "StarRewardPanel");
            // The tier count is the length of the Star array of the first starRewardInfo entry, so
            // an empty list throws here. ToArray converts the List that Tiles returns.
            star.bouderStarReward = Tiles<BouderStarReward>(star.transform, "tier", data.starRewardFromJsonData.starRewardInfo[0].Star.Length).ToArray();
            foreach (BouderStarReward tile in star.bouderStarReward)
            {
                tile.btnClaim = Btn(tile.transform, "Claim", tile.BtnClaim).gameObject;
                tile.btnUnClaim = Mark(tile.transform, "btnUnClaim", "Not reached");
                tile.doneObj = Mark(tile.transform, "doneObj", "Claimed");
            }
            Btn(star.transform, "Close", star.CloseMe);

            VideoRewardPanel video = menu.videoRewardPanel = Add<VideoRewardPanel>(m, "VideoRewardPanel");
            // The tile count is the constant VideoRewardPanel.NUMBERVIDEO. Each tile gets arrays
            // of length one for its border, icon and number text.
            video.bouderVideoReward = Tiles<BouderVideoReward>(video.transform, "video", VideoRewardPanel.NUMBERVIDEO);
            foreach (BouderVideoReward tile in video.bouderVideoReward)
            {
                tile.bouders = new[] { Add<Image>(tile.transform, "bouder0", true) };
                tile.icons = new[] { Add<Image>(tile.bouders[0].transform, "icon0", true) };
                tile.numberRewardText = new[] { Ui.Label(tile.bouders[0].transform, "number0", "") };
                tile.btnWatchVideo = Btn(tile.transform, "Watch", tile.BtnWatchVideo).gameObject;
                tile.doneObj = Mark(tile.transform, "doneObj", "Claimed");
            }
            video.btnWatchVideo = Btn(video.transform, "Watch", video.BtnWatchVideo).gameObject;
            video.btnClaim = Btn(video.transform, "Claim", video.BtnClaim).gameObject;
            video.claimed = Mark(video.transform, "claimed", "Claimed");
            Btn(video.transform, "Close", video.CloseMe);

            PopupShowReward reward = menu.popupShowReward = Add<PopupShowReward>(m, "PopupShowReward");
            reward.sc = Add<ScrollRect>(reward.transform, "sc", true);
            // One reward tile is created inside the scroll view.
            reward.bouderPopUpReward = Tiles<BouderPopUpReward>(reward.sc.transform, "reward", 1);
            Btn(reward.transform, "Close", reward.CloseMe);

            RatePopUp rate = menu.ratePopUp = Add<RatePopUp>(m, "RatePopUp");
            // For i from 0 to 4, button btnStar1 to btnStar5 calls BtnSelectStar(i). The "*" mark
            // made inside that button is stored in rate.star[i].
            rate.star = Enumerable.Range(0, 5).Select(i => Mark(Btn(rate.transform, "Star " + (i + 1), rate.BtnSelectStar, i).transform, "star" + i, "*")).ToArray();
            Btn(rate.transform, "Close", rate.CloseMe);
            rate.btnSend = Btn(rate.transform, "Send", rate.BtnRate).gameObject;
            rate.FeedBackPanel = Obj(rate.transform, "FeedBackPanel");
            rate.feedBackText = Add<InputField>(rate.FeedBackPanel.transform, "feedBackText", true);
            rate.btnFeedBack = Btn(rate.FeedBackPanel.transform, "Feedback", rate.BtnFeedBack).gameObject;
            UnlockModePopUp unlock = menu.unlockModePopUp = Add<UnlockModePopUp>(m, "UnlockModePopUp");
            Btn(unlock.transform, "Play now", unlock.BtnPlayNow);
            menu.waitDataPanel = Add<WaitDataPanel>(m, "WaitDataPanel");
            Mark(menu.waitDataPanel.transform, "wait", "Please wait");
            menu.warningPanel = Add<WarningPanel>(m, "WarningPanel");
            menu.loadingPanel = Add<LoadingPanel>(m, "LoadingPanel");

            // The reward popup serves as UIController's popup. messageNotif and
            // boosterStaminaNotif both point to the same warning panel.
            ui.popupPanel = reward;
            ui.messageNotif = ui.boosterStaminaNotif = menu.warningPanel;

            // The three area builders add their parts under menu. They run before the sound loop
            // so their buttons get sounds too.
            Campaign(menu);
            Inventory(menu);
            Shop(menu);

            // The button sound (SoundForButtom) as a second call on each button whose handler plays none of its own.
            string[] ownSound = { "MenuController.BtnShop", "ChangeNamePanel.BtnDoubleCheck", "VideoRewardPanel.BtnWatchVideo", "BouderVideoReward.BtnWatchVideo",
                "CampainPanel.BtnPlay", "CampainPanel.BtnShowStarReward", "FusePanel.BtnFuse", "ShopPanel.CloseMe", "FusePanel.CloseMe", "FuseConfirmPanel.CloseMe",
                "FullInfoHeroPanel.CloseMe", "FirstPurchasePopUp.CloseMe" };
            // The true argument includes buttons on inactive objects, which covers nearly every
            // panel here.
            foreach (Button b in canvas.gameObject.GetComponentsInChildren<Button>(true))
            {
                // Only the first persistent call is read, which is the handler added by Btn or
                // Tap. A button with no persistent call gets no sound.
                PersistentCall call = b.onClick.PersistentCalls.FirstOrDefault();
                string handler = call?.methodName;
                // The key is the target's type name plus the method name. For example,
                // SettingPanel.CloseMe is not listed and gets the sound, while ShopPanel.CloseMe
                // is listed and does not. Handlers starting with BtnClaim (BtnClaim, BtnClaimX2)
                // never get it.
                if (handler != null && !handler.StartsWith("BtnClaim") && !ownSound.Contains(call.target.GetType().Name + "." + handler))
                    b.onClick.AddPersistentListener(b.gameObject.AddComponent<SoundForButtom>().PlaySound, 0);
            }
        }

        /// <summary>A UI object under parent holding T, inactive unless active (a closed panel); a popup's rect is its own.</summary>
        public static T Add<T>(Transform parent, string name, bool active = false) where T : Component
        {
            // The object is parented without keeping world position, then set active or inactive,
            // and only then given T.
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            T c = go.AddComponent<T>();
            // The cast holds because every object made here is created with a RectTransform.
            if (c is PropertiesForPopUp popUp) popUp.rect = (RectTransform)go.transform;
            return c;
        }

        /// <summary>
        /// Unlike Add, the object is active by default and carries no component besides its
        /// RectTransform.
        /// </summary>
        public static GameObject Obj(Transform parent, string name, bool active = true)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Creates n active objects named name0 to name(n-1). n of 0 gives an empty array.
        /// </summary>
        public static GameObject[] Objs(Transform parent, string name, int n)
        {
            return Enumerable.Range(0, n).Select(i => Obj(parent, name + i)).ToArray();
        }

        /// <summary>
        /// Creates n active objects named name0 to name(n-1), each holding a T, and returns them in
        /// creation order as a List. n of 0 gives an empty list.
        /// </summary>
        public static List<T> Tiles<T>(Transform parent, string name, int n) where T : Component
        {
            return Enumerable.Range(0, n).Select(i => Add<T>(parent, name + i, true)).ToList();
        }

        /// <summary>An object shown with a translated label (key): a mark such as "Claimed".</summary>
        public static GameObject Mark(Transform parent, string name, string key, bool active = true)
        {
            // The label text starts empty, and TextNeedTranslate holds the key. Pass active false
            // for marks that start hidden.
            GameObject go = Obj(parent, name, active);
            Ui.Label(go.transform, "Text", "").gameObject.AddComponent<TextNeedTranslate>().myKey = key;
            return go;
        }

        /// <summary>
        /// Loads from Resources under the Sprite folder.
        /// </summary>
        public static Sprite Art(string name)
        {
            return Resources.Load<Sprite>("Sprite/" + name);
        }

        /// <summary>A button with a translated label (key) whose onClick calls click, as the scene file holds it.</summary>
        public static Button Btn(Transform parent, string key, UnityAction click)
        {
            // The call is persistent, so the sound loop in Build sees it as the button's first
            // call.
            Button b = Btn(parent, key);
            b.onClick.AddPersistentListener(click);
            return b;
        }

        /// <summary>The object itself as a button (a tile, or an object the panel shows and hides) whose onClick calls click.</summary>
        public static Button Tap(Component c, UnityAction click)
        {
            // The Button goes on the component's own object, with no label added.
            Button b = c.gameObject.AddComponent<Button>();
            b.onClick.AddPersistentListener(click);
            return b;
        }

        /// <summary>The object itself as a button whose onClick calls click with this argument.</summary>
        public static Button Tap<T>(Component c, UnityAction<T> click, T argument)
        {
            Button b = c.gameObject.AddComponent<Button>();
            b.onClick.AddPersistentListener(click, argument);
            return b;
        }

        /// <summary>A button whose onClick calls click with this argument.</summary>
        public static Button Btn<T>(Transform parent, string key, UnityAction<T> click, T argument)
        {
            // The argument is stored with the persistent call, so every click passes the same
            // value.
            Button b = Btn(parent, key);
            b.onClick.AddPersistentListener(click, argument);
            return b;
        }

        /// <summary>
        /// Shared by both public Btn overloads. It creates an active button and a Text child whose
        /// TextNeedTranslate holds key, with the label text starting empty.
        /// </summary>
        static Button Btn(Transform parent, string key)
        {
            // The object's name is "btn" plus the key with spaces removed: "Daily quest" becomes
            // btnDailyquest, "Star 1" becomes btnStar1.
            Button b = Add<Button>(parent, "btn" + key.Replace(" ", ""), true);
            Ui.Label(b.transform, "Text", "").gameObject.AddComponent<TextNeedTranslate>().myKey = key;
            return b;
        }
    }
}
