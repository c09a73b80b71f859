/*
 * Shows the user's level-up: OnEnable fills in the old and new level and each level's stamina,
 * records the new level as the old one, plays the sound and, 0.3 seconds later, the title
 * animation. The exit button appears after 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UI_Levelupuser : MonoBehaviour
{
    public SkeletonGraphic animTitle;

    public List<Text> txtIndexOriginal;

    public List<Text> txtIndexPlus;

    private Gamecontroller _gamecontrol;

    private DataController _datacontrol;

    public GameObject btnExit;

    public DOTweenAnimation tweenanim;

    public DOTweenAnimation tweenanim2;

    private float _timer;

    private void Awake()
    {
        _gamecontrol = Gamecontroller.instance;
        _datacontrol = DataController.instance;
    }

    private void Start()
    {
    }

    /// <summary>
    /// The user's level and stamina cap before and after; exit shows after a moment.
    /// </summary>
    private void OnEnable()
    {
        List<PlayerData.InfoPlayer> info = _datacontrol.playerData.infoPlayer;
        txtIndexOriginal[0].text = "Lv." + _gamecontrol.oldLvUpUser;
        txtIndexPlus[0].text = "Lv." + _gamecontrol.crrLvUser;
        // Table rows are the level minus one, so level 1 reads row 0; both levels must lie from 1
        // to the table's count.
        txtIndexOriginal[1].text = info[_gamecontrol.oldLvUpUser - 1].Stamina.ToString();
        txtIndexPlus[1].text = info[_gamecontrol.crrLvUser - 1].Stamina.ToString();
        // This must come after the texts that read the old level; once the two are equal, the
        // crrLvUser > oldLvUpUser check in SetEventWin no longer sees a rise.
        _gamecontrol.oldLvUpUser = _gamecontrol.crrLvUser;
        btnExit.SetActive(false);
        _timer = 1.5f;
        _gamecontrol._musicgameplay.UserLevelup_Sound();
        StartCoroutine(DelaySetAnim(0.3f));
    }

    private IEnumerator DelaySetAnim(float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        animTitle.AnimationState.SetAnimation(0, "ui_level_up", false);
    }

    private void Update()
    {
        if (_timer > 0)
        {
            _timer -= Time.deltaTime;
            btnExit.SetActive(_timer <= 0);
        }
    }

    /// <summary>
    /// Closes; a hero's level-up popup follows when a hero went up too.
    /// </summary>
    public void BtnExit()
    {
        // Destroy takes effect at the end of the frame, so the call below still runs.
        Destroy(gameObject);
        _gamecontrol.EventHeroLevelup();
    }
}
