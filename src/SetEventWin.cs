using DG.Tweening;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Holds the victory screen it works with, assigned in the Inspector.
/// </summary>
public class SetEventWin : MonoBehaviour
{
    public UI_Victory uivictory;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void ShowTitleEvent(int numberstep)
    {
        uivictory.ShowTitle(numberstep);
    }

    /// <summary>
    /// The end of the victory show: the user's level-up popup when the user went up a level (the
    /// heroes' follows it), else the heroes'.
    /// </summary>
    public void SetEventLevelUpHero()
    {
        Gamecontroller gamecontrol = Gamecontroller.instance;
        if (gamecontrol.crrLvUser > gamecontrol.oldLvUpUser)
        {
            gamecontrol.LoadUI(TypePopupIngame.LevelUpUser);
        }
        else
        {
            gamecontrol.EventHeroLevelup();
        }
    }
}
