/*
 * Adds or removes ProCamera2D camera targets at timeline clip starts: each frame the mixer checks
 * every input clip's start time against the time window since the previous frame.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Com.LuisPedroFonseca.ProCamera2D;

    public class PC2DAddOrRemoveCameraTargetMixerBehaviour : PlayableBehaviour {
        private float _currentTime = 0f;

        /// <summary>
        /// Each clip whose start the time has just passed adds or removes its camera target once.
        /// </summary>
        public override void ProcessFrame(Playable playable, FrameData info, object playerData) {
            float time = (float)playable.GetTime();
            for (int i = 0; i < playable.GetInputCount(); i++) {
                ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour> input = (ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour>)playable.GetInput(i);
                PC2DAddOrRemoveCameraTargetBehaviour behaviour = input.GetBehaviour();
                // Acts only when the start lies in [previous time, current time): from 1.0 to 1.5,
                // a clip starting at 1.2 acts, and one at 1.5 waits for the next frame.
                if (behaviour.ClipStartTime < _currentTime || behaviour.ClipStartTime >= time)
                    continue;
                if (behaviour.action == PC2DAddOrRemoveCameraTarget.Add)
                    ProCamera2D.Instance.AddCameraTarget(behaviour.cameraTarget);
                else
                    ProCamera2D.Instance.RemoveCameraTarget(behaviour.cameraTarget);
            }
            // Saving the time makes each clip act once, and a backward jump leaves that frame's
            // window empty.
            _currentTime = time;
        }
    }
