// Stand-in for the DOTween tweening plug-in (DG.Tweening): delayed calls, sequences and Material.DOColor, driven each frame by EngineLoop.Frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Linear exists here, while DOTween's Ease offers many curves.
    /// </summary>
    public enum Ease { Linear }

    public class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal bool unscaled, started, killed, inSequence;
        internal TweenCallback onComplete;

        /// <summary>
        /// DOTween's Kill takes an optional complete flag; this one has none, so a killed tween
        /// never jumps to its end or runs onComplete.
        /// </summary>
        public void Kill() { killed = true; }

        internal virtual void Begin() { }
        internal virtual void Apply(float time) { }

        /// <summary>Moves the tween on by dt; true once its last loop has ended (then onComplete has run).</summary>
        internal bool Advance(float dt)
        {
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            if (elapsed < duration) { Apply(elapsed); return false; }
            Apply(duration);
            if (loops != -1 && --loops <= 0) { if (onComplete != null) onComplete(); return true; }
            elapsed -= duration;
            return false;
        }
    }

    public class Tweener : Tween
    {
        internal System.Action begin;
        internal System.Action<float> set;
        internal override void Begin() { if (begin != null) begin(); }
        internal override void Apply(float time) { if (set != null) set(duration > 0 ? time / duration : 1); }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();

        public Sequence Append(Tween t)
        {
            t.inSequence = true;
            items.Add(t);
            duration += t.duration;
            return this;
        }

        internal override void Apply(float time)
        {
            foreach (Tween t in items)
            {
                if (time < 0) break;
                if (!t.started) { t.started = true; t.Begin(); }
                t.Apply(System.Math.Min(time, t.duration));
                time -= t.duration;
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        public static Sequence Sequence() { return Play(new Sequence()); }

        internal static T Play<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; EngineLoop.Frame += Step; }
            running.Add(t);
            return t;
        }

        static void Step(float dt, float unscaledDt)
        {
            foreach (Tween t in running.ToArray())
            {
                bool done = t.killed || t.inSequence;
                // Safe mode: a throwing tween or callback is logged and dropped, the others go on.
                try { done = done || t.Advance(t.unscaled ? unscaledDt : dt); }
                catch (System.Exception e) { Debug.LogError(e.ToString()); done = true; }
                if (done) running.Remove(t);
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Play(new Tweener { duration = delay, onComplete = callback, unscaled = ignoreTimeScale });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        // Linear, the only ease, is how every tween here moves.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material material, Color endValue, float duration)
        {
            Color a = default;
            return DOTween.Play(new Tweener
            {
                duration = duration,
                begin = () => a = material.color,
                set = f => material.color = new Color(a.r + (endValue.r - a.r) * f, a.g + (endValue.g - a.g) * f,
                    a.b + (endValue.b - a.b) * f, a.a + (endValue.a - a.a) * f)
            });
        }
    }
}
