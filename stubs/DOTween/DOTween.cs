// Stand-in for DOTween (DG.Tweening): tweens of a float advanced by the player loop, with ease and OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutSine }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Func<float> getter;
        internal Action<float> setter;
        internal float from, to, duration, elapsed;
        /// <summary>
        /// Left unset, the ease is Linear here, while DOTween's own default ease is OutQuad.
        /// </summary>
        internal Ease ease;
        internal bool paused, started;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public void Kill() => DOTween.tweens.Remove(this);

        internal void Advance()
        {
            if (!started)
            {
                started = true;
                from = getter();
            }
            elapsed = Math.Min(duration, elapsed + Time.deltaTime);
            float t = duration > 0 ? elapsed / duration : 1f;
            setter(from + (to - from) * (ease == Ease.InOutSine ? (1f - (float) Math.Cos(Math.PI * t)) / 2f : t));
            if (elapsed >= duration)
            {
                Kill();
                onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        static DOTween()
        {
            PlayerLoop.frameHooks.Add(() => tweens.FindAll(tween => !tween.paused).ForEach(tween => tween.Advance()));
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var tween = new Tweener { getter = getter, setter = setter, to = endValue, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        public static int PauseAll()
        {
            tweens.ForEach(tween => tween.paused = true);
            return tweens.Count;
        }
    }
}
