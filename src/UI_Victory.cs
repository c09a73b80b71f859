using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class UI_Victory : MonoBehaviour
{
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
    private float coinPlus;
    public GameObject maskbtnXcoin;
    public Text txtCoinX;

    public GameObject animCoinFly;
    public Text txtcoinPlus;

    private bool isClickNext = false;

    private void Awake()
    {
        // The last UI_Victory to run Awake becomes the shared instance; other scripts reach the
        // victory screen through it.
        instance = this;
    }

    public void DisPlaySlider()
    {
    }
    
    void Start()
    {
        _datacontrol = GameObject.Find("DataController").GetComponent<DataController>();
        _healbar = GameController.instance.h_herocontrol;
        _musiccontrol = MusicControlGameplay.instance;
        StartCoroutine(DelayShow());
    }
    IEnumerator DelayShow()
    {
        // The panel appears 2 s after Start. The scale tween then waits another 1.2 s, so the
        // panel pops in at about 3.2 s.
        yield return new WaitForSeconds(2f);
        panelVictory.SetActive(true);
        // The scale is zeroed after activation, so the panel stays invisible until its tween runs.
        panelVictory.transform.localScale = Vector3.zero;
        panelVictory.transform.DOScale(Vector3.one, .2f).SetEase(Ease.OutBack).SetDelay(1.2f);
        ShowTitle(1);
        ShowAnimVictory();
    }
    void DelayAppearPanel()
    {
    }

    public void ShowTitle(int step)
    {

    }

    void ShowAnimVictory()
    {
        // The title starts at 3x and shrinks to 0.8x over 0.4 s. Its Spine animation loops on
        // track 0.
        animTitle.transform.localScale = new Vector3(3, 3, 3);
        animTitle.transform.DOScale(new Vector3(.8f, .8f, .8f), .4f);
        animTitle.AnimationState.SetAnimation(0, "ui_level_complete", true);
    }

    IEnumerator DelaySound(float timeDelay, int totalStar)
    {
        yield return new WaitForSeconds(timeDelay);
        AudioController.shared.PlayAudioUI(AudioController.Sound.sfx_star_appear);
    }
    
    IEnumerator DelayAnimStar(float timeDelay, int _numberStar)
    {
        yield return new WaitForSeconds(timeDelay);
    }

    private void Update()
    {
    }
    //Panel
    public void BtnVideoXcoin()
    {
    }

    public void PlusCoinVideo()
    {
    }
    public void CompleteCoinFly()
    {
        // coinPlus is a float, so a value of 50 is shown as "+50".
        txtCoinX.text = "+" + coinPlus;

        txtcoinPlus.gameObject.SetActive(false);
        maskbtnXcoin.SetActive(false);
        animCoinFly.SetActive(false);
        txtCoinX.transform.parent.GetComponent<Image>().transform.localScale = Vector3.one;
    }
    public void BtnComback()
    {
    }

    public void BtnHome()
    {
    }
    
    public void BtnNext()
    {
        // This guards against double taps. The flag is only ever set here, so this handler acts
        // once per instance.
        if(isClickNext) return;
        isClickNext = true;
        PlayerPrefs.SetInt("CheckLat", 1);
        if (TutorialController.instance != null) TutorialController.instance.isPlayTuTorial = false;
        GameController.instance.AddActionNextLevel();

        // The full hierarchy path must match exactly. If any name along it changes, Find returns
        // null and the guide line stays on.
        var temp = GameObject.Find("Spawn/SC_Hero/SC_Hero/base/master/body/shoeL_001/back_footL_Jnt/thigh1_001L_Jnt");
        if (temp != null)
        {
            var _guideLine = temp.GetComponent<LineRenderer>();
            _guideLine.enabled = false;
        }
    }
}
