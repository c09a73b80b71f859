using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every hook here is empty, so a subclass that skips an override just ignores that call.
/// </summary>
public class TutorialMap : MonoBehaviour
{
    /// <summary>
    /// Static, so all TutorialMap objects share this one reference.
    /// </summary>
    public static TutorialMap instance;

    public GameObject objStep1;

    
    public void Awake()
    {
    }

    
    private void Start()
    {
    }

    
    private void Update()
    {
    }

}
