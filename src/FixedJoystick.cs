using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This is the on-screen joystick that steers the player. Its pointer handlers override the ones in
/// Joystick.
/// </summary>
public class FixedJoystick : Joystick
{
    private Vector2 joystickPosition;

    private Camera cam;

    private GameObject gPlayer;

    public GameObject lockSkillControl;

    private Vector2 direction;

    public RectTransform rect;

    private GameObject objPlayer;

    public RectTransform joyStick;

    private void Start() {
    }

    public override void OnDrag(PointerEventData eventData) {
    }

    public override void OnPointerDown(PointerEventData eventData) {
    }

    public override void OnPointerUp(PointerEventData eventData) {
    }

    public void SetupJoystickUI() {
    }

    /// <summary>
    /// This takes the player object the joystick is used with.
    /// </summary>
    public void setPlayer(GameObject objPlayerPr) {
    }

    public void SetUpJoystick() {
    }
}
