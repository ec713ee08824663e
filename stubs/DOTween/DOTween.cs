// Stand-in for DOTween: tweens that set their end value once due on the Engine clock, no interpolation.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutBack
    }

    public class Tween
    {
        internal float start = Time.time;
        internal float delay;
        internal float duration;
        /// <summary>
        /// Stored but not read here; in DOTween the ease shapes the curve between start and end
        /// values.
        /// </summary>
        internal Ease ease;
        internal Sequence sequence;
    }

    public class Tweener : Tween
    {
        /// <summary>
        /// Sets the end value in one jump once the tween is due; DOTween moves toward it every
        /// frame.
        /// </summary>
        internal readonly Action apply;

        internal Tweener(float duration, Action apply)
        {
            this.duration = duration;
            this.apply = apply;
            Engine.tweens.Add(this);
        }

        internal float End => (sequence == null ? start : sequence.StartOf(this)) + delay + duration;
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();

        public Sequence Append(Tween t)
        {
            t.sequence = this;
            items.Add(t);
            return this;
        }

        internal float StartOf(Tween t)
        {
            float s = start + delay;
            for (int i = 0; items[i] != t; i++)
            {
                s += items[i].duration;
            }
            return s;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class TweenExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return new Tweener(duration, () => t.localScale = new Vector3(endValue, endValue, endValue));
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return new Tweener(duration, () => t.localPosition = new Vector3(endValue, t.localPosition.y, t.localPosition.z));
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            return new Tweener(duration, () => image.color = new Color(image.color.r, image.color.g, image.color.b, endValue));
        }
    }
}
