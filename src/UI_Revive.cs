using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Revive screen with a countdown shown both as a fill image and as text.
/// </summary>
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
    /// A bool that holds the chosen revive type.
    /// </summary>
    private bool typeRevive;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void BtnExit()
    {
    }

    /// <summary>
    /// Takes an int that selects the revive option.
    /// </summary>
    public void BtnReviveHero(int _revive)
    {
    }

    public void ReviveEvent()
    {
    }
}
