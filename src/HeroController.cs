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


    private void Awake()
    {
        instance = this;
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
