/*
 * Offers to revive the hero: OnEnable resets a five-second countdown, reads the revives already
 * used, shows the diamond price and logs the popup. Update drains the fill and loses the level at
 * zero, while a diamond or video revive goes through ReviveEvent. The clicked flag makes BtnExit
 * and BtnReviveHero do nothing once either has ended the popup.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UI_Revive : MonoBehaviour
{
    private DataController datacontrol;

    public Image fill;

    public Text txtTimeCooldown;

    private float timeCooldown;

    private bool lockTime;

    public DOTweenAnimation tweenanim;

    private Gamecontroller gamecontrol;

    public TextNeedTranslate txtRevivetimes;

    private int reviveTimes;

    private bool clicked;

    /// <summary>
    /// Whether the revive chosen is the video one (else the diamond one).
    /// </summary>
    private bool reviveByVideo;

    private void Awake()
    {
        datacontrol = DataController.instance;
        gamecontrol = Gamecontroller.instance;
    }

    /// <summary>
    /// Five seconds to choose; each revive of the level costs more diamonds.
    /// </summary>
    private void OnEnable()
    {
        timeCooldown = TIMEREVIVE;
        lockTime = false;
        clicked = false;
        // The number of revives already used sets both the diamond price and which popup event is
        // logged.
        reviveTimes = (int)gamecontrol.healbarHero.totalRevive;
        txtRevivetimes.ChangeMyKey("Revive");
        txtRevivetimes.numberNeed = " " + DiamondRevive();
        // 0 logs the first event, 1 the second, and 2 or more all log the third.
        if (reviveTimes == 0)
        {
            EventController.REVIVE_POPUP_TIME1(gamecontrol.currentLevel.ToString());
        }
        else if (reviveTimes == 1)
        {
            EventController.REVIVE_POPUP_TIME2(gamecontrol.currentLevel.ToString());
        }
        else
        {
            EventController.REVIVE_POPUP_TIME3(gamecontrol.currentLevel.ToString());
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// When the countdown runs out the level is lost.
    /// </summary>
    private void Update()
    {
        if (lockTime)
        {
            return;
        }
        timeCooldown -= Time.deltaTime;
        // With 2.3 seconds left the fill is 0.46 and the text reads 3.
        fill.fillAmount = Mathf.Max(0f, timeCooldown / TIMEREVIVE);
        txtTimeCooldown.text = Mathf.CeilToInt(Mathf.Max(0f, timeCooldown)).ToString();
        if (timeCooldown <= 0)
        {
            BtnExit();
        }
    }

    public void BtnExit()
    {
        if (clicked)
        {
            return;
        }
        clicked = true;
        lockTime = true;
        gamecontrol.GameLose();
        Destroy(gameObject);
    }

    private const float TIMEREVIVE = 5f;

    private int DiamondRevive()
    {
        // 10 diamonds for the first revive, 20 for the second, 30 for the third.
        return 10 * (reviveTimes + 1);
    }

    /// <summary>
    /// 0 revives for diamonds (refused when short); 1 after a rewarded video, when one is ready.
    /// </summary>
    public void BtnReviveHero(int _revive)
    {
        if (clicked)
        {
            return;
        }
        reviveByVideo = _revive == 1;
        if (reviveByVideo)
        {
            // With an ad ready the revive is granted at once; otherwise nothing happens and the
            // countdown runs on.
            if (VideoMaster.instance.isAdReady("revive"))
            {
                ReviveEvent();
            }
        }
        else if (datacontrol.SpendDiamond(DiamondRevive()))
        {
            EventController.SPENT_DIAMOND_ALL_GAME(DiamondRevive());
            ReviveEvent();
        }
        else
        {
            // When short of diamonds, the label shows the notice, clicked stays false and the
            // countdown goes on.
            txtRevivetimes.ChangeMyKey(DataParam.NOTICENOTENOUGHDIAMOND);
        }
    }

    public void ReviveEvent()
    {
        // Both flags are set before Destroy, so neither Update nor BtnExit can reach GameLose
        // afterwards.
        clicked = true;
        lockTime = true;
        // Any hero that is not Hero1 is cast to Hero2.
        if (Herocontroller.instance is Hero1)
        {
            ((Hero1)Herocontroller.instance).Revive(true);
        }
        else
        {
            ((Hero2)Herocontroller.instance).Revive(true);
        }
        gamecontrol.HeroRevive();
        Destroy(gameObject);
    }
}
