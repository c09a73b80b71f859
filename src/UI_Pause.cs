using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pause screen with music and sound sliders and quest texts.
/// </summary>
public class UI_Pause : MonoBehaviour
{
    public Animator anim;

    public Slider slMusic;

    public Slider slSound;

    public TextNeedTranslate[] txtQuest;

    private bool showBlood;

    private bool showDamage;

    /// <summary>
    /// Hidden from the Inspector, so it has to be set from code.
    /// </summary>
    [HideInInspector]
    public DataController _datacontrol;

    [HideInInspector]
    public Gamecontroller _gamecontrol;

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Called when the music slider changes.
    /// </summary>
    public void SlMusic()
    {
    }

    public void SlSound()
    {
    }

    public void BtnHome()
    {
    }

    public void BtnRestart()
    {
    }

    public void BtnResume()
    {
    }

    /// <summary>
    /// Takes an int code that selects the time scale.
    /// </summary>
    public void SetTimeScale(int typeTimescale)
    {
    }
}
