using UnityEngine;

public class _2DC_ShaderLerpDemo : MonoBehaviour {
    MaterialPropertyBlock mat;
    MeshRenderer meshRenderer;
    public string variable = "_MyProp";
    private float sum = 0;
    public bool isRun = false;
    public GameObject parent;
    /// <summary>
    /// Where the amount starts: set, or the object enabled, the effect starts over from it.
    /// </summary>
    public float _fillAmountStart
    {
        get { return fillAmountStart; }
        set
        {
            fillAmountStart = value;
            sum = value;
            isRun = true;
        }
    }
    private float fillAmountStart;
    /// <summary>
    /// Glow of the dissolving edge, written beside the amount as variableEmit.
    /// </summary>
    public float _fillAmountEmit;
    public string variableEmit = "_EmitAmount";
    public E_STATE _state = E_STATE.Forward;

    /// <summary>
    /// Forward: the amount grows from _fillAmountStart to 1.
    /// </summary>
    public enum E_STATE
    {
        Forward
    }

	void OnEnable () {
        // Enabled again (a pooled enemy dies once more), the effect starts over.
        _fillAmountStart = fillAmountStart;
    }
	// Use this for initialization
	void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        mat = new MaterialPropertyBlock();
    }
	
	// Update is called once per frame
	void Update () {

        if (isRun)
        {
            // sum grows by 3 × speedtime per second, so at speedtime 1 it passes 1 in about 0.33
            // s. The last value written can be just under 1.
            if (sum <= 1)
            {
                // The current block is read first so other properties already set on the renderer
                // are kept.
                meshRenderer.GetPropertyBlock(mat);
                mat.SetFloat(variable, sum);
                mat.SetFloat(variableEmit, _fillAmountEmit);
                sum += Time.deltaTime * 3 * Commons.speedtime;
                meshRenderer.SetPropertyBlock(mat);
            }
        }
    }
}
