/*
 * Runs the victory screen. Start picks up the data, health bar and music controllers, then
 * DelayShow waits two seconds, opens the panel with a scale tween, runs step 1 of ShowTitle and
 * plays the title animation. Steps 2 and 3 of ShowTitle are public and left to callers; step 2
 * stores the gold reward that the video button later doubles. Gold and watch counts go to
 * DataController and are saved at once, and the buttons hand control back to Gamecontroller to
 * replay, go home or advance.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class UI_Victory : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the screen; a later instance replaces it.
    /// </summary>
    public static UI_Victory instance;

    public Spine.Unity.SkeletonGraphic animTitle;
    
    private HealthBar_Herocontrol _healbar;

    public GameObject panelVictory;
    public List<GameObject> slotItems;
    public List<Image> boder;
    public List<Image> icon;
    public List<Text> textNumber;
    
    public GameObject infoSlot2,infoSlot3;
    public Text txtExpSlot1,txtNameSlot2,txtExpSlot2,txtNameSlot3,txtExpSlot3;
    public Image fillSlotUser1,fillSlot2,fillSlot3;
    public TextNeedTranslate currentStage;
    private DataController _datacontrol;
    [HideInInspector]
    public MusicControlGameplay _musiccontrol;
    private float _timer;

    // UI PVE
    [HideInInspector]
    public int numberStar;
    /// <summary>
    /// Set by ShowTitle(2) and doubled after a video, so ShowTitle(2) must run before the video
    /// button, or zero gold is added.
    /// </summary>
    private float coinPlus;
    public GameObject maskbtnXcoin;
    public Text txtCoinX;

    public GameObject animCoinFly;
    public Text txtcoinPlus;

    /// <summary>
    /// Once set it stays set here, so repeated clicks on Next advance the level only once.
    /// </summary>
    private bool isClickNext = false;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The exp won: the user's bar, then one for each hero of the team.
    /// </summary>
    public void DisPlaySlider()
    {
        Gamecontroller gamecontrol = Gamecontroller.instance;
        List<int> team = _datacontrol.player.currentHero;
        // Reads _datacontrol, which Start assigns, so this must not run before Start.
        txtExpSlot1.text = "+" + gamecontrol.expUserReward;
        fillSlotUser1.fillAmount = gamecontrol.ExpRatioUser();
        infoSlot2.SetActive(team.Count > 0);
        // Slot 2 shows the first hero and slot 3 the second; heroes beyond two get no bar. With a
        // team of one, slot 2 is on and slot 3 is off.
        infoSlot3.SetActive(team.Count > 1);
        if (team.Count > 0)
        {
            txtNameSlot2.text = _datacontrol.heroData.dataHero[team[0]].Name;
            txtExpSlot2.text = "+" + gamecontrol.expHeroReward;
            fillSlot2.fillAmount = gamecontrol.ExpRatioHero(team[0]);
        }
        if (team.Count > 1)
        {
            txtNameSlot3.text = _datacontrol.heroData.dataHero[team[1]].Name;
            txtExpSlot3.text = "+" + gamecontrol.expHeroReward;
            fillSlot3.fillAmount = gamecontrol.ExpRatioHero(team[1]);
        }
    }
    
    void Start()
    {
        _datacontrol = GameObject.Find("DataController").GetComponent<DataController>();
        _healbar = Gamecontroller.instance.h_herocontrol;
        _musiccontrol = MusicControlGameplay.instance;
        StartCoroutine(DelayShow());
    }
    IEnumerator DelayShow()
    {
        yield return new WaitForSeconds(2f);
        panelVictory.SetActive(true);
        // The panel starts at zero scale and pops to full size over 0.2 s after a 1.2 s delay, so
        // it is fully shown about 3.4 s after Start.
        panelVictory.transform.localScale = Vector3.zero;
        panelVictory.transform.DOScale(Vector3.one, .2f).SetEase(Ease.OutBack).SetDelay(1.2f);
        ShowTitle(1);
        ShowAnimVictory();
    }
    void DelayAppearPanel()
    {
    }

    /// <summary>
    /// Step 1: the stage and its stars; 2: the rewards and the gold (which a video can double); 3:
    /// the exp bars.
    /// </summary>
    public void ShowTitle(int step)
    {
        Gamecontroller gamecontrol = Gamecontroller.instance;
        switch (step)
        {
            case 1:
                numberStar = gamecontrol.numberStarWin;
                currentStage.ChangeMyKey("Stage");
                // For example, chapter 3 with typeMode 1 gives " 3-2".
                currentStage.numberNeed = " " + gamecontrol.currenChapter + "-" + (gamecontrol.typeMode + 1);
                // Star i fires at 0.3 × i seconds, so three stars come at 0.3, 0.6 and 0.9 s, each
                // with one star sound.
                for (int i = 1; i <= numberStar; i++)
                {
                    StartCoroutine(DelayAnimStar(0.3f * i, i));
                    StartCoroutine(DelaySound(0.3f * i, numberStar));
                }
                break;
            case 2:
                List<ChapterData.InfoRewardLevel> rewards = gamecontrol.lstReward;
                for (int i = 0; i < slotItems.Count; i++)
                {
                    // Slots beyond the reward count are hidden, and rewards beyond the slot count
                    // are not shown; textNumber needs an entry for every slot that is shown.
                    slotItems[i].SetActive(i < rewards.Count);
                    if (i < rewards.Count)
                    {
                        textNumber[i].text = rewards[i].Name + " x" + rewards[i].Number;
                    }
                }
                coinPlus = gamecontrol.goldReward;
                txtCoinX.text = "+" + coinPlus;
                break;
            case 3:
                DisPlaySlider();
                break;
        }
    }

    void ShowAnimVictory()
    {
        // The title shrinks from 3x to 0.8x over 0.4 s while looping on track 0, so the star
        // animations on track 1 play over it.
        animTitle.transform.localScale = new Vector3(3, 3, 3);
        animTitle.transform.DOScale(new Vector3(.8f, .8f, .8f), .4f);
        animTitle.AnimationState.SetAnimation(0, "ui_level_complete", true);
    }

    IEnumerator DelaySound(float timeDelay, int totalStar)
    {
        yield return new WaitForSeconds(timeDelay);
        _musiccontrol.StarSoundWin();
    }
    
    IEnumerator DelayAnimStar(float timeDelay, int _numberStar)
    {
        yield return new WaitForSeconds(timeDelay);
        // The star number picks the animation ("star1", "star2", …), and each later star replaces
        // the earlier one on track 1.
        animTitle.AnimationState.SetAnimation(1, "star" + _numberStar, false);
    }

    private void Update()
    {
    }
    //Panel
    /// <summary>
    /// A rewarded video doubles the level's gold, once, when one is ready.
    /// </summary>
    public void BtnVideoXcoin()
    {
        if (VideoMaster.instance.isAdReady("xcoin"))
        {
            PlusCoinVideo();
        }
    }

    public void PlusCoinVideo()
    {
        // Adds the base reward, then doubles coinPlus. A reward of 50 adds 50 and flies "+50", and
        // CompleteCoinFly then shows "+100".
        _datacontrol.AddGold(coinPlus);
        _datacontrol.player.countWatchVideoXCoinInWin += 1;
        _datacontrol.player.countTotalWatchVideo += 1;
        _datacontrol.SaveData(DataParam.PLAYER);
        txtcoinPlus.text = "+" + coinPlus;
        txtcoinPlus.gameObject.SetActive(true);
        animCoinFly.SetActive(true);
        coinPlus *= 2;
        // After one second, shows the doubled total and hides the button behind its mask, which
        // keeps the doubling to one use per panel.
        Invoke("CompleteCoinFly", 1f);
    }
    public void CompleteCoinFly()
    {
        txtCoinX.text = "+" + coinPlus;

        txtcoinPlus.gameObject.SetActive(false);
        maskbtnXcoin.SetActive(false);
        animCoinFly.SetActive(false);
        txtCoinX.transform.parent.GetComponent<Image>().transform.localScale = Vector3.one;
    }
    public void BtnComback()
    {
        Gamecontroller.instance.PlayLevel();
    }

    public void BtnHome()
    {
        Gamecontroller.instance.GoHome();
    }
    
    public void BtnNext()
    {
        if(isClickNext) return;
        isClickNext = true;
        PlayerPrefs.SetInt("CheckLat", 1);
        if (TutorialIngame.instance != null) TutorialIngame.instance.isPlayTuTorial = false;
        Gamecontroller.instance.AddActionNextLevel();

        // Looks up the hero's thigh joint by its full hierarchy path; if the path does not match,
        // the guide line is left as it is.
        var thighJoint = GameObject.Find("Spawn/SC_Hero/SC_Hero/base/master/body/shoeL_001/back_footL_Jnt/thigh1_001L_Jnt");
        if (thighJoint != null)
        {
            var _guideLine = thighJoint.GetComponent<LineRenderer>();
            _guideLine.enabled = false;
        }
    }
}
