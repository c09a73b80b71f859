using UnityEngine;

public class PVZ_Camera_FollowCamForInfinite : MonoBehaviour
{

    public Transform target;
    private Transform thisTrans;
    public float smoothing;
    private Vector2 velocity;


    void Awake()
    {
        thisTrans = transform;
    }

     Vector3 temp;
    /// <summary>
    /// Because this runs in FixedUpdate, smoothing advances per physics step.
    /// </summary>
    void FixedUpdate()
    {
        // Below y = 0 the camera holds still. The SmoothDamp velocity keeps its old value for when
        // following resumes.
        // The hero in play is spawned after this camera wakes and changes on a swap, so it is read
        // each step.
        target = Herocontroller.instance.transform;
        if (target.position.y >0f)
        {
            temp = thisTrans.position;
            temp.x = Mathf.SmoothDamp(thisTrans.position.x, target.position.x, ref velocity.x,smoothing );
            temp.y = Mathf.SmoothDamp(thisTrans.position.y, target.position.y, ref velocity.y, smoothing);
            thisTrans.position = temp;
        }
    }
}
