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
        ShowTitle();
    }

    /// <summary>
    /// The stage that was lost and the defeat title.
    /// </summary>
    public void ShowTitle()
    {
        Gamecontroller gamecontrol = Gamecontroller.instance;
        currentStage.ChangeMyKey("Stage");
        currentStage.numberNeed = " " + gamecontrol.currenChapter + "-" + (gamecontrol.typeMode + 1);
        animTitle.AnimationState.SetAnimation(0, "ui_defeat", false);
        StartCoroutine(DelayLoopTitle(1f));
    }

    /// <summary>
    /// Coroutine that takes its wait time in seconds as a parameter.
    /// </summary>
    private IEnumerator DelayLoopTitle(float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        animTitle.AnimationState.SetAnimation(0, "ui_defeat_loop", true);
    }

    public void BtnReplay()
    {
        Gamecontroller.instance.PlayLevel();
    }

    public void BtnHome()
    {
        Gamecontroller.instance.GoHome();
    }

    /// <summary>
    /// Getting stronger happens in the menu: fuse, skills, shop and chests all go home.
    /// </summary>
    public void BtnFuse()
    {
        BtnHome();
    }

    public void BtnUpgradeSkil()
    {
        BtnHome();
    }

    public void BtnShop()
    {
        BtnHome();
    }

    public void BtnChest()
    {
        BtnHome();
    }
}
