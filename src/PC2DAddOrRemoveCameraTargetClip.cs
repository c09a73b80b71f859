using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

    [System.Serializable]
    public class PC2DAddOrRemoveCameraTargetClip : PlayableAsset, ITimelineClipAsset {


        /// <summary>
        /// Which playable behaviour this clip references.
        /// </summary>
        public PC2DAddOrRemoveCameraTargetBehaviour template = new PC2DAddOrRemoveCameraTargetBehaviour();

        /// <summary>
        /// Camera target to add and remove.
        /// </summary>
        public ExposedReference<Transform> cameraTarget;

        /// <summary>
        /// Clips support clip-in and speed multiplier.
        /// </summary>
        public ClipCaps clipCaps {
            get {
                // ClipIn lets a clip start partway into its content. SpeedMultiplier lets its
                // playback rate be scaled.
                return ClipCaps.ClipIn | ClipCaps.SpeedMultiplier;
            }
        }

        /// <summary>
        /// Timeline clip reference set by the template when creating the behaviour.
        /// </summary>
        public TimelineClip ClipReference { get; set; }

        /// <summary>
        /// Creates a Playable from this clip.
        /// </summary>
        /// <param name="graph">The graph that's creating the playable.</param>
        /// <param name="owner">Unused.</param>
        /// <returns>A playable representing this clip.</returns>
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) {
            // Each playable gets its own copy of the template, so the fields set below never
            // change the serialized template.
            PC2DAddOrRemoveCameraTargetBehaviour copy = template.Clone() as PC2DAddOrRemoveCameraTargetBehaviour;
            ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour> playable = ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour>.Create(graph, copy);
            PC2DAddOrRemoveCameraTargetBehaviour clone = playable.GetBehaviour();
            // An exposed reference holds no scene object itself. The graph's resolver looks up the
            // Transform bound for the director playing this timeline.
            clone.cameraTarget = cameraTarget.Resolve(graph.GetResolver());
            clone.ClipReference = ClipReference;
            return playable;
        }
    }
