using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HP bar of the enemy the hero last hit (or of the boss): shown while it lives, hidden when it
/// dies.
/// </summary>
public class HealthBarEnemy : MonoBehaviour
{
    public GameObject barEnemy;
    public Image fillEnemy;
    public GameObject barBoss;
    public Image fillBoss;

    /// <summary>
    /// _totalHealth is the unit's full health; the bar shows _currentHealth as a share of it.
    /// </summary>
    public void UpdateHealthBar_Enemy(float _totalHealth, bool _isBoss, float _currentHealth)
    {
        GameObject bar = _isBoss ? barBoss : barEnemy;
        Image fill = _isBoss ? fillBoss : fillEnemy;
        bar.SetActive(_currentHealth > 0);
        fill.fillAmount = Mathf.Clamp01(_currentHealth / _totalHealth);
    }
}
