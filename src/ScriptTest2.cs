/*
 * Holds four Vector2 points, a parameter, a speed modifier, a flag and a child Transform; its
 * Unity callbacks have empty bodies.
 */
using UnityEngine;

public class ScriptTest2 : MonoBehaviour
{
    private float tParam;

    private Vector2 catPosition;

    private float speedModifier;

    private bool coroutineAllowed;

    public Transform child;

    private Vector2 p0;

    private Vector2 p1;

    private Vector2 p2;

    private Vector2 p3;

    private void Start()
    {
    }

    private void OnMouseDown()
    {
    }

    private void Update()
    {
    }
}
