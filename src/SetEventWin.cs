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
    }

    public void SetEventLevelUpHero()
    {
    }
}
