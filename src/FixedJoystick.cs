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

    /// <summary>
    /// The ring that turns toward the stick's direction, and that direction's angle in degrees.
    /// </summary>
    public Transform cir;

    [HideInInspector]
    public float crrCir;

    private void Start() {
        cam = Camera.main;
    }

    public override void OnDrag(PointerEventData eventData) {
        base.OnDrag(eventData);
        direction = Direction;
        if (direction != Vector2.zero) {
            crrCir = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            cir.localEulerAngles = new Vector3(0f, 0f, crrCir);
        }
    }

    /// <summary>
    /// While the stick is held the skill control is locked, so a skill cannot be aimed at the same
    /// time.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);
        lockSkillControl.SetActive(true);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        direction = Vector2.zero;
        lockSkillControl.SetActive(false);
    }

    public void SetupJoystickUI() {
    }

    /// <summary>
    /// This takes the player object the joystick is used with.
    /// </summary>
    public void setPlayer(GameObject objPlayerPr) {
        objPlayer = objPlayerPr;
    }

    public void SetUpJoystick() {
    }
}
