/*
 * FalseObj deactivates the GameObject this component is attached to.
 */
using UnityEngine;

public class SetEventFalseGenaral : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void FalseObj()
    {
        gameObject.SetActive(false);
    }
}
