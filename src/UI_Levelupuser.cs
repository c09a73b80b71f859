using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-up screen for the player, separate from the hero one.
/// </summary>
public class UI_Levelupuser : MonoBehaviour
{
    public SkeletonGraphic animTitle;

    /// <summary>
    /// Paired with txtIndexPlus, one entry per shown stat.
    /// </summary>
    public List<Text> txtIndexOriginal;

    public List<Text> txtIndexPlus;

    private Gamecontroller _gamecontrol;

    private DataController _datacontrol;

    public GameObject btnExit;

    /// <summary>
    /// Two tweens driven separately on this screen.
    /// </summary>
    public DOTweenAnimation tweenanim;

    public DOTweenAnimation tweenanim2;

    private float _timer;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    private IEnumerator DelaySetAnim(float timeDelay)
    {
        return null;
    }

    private void Update()
    {
    }

    public void BtnExit()
    {
    }
}
