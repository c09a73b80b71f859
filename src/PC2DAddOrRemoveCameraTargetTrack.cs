using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

    /// <summary>
    /// Only PC2DAddOrRemoveCameraTargetClip assets can be placed on this track. The colour is its
    /// tint in the Timeline window.
    /// </summary>
    [TrackColor(0.6023752f, 0.6583734f, 0.8396226f)]
    [TrackClipType(typeof(PC2DAddOrRemoveCameraTargetClip))]
    public class PC2DAddOrRemoveCameraTargetTrack : TrackAsset {
        /// <summary>
        /// Creates a track mixer playable for this track.
        /// </summary>
        /// <param name="graph">The playable graph.</param>
        /// <param name="go">The game object the director is bound to.</param>
        /// <param name="inputCount">The number of playables this track mixes.</param>
        /// <returns>A playable with the number of inputs set to that requested.</returns>
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) {
            // Each clip asset learns its timeline clip, so its behaviour knows when the clip starts.
            foreach (TimelineClip clip in GetClips()) {
                PC2DAddOrRemoveCameraTargetClip asset = clip.asset as PC2DAddOrRemoveCameraTargetClip;
                if (asset != null) asset.ClipReference = clip;
            }
            // The mixer gets one input for each clip on the track.
            return ScriptPlayable<PC2DAddOrRemoveCameraTargetMixerBehaviour>.Create(graph, inputCount);
        }
    }
