// Stand-in for DOTween and DOTween Pro (DG.Tweening). Tweens run over game time, once a frame
// after Update (EngineHost.AfterUpdate), in Time.deltaTime (DOVirtual.DelayedCall in unscaled
// time, as DOTween's default). They wait SetDelay, take their start value when they start, move
// linearly whatever SetEase says, repeat SetLoops times, land on the exact end value, then call
// OnComplete. Kill/DOKill stop them; a tween whose target is destroyed stops silently.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Every shortcut gives To two actions. The begin action runs once, when the delay ends, to
    /// read the start value. The apply action is fed progress from 0 to 1. One static list holds
    /// the live tweens, and Update walks a copy of it each frame. EngineHost.ResetHooks empties the
    /// list and restores the default ease.
    /// </summary>
    public delegate void TweenCallback();

    /// <summary>
    /// Only a few of DOTween's ease names exist in this enum.
    /// </summary>
    public enum Ease { Unset, Linear, OutQuad, OutQuint, OutBack, Flash }

    public enum PathType { Linear }

    public enum PathMode { Ignore, Full3D }

    public abstract class ABSSequentiable { }

    public abstract class Tween : ABSSequentiable
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal int loops = 1;
        internal int loopsDone;
        internal bool started;
        internal bool killed;
        internal bool unscaled;
        internal Ease ease;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal Tween() { }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() { }
    }

    sealed class Tweening : Tweener { }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        static DOTween()
        {
            EngineHost.ResetHooks += () =>
            {
                tweens.Clear();
                hooked = false;
                defaultEaseType = Ease.OutQuad;
            };
        }

        internal static Tweener To(object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweening { target = target, duration = duration, begin = begin, apply = apply, ease = defaultEaseType };
            if (!hooked)
            {
                EngineHost.AfterUpdate += Update;
                hooked = true;
            }
            tweens.Add(t);
            return t;
        }

        internal static int Kill(object target, bool complete)
        {
            List<Tween> found = tweens.Where(t => ReferenceEquals(t.target, target) && !t.killed).ToList();
            foreach (Tween t in found) Kill(t, complete);
            return found.Count;
        }

        internal static void Kill(Tween t, bool complete)
        {
            if (t.killed) return;
            t.killed = true;
            tweens.Remove(t);
            if (!complete) return;
            if (!t.started) t.begin?.Invoke();
            t.apply?.Invoke(1f);
            t.onComplete?.Invoke();
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && !o)
                {
                    t.killed = true;
                    tweens.Remove(t);
                    continue;
                }
                float dt = t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                if (t.delay > 0f)
                {
                    t.delay -= dt;
                    if (t.delay > 0f) continue;
                    dt = -t.delay;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.begin?.Invoke();
                }
                t.elapsed += dt;
                while (t.elapsed >= t.duration - 1e-4f && !t.killed)
                {
                    t.apply?.Invoke(1f);
                    t.loopsDone++;
                    if (t.loops >= 0 && t.loopsDone >= t.loops)
                    {
                        t.killed = true;
                        tweens.Remove(t);
                        t.onComplete?.Invoke();
                        break;
                    }
                    if (t.duration <= 0f) break;
                    t.elapsed -= t.duration;
                }
                if (!t.killed && t.duration > 0f) t.apply?.Invoke(t.elapsed / t.duration);
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tweener t = DOTween.To(null, 0f, null, null);
            t.delay = delay;
            t.unscaled = ignoreTimeScale;
            t.onComplete = callback;
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>Kept, but every tween moves linearly.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 repeats for ever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { DOTween.Kill(t, complete); }
    }

    public static class ShortcutExtensions
    {
        static Tweener Vector(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
        {
            Vector3 from = Vector3.zero, to = Vector3.zero;
            return DOTween.To(target, duration, () => { from = get(); to = end(from); },
                p => set(p >= 1f ? to : Vector3.Lerp(from, to, p)));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.localScale, v => target.localScale = v, _ => endValue);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Vector(target, duration, () => target.localScale, v => target.localScale = v, s => new Vector3(s.x, endValue, s.z));
        }

        /// <summary>
        /// The snapping argument is ignored here, while DOTween rounds the moved values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, _ => endValue);
        }

        /// <summary>Moves through the waypoints from where the target stands, at an even speed.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            var points = new List<Vector3>();
            float length = 0f;
            return DOTween.To(target, duration, () =>
            {
                points.Add(target.position);
                points.AddRange(path);
                for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
            }, p =>
            {
                if (p >= 1f || length <= 0f)
                {
                    target.position = points[points.Count - 1];
                    return;
                }
                float left = p * length;
                for (int i = 1; i < points.Count; i++)
                {
                    float d = Vector3.Distance(points[i - 1], points[i]);
                    if (left <= d)
                    {
                        target.position = Vector3.Lerp(points[i - 1], points[i], d <= 0f ? 1f : left / d);
                        return;
                    }
                    left -= d;
                }
            });
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }

    public abstract class ABSAnimationComponent : MonoBehaviour
    {
        public abstract void DORestart();
    }

    /// <summary>A tween set in the Inspector: its type, end value, duration, delay, ease and loops.</summary>
    public class DOTweenAnimation : ABSAnimationComponent
    {
        public enum AnimationType { None, LocalMove, Scale }

        public AnimationType animationType;
        public Vector3 endValueV3;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;

        sealed class Run
        {
            public bool captured;
            public Vector3 localPosition;
            public Vector3 localScale;
            public Tween tween;
        }

        readonly Run run = new Run();

        /// <summary>Puts the target back where it was when first played, and plays again.</summary>
        public override void DORestart()
        {
            // Nothing builds or plays this tween until DORestart is called. DOTween Pro's
            // component creates its tween on start-up and, with autoPlay on by default, plays it.
            if (!run.captured)
            {
                run.captured = true;
                run.localPosition = transform.localPosition;
                run.localScale = transform.localScale;
            }
            run.tween?.Kill();
            transform.localPosition = run.localPosition;
            transform.localScale = run.localScale;
            Tweener t = animationType == AnimationType.LocalMove ? transform.DOLocalMove(endValueV3, duration)
                : animationType == AnimationType.Scale ? transform.DOScale(endValueV3, duration) : null;
            run.tween = t?.SetDelay(delay).SetEase(easeType).SetLoops(loops);
        }
    }

    /// <summary>A path set in the Inspector: the object moves through its waypoints.</summary>
    public class DOTweenPath : ABSAnimationComponent
    {
        public List<Vector3> wps = new List<Vector3>();
        public float duration = 1f;

        readonly List<Tween> playing = new List<Tween>();

        public override void DORestart()
        {
            foreach (Tween t in playing) t.Kill();
            playing.Clear();
            playing.Add(transform.DOPath(wps.ToArray(), duration));
        }
    }
}
