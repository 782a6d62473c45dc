// A small working replacement for DOTween: the chained settings, Kill/Play and the shortcut tweens the game calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) => s.Add(s.duration, t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(atPosition, t);
    }

    public static class TweenExtensions
    {
        // Null-safe; a killed or finished tween is left alone. Only complete=true runs it to its end (and OnComplete).
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete && t.loops >= 0) t.Goto((double)t.duration * t.loops);
            t.active = false;
        }

        /// <summary>
        /// Play does nothing here because every tween in this stub starts on its own. In DOTween,
        /// Play resumes a paused tween.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        static Tweener F(object target, float duration, Func<float> get, Action<float> set, float end) =>
            new Tweener(target, duration, () => { float a = get(); return e => set(Tweener.L(a, end, e)); });

        static Tweener V(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end) =>
            new Tweener(target, duration, () =>
            {
                Vector3 a = get();
                return e => set(new Vector3(Tweener.L(a.x, end.x, e), Tweener.L(a.y, end.y, e), Tweener.L(a.z, end.z, e)));
            });

        // Rotation about z only. Fast takes the shortest way to the angle; WorldAxisAdd turns by the amount given.
        static Tweener R(Transform t, float duration, Func<float> get, Action<float> set, float z, RotateMode mode) =>
            new Tweener(t, duration, () =>
            {
                float a = get();
                float b = mode == RotateMode.WorldAxisAdd ? a + z : a + (((z - a) % 360 + 540) % 360 - 180);
                return e => set(Tweener.L(a, b, e));
            });

        /// <summary>
        /// snapping is ignored in this stub; DOTween rounds the tweened values to whole numbers
        /// when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            V(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            F(t, duration, () => t.localPosition.x, x => { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; }, endValue);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            F(t, duration, () => t.localPosition.y, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; }, endValue);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            V(t, duration, () => t.localScale, v => t.localScale = v, endValue);

        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>
        /// This stub tweens only z and forces x and y to 0, while DOTween rotates toward all three
        /// axes of endValue.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            R(t, duration, () => t.eulerAngles.z, z => t.eulerAngles = new Vector3(0, 0, z), endValue.z, mode);

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            R(t, duration, () => t.localEulerAngles.z, z => t.localEulerAngles = new Vector3(0, 0, z), endValue.z, mode);

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            F(r, duration, () => r.color.a, a => { Color c = r.color; c.a = a; r.color = c; }, endValue);

        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) =>
            new Tweener(r, duration, () =>
            {
                Color a = r.color;
                return e => r.color = new Color(Tweener.L(a.r, endValue.r, e), Tweener.L(a.g, endValue.g, e), Tweener.L(a.b, endValue.b, e), Tweener.L(a.a, endValue.a, e));
            });

        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration) =>
            F(c, duration, () => c.orthographicSize, v => c.orthographicSize = v, endValue);

        // Kills every running tween whose target is this component; returns how many.
        public static int DOKill(this Component target, bool complete = false) => Each(target, complete, false);

        // Sends this component's finite tweens to their end, firing their OnComplete; returns how many.
        public static int DOComplete(this Component target, bool withCallbacks = false) => Each(target, true, true);

        static int Each(Component target, bool complete, bool finiteOnly)
        {
            int n = 0;
            foreach (Tween t in DOTween.all.ToArray())
                if (t.active && t.owner == null && ReferenceEquals(t.target, target) && !(finiteOnly && t.loops < 0)) { t.Kill(complete); n++; }
            return n;
        }
    }
}
