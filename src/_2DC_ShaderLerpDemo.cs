using UnityEngine;

public class _2DC_ShaderLerpDemo : MonoBehaviour {
    MaterialPropertyBlock mat;
    MeshRenderer meshRenderer;
    public string variable = "_MyProp";
    private float sum = 0;
    public bool isRun = false;
    public GameObject parent;

	void OnEnable () {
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
                sum += Time.deltaTime * 3 * Commons.speedtime;
                meshRenderer.SetPropertyBlock(mat);
            }
        }
    }
}
