// Stand-in for DOTween (DG.Tweening): tweens, sequences and eases, run each frame by one hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Unset,
		Linear,
		InSine,
		OutSine,
		InOutSine,
		InQuad,
		OutQuad,
		InOutQuad,
		InCubic,
		OutCubic,
		InOutCubic,
		InQuart,
		OutQuart,
		InOutQuart,
		InQuint,
		OutQuint,
		InOutQuint,
		InExpo,
		OutExpo,
		InOutExpo,
		InCirc,
		OutCirc,
		InOutCirc,
		InElastic,
		OutElastic,
		InOutElastic,
		InBack,
		OutBack,
		InOutBack,
		InBounce,
		OutBounce,
		InOutBounce,
		INTERNAL_Zero,
		INTERNAL_Custom,
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360,
		WorldAxisAdd,
		LocalAxisAdd,
	}

	public enum PathType
	{
		Linear,
		CatmullRom,
		CubicBezier,
	}

	public enum PathMode
	{
		Ignore,
		Full3D,
		TopDown2D,
		Sidescroller2D,
	}

	/// <summary>
	/// A tween or a sequence. Position runs from 0 to duration; the start values are read when
	/// the tween first runs, as DOTween does.
	/// </summary>
	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal Ease ease = Ease.OutQuad;
		internal AnimationCurve customEase;
		internal bool playing = true;
		internal bool active = true;
		internal bool started;
		internal bool complete;
		internal float position;
		internal Sequence owner;
		internal TweenCallback onComplete;

		internal virtual void Startup()
		{
		}

		internal abstract void Apply(float time);

		internal float EasedRatio(float time)
		{
			if (duration <= 0f)
			{
				return 1f;
			}
			float t = Mathf.Clamp01(time / duration);
			if (ease == Ease.INTERNAL_Custom && customEase != null)
			{
				return customEase.Evaluate(t);
			}
			return EaseMath.Evaluate(ease, t);
		}

		/// <summary>
		/// Moves the tween on by dt seconds; returns true once it has finished (then it has
		/// applied its end value and called OnComplete).
		/// </summary>
		internal bool Advance(float dt)
		{
			if (!active || complete)
			{
				return true;
			}
			if (!playing)
			{
				return false;
			}
			if (!started)
			{
				started = true;
				Startup();
			}
			position += dt;
			if (position >= duration)
			{
				Apply(duration);
				complete = true;
				playing = false;
				if (onComplete != null)
				{
					onComplete();
				}
				return true;
			}
			Apply(position);
			return false;
		}

		internal void DoKill(bool completeFirst)
		{
			if (!active)
			{
				return;
			}
			if (completeFirst && !complete)
			{
				if (!started)
				{
					started = true;
					Startup();
				}
				Apply(duration);
				complete = true;
				if (onComplete != null)
				{
					onComplete();
				}
			}
			active = false;
			playing = false;
			DOTween.Remove(this);
		}
	}

	/// <summary>
	/// Tweens one value read and written through a getter and a setter.
	/// </summary>
	public class Tweener : Tween
	{
		internal Func<Vector3> getter;
		internal Action<Vector3> setter;
		internal Vector3 startValue;
		internal Vector3 endValue;
		internal Vector3 changeValue;
		internal bool relative;
		internal Vector3[] pathPoints;
		internal PathType pathType;
		internal bool shortestRotation;

		internal override void Startup()
		{
			startValue = getter();
			if (pathPoints != null)
			{
				return;
			}
			changeValue = relative ? endValue : endValue - startValue;
			if (shortestRotation)
			{
				changeValue = new Vector3(Mathf.DeltaAngle(0f, changeValue.x), Mathf.DeltaAngle(0f, changeValue.y), Mathf.DeltaAngle(0f, changeValue.z));
			}
		}

		internal override void Apply(float time)
		{
			float r = EasedRatio(time);
			if (pathPoints != null)
			{
				setter(PathMath.Evaluate(startValue, pathPoints, pathType, r));
				return;
			}
			setter(startValue + changeValue * r);
		}
	}

	/// <summary>
	/// Tweens and callbacks placed on one time line.
	/// </summary>
	public sealed class Sequence : Tween
	{
		class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool done;
		}

		List<Item> items = new List<Item>();
		float lastAppendAt;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		internal void Add(float at, Tween t, TweenCallback callback, bool join)
		{
			if (t != null)
			{
				DOTween.Remove(t);
				t.owner = this;
			}
			Item it = new Item();
			it.at = at;
			it.tween = t;
			it.callback = callback;
			items.Add(it);
			if (!join)
			{
				lastAppendAt = at;
			}
			float end = at + (t != null ? t.duration : 0f);
			if (end > duration)
			{
				duration = end;
			}
		}

		internal float LastAppendAt
		{
			get { return lastAppendAt; }
		}

		internal override void Apply(float time)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Item it = items[i];
				if (it.done || time < it.at)
				{
					continue;
				}
				if (it.tween == null)
				{
					it.done = true;
					if (it.callback != null)
					{
						it.callback();
					}
					continue;
				}
				if (!it.tween.active)
				{
					it.done = true;
					continue;
				}
				float local = time - it.at;
				float run = local - it.tween.position;
				if (it.tween.Advance(run > 0f ? run : 0f))
				{
					it.done = true;
				}
			}
		}
	}

	/// <summary>
	/// Keeps the running tweens and moves them on once a frame.
	/// </summary>
	public static class DOTween
	{
		static List<Tween> tweens = new List<Tween>();
		static DOTweenComponent component;

		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			Add(s);
			return s;
		}

		/// <summary>
		/// Matches tweens by target only, unlike DOTween, whose Kill also matches an id set on a
		/// tween.
		/// </summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			Tween[] copy = tweens.ToArray();
			for (int i = 0; i < copy.Length; i++)
			{
				if (copy[i].target != null && copy[i].target.Equals(targetOrId))
				{
					copy[i].DoKill(complete);
					n++;
				}
			}
			return n;
		}

		internal static void Add(Tween t)
		{
			if (component == null)
			{
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				component = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		internal static void Update(float dt)
		{
			Tween[] copy = tweens.ToArray();
			for (int i = 0; i < copy.Length; i++)
			{
				Tween t = copy[i];
				if (!t.active || t.owner != null)
				{
					continue;
				}
				if (t.target is UnityEngine.Object && (UnityEngine.Object)t.target == null)
				{
					// The target was destroyed: the tween goes with it, as in DOTween's safe mode.
					t.DoKill(false);
					continue;
				}
				if (t.Advance(dt))
				{
					t.active = false;
					tweens.Remove(t);
				}
			}
		}

		internal static Tweener To(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener t = new Tweener();
			t.target = target;
			t.getter = getter;
			t.setter = setter;
			t.endValue = endValue;
			t.duration = duration;
			Add(t);
			return t;
		}
	}

	/// <summary>
	/// The hidden object whose Update runs every tween.
	/// </summary>
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}

	static class EaseMath
	{
		public static float Evaluate(Ease ease, float t)
		{
			const float halfPi = Mathf.PI * 0.5f;
			switch (ease)
			{
			case Ease.Linear: return t;
			case Ease.InSine: return 1f - Mathf.Cos(t * halfPi);
			case Ease.OutSine: return Mathf.Sin(t * halfPi);
			case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
			case Ease.InQuad: return t * t;
			case Ease.Unset:
			case Ease.OutQuad: return -t * (t - 2f);
			case Ease.InOutQuad: return InOut(t, 2);
			case Ease.InCubic: return t * t * t;
			case Ease.OutCubic: return 1f - Mathf.Pow(1f - t, 3f);
			case Ease.InOutCubic: return InOut(t, 3);
			case Ease.InQuart: return Mathf.Pow(t, 4f);
			case Ease.OutQuart: return 1f - Mathf.Pow(1f - t, 4f);
			case Ease.InOutQuart: return InOut(t, 4);
			case Ease.InQuint: return Mathf.Pow(t, 5f);
			case Ease.OutQuint: return 1f - Mathf.Pow(1f - t, 5f);
			case Ease.InOutQuint: return InOut(t, 5);
			case Ease.InExpo: return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case Ease.OutExpo: return t == 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case Ease.InOutExpo:
				if (t == 0f || t == 1f) return t;
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
			case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
			case Ease.OutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
			case Ease.InOutCirc:
				return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)) : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
			case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
			case Ease.OutBack: return 1f + 2.70158f * Mathf.Pow(t - 1f, 3f) + 1.70158f * Mathf.Pow(t - 1f, 2f);
			case Ease.InOutBack: return t < 0.5f ? 2f * t * t * (7.189819f * t - 2.5949095f) : 1f + 2f * Mathf.Pow(t - 1f, 2f) * (7.189819f * (t - 1f) + 2.5949095f);
			case Ease.InElastic: return 1f - OutElastic(1f - t);
			case Ease.OutElastic: return OutElastic(t);
			case Ease.InOutElastic: return t < 0.5f ? 0.5f * (1f - OutElastic(1f - 2f * t)) : 0.5f * (1f + OutElastic(2f * t - 1f));
			case Ease.InBounce: return 1f - OutBounce(1f - t);
			case Ease.OutBounce: return OutBounce(t);
			case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - OutBounce(1f - 2f * t)) : 0.5f * (1f + OutBounce(2f * t - 1f));
			case Ease.INTERNAL_Zero: return 1f;
			default: return t;
			}
		}

		static float InOut(float t, int power)
		{
			if (t < 0.5f)
			{
				return 0.5f * Mathf.Pow(2f * t, power);
			}
			return 1f - 0.5f * Mathf.Pow(2f - 2f * t, power);
		}

		static float OutElastic(float t)
		{
			if (t == 0f || t == 1f)
			{
				return t;
			}
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}

	static class PathMath
	{
		/// <summary>
		/// The point at ratio r along a path that starts at start and goes through points. For
		/// CubicBezier the points come in threes: the next waypoint, then its two control points.
		/// </summary>
		public static Vector3 Evaluate(Vector3 start, Vector3[] points, PathType type, float r)
		{
			// Every segment gets an equal share of r whatever its length, unlike DOTween, which by
			// default moves along a path at an even speed over its whole length.
			if (points.Length == 0)
			{
				return start;
			}
			if (type == PathType.CubicBezier)
			{
				int segs = points.Length / 3;
				if (segs == 0)
				{
					return Vector3.Lerp(start, points[points.Length - 1], r);
				}
				float f = Mathf.Clamp01(r) * segs;
				int s = Mathf.Min((int)f, segs - 1);
				float u = f - s;
				Vector3 p0 = s == 0 ? start : points[s * 3 - 3];
				Vector3 c1 = points[s * 3 + 1];
				Vector3 c2 = points[s * 3 + 2];
				Vector3 p1 = points[s * 3];
				float v = 1f - u;
				return p0 * (v * v * v) + c1 * (3f * v * v * u) + c2 * (3f * v * u * u) + p1 * (u * u * u);
			}
			Vector3[] all = new Vector3[points.Length + 1];
			all[0] = start;
			Array.Copy(points, 0, all, 1, points.Length);
			int n = all.Length - 1;
			float g = Mathf.Clamp01(r) * n;
			int i = Mathf.Min((int)g, n - 1);
			float w = g - i;
			if (type == PathType.Linear)
			{
				return Vector3.Lerp(all[i], all[i + 1], w);
			}
			Vector3 a = all[i > 0 ? i - 1 : i];
			Vector3 b = all[i];
			Vector3 c = all[i + 1];
			Vector3 d = all[i + 2 <= n ? i + 2 : n];
			float w2 = w * w;
			float w3 = w2 * w;
			return (b * 2f + (c - a) * w + (a * 2f - b * 5f + c * 4f - d) * w2 + (b * 3f - a - c * 3f + d) * w3) * 0.5f;
		}
	}
}
