/*
 * Public hooks that hide this object or freeze Gamecontroller's animEnd by zeroing its speed.
 */
using UnityEngine;

public class KeyEventGeneral : MonoBehaviour
{
    public void FalseObj()
    {
        this.gameObject.SetActive(false);
    }

    public void OpenGate()
    {
        Gamecontroller.instance.animEnd.speed = 0;
    }

    public void CloseGate()
    {

    }
}
