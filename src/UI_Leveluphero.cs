using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-up screen for a single hero.
/// </summary>
public class UI_Leveluphero : MonoBehaviour
{
    public Image imgHero;

    /// <summary>
    /// Hero icons to pick from for imgHero.
    /// </summary>
    public Sprite[] iconHero;

    public SkeletonGraphic animTitle;

    /// <summary>
    /// Paired with txtIndexPlus, one entry per shown stat.
    /// </summary>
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
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// Coroutine that takes its delay in seconds as a parameter.
    /// </summary>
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
