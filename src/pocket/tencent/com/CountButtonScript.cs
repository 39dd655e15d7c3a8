/*
 * Drives a quantity stepper. Plus and minus clicks change the integer shown in NumberLabel. They
 * then set PrizeLabel to that count times GetPrizeDelegateImpl(1) and re-centre BuyButton's
 * children. Holding a button stores a direction that Update repeats every PressDelayTime seconds
 * until release. EnableButtonListner must be called before the buttons respond.
 */
using UnityEngine;

namespace pocket.tencent.com
{
	public class CountButtonScript : MonoBehaviour
	{
		/// <summary>
		/// Repeat interval in seconds while a button is held; at 0.1, a one-second hold steps about
		/// ten times.
		/// </summary>
		public float PressDelayTime = 0.1f;
		public GameObject PlusButton;
		public GameObject MinusButton;
		public GameObject BuyButton;
		public UILabel NumberLabel;
		public UILabel PrizeLabel;
		
		public GetPrizeDelegate GetPrizeDelegateImpl = null;
		private int _operInt;
		private float _pressTick;
		private int _quota;
		/// <summary>
		/// Cap for plus: a negative quota caps at 9999, zero sets no cap, and a positive quota is
		/// the cap itself.
		/// </summary>
		public int Quota{
			get{
				return _quota;
			}
			set{
				_quota = value;
			}
		}

		// Use this for initialization
		void Start ()
		{
		}

		public void EnableButtonListner ()
		{


			UIEventListener.Get (PlusButton).onClick = onPlusClick;
			UIEventListener.Get (PlusButton).onPress = OnPressPlus;
			UIEventListener.Get (MinusButton).onClick = onMinusClick;
			UIEventListener.Get (MinusButton).onPress = OnPressMinus;
		}

		private void onPlusClick (GameObject button)
		{
			// 播放数量加1音效
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
			// 获取当前数量
			int currentCount = int.Parse (NumberLabel.text);
			if (_quota < 0) {
				if (currentCount >= 9999) {
					return;
				}
			} else if (_quota > 0) {
				if (currentCount >= _quota) {
					return;
				}
			}			

			// 将数字加1
			NumberLabel.text = (currentCount + 1).ToString ();
			currentCount = int.Parse (NumberLabel.text);
			PrizeLabel.text = PlayerDataUtil.GetItemCountString(currentCount * GetPrizeDelegateImpl(1), false);
			
			MarketUI.AlignChildObject (BuyButton);
		}

		/// <summary>
		/// Decreases the count with a floor of 1 (from 1 it stays 1) and no upper check.
		/// </summary>
		private void onMinusClick (GameObject button)
		{
			// 播放数量减1音效
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound);
			// 获取当前数量
			int currentCount = int.Parse (NumberLabel.text);
	
			// 将数字减1
			NumberLabel.text = (currentCount - 1 <= 0 ? 1 : currentCount - 1).ToString();		
			currentCount = int.Parse (NumberLabel.text);
			PrizeLabel.text = PlayerDataUtil.GetItemCountString(currentCount * GetPrizeDelegateImpl(1),false);
			MarketUI.AlignChildObject (BuyButton);
		}

		private void OnPressPlus (GameObject button, bool isPress)
		{
			// _operInt holds the held direction (+1, -1 or 0); resetting _pressTick makes the
			// first repeat wait a full PressDelayTime.
			_operInt = isPress ? 1 : 0;
			_pressTick = 0f;
		}

		private void OnPressMinus (GameObject button, bool isPress)
		{
			_operInt = isPress ? -1 : 0;
			_pressTick = 0f;
		}

		void Update ()
		{
			if (_operInt > 0) {
				_pressTick += Time.smoothDeltaTime;
				if (_pressTick >= PressDelayTime) {
					_pressTick = 0f;
					onPlusClick (null);
				}
			} else if (_operInt < 0) {
				_pressTick += Time.smoothDeltaTime;
				if (_pressTick >= PressDelayTime) {
					_pressTick = 0f;
					onMinusClick (null);
				}
			}
		}
	}

}
