using System.Collections;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Defeat screen shown when the stage is lost.
/// </summary>
public class UI_Defeat : MonoBehaviour
{
    public SkeletonGraphic animTitle;

    public TextNeedTranslate currentStage;

    private float _timer;

    private void Start()
    {
    }

    public void ShowTitle()
    {
    }

    /// <summary>
    /// Coroutine that takes its wait time in seconds as a parameter.
    /// </summary>
    private IEnumerator DelayAnimStar(float timeDelay)
    {
        return null;
    }

    public void BtnReplay()
    {
    }

    public void BtnHome()
    {
    }

    public void BtnFuse()
    {
    }

    public void BtnUpgradeSkil()
    {
    }

    public void BtnShop()
    {
    }

    public void BtnChest()
    {
    }
}
