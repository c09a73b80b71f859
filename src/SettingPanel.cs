/*
 * Runs the settings and account panel. It mirrors the player profile into sliders, toggles,
 * dropdowns and an avatar picker, and writes each change back to _dataController.player before
 * saving it through Load. It also signs in to Facebook and the store, uploads or fetches the
 * server save, and signs out. Each sign-in or sign-out updates the login flags and ids, saves,
 * then calls DisplayBtnAccount and DisplayAccountID to refresh the account tab. The picker keeps
 * its pending choice in currentAvatar, apart from the saved player.currentAvatar, until it is
 * confirmed.
 */
using System.Collections.Generic;
using LitJson;
using Facebook.Unity;
using Spine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Animation = Spine.Animation;
using AppsFlyerSDK;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;
using Newtonsoft.Json;
public class SettingPanel : PropertiesForPanel
{
	/// <summary>
	/// The link buttons of the accounts not signed in; save, load and log out once one is.
	/// </summary>
	private void DisplayBtnAccount()
	{
		// logIn is true when either account is linked. Only then are save, load and log out
		// offered.
		bool logIn = _dataController.player.logInFB || _dataController.player.logInStore;
		btnLinkFB.SetActive(!_dataController.player.logInFB);
		btnLinkGG.SetActive(!_dataController.player.logInStore);
		btnLinkAP.SetActive(!_dataController.player.logInStore);
		// Both store link buttons follow logInStore. These borders choose which one shows: Game
		// Center on iPhone, Google Play on every other platform.
		bouderGG.SetActive(Application.platform != RuntimePlatform.IPhonePlayer);
		bouderAP.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
		btnSave.SetActive(logIn);
		btnLoad.SetActive(logIn);
		btnLogOut.SetActive(logIn);
		desConnectFBText.ChangeMyKey(_dataController.player.logInFB ? "Connected" : "Connect Facebook");
		desConnectGGText.ChangeMyKey(_dataController.player.logInStore ? "Connected" : "Connect Google Play");
		desConnectAPText.ChangeMyKey(_dataController.player.logInStore ? "Connected" : "Connect Game Center");
	}

	public void BtnLoginFB()
	{
		// AuthCallback judges the outcome from FB.IsLoggedIn, not from the result it receives.
		FB.LogInWithReadPermissions(new List<string> { "public_profile" }, AuthCallback);
	}

	private void AuthCallback(ILoginResult result)
	{
		if (FB.IsLoggedIn)
		{
			_dataController.player.logInFB = true;
			// The Facebook user id comes from the current access token and is saved with the flag
			// before anything else runs.
			_dataController.player.facebookId = AccessToken.CurrentAccessToken.UserId;
			Load();
			// The name request runs after DisplayAccountID has written the Facebook id as the
			// account name. GetFacebookInfo then replaces that id with the name when the response
			// arrives.
			FB.API("/me?fields=name", HttpMethod.GET, GetFacebookInfo);
			DisplayBtnAccount();
			DisplayAccountID();
		}
		else
		{
			_menuController.warningPanel.OpenMe("Login fail");
		}
	}

	public void GetFacebookInfo(IResult result)
	{
		// On an error the account text keeps showing the id. Otherwise it shows the response's
		// "name" field.
		if (string.IsNullOrEmpty(result.Error))
		{
			accountNameText.text = result.ResultDictionary["name"].ToString();
		}
	}

