using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Receives pointer-down and drag events from the EventSystem, so a raycaster and a raycast-target
/// graphic are needed on the path.
/// </summary>
public class SkillSlot : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IDragHandler
{
    public float timecooldown;

    public Text txtCooldown;

    public Image maskImage;

    /// <summary>
    /// Back reference to the manager that owns this slot.
    /// </summary>
    public SkillManager _skillmanager;

    public bool isUsing_fly;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
    }

    public void ResetSwapHero()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }
    public UnityEngine.UI.Image imgButton;
}
