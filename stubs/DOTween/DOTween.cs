// Stands in for DOTween (DG.Tweening): tweens, sequences, eases and loops, advanced every frame by a
// driver component on a kept "[DOTween]" object.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    /// <summary>
    /// This stub has only these six eases. DOTween's own Ease enum has many more, such as the Quad,
    /// Cubic, Elastic and Bounce families.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine, OutCirc, OutBack }

    /// <summary>
    /// DOTween also offers LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// DOTween also has the Late, Fixed and Manual update types. This stub has only Normal.
    /// </summary>
    public enum UpdateType { Normal }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal Ease ease;
        internal int loops = 1;             // -1: forever
        internal LoopType loopType;
        internal bool relative, speedBased, autoKill = true, owned;
        internal float delay;
        internal TweenCallback onComplete;
        internal bool alive = true, started, done;
        internal int loopsDone;
        float waited;

        internal abstract void Startup();
        internal abstract void BeginLoop();
        // Plays the current loop for dt; returns the time left over when the loop ended, else -1.
        internal abstract float Step(float dt);
        internal abstract void GoToEnd();
        internal virtual void Rewind() => BeginLoop();
        internal virtual void Killed() { }

        // Advances the whole tween (delay, loops) by dt; returns the time left over once it completed, else -1.
        internal float Advance(float dt)
        {
            if (!alive || done) return dt;
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay) return -1;
                dt = waited - delay;
                waited = delay;
            }
            if (!started) { started = true; Startup(); BeginLoop(); }
            while (true)
            {
                float left = Step(dt);
                if (left < 0) return -1;
                loopsDone++;
                if (loops >= 0 && loopsDone >= Math.Max(loops, 1))
                {
                    Finish();
                    return left;
                }
                BeginLoop();
                if (left <= 0 || left >= dt) return -1;   // a loop of no length waits for the next frame
                dt = left;
            }
        }

        void Finish()
        {
            done = true;
            onComplete?.Invoke();
            if (done && autoKill && !owned) Kill();
        }

        // Forgets the run so far: the next advance reads the start values again.
        internal void Reset()
        {
            started = done = false;
            loopsDone = 0;
            waited = 0;
        }

        public void Kill(bool complete = false)
        {
            if (!alive) return;
            if (complete && !done)
            {
                if (!started) { started = true; Startup(); BeginLoop(); }
                if (loops >= 0) loopsDone = Math.Max(loops, 1) - 1;
                GoToEnd();
                done = true;
                onComplete?.Invoke();
            }
            alive = false;
            Killed();
        }

        public void Restart()
        {
            if (!alive) return;
            waited = 0;
            loopsDone = 0;
            done = false;
            if (started) Rewind();
        }
    }

    public class Tweener : Tween
    {
        internal Func<Vector3> get;             // floats travel as x
        internal Action<Vector3> set;
        internal Func<float, Vector3> shape;    // offset from the start at an eased time (shake, punch); null: start to end
        internal Vector3 endValue, start, end;
        internal float given;                   // duration, or units per second when speed based
        internal bool snapping;
        float duration, elapsed;

        internal override void Startup()
        {
            start = get();
            end = relative ? start + endValue : endValue;
            Measure();
        }

        void Measure()
        {
            duration = !speedBased || shape != null ? given : given > 0 ? (end - start).magnitude / given : 0;
        }

        internal override void BeginLoop() => elapsed = 0;

        internal override float Step(float dt)
        {
            elapsed += dt;
            Render(duration > 0 ? Math.Min(elapsed / duration, 1) : 1);
            return elapsed >= duration ? elapsed - duration : -1;
        }

        internal override void GoToEnd() => Render(1);

        internal override void Rewind()
        {
            elapsed = 0;
            Render(0);
        }

        void Render(float p)
        {
            if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) p = 1 - p;
            float e = Eval(ease, p);
            Vector3 v = shape != null ? start + shape(e) : start + (end - start) * e;
            if (snapping) v = new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
            set(v);
        }

        static float Eval(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return (1 - MathF.Cos(t * MathF.PI)) / 2;
                case Ease.OutCirc: return MathF.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.OutBack: return 1 + (s + 1) * MathF.Pow(t - 1, 3) + s * (t - 1) * (t - 1);
                default: return t;
            }
        }

        // Takes newEnd as the end (an offset when relative) and rewinds; snapStartValue starts from the current value.
        public Tweener ChangeEndValue(object newEnd, bool snapStartValue)
        {
            endValue = newEnd is Vector3 v ? v : newEnd is Vector2 w ? (Vector3)w : new Vector3(Convert.ToSingle(newEnd), 0, 0);
            if (started && alive)
            {
                if (snapStartValue) start = get();
                end = relative ? start + endValue : endValue;
                Measure();
                loopsDone = 0;
                done = false;
                Rewind();
            }
            return this;
        }
    }

    // Plays its tweens one after another; each loop replays them from the start (relative ones read their start again).
    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        int index;

        public Sequence Append(Tween t)
        {
            t.owned = true;
            items.Add(t);
            return this;
        }

        internal override void Startup() { }

        internal override void BeginLoop()
        {
            index = 0;
            foreach (var t in items) t.Reset();
        }

        internal override float Step(float dt)
        {
            for (; index < items.Count; index++)
            {
                dt = items[index].Advance(dt);
                if (dt < 0) return -1;
            }
            return dt;
        }

        internal override void GoToEnd()
        {
            for (; index < items.Count; index++) items[index].Kill(true);
        }

        internal override void Killed()
        {
            foreach (var t in items) t.Kill();
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        public static Sequence Sequence() => Add(new Sequence(), null);

        internal static T Add<T>(T t, object target) where T : Tween
        {
            if (driver == null)
            {
                tweens.Clear();     // the engine restarted: the tweens of the old world are gone
                var go = new GameObject("[DOTween]");
                driver = go.AddComponent<DOTweenComponent>();
                Object.DontDestroyOnLoad(go);
            }
            t.target = target;
            tweens.Add(t);
            return t;
        }

        internal static int Kill(Component target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.alive && !t.owned && t.target != null && (ReferenceEquals(t.target, target) || ReferenceEquals(t.target, target.transform)))
                {
                    t.Kill(complete);
                    n++;
                }
            return n;
        }

        internal sealed class DOTweenComponent : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in tweens.ToArray())
                {
                    if (!t.alive || t.owned) continue;
                    if (t.target is Object o && o == null) t.Kill();    // its object was destroyed
                    else t.Advance(Time.deltaTime);
                }
                tweens.RemoveAll(t => !t.alive || t.owned);
            }
        }
    }
}
