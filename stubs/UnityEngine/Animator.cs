// Stand-in for Unity's Animator (UnityEngine) and the animation data it plays. Animation is art,
// but its state names, tags, lengths and events drive the game, so they come from data:
// src/Resources/anim/NAME.json, one file per character or panel, read by the Animator and by the
// Spine stand-in alike. A host builder names the file: Animator.animFile, SkeletonRenderer.animFile,
// SkeletonGraphic.animFile ("enemy1" reads anim/enemy1.json). No file, no events.
//
//   { "states": [
//       { "name": "Idle", "length": 1, "loop": true, "tags": ["Idle"] },
//       { "name": "attack1", "length": 0.8, "on": ["IndexAttack=1"], "next": "Idle", "tags": ["Attack1"],
//         "events": [ { "time": 0.4, "name": "Attack", "int": 1 } ] } ] }
//
// states  the Animator states or Spine animations, by the name the code uses; the first is the
//         Animator's default state.
// length  seconds (1 when absent); loop: the Animator state repeats (Spine takes loop from the call).
// tags    what AnimatorStateInfo.IsTag answers true for.
// on      Animator only: parameter settings that enter the state, "P" (a trigger, a bool set true or
//         a number set non-zero) or "P=V" (V compared with the value as text: true/false, 2, 0.5).
//         SetTrigger/SetBool/SetInteger/SetFloat of a parameter that is itself a state's name enter
//         that state the same way.
// from    Animator only: the states its "on" (or its name) enters it from, as a Unity transition's
//         sources; from any state when absent.
// next    Animator only: the state entered when a non-looping state ends (else it holds its end).
// events  at "time" seconds into the state: Animator calls the method "name" on the MonoBehaviours of
//         its object, with the "int", "float" or "string" argument given; Spine raises Event with
//         Data.Name = "name" and IntValue = "int".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    internal sealed class AnimFile
    {
        public List<AnimState> states = new List<AnimState>();

        static readonly Dictionary<string, AnimFile> cache = new Dictionary<string, AnimFile>();

        internal static AnimFile Load(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = Path.Combine(EngineHost.ResourcesFolder, "anim", name + ".json");
            if (cache.TryGetValue(path, out AnimFile file)) return file;
            if (File.Exists(path))
            {
                file = JsonConvert.DeserializeObject<AnimFile>(File.ReadAllText(path));
                foreach (AnimState s in file.states) s.events = s.events.OrderBy(e => e.time).ToList();
            }
            else Debug.LogWarning("anim file not found: " + path);
            return cache[path] = file;
        }

        internal AnimState Find(string name) { return states.FirstOrDefault(s => s.name == name); }
    }

    internal sealed class AnimState
    {
        public string name;
        public float length = 1f;
        public bool loop;
        public string[] tags = new string[0];
        public string[] on = new string[0];
        public string[] from;
        public string next;
        public List<AnimEvent> events = new List<AnimEvent>();
    }

    internal sealed class AnimEvent
    {
        public float time;
        public string name;
        [JsonProperty("int")] public int? intValue;
        [JsonProperty("float")] public float? floatValue;
        [JsonProperty("string")] public string stringValue;

        internal object Argument { get { return intValue ?? floatValue ?? (object)stringValue; } }
    }

    /// <summary>Plays one state or animation: crosses its events in time order and reports each end of a cycle.</summary>
    internal sealed class AnimPlayback
    {
        /// <summary>Frames add up 1/60 s in floats: a time this close to a mark has reached it.</summary>
        const float Epsilon = 1e-4f;

        internal readonly AnimState state;
        internal readonly bool loop;
        internal float time;
        internal float total;
        int nextEvent;
        bool ended;

        internal AnimPlayback(AnimState state, bool loop)
        {
            this.state = state;
            this.loop = loop;
        }

        /// <summary>Advances by dt; stops as soon as a callback has replaced this playback (stillCurrent false).</summary>
        internal void Advance(float dt, Action<AnimEvent> fire, Action cycleEnd, Func<bool> stillCurrent)
        {
            float target = time + dt;
            total += dt;
            while (true)
            {
                float length = state.length;
                while (!ended && nextEvent < state.events.Count && state.events[nextEvent].time <= Math.Min(target, length) + Epsilon)
                {
                    fire(state.events[nextEvent++]);
                    if (!stillCurrent()) return;
                }
                if (ended || target < length - Epsilon)
                {
                    time = target;
                    return;
                }
                if (!loop || length <= 0f)
                {
                    ended = true;
                    time = target;
                    cycleEnd();
                    return;
                }
                target = Math.Max(0f, target - length);
                time = 0f;
                nextEvent = 0;
                cycleEnd();
                if (!stillCurrent()) return;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        readonly AnimState state;

        internal AnimatorStateInfo(AnimState state) { this.state = state; }

        /// <summary>The state's name, or "Layer.Name".</summary>
        public bool IsName(string name)
        {
            return state != null && (state.name == name || name.EndsWith("." + state.name));
        }

        public bool IsTag(string tag) { return state != null && state.tags.Contains(tag); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: the host builder names the anim file (src/Resources/anim/NAME.json).</summary>
        public string animFile;

        sealed class Run
        {
            public bool bound;
            public int lastSeen;
            public float speed = 1f;
            public AnimFile file;
            public AnimPlayback play;
            public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        }

        readonly Run run = new Run();

        public float speed
        {
            get { return run.speed; }
            set { run.speed = value; }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            return new AnimatorStateInfo(run.play?.state);
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        /// <summary>Enters the state; from the start unless it is already playing and no time is given.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Sync();
            AnimState s = run.file?.Find(stateName) ?? new AnimState { name = stateName, loop = true };
            if (run.play != null && run.play.state.name == stateName && float.IsNegativeInfinity(normalizedTime)) return;
            Enter(s);
            if (!float.IsNegativeInfinity(normalizedTime)) run.play.time = normalizedTime * s.length;
        }

        public void SetTrigger(string name) { Set(name, true, true); }

        public void SetBool(string name, bool value) { Set(name, value, false); }

        public void SetInteger(string name, int value) { Set(name, value, false); }

        public void SetFloat(string name, float value) { Set(name, value, false); }

        void Set(string name, object value, bool trigger)
        {
            Sync();
            run.parameters[name] = value;
            string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant();
            bool truthy = !(text == "false" || text == "0");
            AnimState s = run.file?.states.FirstOrDefault(st =>
                st.name == name && truthy || st.on.Any(c => c == name && truthy || c == name + "=" + text));
            if (s == null || s.from != null && !s.from.Contains(run.play?.state.name)) return;
            if (trigger) run.parameters.Remove(name);
            if (trigger || run.play == null || run.play.state != s) Enter(s);
        }

        /// <summary>As in Unity, an Animator switched off and on again starts over: default state, parameters cleared.</summary>
        void Sync()
        {
            if (!run.bound || Time.frameCount - run.lastSeen > 1)
            {
                run.bound = true;
                run.file = AnimFile.Load(animFile);
                run.parameters.Clear();
                run.play = null;
                if (run.file != null && run.file.states.Count > 0) Enter(run.file.states[0]);
            }
            if (isActiveAndEnabled) run.lastSeen = Time.frameCount;
        }

        void Enter(AnimState s) { run.play = new AnimPlayback(s, s.loop); }

        internal override void EngineUpdate()
        {
            Sync();
            AnimPlayback play = run.play;
            play?.Advance(Time.deltaTime * run.speed, Fire, () =>
            {
                AnimState next = play.loop || play.state.next == null ? null : run.file?.Find(play.state.next);
                if (next != null) Enter(next);
            }, () => run.play == play);
        }

        void Fire(AnimEvent e)
        {
            bool received = false;
            foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
                if (mb && EngineHost.CallByName(mb, e.name, e.Argument)) received = true;
            if (!received) Debug.LogError("AnimationEvent '" + e.name + "' on animation '" + run.play?.state.name + "' has no receiver!");
        }
    }
}
