// Stand-in for the DOTween tween library (namespace DG.Tweening): only the members the game calls. Playing tweens
// step by Time.deltaTime on each frame through a hidden updater behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, OutQuad }
    public enum RotateMode { FastBeyond360 }

    public static class DOTween
    {
        internal static List<Tween> s_Tweens = new List<Tween>();
        static GameObject s_Updater;
        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T NewTween) where T : Tween
        {
            if (s_Updater == null)
                s_Updater = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>().gameObject;
            s_Tweens.Add(NewTween);
            return NewTween;
        }
    }

    class DOTweenUpdater : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween _Tween in DOTween.s_Tweens.ToArray())
                _Tween.Step(Time.deltaTime);
        }
    }

    public abstract class Tween
    {
        internal float m_Duration;
        internal float m_Position;
        internal bool m_Playing = true;
        internal bool m_Backwards;
        internal bool m_AutoKill = true;
        internal Ease m_Ease = Ease.OutQuad;
        internal TweenCallback m_OnComplete;
        internal TweenCallback m_OnRewind;

        internal abstract void Goto(float Position);

        /// <summary>
        /// Calling this again re-fires OnComplete here, unlike DOTween, where Complete does nothing
        /// to a tween that is already complete.
        /// </summary>
        public void Complete()
        {
            Goto(m_Duration);
            End();
        }

        public void Restart()
        {
            Goto(0);
            m_Backwards = false;
            m_Playing = true;
        }

        public void PlayForward()
        {
            m_Backwards = false;
            m_Playing = true;
        }

        public void PlayBackwards()
        {
            m_Backwards = true;
            m_Playing = true;
        }

        internal void Step(float Delta)
        {
            if (!m_Playing)
                return;
            if (m_Backwards)
            {
                Goto(Math.Max(m_Position - Delta, 0));
                if (m_Position > 0)
                    return;
                m_Playing = false;
                m_OnRewind?.Invoke();
            }
            else
            {
                Goto(Math.Min(m_Position + Delta, m_Duration));
                if (m_Position >= m_Duration)
                    End();
            }
        }

        void End()
        {
            m_Playing = false;
            if (m_AutoKill)
                DOTween.s_Tweens.Remove(this);
            m_OnComplete?.Invoke();
        }
    }

    // Takes its start value when it first moves, then sets the eased value between that and its end.
    public class Tweener : Tween
    {
        readonly Func<Action<float>> m_Capture;
        Action<float> m_Set;

        internal Tweener(float Duration, Func<Action<float>> Capture)
        {
            m_Duration = Duration;
            m_Capture = Capture;
        }

        internal override void Goto(float Position)
        {
            m_Position = Position;
            float _T = m_Duration > 0 ? Position / m_Duration : 1;
            (m_Set ??= m_Capture())(m_Ease == Ease.Linear ? _T : 1 - (1 - _T) * (1 - _T));
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float At, Tween Child)> m_Children = new List<(float, Tween)>();
        public Sequence Append(Tween Child) => Insert(m_Duration, Child);

        // The child leaves the updater: the sequence moves it.
        public Sequence Insert(float AtPosition, Tween Child)
        {
            DOTween.s_Tweens.Remove(Child);
            m_Children.Add((AtPosition, Child));
            m_Duration = Math.Max(m_Duration, AtPosition + Child.m_Duration);
            return this;
        }

        internal override void Goto(float Position)
        {
            m_Position = Position;
            foreach ((float _At, Tween _Child) in m_Children)
                _Child.Goto(Math.Clamp(Position - _At, 0, _Child.m_Duration));
        }
    }

    public static class TweenSettingsExtensions
    {
        static T Set<T>(T Target, Action<Tween> Change) where T : Tween
        {
            Change(Target);
            return Target;
        }

        public static T SetAutoKill<T>(this T Target, bool AutoKill) where T : Tween => Set(Target, Tween => Tween.m_AutoKill = AutoKill);
        public static T SetEase<T>(this T Target, Ease EaseType) where T : Tween => Set(Target, Tween => Tween.m_Ease = EaseType);
        public static T OnComplete<T>(this T Target, TweenCallback Action) where T : Tween => Set(Target, Tween => Tween.m_OnComplete = Action);
        public static T OnRewind<T>(this T Target, TweenCallback Action) where T : Tween => Set(Target, Tween => Tween.m_OnRewind = Action);
        public static T Pause<T>(this T Target) where T : Tween => Set(Target, Tween => Tween.m_Playing = false);
    }

    public static class ShortcutExtensions
    {
        static Tweener To<TValue>(Func<TValue> Getter, Action<TValue> Setter, Func<TValue, float, TValue> Lerp, float Duration)
        {
            return DOTween.Add(new Tweener(Duration, () =>
            {
                TValue _Start = Getter();
                return T => Setter(Lerp(_Start, T));
            }));
        }

        public static Tweener DORotate(this Transform Target, Vector3 EndValue, float Duration, RotateMode Mode) => To(() => Target.eulerAngles, V => Target.eulerAngles = V, (S, T) => Vector3.LerpUnclamped(S, EndValue, T), Duration);
        public static Tweener DOScale(this Transform Target, Vector3 EndValue, float Duration) => To(() => Target.localScale, V => Target.localScale = V, (S, T) => Vector3.LerpUnclamped(S, EndValue, T), Duration);
        public static Tweener DOFade(this Graphic Target, float EndValue, float Duration) => To(() => Target.color.a, V => Target.color.a = V, (S, T) => S + (EndValue - S) * T, Duration);
        public static Tweener DOAnchorPosX(this RectTransform Target, float EndValue, float Duration) => To(() => Target.anchoredPosition.x, V => Target.anchoredPosition.x = V, (S, T) => S + (EndValue - S) * T, Duration);
    }
}
