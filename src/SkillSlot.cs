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
        ResetSwapHero();
    }

    /// <summary>
    /// The mask runs down over timecooldown seconds, with the seconds left.
    /// </summary>
    private void Update()
    {
        if (maskImage.fillAmount > 0)
        {
            maskImage.fillAmount = Mathf.Max(0f, maskImage.fillAmount - Time.deltaTime / timecooldown);
            txtCooldown.text = maskImage.fillAmount > 0 ? Mathf.CeilToInt(maskImage.fillAmount * timecooldown).ToString() : "";
        }
    }

    private void FixedUpdate()
    {
    }

    public void ResetSwapHero()
    {
        maskImage.fillAmount = 0f;
        txtCooldown.text = "";
    }

    /// <summary>
    /// Casts this slot's skill (slot i is skill i, button code 3 + i) when it is unlocked, cooled
    /// down and the hero can; the cooldown starts.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        int index = _skillmanager.skillImage.IndexOf(this);
        if (maskImage.fillAmount > 0 || _skillmanager.lockSkill[index].activeSelf || !_skillmanager.ClickSkill(isUsing_fly))
        {
            return;
        }
        _skillmanager.ButtonAttackDown(3 + index);
        maskImage.fillAmount = 1f;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }
    public UnityEngine.UI.Image imgButton;
}
