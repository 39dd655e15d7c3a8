// Stand-in for Flux (FTweenBase, FTween<T>, FTweenFloat, FEasing): values eased from one end to the other as t goes 0..1.
using System;
using UnityEngine;

namespace Flux
{
	public enum FEasingType
	{
		Linear = 0,
		EaseInQuad,
		EaseOutQuad,
		EaseInOutQuad,
		EaseInSine,
		EaseOutSine,
		EaseInOutSine,
	}

	public static class FEasing
	{
		///The value between from and to at t (clamped to 0..1), shaped by the easing type
		public static float Tween(float from, float to, float t, FEasingType easingType)
		{
			t = Mathf.Clamp01(t);
			float k;
			switch (easingType)
			{
				case FEasingType.EaseInQuad:
					k = t * t;
					break;
				case FEasingType.EaseOutQuad:
					k = t * (2f - t);
					break;
				case FEasingType.EaseInOutQuad:
					k = t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
					break;
				case FEasingType.EaseInSine:
					k = 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
					break;
				case FEasingType.EaseOutSine:
					k = Mathf.Sin(t * Mathf.PI * 0.5f);
					break;
				case FEasingType.EaseInOutSine:
					k = 0.5f * (1f - Mathf.Cos(t * Mathf.PI));
					break;
				default:
					k = t;
					break;
			}
			return from + (to - from) * k;
		}
	}

	[Serializable]
	public abstract class FTweenBase
	{
		[SerializeField]
		protected FEasingType _easingType = FEasingType.Linear;
	}

	[Serializable]
	public abstract class FTween<T> : FTweenBase
	{
		[SerializeField]
		protected T _from;

		[SerializeField]
		protected T _to;

		public abstract T GetValue(float t);
	}

	[Serializable]
	public class FTweenFloat : FTween<float>
	{
		public FTweenFloat(float from, float to)
		{
			_from = from;
			_to = to;
		}

		public override float GetValue(float t)
		{
			return FEasing.Tween(_from, _to, t, _easingType);
		}
	}
}
