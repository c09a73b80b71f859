// Stand-in for the Spine runtime (spine-csharp, spine-unity: namespaces Spine, Spine.Unity,
// Spine.Unity.Examples). Nothing is drawn; the animations' names, lengths and events come from
// src/Resources/anim/NAME.json, the file the host builder names in SkeletonRenderer.animFile or
// SkeletonGraphic.animFile (format: see stubs/UnityEngine/Animator.cs). AnimationState plays them
// over game time: SetAnimation/AddAnimation give a TrackEntry and raise Start, then each listed
// Event at its time, then Complete at the end (1 s where the file says nothing; again each loop),
// and End when the entry is replaced or cleared.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        internal readonly AnimState data;

        internal Animation(AnimState data) { this.data = data; }

        public string Name { get { return data.name; } }

        public float Duration { get { return data.length; } }

        // A skeleton holds one Animation per name, which the code compares by ==.
        public override bool Equals(object obj) { return obj is Animation a && a.Name == Name; }
        public override int GetHashCode() { return Name.GetHashCode(); }
        public static bool operator ==(Animation a, Animation b) { return a is null ? b is null : a.Equals(b); }
        public static bool operator !=(Animation a, Animation b) { return !(a == b); }
    }

    public class EventData
    {
        public EventData(string name) { Name = name; }

        public string Name { get; }
    }

    public class Event
    {
        internal Event(AnimEvent e)
        {
            Data = new EventData(e.name);
            IntValue = e.intValue ?? 0;
        }

        public EventData Data { get; }

        public int IntValue { get; }
    }

    public class TrackEntry
    {
        internal AnimPlayback play;
        internal float delay;

        public Animation Animation { get; internal set; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        readonly AnimFile file;
        readonly List<TrackEntry> current = new List<TrackEntry>();
        readonly List<List<TrackEntry>> queued = new List<List<TrackEntry>>();

        internal AnimationState(AnimFile file) { this.file = file; }

        Animation Find(string name)
        {
            return new Animation(file?.Find(name) ?? new AnimState { name = name });
        }

        void Grow(int track)
        {
            while (current.Count <= track)
            {
                current.Add(null);
                queued.Add(new List<TrackEntry>());
            }
        }

        public TrackEntry GetCurrent(int trackIndex) { return trackIndex < current.Count ? current[trackIndex] : null; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, Find(animationName), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            Grow(trackIndex);
            queued[trackIndex].Clear();
            var entry = new TrackEntry { Animation = file?.Find(animation.Name) is AnimState data ? new Animation(data) : animation };
            entry.play = new AnimPlayback(entry.Animation.data, loop);
            Replace(trackIndex, entry);
            return entry;
        }

        /// <summary>Queues after the last entry: after its end when delay &lt;= 0, else delay seconds after it starts.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Grow(trackIndex);
            TrackEntry last = queued[trackIndex].LastOrDefault() ?? current[trackIndex];
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            var entry = new TrackEntry { Animation = Find(animationName) };
            entry.play = new AnimPlayback(entry.Animation.data, loop);
            entry.delay = delay > 0f ? delay : Math.Max(0f, last.Animation.Duration + delay);
            queued[trackIndex].Add(entry);
            return entry;
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            return SetAnimation(trackIndex, new Animation(new AnimState { name = "<empty>", length = 0f }), false);
        }

        public void SetEmptyAnimations(float mixDuration)
        {
            for (int i = 0; i < current.Count; i++)
                if (current[i] != null) SetEmptyAnimation(i, mixDuration);
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= current.Count) return;
            queued[trackIndex].Clear();
            Replace(trackIndex, null);
        }

        public void ClearTracks()
        {
            for (int i = 0; i < current.Count; i++) ClearTrack(i);
        }

        void Replace(int track, TrackEntry entry)
        {
            TrackEntry old = current[track];
            current[track] = entry;
            if (old != null) End?.Invoke(old);
            if (entry != null && current[track] == entry) Start?.Invoke(entry);
        }

        /// <summary>Advances every track by delta seconds, switching to queued entries when they are due.</summary>
        public void Update(float delta)
        {
            for (int track = 0; track < current.Count; track++)
            {
                float left = delta;
                while (current[track] != null)
                {
                    TrackEntry entry = current[track];
                    TrackEntry next = queued[track].FirstOrDefault();
                    float step = next == null ? left : Math.Min(left, Math.Max(0f, next.delay - entry.play.total));
                    entry.play.Advance(step,
                        e => Event?.Invoke(entry, new Spine.Event(e)),
                        () => Complete?.Invoke(entry),
                        () => current[track] == entry);
                    if (current[track] != entry) break;
                    left -= step;
                    if (next == null || entry.play.total < next.delay - 1e-4f) break;
                    queued[track].RemoveAt(0);
                    Replace(track, next);
                }
            }
        }
    }

    public class Skin
    {
        public Skin(string name) { Name = name; }

        public string Name { get; }
    }

    public class Skeleton
    {
        public Skin Skin { get; private set; }

        public void SetSkin(string skinName) { Skin = new Skin(skinName); }

        public void SetSkin(Skin newSkin) { Skin = newSkin; }

        public void SetSlotsToSetupPose() { }
    }

    public class Bone { }
}

