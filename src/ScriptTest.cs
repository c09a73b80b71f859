using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity adds a LineRenderer when this component is attached, so the lineRenderer field can be
/// pointed at one that always exists.
/// </summary>
[RequireComponent(typeof(LineRenderer))]
public class ScriptTest : MonoBehaviour
{
    public Transform[] controlPoints;

    public LineRenderer lineRenderer;
    public List<Vector2> weapoint = new List<Vector2>();
    private int curveCount = 0;
    private int layerOrder = 0;
    /// <summary>
    /// Fixed at five segments per curve.
    /// </summary>
    private int SEGMENT_COUNT = 5;
    public GameObject bgo;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
        
    }
    public void Movement()
    {
       

    }
    void DrawCurve()
    {
    }
}
