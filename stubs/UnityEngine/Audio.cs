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
    }

    public class AudioListener : Behaviour { }
}