namespace Spine.Unity
{
    public class AnimationReferenceAsset : ScriptableObject
    {
        /// <summary>The animation's name in the skeleton's anim file; set by the host builder.</summary>
        public string animationName;

        public Spine.Animation Animation { get { return new Spine.Animation(new AnimState { name = animationName }); } }

        public static implicit operator Spine.Animation(AnimationReferenceAsset asset) { return asset.Animation; }
    }

    /// <summary>Holds a skeleton and its animation state; the state is made anew by Initialize(true).</summary>
    internal sealed class SpineRun
    {
        public Skeleton skeleton;
        public Spine.AnimationState state;

        internal void Initialize(bool overwrite, string animFile)
        {
            if (state != null && !overwrite) return;
            skeleton = new Skeleton();
            state = new Spine.AnimationState(AnimFile.Load(animFile));
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        /// <summary>Stand-in only: the host builder names the anim file (src/Resources/anim/NAME.json).</summary>
        public string animFile;

        internal readonly SpineRun run = new SpineRun();

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return run.skeleton;
            }
        }

        public virtual void Initialize(bool overwrite) { run.Initialize(overwrite, animFile); }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return run.state;
            }
        }

        public string AnimationName { get { return AnimationState.GetCurrent(0)?.Animation.Name; } }

        internal override void EngineUpdate() { AnimationState.Update(Time.deltaTime); }
    }

    /// <summary>Driven by an Animator on the same object in Unity; here only its skeleton is held.</summary>
    public class SkeletonMecanim : SkeletonRenderer { }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        /// <summary>Stand-in only: the host builder names the anim file (src/Resources/anim/NAME.json).</summary>
        public string animFile;
        public string startingAnimation;
        public bool startingLoop;

        readonly SpineRun run = new SpineRun();

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return run.skeleton;
            }
        }

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return run.state;
            }
        }

        /// <summary>Makes the skeleton and state (anew when overwrite) and starts startingAnimation, as Unity's Awake does.</summary>
        public void Initialize(bool overwrite)
        {
            if (run.state != null && !overwrite) return;
            run.Initialize(true, animFile);
            if (!string.IsNullOrEmpty(startingAnimation)) run.state.SetAnimation(0, startingAnimation, startingLoop);
        }

        public void Update(float deltaTime) { AnimationState.Update(deltaTime); }

        internal override void EngineUpdate() { Update(Time.deltaTime); }
    }
}

namespace Spine.Unity.Examples
{
    /// <summary>Draws fading copies of a moving skeleton: art only.</summary>
    public class SkeletonGhost : MonoBehaviour { }
}
