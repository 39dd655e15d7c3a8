/*
 * Shows a short-lived text tip. ShowLightTip loads a prefab, instantiates it under "UI Root",
 * writes the text into its label and registers a timer. The timer's callback, OnTimeEnd,
 * unregisters the timer and destroys the instance. Nothing is shown if the root, the asset or the
 * instance is missing.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class CommonTip
	{
		private const string PREFAB_NAME = "MarketBuyTip";
		/// <summary>
		/// Tip text is cut to this many characters, e.g. a 20-character message shows only its
		/// first 15.
		/// </summary>
		const int LENGTH = 15;
		
		/// <summary>
		/// Shared by all instances so each tip gets its own timer key, e.g. MarketBuyTip0 then
		/// MarketBuyTip1. One tip's timer then never replaces another's.
		/// </summary>
		static private int _instanceCount = 0;

		private Asset _prefab;
		private string _timerKey;
		private GameObject _instance;

		public void ShowLightTip (string tipContent)
		{
			GameObject uiRoot = UnityEngine.GameObject.Find ("UI Root");
			if (uiRoot != null) {
				_prefab = AssetManager.GetInstance().LoadAsset(PREFAB_NAME, eAssetType.UIPrefab);
				if (_prefab == null || _prefab.Value == null)
				{
					return;
				}
				_instance = _prefab.Instantiate() as GameObject;
				if (_instance == null)
				{
					return;
				}
				_instance.transform.parent = uiRoot.transform;
				_instance.transform.localScale = Vector3.one;
				_instance.transform.localPosition = Vector3.zero;

				UILabel tipLabel = _instance.transform.Find ("Container/Label").gameObject.GetComponent<UILabel>();
				tipLabel.text = tipContent.Length > LENGTH ? tipContent.Substring(0, LENGTH) : tipContent;
				_timerKey = PREFAB_NAME + _instanceCount++;
				GameTimer.GetInstance().Register (_timerKey, 1000f, 1, OnTimeEnd);
			}
		}

		private void OnTimeEnd(int count, float second)
		{
			 GameTimer.GetInstance().UnRegister(_timerKey);
			if(_instance != null)
			{
				UnityEngine.Object.Destroy(_instance);
				_instance = null;
			}
			AssetManager.GetInstance().DisposeAssetInstance(_prefab,_instance,false);
		}

	}

}
