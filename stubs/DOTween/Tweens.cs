// A small working replacement for DOTween: tweens, sequences and the one clock that advances them.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// This stub has only eight eases, while DOTween has many more. LoopType here also lacks
    /// DOTween's Incremental.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCubic, OutCubic, InOutCubic, OutQuint, OutBack, OutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, WorldAxisAdd }

    public abstract class Tween
    {
        internal object target;
        internal Sequence owner;
        internal double elapsed, at;
        internal float delay, duration;
        internal int loops = 1, done;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool active = true, started;
        internal TweenCallback onUpdate, onStepComplete, onComplete;

        internal Tween() { DOTween.all.Add(this); }
        internal abstract void Begin();
        internal abstract void Set(double t);

        internal void Step(double dt)
        {
            elapsed += dt;
            if (elapsed >= delay) Goto(elapsed - delay);
        }

        // Moves to time t after the delay: value, then OnUpdate, OnStepComplete per finished loop, OnComplete once.
        internal void Goto(double t)
        {
            if (!started) { started = true; Begin(); }
            int prev = done;
            bool inf = loops < 0;
            done = duration > 0 ? (int)Math.Min(t / duration, inf ? int.MaxValue : loops) : Math.Max(loops, 1);
            bool end = duration <= 0 || !inf && done >= loops;
            double lt = end ? duration : t - done * (double)duration;
            if (loopType == LoopType.Yoyo && (end ? done - 1 : done) % 2 == 1) lt = duration - lt;
            Set(lt);
            onUpdate?.Invoke();
            for (int i = prev; i < done && active; i++) onStepComplete?.Invoke();
            if (end && active) { active = false; onComplete?.Invoke(); }
        }
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Action<float>> begin;
        Action<float> apply;
        internal Tweener(object target, float duration, Func<Action<float>> begin) { this.target = target; this.duration = duration; this.begin = begin; }
        internal override void Begin() => apply = begin();
        internal override void Set(double t) => apply(duration > 0 ? E(ease, (float)(t / duration)) : 1);

        internal static float L(float a, float b, float e) => e == 1 ? b : a + (b - a) * e;

        static float E(Ease ease, float t)
        {
            if (t >= 1) return 1;
            float u = 1 - t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - u * u * u;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * u * u * u;
                case Ease.OutQuint: return 1 - u * u * u * u * u;
                case Ease.OutBack: return 1 - u * u * (2.70158f * u - 1.70158f);
                case Ease.OutElastic: return t <= 0 ? 0 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
                default: return 1 - u * u;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        internal Sequence() { ease = Ease.Linear; }
        internal override void Begin() { }
        internal override void Set(double t)
        {
            foreach (Tween c in items) if (c.active && t >= c.at) c.Goto(t - c.at);
        }

        // The nested tween's delay becomes an offset on the timeline; it no longer runs by itself.
        internal Sequence Add(double at, Tween t)
        {
            t.owner = this;
            t.at = at + t.delay;
            if (t.loops < 0) t.loops = 1;
            duration = Math.Max(duration, (float)(t.at + t.duration * t.loops));
            items.Add(t);
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> all = new List<Tween>();

        static DOTween() { EngineHost.Tick += Update; }

        // One frame: every running tween advances by dt. Tweens made inside callbacks start on the next frame.
        // As DOTween's safe mode does, an exception in a callback is logged and kills only that tween.
        static void Update(float dt)
        {
            foreach (Tween t in all.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                try { t.Step(dt); }
                catch (Exception e) { t.active = false; EngineHost.Errors.Add(e); Debug.LogException(e); }
            }
            all.RemoveAll(t => !t.active || t.owner != null);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            new Tweener(null, duration, () => { int a = getter(); return e => setter((int)Math.Round(a + (endValue - a) * (double)e)); });

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(null, duration, () => { float a = getter(); return e => setter(Tweener.L(a, endValue, e)); });

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new Tweener(null, duration, () => e => setter(Tweener.L(startValue, endValue, e)));

        public static Sequence Sequence() => new Sequence();

        // Kills every tween without callbacks (the host calls it before it builds a new scene).
        public static void KillAll()
        {
            foreach (Tween t in all) t.active = false;
            all.Clear();
        }
    }
}
