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
public class SettingPanel : PropertiesForPanel
{
	private void DisplayBtnAccount()
	{
	}

	public void BtnLoginFB()
	{
	}

	private void AuthCallback(ILoginResult result)
	{
	}

	public void GetFacebookInfo(IResult result)
	{
	}

	public void BtnLoginGG()
	{
	}

	public void BtnLoad()
	{
	}

	public void BtnSave(int saveOnlyId)
	{
	}

	public void BtnLogOut()
	{
	}

	public void CloseConfirmLogOut()
	{
	}

	public void BtnShowDebug()
	{
	}

	public void BtnHack()
	{
	}

	public void BtnChangeName()
	{
	}

	public void BtnRestoreAndroid()
	{
	}

	public void BtnRestoreIOS()
	{
	}

	public override void SetUpBegin()
	{
	}

	public void BtnShowSelectAvatarPanel()
	{
	}

	public void CloseSelectAvatarPanel()
	{
	}

	public void BtnConfirmSelectAvatar()
	{
	}

	public void SelectAvatar(int index)
	{
	}

	public void DisplayAvatar()
	{
	}

	public void DisplaySetting()
	{
	}

	public void ChangeTab(int i)
	{
	}

	public void ChangeValueSound()
	{
	}

	public void ChangeValueMusic()
	{
	}

	public void ChangeValueDisplayHpText()
	{
	}

	public void ChangeValueDisplayDmgText()
	{
	}

	public void ChangeValueLanguage()
	{
	}

	public void ChangeValueQuality()
	{
	}

	private void DisplayAccountID()
	{
	}

	public void OpenMe(int index)
	{
		// Load the saved avatar choice before DisplayAvatar so the panel shows the stored avatar,
		// not a choice left over from an earlier visit that was never confirmed.
		currentAvatar = Tags.currentAvatar;
		// The avatar picker always starts hidden, even if it was left open when the panel last
		// closed.
		SelectAvatarPanel.SetActive(false);
		DisplayAvatar();
		DisplaySetting();
		// ChangeTab runs after DisplaySetting, so the controls are already filled in when a tab
		// becomes visible. index picks the tab that opens first.
		ChangeTab(index);
		processTextLevelUser.text = tags.ReturnAmonutType(typesOfAmount.E);
		// The hero name goes through NameUtil.ToNameMask before display rather than being shown
		// raw.
		nameHeroText.text = NameUtil.ToNameMask(tags._mainHero.tags.nameHero);
		DisplayAccountID();
		// Application.version gets a "v" prefix, so version 1.2 shows as "v1.2".
		versionText.text = "v" + Application.version;
		isOpenMe = true;
		// Animator value 1 plays the open animation and 2 plays the close one, and CloseMe uses
		// the same parameter.
		animMe.SetInteger("Anim", 1);
		DisplayBtnAccount();
		// The titles are translated on every open, so they follow a language change made while the
		// panel was closed.
		txtTitles[0].text = tags.ReturnContentTranslate("Setting");
		txtTitles[1].text = tags.ReturnContentTranslate("Account");
	}

	public void CloseMe()
	{
		isOpenMe = false;
		// Only the animator and the flag change here. The GameObject stays active, and the close
		// animation is left to hide it.
		animMe.SetInteger("Anim", 2);
	}

	public void Load()
	{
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
}
