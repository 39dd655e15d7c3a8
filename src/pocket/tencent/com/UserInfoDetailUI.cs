using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using System;
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
	/**
	 * 游戏好友操作
	 */
	public class GameFriendOperSignal : Signal<UInt32, GameFriendOperType, GameFriendOperMode>
	{
	}

	public class UserInfoDetailUI : View
	{
		#region type

		public enum eButtonType
		{
			TypeObserve = 0,
			TypeChallenge,
		}

		public delegate void ButtonCallback(ulong uin, int buttonIndex);

		public delegate void HeadCallback(UInt32 uin);

		public delegate void SendCoinCallback(ulong uin);

		public delegate void GameFriendOperCallback(UInt32 uin, GameFriendOperType type);

		#endregion
		
		public const int GIFT_SEND_MAX_COUNT = 4;	// 每天送隆礼的次数

		private const int POSITION_HAS_BUTTON = 350;
		private const int POSITION_NO_BUTTON = 570;
		
		private UIButton _userHeadBtn;
		private UITexture _headTexture;
		private UILabel _userLevelLabel;
		private UILabel _userNameLabel;
		private UILabel _userStatusLabel;
		private UILabel _userGoldLabel;
		private UIGrid _buttonGrid;

		/// 送隆礼按钮
		private UIButton _sendCoinBtn;
		private GameObject _onSprite;
		private GameObject _sendSprite;
		private GameObject _sendedSprite;
		private UILabel _cooldownLabel;

		/// 答应按钮
		private UIButton _acceptedBtn;
		/// 拒绝按钮
		private UIButton _refuseBtn;
		/// <summary>
		/// The size follows BUTTON_NAMES, which is static and so is already set when this instance
		/// field is initialized.
		/// </summary>
		private UIButton[] actionButtons = new UIButton[BUTTON_NAMES.Length];
		private Texture _defaultTexture;

		private Transform _headTrans;

		// 邀请按钮
		private UIButton _inviteButton;

		private UISprite _qqVipSprite;
		public UISprite _weixinStartSprite;
		public UISprite _startPlatformSprite;
		
		private UISprite _sp_title; //称号
		
		/// <summary>
		/// Both shaders are looked up with Shader.Find in Awake.
		/// </summary>
		public Shader ColorShader;
		public Shader GrayShader;

		// "同意"状态精灵对象
		private GameObject _acceptedStateObj;
		// "拒绝"状态精灵对象
		private GameObject _refuseStateObj;

		private static string[] BUTTON_NAMES = { "ObserveBtn", "ChallengeBtn" };

		#region Model

		public CPlayerBaseState PlayerBaseState { get; private set; }

		public ButtonCallback BtnCallback { get; set; }

		public HeadCallback HeadCallBack { get; set; }

		public SendCoinCallback SendCoinCallBack { get; set; }

		public GameFriendOperCallback GameFriendOperCallBack { get; set; }

		public IFriendModel FriendModel { get; set; }

		public int Index { private get; set; }

		private bool _sendCoinButtonClicked = false;
		#endregion

		private ITitleStoreModel _titleStoreModel;
		
		protected override void Awake()
		{
			base.Awake();

			ColorShader = Shader.Find("Unlit/Transparent Colored");
			GrayShader = Shader.Find("Unlit/Transparent Gray");

			// Head
			_headTrans = transform.Find("UserHead");
			_headTexture = _headTrans.GetComponent<UITexture>();
			_defaultTexture = _headTexture.mainTexture;
			_userLevelLabel = _headTrans.Find("UserLevel").GetComponent<UILabel>();
			_userNameLabel = _headTrans.Find("UserName").GetComponent<UILabel>();
			_userGoldLabel = _headTrans.Find("UserGold").GetComponent<UILabel>();
			_userStatusLabel = _headTrans.Find("UserStatus").GetComponent<UILabel>();
			_userHeadBtn = _headTrans.Find("HeadRoundSprite").GetComponent<UIButton>();
			_qqVipSprite = _headTrans.Find("QQVIP").GetComponent<UISprite>();
			_weixinStartSprite = _headTrans.Find("WeixinStart").GetComponent<UISprite>();
			_startPlatformSprite = transform.Find("QQStart").GetComponent<UISprite>();
			EventDelegate.Add(_userHeadBtn.onClick, () => handleHeadClicked());

			// ButtonGrid
			var buttonContainer = transform.Find("ButtonGrid");
			_buttonGrid = buttonContainer.GetComponent<UIGrid>();

			_acceptedBtn = buttonContainer.Find("AcceptedBtn").GetComponent<UIButton>();
			_refuseBtn = buttonContainer.Find("RefuseBtn").GetComponent<UIButton>();
			EventDelegate.Add(_acceptedBtn.onClick, () => handleAcceptedButton());
			EventDelegate.Add(_refuseBtn.onClick, () => handleRefuseButton());

			_acceptedStateObj = buttonContainer.Find("AcceptedState").gameObject;
			_refuseStateObj = buttonContainer.Find("RefuseState").gameObject;

			// Gift Donate
			_sendCoinBtn = _headTrans.Find("DonateVitCountBtn").GetComponent<UIButton>();
			EventDelegate.Add(_sendCoinBtn.onClick, () => handleSendCoinButton());
			_sendSprite = _sendCoinBtn.transform.Find("SendSprite").gameObject;
			_sendedSprite = _sendCoinBtn.transform.Find("SendedSprite").gameObject;
			_cooldownLabel = _sendCoinBtn.transform.Find("TimeLabel").GetComponent<UILabel>();

			// 邀请的按钮
			_inviteButton = transform.Find("InviteButton").GetComponent<UIButton>();
			var btnLabel = _inviteButton.transform.Find("Label").GetComponent<UILabel>();
			btnLabel.text = ConfigManager.GetInstance().GetLanguage("#1518507");
			EventDelegate.Add(_inviteButton.onClick, OnInviteButtonClicked);
			
			_sp_title = transform.Find("Sp_Title").GetComponent<UISprite> ();
			_sp_title.gameObject.SetActive (false);

			_titleStoreModel = DataReader.GetInstance().GetTitleStoreModel();
		}
		
		#region 头像处理

		private void handleHeadClicked()
		{
			if (HeadCallBack != null && PlayerBaseState != null)
			{
				// The 64-bit uin is cut to 32 bits here and in the friend operations; the higher
				// bits are dropped.
				HeadCallBack((UInt32)PlayerBaseState.ullUin);
			}
		}

		#endregion

		#region 邀请处理

		private void OnInviteButtonClicked()
		{
			GameSound.Instance.Play("CommonConfirm.wav", 1, false);

			if (BtnCallback != null)
			{
				// The uin 0 with index -1 tells the handler this is an invite and not an observe
				// or challenge action.
				BtnCallback(0, -1); // 0 是邀请， 非负数是按钮的索引，-1表示没有按钮被点击 
			}
		}

		#endregion

		/// 当界面数据发生变化时调用
		public void UpdateUserState(CPlayerBaseState state, int tabIndex)
		{
			var last = PlayerBaseState;
			PlayerBaseState = state;

			// 空数据
			if (state == null)
			{
				// An empty slot becomes an invite button only on tab 0; on other tabs the previous
				// widgets are left as they were and only PlayerBaseState is cleared.
				if (tabIndex == 0)
				{
					_headTrans.gameObject.SetActive(false);
					_buttonGrid.gameObject.SetActive(false);
					_startPlatformSprite.gameObject.SetActive(false);

					_inviteButton.gameObject.SetActive(true);
					_sp_title.gameObject.SetActive (false);
					
				}
				return;
			}
			_headTrans.gameObject.SetActive(true);
			_buttonGrid.gameObject.SetActive(true);
			_inviteButton.gameObject.SetActive(false);

			_headTexture.shader = ColorShader;
			// The avatar and name are reset only when the uin changes, so refreshing the same
			// player keeps the loaded image and avoids reloading it.
			if (last == null || last.ullUin != state.ullUin)
			{
				// The default texture goes in first so the previous player's avatar is not shown
				// while the new one loads, or when it has no head URL.
				_headTexture.mainTexture = _defaultTexture;
				// 头像
				if (!string.IsNullOrEmpty(PlayerDataUtil.GetHeadUrl(state.szHeadUrl)))
				{
					LoadUserHeadImage();
				}
				string playerName = PlayerDataUtil.GetPlayerName(PlayerBaseState.szNick);
				if (string.IsNullOrEmpty(playerName))
				{
					// If no nickname is available, the uin is shown so the label is never empty.
					playerName = state.ullUin.ToString();
				}
				_userNameLabel.text = playerName;
			}
			
			// 更新称号
			int titleId = _titleStoreModel.GetTitle ((uint)state.ullUin);
			UiUtil.SetPlayerTitle (_sp_title, titleId, false, false);
			
			_sp_title.gameObject.SetActive (titleId > 0);

			int vitLevel = PlayerDataUtil.GetLvFromExp(PlayerBaseState.iExp);
			_userLevelLabel.text = "Lv" + vitLevel.ToString();

			// 人物状态
			_userStatusLabel.text = getPlayerStateString();
			// 人物 v 币
			_userGoldLabel.text = PlayerDataUtil.GetItemCountString(PlayerBaseState.iMoney);
			
			_qqVipSprite.gameObject.SetActive (false);
			_startPlatformSprite.gameObject.SetActive (false);
			_weixinStartSprite.gameObject.SetActive (false);

			updateButtonVisibility(tabIndex);
		}
		
		private void updateButtonVisibility(int tabIndex)
		{
			// 申请好友列表的时候
			if (tabIndex == 2)
			{
				_userGoldLabel.gameObject.SetActive(false);
				_sendCoinBtn.gameObject.SetActive(false);

				_acceptedBtn.gameObject.SetActive(true);
				_refuseBtn.gameObject.SetActive(true);
				_acceptedStateObj.SetActive(false);
				_refuseStateObj.SetActive(false);
			}
			else
			{
				_userGoldLabel.gameObject.SetActive(true);
				_sendCoinBtn.gameObject.SetActive(true);

				_acceptedBtn.gameObject.SetActive(false);
				_refuseBtn.gameObject.SetActive(false);
				_acceptedStateObj.SetActive(false);
				_refuseStateObj.SetActive(false);

				// Switching to a non-request tab clears the pending click, so a send that got no
				// reply does not leave the button disabled forever.
				_sendCoinButtonClicked = false;
				UpdateSendCoinIcon();
			}
		}

		private bool canSendCoin()
		{
			// The button's enabled state is the only gate, so ClickSendCoinButton does nothing
			// during cooldown or while a send is pending.
			return _sendCoinBtn.isEnabled;
		}

		public void ClickSendCoinButton()
		{
			if (canSendCoin())
				handleSendCoinButton();
		}

		public void UpdateSendCoinIcon()
		{
			if (this.PlayerBaseState == null)
			{
				return;
			}
			var uin = PlayerBaseState.ullUin;
			
			// The current player's own panel never shows the gift button, and no cooldown or
			// sprite is drawn for it.
			if (uin == GameInfo.Instance().Uin)
			{
				_sendCoinBtn.gameObject.SetActive(false);

				_sendedSprite.SetActive(false);
				_sendSprite.SetActive(false);
				return;
			}
			CFriendInteractSendOutItem info = this.FriendModel.GetSendOutInfo(uin);
			// Cooldown is shown only while dwLastSendTime is still in the future; once it is at or
			// before now, the button is offered again.
			var now = UnixTimeUtils.ConvertNow2Long();
			// 显示收赠
			// 冷却时间
			if (info != null && info.dwLastSendTime > now)
			{
				_sendCoinButtonClicked = false;
				// The difference is positive here because of the check above, so the cast back to
				// long and then to int for formatting does not go negative.
				long cooldown = (long)(info.dwLastSendTime - now);
				_sendCoinBtn.isEnabled = false;
				_cooldownLabel.gameObject.SetActive(true);
				_cooldownLabel.text = UnixTimeUtils.formatTimeStr((int)cooldown);
				_sendedSprite.SetActive(true);
				_sendSprite.SetActive(false);
			}
			else
			{
				_cooldownLabel.gameObject.SetActive(false);
				// 玩家已经点击，但是数据还在请求中
				if (this._sendCoinButtonClicked)
				{
					_sendCoinBtn.isEnabled = false;
				}
				else
				{
					_sendCoinBtn.isEnabled = true;
				}
				
				_sendedSprite.SetActive(false);
				_sendSprite.SetActive(true);
			}
		}

		/// 更新游戏好友的操作按钮状态
		public void UpdateGameFriendOperButtonState(GameFriendOperType type)
		{
			_acceptedBtn.gameObject.SetActive(false);
			_refuseBtn.gameObject.SetActive(false);
			if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY || type == GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL)
			{
				// The accepted and refused markers exclude each other: whichever was shown first
				// stays, and the second result is ignored.
				if (!_refuseStateObj.activeSelf)
				{
					_acceptedStateObj.SetActive(true);
				}
				// The grid is repositioned because hiding both buttons and showing one state
				// marker changes its children.
				_buttonGrid.Reposition();
			}
			else if (type == GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY || type == GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL)
			{
				if (!_acceptedStateObj.activeSelf)
				{
					_refuseStateObj.SetActive(true);
				}
				_buttonGrid.Reposition();
			}
		}

		private Color getPlayerStateColor()
		{
			if ((PlayerBaseState.iState & 1) == 1)
			{
				return Color.cyan;
			}
			return Color.white;
		}

		private string getPlayerStateString()
		{
			// 在线状态清零，否则数据无效
			int state = PlayerBaseState.iState;
			// Only the low two bits are kept, so the language key is always one of "#1517400" to
			// "#1517403"; higher status bits never change the text.
			state &= 0x03;
			string lang = string.Format("#{0}{1:D2}", 15174, state);
			return ConfigManager.GetInstance().GetLanguage(lang);
		}

		private void LoadUserHeadImage()
		{
			string szheadurl = PlayerDataUtil.GetHeadUrl(PlayerBaseState.szHeadUrl);
			UITexture userHeadImage = _headTexture;
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(szheadurl), szheadurl, userHeadImage, (bool succ) =>
			{
			});
		}

		private void handleActionButton(int buttonIndex)
		{
			if (BtnCallback != null)
			{
				// With no player set, uin 0 is passed, which the handler reads the same way as the
				// invite path.
				BtnCallback(PlayerBaseState != null ? PlayerBaseState.ullUin : 0, buttonIndex); // 0 是观战， 1 是挑战
			}
		}

		private void handleSendCoinButton()
		{
			if (PlayerBaseState == null)
			{
				return;
			}
			// 玩家当天送的数量
			CFriendInteractSendOutItem item = this.FriendModel.GetSendOutInfo(PlayerBaseState.ullUin);
			// The daily limit is checked on the client before the callback runs; with no send-out
			// record the player counts as having sent none today.
			if (item != null && item.nSendCount >= GIFT_SEND_MAX_COUNT)
			{
				MessageManager.GetInstance().Toast("#1518503", new object[] { GIFT_SEND_MAX_COUNT });
				return;
			}
			
			if (SendCoinCallBack != null)
			{
				// The flag and the disabled button must be set before the callback, since the
				// callback may trigger UpdateSendCoinIcon, which reads the flag.
				_sendCoinButtonClicked = true;
				// 按钮不可用
				_sendCoinBtn.isEnabled = false;
				SendCoinCallBack(PlayerBaseState.ullUin);
			}
		}

		private void handleAcceptedButton()
		{
			if (GameFriendOperCallBack == null || PlayerBaseState == null)
			{
				return;
			}
			UInt32 uin = (UInt32)PlayerBaseState.ullUin;

			// Accepting is blocked only when the friend list is full and no received applications
			// are pending; the toast depends on whether sent applications exist.
			if (FriendModel.IsGameFriendFull() && FriendModel.IsRecvApplyListEmpty())
			{
				// 消息提示：游戏好友已满，该用户加入失败。
				string key = FriendModel.IsSentApplyListEmpty() ? ("#1517312") : ("#1517311");
				MessageManager.GetInstance().Toast(key);
				return;
			}

			GameFriendOperCallBack(uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY);
		}

		private void handleRefuseButton()
		{
			if (GameFriendOperCallBack != null && PlayerBaseState != null)
			{
				GameFriendOperCallBack((UInt32)PlayerBaseState.ullUin, GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY);
			}
		}
	}
}
