// Stand-in for DOTween (DG.Tweening): the DO* shortcuts and the chained settings (SetEase, OnComplete, Append ...).
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>
		/// Here and in the other move shortcuts, snapping is ignored in this stub; in DOTween, true
		/// rounds every tweened value to a whole number.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, delegate { return target.position; }, delegate(Vector3 v) { target.position = v; }, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, delegate { return target.localPosition; }, delegate(Vector3 v) { target.localPosition = v; }, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, delegate { return new Vector3(target.localPosition.x, 0f, 0f); },
				delegate(Vector3 v) { Vector3 p = target.localPosition; p.x = v.x; target.localPosition = p; },
				new Vector3(endValue, 0f, 0f), duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(target, delegate { return new Vector3(0f, target.localPosition.y, 0f); },
				delegate(Vector3 v) { Vector3 p = target.localPosition; p.y = v.y; target.localPosition = p; },
				new Vector3(0f, endValue, 0f), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(target, delegate { return target.localScale; }, delegate(Vector3 v) { target.localScale = v; }, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener t = DOTween.To(target, delegate { return target.eulerAngles; }, delegate(Vector3 v) { target.eulerAngles = v; }, endValue, duration);
			SetRotateMode(t, mode);
			return t;
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener t = DOTween.To(target, delegate { return target.localEulerAngles; }, delegate(Vector3 v) { target.localEulerAngles = v; }, endValue, duration);
			SetRotateMode(t, mode);
			return t;
		}

		static void SetRotateMode(Tweener t, RotateMode mode)
		{
			t.shortestRotation = mode == RotateMode.Fast;
			t.relative = mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd;
		}

		/// <summary>
		/// resolution and pathMode are ignored in this stub; DOTween uses resolution to sample
		/// curved paths.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
		{
			Tweener t = DOTween.To(target, delegate { return target.position; }, delegate(Vector3 v) { target.position = v; }, path.Length > 0 ? path[path.Length - 1] : target.position, duration);
			t.pathPoints = (Vector3[])path.Clone();
			t.pathType = pathType;
			return t;
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return DOTween.To(target, delegate { return new Vector3(target.color.a, 0f, 0f); },
				delegate(Vector3 v) { Color c = target.color; c.a = v.x; target.color = c; },
				new Vector3(endValue, 0f, 0f), duration);
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
		{
			t.ease = Ease.INTERNAL_Custom;
			t.customEase = animCurve;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(s.duration, t, null, false);
			return s;
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			s.Add(s.LastAppendAt, t, null, true);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Add(s.duration, null, callback, false);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s.duration += interval;
			return s;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			t.DoKill(complete);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			t.playing = false;
			return t;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t.active && t.playing;
		}
	}
}
