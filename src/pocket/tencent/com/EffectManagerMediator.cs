/*
 * Decides the effect level at startup and relays effect changes to the injected EffectSignal.
 * OnRegister reads a cached performance rank from PlayerPrefs. With none stored (0), a coroutine
 * benchmarks the device one frame later, then caches and uploads the rank. Either way
 * initGraphicLevel turns the rank into a graphics level, and EffectLevel applies a saved effect
 * setting or falls back to that level.
 */
using System;
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.tencent.com
{
	public class EffectManagerMediator:Mediator
	{
		[Inject]
		public EffectSignal EffectSignal{ get; set; }
		[Inject]
		public EffectManager View{ get; set; }

		public override void OnRegister()
		{
			EffectManager.EffectChangeSig.AddListener(OnChangeEffectState);
			var value = PlayerPrefs.GetInt("PerformanceValue", 0);
			PlayerPerformanceReport.GetInstance().PerformanceValue = value;
			Log.D(ELogTag.System, "=====================>PerformanceValue:" + value);
            if (0 == value)
            {
                CoroutineManager.Instance.StartCoroutine(performanceTest());
			}
			else
			{
				initGraphicLevel(value);
				// The saved setting is applied only after GraphicLevel is set, because EffectLevel
				// falls back to it.
				EffectLevel();
			}
        }

		public override void OnRemove() {
			EffectManager.EffectChangeSig.RemoveListener(OnChangeEffectState);
		}

		private void OnChangeEffectState(bool enabel)
		{
			EffectSignal.Dispatch(enabel);
		}

		IEnumerator performanceTest()
		{
			yield return new WaitForEndOfFrame();
			int performanceValue = Performance.defaultPerformance.getRank();
			initGraphicLevel(performanceValue);
			Log.D(ELogTag.System, "=====================>PerformanceValue:" + performanceValue);
			PlayerPrefs.SetInt("PerformanceValue", performanceValue);
			PlayerPerformanceReport.GetInstance().PerformanceValue = performanceValue;
			PlayerPerformanceReport.GetInstance().UploadPerformanceValue(SystemInfo.deviceModel, performanceValue);
       
            EffectLevel();
			yield return null;
        }

		private void initGraphicLevel( int performanceValue )
		{
			GameInfo.EGraphicLevelEnum level = GameInfo.EGraphicLevelEnum.HIGH;
			// Ranks at or below 1200 start LOW and higher ranks start HIGH; the device checks
			// below can override this, e.g. rank 1500 on one of the three listed models gives
			// MIDDLE.
			if (performanceValue <= 1200)
			{
				level = GameInfo.EGraphicLevelEnum.LOW;
			}
			var deviceModel = SystemInfo.deviceModel;
			var deviceName = SystemInfo.graphicsDeviceName;
			// The listed GPU names force LOW regardless of rank and take precedence over the model
			// checks; any other model of the named family outside the three listed gets LOW.
			if( deviceName.IndexOf("Immersion.16") != -1 || deviceName.IndexOf("Imagination PowerVR SGX531") != -1 || deviceName.IndexOf("PowerVR SGX 540") != -1 )
			{
				level = GameInfo.EGraphicLevelEnum.LOW;
			}
			else if ( deviceModel.IndexOf("Xiaomi") != -1 )
			{
				if( deviceModel.IndexOf("Xiaomi MI 3")!= -1 || deviceModel.IndexOf("Xiaomi MI 4") != -1 ||deviceModel.IndexOf("Xiaomi MI 5") != -1 )
				{
					level = GameInfo.EGraphicLevelEnum.MIDDLE;
				}
				else
				{
					level = GameInfo.EGraphicLevelEnum.LOW;
				}
			}

			GameInfo.Instance().GraphicLevel = level;
		}

		private void EffectLevel()
		{
			int lv = GameSetting.LoadIntData("EffectLevel");
			// int.MinValue means no saved setting; the graphics level is then saved and cast to
			// the effect level, so both enums must share numeric values.
			if (lv == int.MinValue) 
			{
				lv=(int)GameInfo.Instance().GraphicLevel;

				GameSetting.SaveIntData("EffectLevel", lv);
			}

			// Assigning through the property fires EffectChangeSig when the level crosses LOW, and
			// OnChangeEffectState forwards it.
			EffectManager.Instance.EffectLevel = (EffectLevelEnum)lv;
		}
	}
}