	/// <summary>
	/// Signs in to the phone's store account (Google Play, or Game Center on iOS).
	/// </summary>
	public void BtnLoginGG()
	{
		// The id is stored as appstoreId on iPhone and as googleId elsewhere. DisplayAccountID
		// shows googleId when it is set, else appstoreId.
		Social.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				_dataController.player.logInStore = true;
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					_dataController.player.appstoreId = Social.localUser.id;
				}
				else
				{
					_dataController.player.googleId = Social.localUser.id;
				}
				Load();
				DisplayBtnAccount();
				DisplayAccountID();
			}
			else
			{
				_menuController.warningPanel.OpenMe("Login fail");
			}
		});
	}

	/// <summary>
	/// Asks the profile server for the account's save, with the wait panel up meanwhile.
	/// </summary>
	public void BtnLoad()
	{
		DataParam.disableWaitPanel(false);
		// All three ids are sent. Any account that is not linked passes null after a log out.
		ConvertJson.ClientServerData.instance.GetUserFromServer(0, _dataController.player.facebookId, _dataController.player.googleId, _dataController.player.appstoreId);
	}

	/// <summary>
	/// Sends the profile to the server as save saveOnlyId, with the wait panel up meanwhile.
	/// </summary>
	public void BtnSave(int saveOnlyId)
	{
		// saveInfoServer is the shared object held by _dataController, so these fields stay in
		// memory after the call. For example, BtnSave(3) sets saveOnlyId to "3", and the account
		// tab then reads "ID: 3".
		SaveInfoServer saveInfoServer = _dataController.saveInfoServer;
		saveInfoServer.saveOnlyId = saveOnlyId.ToString();
		saveInfoServer.facebookId = _dataController.player.facebookId;
		saveInfoServer.googleId = _dataController.player.googleId;
		saveInfoServer.appstoreId = _dataController.player.appstoreId;
		saveInfoServer.NameuserClient = _dataController.player.UserName;
		saveInfoServer.coinClient = _dataController.player.gold;
		saveInfoServer.diamondClient = _dataController.player.diamond;
		saveInfoServer.userlevelClient = _dataController.player.currentLevel;
		// The whole profile goes as JSON next to the summary fields. The record is saved locally
		// before the upload starts.
		saveInfoServer.jsondataClient = JsonConvert.SerializeObject(_dataController.player);
		_dataController.SaveData(DataParam.SAVEINFOSERVER);
		DataParam.disableWaitPanel(false);
		ConvertJson.ClientServerData.instance.CreateDataUserToServer(true);
	}

	/// <summary>
	/// The first press asks to confirm; pressing again in the confirmation signs out of every
	/// account.
	/// </summary>
	public void BtnLogOut()
	{
		// Two-step sign out: a call while the popup is hidden only opens it, and a call while it
		// is showing signs out. CloseConfirmLogOut cancels.
		if (!confirmLogOutPopUp.activeSelf)
		{
			confirmLogOutPopUp.SetActive(true);
			return;
		}
		// Only Facebook gets an SDK log out. The store sign-in is dropped by clearing its flag and
		// id.
		if (_dataController.player.logInFB)
		{
			FB.LogOut();
		}
		_dataController.player.logInFB = false;
		_dataController.player.logInStore = false;
		_dataController.player.facebookId = null;
		_dataController.player.googleId = null;
		_dataController.player.appstoreId = null;
		// The cleared state is saved before the refresh, so the account name falls back to the
		// translated "Guest".
		Load();
		CloseConfirmLogOut();
		DisplayBtnAccount();
		DisplayAccountID();
	}

	public void CloseConfirmLogOut()
	{
		confirmLogOutPopUp.SetActive(false);
	}

	public void BtnShowDebug()
	{
	}

	public void BtnHack()
	{
	}

	public void BtnChangeName()
	{
		// isOpenMe is set on the change-name panel before it opens.
		changeNamePanel.isOpenMe = true;
		changeNamePanel.OpenMe();
	}

	public void BtnRestoreAndroid()
	{
		CompleteProject.Purchaser.instance.RestorePurchases();
	}

	public void BtnRestoreIOS()
	{
		CompleteProject.Purchaser.instance.RestorePurchases();
	}

	/// <summary>
	/// Fills the language, quality and avatar choices, and applies the saved language and quality.
	/// </summary>
	public override void SetUpBegin()
	{
		languageDd.ClearOptions();
		// Options follow Language.instance.languages in order, so a dropdown index is the language
		// index stored in currentLanguage.
		languageDd.AddOptions(Language.instance.languages);
		graphicDd.ClearOptions();
		// Option order matches nameQuality, so the index 0 to 2 is both the quality level and the
		// nameQuality index.
		graphicDd.AddOptions(new List<string>(nameQuality));
		for (int i = 0; i < avatarImgs.Count; i++)
		{
			// Copying i gives each listener its own avatar index. Capturing the shared loop
			// variable would leave every button selecting avatarImgs.Count.
			int index = i;
			avatarImgs[i].onClick.AddListener(delegate
			{
				SelectAvatar(index);
			});
		}
		btnRestoreAndroid.SetActive(Application.platform == RuntimePlatform.Android);
		btnRestoreIOS.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
		// The saved language and quality are applied at setup, before the panel is ever opened.
		Language.instance.SetLanguage(_dataController.player.currentLanguage);
		QualitySettings.SetQualityLevel(_dataController.player.currentGraphic);
	}

	public void BtnShowSelectAvatarPanel()
	{
		// The picker starts from the saved avatar, so a choice left unconfirmed from before is not
		// reused.
		currentAvatar = _dataController.player.currentAvatar;
		SelectAvatarPanel.SetActive(true);
		DisplayAvatar();
	}

	/// <summary>
	/// Closes the picker without keeping its choice.
	/// </summary>
	public void CloseSelectAvatarPanel()
	{
		currentAvatar = _dataController.player.currentAvatar;
		SelectAvatarPanel.SetActive(false);
		DisplayAvatar();
	}

	public void BtnConfirmSelectAvatar()
	{
		// Confirming copies the pending choice into the profile and saves it. Until then,
		// SelectAvatar changes only currentAvatar.
		_dataController.player.currentAvatar = currentAvatar;
		Load();
		SelectAvatarPanel.SetActive(false);
		DisplayAvatar();
	}

	public void SelectAvatar(int index)
	{
		currentAvatar = index;
		DisplayAvatar();
	}

	/// <summary>
	/// The picked avatar in the picker (marked), the saved one on the account tab.
	/// </summary>
	public void DisplayAvatar()
	{
		// Both currentAvatar and player.currentAvatar index avatarImgs, so they must stay below
		// its count.
		avatarImgInSelectPanel.sprite = avatarImgs[currentAvatar].image.sprite;
		avatarImgInAccountPanel.sprite = avatarImgs[_dataController.player.currentAvatar].image.sprite;
		// The selection marker is reparented under the chosen button and centred on it.
		selectAvatarObj.transform.SetParent(avatarImgs[currentAvatar].transform);
		selectAvatarObj.transform.localPosition = Vector3.zero;
	}

	public void DisplaySetting()
	{
		Player player = _dataController.player;
		// Volumes are cast to float for the sliders. ChangeValueSound and ChangeValueMusic write
		// the slider values back.
		soundSl.value = (float)player.sound;
		musicSl.value = (float)player.music;
		hpTG.isOn = player.displayHpText;
		damageTG.isOn = player.displayDmgText;
		languageDd.value = player.currentLanguage;
		graphicDd.value = player.currentGraphic;
		selectQualityText.ChangeMyKey(nameQuality[player.currentGraphic]);
		levelUserText.ChangeMyKey("Level");
		levelUserText.numberNeed = " " + player.currentLevel;
		// The fill is exp divided by the exp of infoPlayer[currentLevel - 1], so currentLevel
		// counts from 1. For example, 50 exp at level 3, whose entry needs 200, fills 0.25.
		fillLevelUser.fillAmount = (float)(player.currentExp / (double)_dataController.playerData.infoPlayer[player.currentLevel - 1].Exp);
	}

	/// <summary>
	/// Tab 0 settings, tab 1 account.
	/// </summary>
	public void ChangeTab(int i)
	{
		// Index 0 shows settings and 1 shows account; any other index hides both. highLights and
		// unHighLights are indexed together, so they need the same length.
		settingTab.SetActive(i == 0);
		accountTab.SetActive(i == 1);
		for (int j = 0; j < highLights.Length; j++)
		{
			highLights[j].SetActive(j == i);
			unHighLights[j].SetActive(j != i);
		}
	}

	public void ChangeValueSound()
	{
		// Every slider move saves immediately and reapplies both volumes through the sound
		// controller.
		_dataController.player.sound = soundSl.value;
		Load();
		_soundController.Setting();
	}

	public void ChangeValueMusic()
	{
		_dataController.player.music = musicSl.value;
		Load();
		_soundController.Setting();
	}

	public void ChangeValueDisplayHpText()
	{
		_dataController.player.displayHpText = hpTG.isOn;
		Load();
	}

	public void ChangeValueDisplayDmgText()
	{
		_dataController.player.displayDmgText = damageTG.isOn;
		Load();
	}

	public void ChangeValueLanguage()
	{
		_dataController.player.currentLanguage = languageDd.value;
		Load();
		Language.instance.SetLanguage(languageDd.value);
		// The tab titles are re-read because the language has just changed.
		txtTitles[0].text = Language.instance.GetValue("Setting");
		txtTitles[1].text = Language.instance.GetValue("Account");
	}

	public void ChangeValueQuality()
	{
		_dataController.player.currentGraphic = graphicDd.value;
		Load();
		// The dropdown index doubles as the nameQuality index, so it must stay between 0 and 2.
		QualitySettings.SetQualityLevel(graphicDd.value);
		selectQualityText.ChangeMyKey(nameQuality[graphicDd.value]);
	}

	/// <summary>
	/// The signed-in account's id (else "Guest") and the server save id.
	/// </summary>
	private void DisplayAccountID()
	{
		Player player = _dataController.player;
		// Order of choice: the Facebook id, then googleId falling back to appstoreId when it is
		// null, then the translated "Guest".
		accountNameText.text = player.logInFB ? player.facebookId : (player.logInStore ? (player.googleId ?? player.appstoreId) : Language.instance.GetValue("Guest"));
		accountIDText.text = "ID: " + _dataController.saveInfoServer.saveOnlyId;
	}

	public void OpenMe(int index)
	{
		// Reopening resets the pending avatar and hides the picker, which discards an unconfirmed
		// choice.
		currentAvatar = _dataController.player.currentAvatar;
		SelectAvatarPanel.SetActive(false);
		DisplayAvatar();
		DisplaySetting();
		ChangeTab(index);
		// Progress text uses the same currentLevel - 1 entry as the fill bar, for example
		// "50/200".
		processTextLevelUser.text = _dataController.player.currentExp + "/" + _dataController.playerData.infoPlayer[_dataController.player.currentLevel - 1].Exp;
		nameHeroText.text = _dataController.player.UserName;
		DisplayAccountID();
		versionText.text = "v" + Application.version;
		isOpenMe = true;
		// Anim 1 plays the opening; CloseMe sets Anim 2 for the closing.
		animMe.SetInteger("Anim", 1);
		DisplayBtnAccount();
		txtTitles[0].text = Language.instance.GetValue("Setting");
		txtTitles[1].text = Language.instance.GetValue("Account");
	}

	public void CloseMe()
	{
		isOpenMe = false;
		animMe.SetInteger("Anim", 2);
	}

	/// <summary>
	/// Saves the profile.
	/// </summary>
	public void Load()
	{
		_dataController.SaveData(DataParam.PLAYER);
	}

	private static int countHack;

	public static int countShowDebug;

	public GameObject btnRestoreAndroid;

	public GameObject btnRestoreIOS;

	public Toggle hpTG;

	public Toggle damageTG;

	public Slider soundSl;

	public Slider musicSl;

	public Dropdown languageDd;

	public Dropdown graphicDd;

	public GameObject settingTab;

	public GameObject accountTab;

	public GameObject[] highLights;

	public GameObject[] unHighLights;

	public GameObject SelectAvatarPanel;

	public GameObject selectAvatarObj;

	public int currentAvatar;

	public Image avatarImgInSelectPanel;

	public Image avatarImgInAccountPanel;

	public List<Button> avatarImgs;

	public GridLayoutGroup gridAvatar;

	public Image fillLevelUser;

	public Text processTextLevelUser;

	public Text accountNameText;

	public Text nameHeroText;

	public Text accountIDText;

	public TextNeedTranslate levelUserText;

	public TextNeedTranslate versionText;

	public TextNeedTranslate selectQualityText;

	[HideInInspector]
	public ChangeNamePanel changeNamePanel;

	public GameObject btnLinkFB;

	public GameObject btnLinkAP;

	public GameObject btnLinkGG;

	public GameObject btnLoad;

	public GameObject btnSave;

	public GameObject btnLogOut;

	public GameObject bouderAP;

	public GameObject bouderGG;

	public GameObject confirmLogOutPopUp;

	public TextNeedTranslate desConnectFBText;

	public TextNeedTranslate desConnectGGText;

	public TextNeedTranslate desConnectAPText;

	public Animator animMe;

	public Text[] txtTitles;

	/// <summary>
	/// The order here must match the graphic dropdown options and the quality levels 0 to 2.
	/// </summary>
	private static readonly string[] nameQuality = new string[]
	{
		"Low",
		"Medium",
		"High"
	};
}
