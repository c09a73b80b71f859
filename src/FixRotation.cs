/*
 * Holds the object's rotation at its starting value by restoring it every frame after other
 * updates.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour
{
    private Quaternion rotation;

    private void Awake() {
        rotation = transform.rotation;
    }

    private void LateUpdate() {
        transform.rotation = rotation;
    }

    public void FalseObj() {
        gameObject.SetActive(false);
    }
}
