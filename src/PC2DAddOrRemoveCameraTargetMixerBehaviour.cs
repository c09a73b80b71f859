using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

    /// <summary>
    /// PC2DAddOrRemoveCameraTargetTrack creates this with one input per clip.
    /// </summary>
    public class PC2DAddOrRemoveCameraTargetMixerBehaviour : PlayableBehaviour {
        private float _currentTime = 0f;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData) {
        }
    }
