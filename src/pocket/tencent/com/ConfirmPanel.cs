/*
 * Builds a popup from a prefab under "UI Root" in one of two layouts. One is a purchase
 * confirmation showing item name, currency icon and price; the other is a not-enough-currency
 * notice with an exchange or recharge button. The confirm and recharge buttons both route to
 * OnClickConfirm, which runs the caller's callback once and then closes. Cancel and background
 * clicks close without running it. Destroy fades the container, queues the close animation and
 * frees the panel through a timer once the clip's length has elapsed.
 */
using System;
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{	
	public class ConfirmPanel
	{
		/// <summary>
		/// Caller's callback, cleared just before it is invoked so it cannot run a second time.
		/// </summary>
		OnClickConfirm _callBack;

		private GameObject _mainPanel;
		private Asset _prefab;
		private Animation _uiAnimation;

		public ConfirmPanel ()
		{

		}

		//显示弹出消耗钻石面板
		public void ShowPanel (OnClickConfirm callBack, SHOW_TYPE type, PAY_TYPE payType = PAY_TYPE.GOLD, string itemName = "", int money = 0,string tipText ="")
		{
			GameObject uiRoot = UnityEngine.GameObject.Find ("UI Root");
			if (uiRoot != null) {
				_prefab = AssetManager.GetInstance().LoadAsset("MarketConfirmPanel", eAssetType.UIPrefab);
				if (_prefab == null || _prefab.Value == null)
				{
					return;
				}
				_mainPanel = _prefab.Instantiate() as GameObject;
				if (_mainPanel == null)
				{
					return;
				}
				_mainPanel.transform.parent = uiRoot.transform;
				_mainPanel.transform.localPosition =Vector3.zero;
				_mainPanel.transform.localScale = Vector3.one;
				GameObject content = _mainPanel.transform.Find("Root").gameObject;
				content.GetComponent<UIWidget>().alpha = 0;
				// Cached because Destroy reads the close clip's length from it.
				_uiAnimation = content.animation;
				UIEventListener.Get (_mainPanel.transform.Find ("Root/Cancel Button").gameObject).onClick = OnClickClose;
				// A click on the Container area closes the panel exactly like the Cancel button.
				UIEventListener.Get (_mainPanel.transform.Find ("Container").gameObject).onClick = OnClickClose;

				GameObject confirmTip = _mainPanel.transform.Find ("Root/Confirm Tip").gameObject;
				GameObject diamondNotEnoughTip = _mainPanel.transform.Find ("Root/Diamond Not Enough Tip").gameObject;
				GameObject rechargeButton = _mainPanel.transform.Find ("Root/Recharge Button").gameObject;
				GameObject confirmButton = _mainPanel.transform.Find ("Root/Confirm Button").gameObject;

				if(type == SHOW_TYPE.Confirm)
				{
					confirmTip.SetActive(true);
					diamondNotEnoughTip.SetActive(false);
					rechargeButton.SetActive(false);
					confirmButton.SetActive(true);
					UIEventListener.Get (confirmButton).onClick = OnClickConfirm;
					UILabel nameLabel = confirmTip.transform.Find("Name").gameObject.GetComponent<UILabel>();
					UISprite iconSprite = confirmTip.transform.Find("Icon").gameObject.GetComponent<UISprite>();
					UILabel countLabel = confirmTip.transform.Find("Label").gameObject.GetComponent<UILabel>();

					nameLabel.text = string.Format(ConfigManager.GetInstance().GetLanguage("#00303", new object[0]), itemName);
					// Starts as the coin icon, so any pay type other than the three matched below
					// keeps it.
					string iconPath = "Coin_Icon";
					if(payType == PAY_TYPE.GOLD)
					{
						iconPath = "Coin_Icon";
					}
					else if(payType == PAY_TYPE.DIAMOND)
					{
						iconPath = "Diamond_Icon";
					}
					else if(payType == PAY_TYPE.StarCoin)
					{
						iconPath = "StarCoin_Icon";
					}
					iconSprite.spriteName = iconPath;
					countLabel.text = string.Format(ConfigManager.GetInstance().GetLanguage("#00304", new object[0]), money);
					// Integer division sets the icon's x from the label width, e.g. a 100-wide
					// label gives -50 + 190 = 140, and a 101-wide one also gives 140.
					int x = countLabel.width/-2+190;
					iconSprite.gameObject.transform.localPosition = new Vector3(x, 36, 0);
				}
				else
				{
					confirmTip.SetActive(false);
					diamondNotEnoughTip.SetActive(true);
					confirmButton.SetActive(false);
					rechargeButton.SetActive(true);
					UISprite iconSprite = diamondNotEnoughTip.transform.Find("Icon").gameObject.GetComponent<UISprite>();
					UILabel countLabel = diamondNotEnoughTip.transform.Find("Tip").gameObject.GetComponent<UILabel>();
					UILabel nameLabel = diamondNotEnoughTip.transform.Find("Name").gameObject.GetComponent<UILabel>();
					countLabel.text = ConfigManager.GetInstance().GetLanguage("#00302", new object[0]);
					UISprite textSprite = rechargeButton.transform.Find("Sprite").gameObject.GetComponent<UISprite>();
					// Only GOLD and DIAMOND are matched here; any other pay type leaves the
					// prefab's icon, name and button sprite as they are.
					if(payType == PAY_TYPE.GOLD)
					{
						iconSprite.spriteName = "Coin_Icon";
						nameLabel.text = ConfigManager.GetInstance().GetLanguage("#00402", new object[0]);
						textSprite.spriteName = "btn_text_Exchange";
					}
					else if(payType == PAY_TYPE.DIAMOND)
					{
						iconSprite.spriteName = "Diamond_Icon";
						nameLabel.text = ConfigManager.GetInstance().GetLanguage("#00403", new object[0]);
						textSprite.spriteName = "btn_text_Rechargenow";
					}
					// Resizes the button sprite to the native size of the sprite just assigned.
					textSprite.MakePixelPerfect();
					// A non-empty tipText replaces the localized text set above; an empty one
					// hides the Tip label altogether.
					if(!string.IsNullOrEmpty(tipText))
					{
						countLabel.text = tipText;
						countLabel.gameObject.SetActive(true);
					}
					else
					{
						countLabel.gameObject.SetActive(false);
					}
					UIEventListener.Get (rechargeButton).onClick = OnClickConfirm;
				}
				// Set last, so an early return above leaves any earlier callback stored.
				_callBack = callBack;
			}
		}

		private void OnClickConfirm(GameObject button)
		{
            GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound);
			if (_callBack != null) {
				var callBack = _callBack;
				_callBack = null;
				callBack();
			}
			// Closes whether or not a callback was set.
			Destroy ();
		}

		private void OnClickClose(GameObject button)
		{
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
            Destroy();
		}

		public void Destroy()
		{
			// The Container fades from opaque to transparent over the same duration as the close
			// clip, which plays after any current animation.
			TweenAlpha tweenAlpha = _mainPanel.transform.Find("Container").gameObject.AddComponent<TweenAlpha>();
			tweenAlpha.from = 1;
			tweenAlpha.to = 0;
			tweenAlpha.duration = _uiAnimation.GetClip("tongyongsuoxiao").length;
			tweenAlpha.enabled = true;
			_uiAnimation.PlayQueued("tongyongsuoxiao");
			// Clip length is in seconds and is scaled by 1000 for the timer, e.g. a 0.3 s clip
			// gives 300; the null check stops a second firing from touching a freed panel.
			GameTimer.GetInstance().Register("ConfirmPanel", _uiAnimation.GetClip("tongyongsuoxiao").length * 1000, 1, delegate(int timeCount, float millisecond){
				if(_mainPanel != null)
				{
					UnityEngine.Object.Destroy(_mainPanel);
					_mainPanel = null;
				}
			});
		}
	}
}
