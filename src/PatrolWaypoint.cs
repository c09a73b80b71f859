/*
 * Stop settings for one waypoint object: probability, duration and duration variation.
 */
using UnityEngine;

public class PatrolWaypoint : MonoBehaviour {

    public float StopProbability = 0;
    public float StopDuration = 1;
    public float StopDurationVariation = 0;

}
