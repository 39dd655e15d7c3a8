/*
 * Holds the current effect level in a scene-wide singleton published in Awake, and signals when
 * the level moves into or out of LOW. The setter runs ChangeEffect before storing the new value,
 * so the comparison sees the old level.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace pocket.tencent.com
{
	public class EffectManager : View
	{
		public static EffectManager Instance;
		public static Signal<bool> EffectChangeSig = new Signal<bool>();

		private EffectLevelEnum effectLevel = EffectLevelEnum.HIGH;

		public EffectLevelEnum EffectLevel
		{
			get
			{
				return effectLevel;
			}

			set
			{
				ChangeEffect(value);
				effectLevel = value;
			}
		}

		protected override void Awake()
		{
			Instance = this;
		}

		private void ChangeEffect(EffectLevelEnum value)
		{
			if (value != effectLevel)
			{
				// Leaving LOW dispatches true and entering LOW dispatches false; a change between
				// two non-LOW levels dispatches nothing.
				if (effectLevel == EffectLevelEnum.LOW)
				{
					EffectChangeSig.Dispatch(true);
				}
				else if (value == EffectLevelEnum.LOW)
				{
					EffectChangeSig.Dispatch(false);
				}
			}
		}

		public bool ShowEffect()
		{
			return !(EffectManager.Instance.EffectLevel == EffectLevelEnum.LOW);
		}
	}
}
