using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A score shown where a rocket hit, then sent to the score box.
/// </summary>
public class TextMesh_Point : MonoBehaviour
{
    public Text text;

    public void CreateText(Transform target, string score)
    {
        transform.position = target.position;
        text.text = score;
    }

    public void SetBox_SkillBet(Vector3 posBox)
    {
        transform.position = posBox;
        Destroy(gameObject, 0.5f);
    }
}
