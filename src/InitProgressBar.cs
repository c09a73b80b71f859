using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's wave bar, set up by Mapcontroller when the level's spawners are made.
/// </summary>
public class InitProgressBar : MonoBehaviour
{
    public static InitProgressBar instance;
    public Image fill;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts the bar empty.
    /// </summary>
    public void SetProgressBar(int totalTurn)
    {
        fill.fillAmount = 0f;
    }
}
