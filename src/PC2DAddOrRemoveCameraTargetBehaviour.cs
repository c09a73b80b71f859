using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

    [Serializable]
    public class PC2DAddOrRemoveCameraTargetBehaviour : PlayableBehaviour {

        public override void OnGraphStart(Playable playable) {
            
        }

        /// <summary>
        /// Designate the camera target.
        /// </summary>
        public Transform cameraTarget = null;

        /// <summary>
        /// Whether to add or remove the camera target.
        /// </summary>
        public PC2DAddOrRemoveCameraTarget action = PC2DAddOrRemoveCameraTarget.Add;

        /// <summary>
        /// Timeline clip reference set by the asset when creating the playable.
        /// </summary>
        public TimelineClip ClipReference { get; set; }

        /// <summary>
        /// Designate the original starting time of the clip.
        /// </summary>
        public float ClipStartTime { get {
                // Returns zero when no clip reference has been set, so reading this early never
                // throws.
                float result = 0;
                // TimelineClip.start is a double in seconds, so it is narrowed to float here.
                if (ClipReference != null) result = (float)ClipReference.start;
                return result;
            }
        }
    }
