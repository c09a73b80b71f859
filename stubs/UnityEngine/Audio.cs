// Stand-in for the Unity engine's sound (UnityEngine): nothing is heard. AudioSource records each
// clip it is asked to play and prints it, so a run can say what sounded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played in this run, in order.</summary>
        public static readonly List<string> Played = new List<string>();

        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;

        public void PlayOneShot(AudioClip clip)
        {
            string name = clip ? clip.name : "(none)";
            Played.Add(name);
            Debug.Log("[sound] " + name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>Starts clip (recorded like a one-shot); it "plays" until Stop. No clip, no play.</summary>
        public void Play()
        {
            if (!clip) return;
            PlayOneShot(clip);
            isPlaying = true;
        }

        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour { }
}
