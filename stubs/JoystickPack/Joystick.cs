// Stand-in for the Joystick Pack asset's base class (global namespace). The host feeds the pointer
// as Unity's event system would; PointerEventData.position carries the stick's direction itself,
// each axis in [-1, 1] (the example's `joystick X Y`), and is held until the pointer goes up.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    Vector2 input = Vector2.zero;

    public float Horizontal { get { return input.x; } }

    public float Vertical { get { return input.y; } }

    public Vector2 Direction { get { return new Vector2(Horizontal, Vertical); } }

    public virtual void OnPointerDown(PointerEventData eventData) { OnDrag(eventData); }

    public virtual void OnDrag(PointerEventData eventData)
    {
        input = eventData.position.magnitude > 1f ? eventData.position.normalized : eventData.position;
    }

    public virtual void OnPointerUp(PointerEventData eventData) { input = Vector2.zero; }
}
