using DG.Tweening;
using UnityEngine;


/// <summary>
/// Holds the shared joystick in a static field, so the first joystick set stays for every later
/// instance.
/// </summary>
public class Herocontroller : MonoBehaviour
{
    public static Herocontroller instance;
    [HideInInspector]
    public static FixedJoystick joystick;
    [HideInInspector]public DataTableManager _dataIngame;
    [HideInInspector] public DataController _dataMain;
    [HideInInspector] public MusicControlGameplay _musiccontrol;
    /// <summary>
    /// The hero's row of HeroData and of the saves.
    /// </summary>
    [HideInInspector] public int indexHero;
    /// <summary>
    /// Multiplies the run speed (2 once a stage of a run mission is clear).
    /// </summary>
    [HideInInspector] public float controllerSpeedHero = 1f;


    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An enemy's body (tagged Enemy, Miniboss, Enemy_summon or Boss).
    /// </summary>
    public static bool IsEnemy(Collider2D other)
    {
        return other.CompareTag("Enemy") || other.CompareTag("Miniboss") || other.CompareTag("Enemy_summon") || other.CompareTag("Boss");
    }

    /// <summary>
    /// A hero's hit of attack on an enemy with defence def_Ene: less the defence unless pierce (%)
    /// pierces the armor, at least HalfDef_Value, times critDamage (%) on a critical hit (critRate %);
    /// shown at posShowText while damage texts are on.
    /// </summary>
    protected float DamageToEnemy(float attack, float def_Ene, float pierce, float critRate, float critDamage, Transform posShowText)
    {
        if (Random.Range(0f, 100f) < pierce)
        {
            def_Ene = 0;
        }
        float damage = Mathf.Max(attack - def_Ene, _dataIngame.HalfDef_Value);
        if (Random.Range(0f, 100f) < critRate)
        {
            damage *= critDamage / 100f;
        }
        if (_dataMain.player.displayDmgText)
        {
            Instantiate(Resources.Load<GameObject>("effects/TextDamage"), posShowText.position, Quaternion.identity).GetComponent<UnitParent>().SetTextDisplay(damage);
        }
        return damage;
    }

    public void SetJoystick(FixedJoystick _joystick)
    {
        
        // Only the first joystick passed in is kept; later calls leave the static field unchanged.
        if(joystick == null)
        {
           joystick = _joystick;
        }
     
    }


}
