// Stand-in for Unity's Playables and Timeline (UnityEngine.Playables, UnityEngine.Timeline): a
// PlayableDirector plays a TimelineAsset of tracks. On Play it builds the graph as Unity does:
// each track's CreateTrackMixer with one input per clip, each clip asset's CreatePlayable as an
// input, OnGraphStart on every behaviour; each frame it advances the time, weighs the inputs (1
// while the time is inside that clip) and calls ProcessFrame on the inputs, then on the mixer;
// at the end of the last clip it stops. Exposed references resolve through the director's table.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
    /// <summary>
    /// ExposedReference.Resolve and PlayableGraph.GetResolver both lead to the director's reference
    /// table. Play asks each track for a mixer, fills its inputs from the clip assets and keeps the
    /// mixers in track order. Evaluate relies on that order when it pairs the mixers with
    /// GetOutputTracks by position.
    /// </summary>
    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(string id, out bool idValid);
    }

    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public string exposedName;
        public Object defaultValue;

        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                Object found = resolver.GetReferenceValue(exposedName, out bool valid);
                if (valid) return found as T;
            }
            return defaultValue as T;
        }
    }

    public struct FrameData { }

    public struct PlayableGraph
    {
        internal PlayableDirector director;

        public IExposedPropertyTable GetResolver() { return director; }
    }

    internal sealed class PlayableNode
    {
        internal PlayableGraph graph;
        internal PlayableBehaviour behaviour;
        internal readonly List<PlayableNode> inputs = new List<PlayableNode>();
        internal readonly List<float> weights = new List<float>();
        internal double time;
    }

    public struct Playable
    {
        internal PlayableNode node;

        public static Playable Null { get { return new Playable(); } }

        public int GetInputCount() { return node.inputs.Count; }

        public Playable GetInput(int inputIndex) { return new Playable { node = node.inputs[inputIndex] }; }

        public double GetTime() { return node.time; }

    }

    public struct ScriptPlayable<T> where T : PlayableBehaviour, new()
    {
        internal PlayableNode node;

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0) { return Create(graph, null, inputCount); }

        /// <summary>As in Unity, the behaviour is a clone of the template (a new one without).</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            var node = new PlayableNode { graph = graph, behaviour = template != null ? (T)template.Clone() : new T() };
            for (int i = 0; i < inputCount; i++) { node.inputs.Add(null); node.weights.Add(0f); }
            return new ScriptPlayable<T> { node = node };
        }

        public T GetBehaviour() { return (T)node.behaviour; }

        public static implicit operator Playable(ScriptPlayable<T> playable) { return new Playable { node = playable.node }; }

        public static explicit operator ScriptPlayable<T>(Playable playable) { return new ScriptPlayable<T> { node = playable.node }; }
    }

    public abstract class PlayableBehaviour
    {
        public virtual void OnGraphStart(Playable playable) { }

        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }

        public virtual object Clone() { return MemberwiseClone(); }
    }

    public abstract class PlayableAsset : ScriptableObject
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    /// <summary>Plays its playableAsset (a TimelineAsset) over game time, from its first frame when playOnAwake; the exposed references it was given resolve the clips' scene objects.</summary>
    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        readonly Dictionary<string, Object> references = new Dictionary<string, Object>();
        readonly List<Playable> mixers = new List<Playable>();
        bool playing, awoken;

        public PlayableAsset playableAsset;

        public bool playOnAwake = true;

        public double time { get; private set; }

        public void SetReferenceValue(string id, Object value) { references[id] = value; }

        public Object GetReferenceValue(string id, out bool idValid)
        {
            idValid = id != null && references.TryGetValue(id, out Object value) && value;
            return idValid ? references[id] : null;
        }

        public void Play()
        {
            // Any asset other than a TimelineAsset fails this cast, unlike Unity's director, which
            // plays any PlayableAsset.
            var timeline = (TimelineAsset)playableAsset;
            var graph = new PlayableGraph { director = this };
            mixers.Clear();
            foreach (TrackAsset track in timeline.GetOutputTracks())
            {
                Playable mixer = track.CreateTrackMixer(graph, gameObject, track.clips.Count);
                for (int i = 0; i < track.clips.Count; i++)
                    mixer.node.inputs[i] = ((PlayableAsset)track.clips[i].asset).CreatePlayable(graph, gameObject).node;
                mixers.Add(mixer);
            }
            time = 0;
            playing = true;
            foreach (Playable mixer in mixers)
            {
                foreach (PlayableNode input in mixer.node.inputs) input.behaviour.OnGraphStart(new Playable { node = input });
                mixer.node.behaviour.OnGraphStart(mixer);
            }
            Evaluate();
        }

        public void Stop() { playing = false; }

        internal override void EngineUpdate()
        {
            if (!awoken)
            {
                awoken = true;
                if (playOnAwake) Play();
                return;
            }
            if (!playing) return;
            time += Time.deltaTime;
            Evaluate();
            if (time >= ((TimelineAsset)playableAsset).duration) playing = false;
        }

        void Evaluate()
        {
            var timeline = (TimelineAsset)playableAsset;
            int t = 0;
            foreach (TrackAsset track in timeline.GetOutputTracks())
            {
                Playable mixer = mixers[t++];
                mixer.node.time = time;
                for (int i = 0; i < track.clips.Count; i++)
                {
                    TimelineClip clip = track.clips[i];
                    bool inside = time >= clip.start && time < clip.end;
                    mixer.node.weights[i] = inside ? 1f : 0f;
                    PlayableNode input = mixer.node.inputs[i];
                    input.time = Math.Max(0, time - clip.start);
                    // playerData is always null here, for clips and mixer alike, while Timeline
                    // passes the object bound to the track.
                    if (inside) input.behaviour.ProcessFrame(new Playable { node = input }, new FrameData(), null);
                }
                mixer.node.behaviour.ProcessFrame(mixer, new FrameData(), null);
            }
        }
    }
}

