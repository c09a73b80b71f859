using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The map's tutorial on a first run: until the first level is cleared, objStep1 points at it.
/// </summary>
public class TutorialMap : MonoBehaviour
{
    /// <summary>
    /// Static, so all TutorialMap objects share this one reference.
    /// </summary>
    public static TutorialMap instance;

    public GameObject objStep1;

    /// <summary>
    /// The tutorial's step: 1 while objStep1 shows, 6 once the first level has been picked to play.
    /// </summary>
    [HideInInspector]
    public int progress;

    
    public void Awake()
    {
        instance = this;
    }

    
    private void Start()
    {
        progress = DataController.instance.saveChapter.infoMode[0].infoMap[0].infoLevel[0].star1 ? 6 : 1;
        objStep1.SetActive(progress == 1);
    }

    
    private void Update()
    {
    }

}
