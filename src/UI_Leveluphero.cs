/*
 * Shows one hero's level-up after a level: OnEnable picks the team slot, fills in the hero's icon,
 * level and five stats, plays the sound and starts the title animation 0.3 seconds later. Update
 * reveals the exit button after 1.5 seconds, and BtnExit destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UI_Leveluphero : MonoBehaviour
{
    public Image imgHero;

    public Sprite[] iconHero;

    public SkeletonGraphic animTitle;

    public List<Text> txtIndexOriginal;

    public List<Text> txtIndexPlus;

    private Gamecontroller _gamecontrol;

    private DataController _datacontrol;

    public DOTweenAnimation tweenanim;

    public Text txtLevelHero;

    public GameObject btnExit;

    private float _timer;

    private void Awake()
    {
        _gamecontrol = Gamecontroller.instance;
        _datacontrol = DataController.instance;
    }

    /// <summary>
    /// The first hero of the team that went up a level: its new level, and its damage, HP,
    /// defence, critical rate and critical damage before and the gain.
    /// </summary>
    private void OnEnable()
    {
        int slot = 0;
        // The scan stops at the first slot whose level rose. If none rose before the last slot,
        // the last slot is shown without checking it. With totalHero 3 and only slot 1 risen, slot
        // 0 fails and the scan stops at 1.
        while (slot < _gamecontrol.totalHero - 1 && _gamecontrol.crrLevelHero[slot] <= _gamecontrol.lvHero_original[slot])
        {
            slot++;
        }
        // The team slot maps through currentHero to the hero number, which indexes saveHero and
        // iconHero.
        int hero = _datacontrol.player.currentHero[slot];
        SaveHero save = _datacontrol.saveHero[hero];
        imgHero.sprite = iconHero[hero];
        txtLevelHero.text = "Lv." + _gamecontrol.crrLevelHero[slot];
        float[] original = { _gamecontrol.damageOriginal[slot], _gamecontrol.hpOriginal[slot], _gamecontrol.defOriginal[slot], _gamecontrol.crrateOriginal[slot], _gamecontrol.crDamageoriginal[slot] };
        double[] now = { save.damageHero, save.hpHero, save.defHero, save.critRateHero, save.critDamageHero };
        for (int i = 0; i < txtIndexOriginal.Count && i < original.Length; i++)
        {
            txtIndexOriginal[i].text = Mathf.RoundToInt(original[i]).ToString();
            // The gain is the current save value less the stored original, and each is rounded:
            // 120.4 to 135.6 shows 120 and +15.
            txtIndexPlus[i].text = "+" + Mathf.RoundToInt((float)now[i] - original[i]);
        }
        btnExit.SetActive(false);
        _timer = 1.5f;
        _gamecontrol._musicgameplay.HeroLevelup_Sound();
        StartCoroutine(DelaySetAnim(0.3f));
    }

    private void Start()
    {
    }

    private IEnumerator DelaySetAnim(float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        animTitle.AnimationState.SetAnimation(0, "ui_hero_level_up", false);
    }

    private void Update()
    {
        if (_timer > 0)
        {
            _timer -= Time.deltaTime;
            // The button stays hidden while time remains and appears on the frame the timer
            // reaches zero; after that the check no longer runs.
            btnExit.SetActive(_timer <= 0);
        }
    }

    public void BtnExit()
    {
        Destroy(gameObject);
    }
}