namespace UnityEngine.Timeline
{
    using UnityEngine.Playables;

    [Flags]
    public enum ClipCaps { None = 0, Looping = 1, Extrapolation = 2, ClipIn = 4, SpeedMultiplier = 8, Blending = 16 }

    public interface ITimelineClipAsset
    {
        ClipCaps clipCaps { get; }
    }

    public class TimelineClip
    {
        public double start { get; set; }

        public double duration { get; set; } = 1;

        public double end { get { return start + duration; } }

        public Object asset { get; set; }
    }

    public abstract class TrackAsset : PlayableAsset
    {
        internal readonly List<TimelineClip> clips = new List<TimelineClip>();

        public IEnumerable<TimelineClip> GetClips() { return clips; }

        public TimelineClip CreateClip<T>() where T : PlayableAsset
        {
            var clip = new TimelineClip { asset = CreateInstance<T>() };
            clips.Add(clip);
            return clip;
        }

        /// <summary>
        /// Returns a Playable without a node here, which Play cannot fill with clip inputs.
        /// Timeline's default builds a plain mixer playable, so tracks this director plays must
        /// override this method.
        /// </summary>
        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) { return Playable.Null; }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) { return Playable.Null; }
    }

    public class TimelineAsset : PlayableAsset
    {
        readonly List<TrackAsset> tracks = new List<TrackAsset>();

        public double duration { get { return tracks.SelectMany(t => t.clips).Select(c => c.end).DefaultIfEmpty(0).Max(); } }

        public T CreateTrack<T>(TrackAsset parent, string name) where T : TrackAsset
        {
            // The parent argument is ignored here, so every track is an output track, while
            // Timeline nests the new track under that parent.
            T track = CreateInstance<T>();
            track.name = name;
            tracks.Add(track);
            return track;
        }

        public IEnumerable<TrackAsset> GetOutputTracks() { return tracks; }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) { return Playable.Null; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public TrackColorAttribute(float r, float g, float b) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        public TrackClipTypeAttribute(Type clipClass) { }
    }
}
