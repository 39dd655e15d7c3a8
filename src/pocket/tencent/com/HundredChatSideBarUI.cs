/*
 * Runs a slide-in chat side bar for a table game and shows chat bubbles and voice clips for table
 * chat. Initialize subscribes to four Messenger events and, once per root, builds the panel from a
 * prefab with an emotion box and a static text box. Show and Hide slide the container with a
 * TweenPosition, and _showState with _isTweening allows one slide at a time. Sending goes through
 * OnDiapathCfgedChatInfo, which stores _chatIndex and asks the server, then OnChat, which on
 * success shows the player's own message.
 */
using System;
using UnityEngine;
using com.tencent.branevik.happy28;
namespace pocket.tencent.com
{
	public class HundredChatSideBarUI : MonoBehaviour
	{
		public const string EMOTION = "emotion info";
		public const string TEXT = "text chat info";
		/// <summary>
		/// Maximum input length that OnInputChange cuts back to.
		/// </summary>
		private const int             CONTENT_LIMIT_LEN = 30;
		public const int CUSTOMINFO = -1;
		private  GameObject        _mainPanel;
		private  TweenPosition     _mainTween;
		private  EmotionChatBoxPanel   _emotionChatBoxPanel;
		private  StaticChatBoxPanel    _staticChatBoxPanel;
		private  UIInput _inputComponent;
		private  GameObject        _textInputRoot;
		private  GameObject        _voiceInputRoot;
		private  GameObject        _textInputButton;
		private  GameObject        _voiceInputButton;
		private bool _InitEvent;
		private int  _clickTabIndex = 1;
		/// <summary>
		/// Chat config id awaiting the server reply; set when sending and cleared by
		/// ShowMyChatInfo.
		/// </summary>
		private int  _chatIndex = 0;
		public strange.extensions.signal.impl.Signal<int, string> OpsSignal = new strange.extensions.signal.impl.Signal<int, string>();
		private enum STATE
		{
			Hidding,
			Showing,
		}
		private STATE _showState = STATE.Hidding;
		/// <summary>
		/// True while a slide plays; Show and Hide ignore requests until OnTweenEnd clears it.
		/// </summary>
		private bool _isTweening;

		/// <summary>
		/// Listeners are registered even when rootObj is null. If a ChatSideBar child already
		/// exists, no prefab is loaded and _mainPanel keeps its current value. A failed asset load
		/// returns before the panel is deactivated.
		/// </summary>
		internal void Initialize(IItemModel model, GameObject rootObj)
		{
			InitEvnetListener();
			if (rootObj != null)
			{
				Transform parent = rootObj.transform;
				if( rootObj.transform.Find("ChatSideBar") == null )
				{
					Asset tempAsset = AssetManager.GetInstance().LoadAsset("HundredChatSideBar", eAssetType.UIPrefab);
					if (tempAsset == null || tempAsset.Value == null)
					{
						return;
					}
					_mainPanel =  Instantiate(tempAsset.Value, parent.position, Quaternion.identity) as GameObject;
					_mainPanel.name = "ChatSideBar";
					_mainPanel.transform.parent = parent;
					_mainPanel.transform.localScale = new Vector3(1, 1, 1);

					UIEventListener.Get(_mainPanel.transform.Find("Click Area").gameObject).onClick = ClickEmptyArea;

					_mainTween = _mainPanel.transform.Find("Container").gameObject.GetComponent<TweenPosition>();
					_mainTween.SetOnFinished(OnTweenEnd);

					// This absolute path reaches the panel just created only when rootObj is the
					// top-level object named UI Root.
					GameObject uiRoot = GameObject.Find("UI Root/ChatSideBar/Container");

					_emotionChatBoxPanel = new EmotionChatBoxPanel(model, uiRoot, new Vector3(0,34));
					_staticChatBoxPanel  = new StaticChatBoxPanel(uiRoot, new Vector3(0,80));

					_staticChatBoxPanel.Show();
				}

				_mainPanel.SetActive(false);
			}

		}

		/// <summary>
		/// The flag keeps repeated Initialize calls from subscribing the same handlers twice.
		/// </summary>
		private void InitEvnetListener()
		{
			if (!_InitEvent)
			{
				Messenger<int>.AddListener("Event_501", OnShowChatPanel);
				Messenger<int, uint>.AddListener("Event_504", OnDiapathCfgedChatInfo);
				Messenger<int>.AddListener("Event_505", OnChat);
				Messenger<ChatNotifyData, GameObject, Vector3, bool>.AddListener("Event_4308", ShowChatInfo);
				_InitEvent = true;
			}
		}

		private void RemoveEventListener()
		{
			if (_InitEvent)
			{
				Messenger<int>.RemoveListener("Event_501", OnShowChatPanel);
				Messenger<int, uint>.RemoveListener("Event_504", OnDiapathCfgedChatInfo);
				Messenger<int>.RemoveListener("Event_505", OnChat);
				Messenger<ChatNotifyData, GameObject, Vector3, bool>.RemoveListener("Event_4308", ShowChatInfo);
				_InitEvent = false;
			}
		}

		/// <summary>
		/// Positive values show that tab. Zero or negative forces an immediate hide, which also
		/// tears down listeners and boxes.
		/// </summary>
		private void OnShowChatPanel(int type)
		{
			if (type > 0)
				Show(type);
			else
				Hide(true);
		}

		/// <summary>
		/// Type 1 selects the static box and type 2 the emotion box; other values leave the boxes
		/// as they are. The slide-in starts only from the hidden, idle state, so Show while open
		/// just switches boxes.
		/// </summary>
		internal void Show(int type)
		{
			if (type == 1)
			{
				_emotionChatBoxPanel.Hide();
				_staticChatBoxPanel.Show();
			}
			else if(type == 2)
			{
				_emotionChatBoxPanel.Show();
				_staticChatBoxPanel.Hide();
			}

			if (!_isTweening && _showState == STATE.Hidding)
			{
				_mainPanel.SetActive(true);
				_mainTween.enabled = true;
				_isTweening = true;

				_showState = STATE.Showing;
				_mainTween.PlayForward();
			}
		}

		internal void ResetContent()
		{

		}

		internal void Hide(bool isForce = false)
		{
			// A forced hide skips the animation. When hidden, the tween is rebuilt: the container
			// is moved to x = -828, with a 0.2 s slide from -823 to -313.
			if(isForce)
			{
				if (_showState == STATE.Showing)
				{
					_isTweening = false;
					_showState = STATE.Hidding;
					_mainTween.ResetToBeginning();
					_mainTween.enabled = false;
				}
				else if(_showState == STATE.Hidding)
				{
					_isTweening = false;
					_showState = STATE.Hidding;
					_mainTween.ResetToBeginning();

					GameObject tweenObj = _mainPanel.transform.Find("Container").gameObject;
					tweenObj.transform.localPosition = new Vector3(-828, 0, 0);
					Destroy(_mainTween);

					_mainTween = tweenObj.AddComponent<TweenPosition>();
					_mainTween.from = new Vector3(-823, 0, 0);
					_mainTween.to   = new Vector3(-313, 0, 0);
					_mainTween.style = UITweener.Style.Once;
					_mainTween.duration = 0.2f;
					_mainTween.SetOnFinished(OnTweenEnd);

					_mainTween.enabled = false;
				}

				// Removes every listener, so after a forced hide no event reaches this bar until
				// Initialize runs again.
				Destroy();

				HundredChatBubble.GetInstance().Destroy();

				_mainPanel.SetActive(false);
				return;
			}

			// A normal hide plays the slide backwards; OnTweenEnd deactivates the panel when it
			// ends.
			if (!_isTweening && _showState == STATE.Showing)
			{
				_isTweening = true;

				_showState = STATE.Hidding;
				_mainTween.PlayReverse();
			}

		}

		internal void Destroy()
		{
			RemoveEventListener();
			if (_emotionChatBoxPanel != null)
			{
				_emotionChatBoxPanel.Destroy();
			}

			if (_staticChatBoxPanel != null)
			{
				_staticChatBoxPanel.Destroy();
			}
		}

		internal void UpdateItemInfo(IItemModel model)
		{
			_emotionChatBoxPanel.UpdateItemInfo( model );
		}

		/// <summary>
		/// Ids 1 to 999 are text entries. They show a bubble at the sender's seat and a voice clip
		/// chosen by gender, 1 being male and anything else female. TalkType 3 entries are ignored.
		/// </summary>
		internal void ShowChatInfo(ChatNotifyData para, GameObject rootObj, Vector3 location, bool isMeInTable )
		{
			HundredModel model = DataReader.GetInstance().GetHundredModel();
			if (model == null) return;

			if (HundredGameMainView.Instance == null) return;

			int seatIndex = model.GetSitPlayerPosByUin((uint)para.iSrcUin);
			int chatCfgIndex = para.nTalkID;

			if (chatCfgIndex > 0 && chatCfgIndex < 1000) // is text chat
			{
				TChatCfg tChatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(chatCfgIndex);
				if (tChatCfg != null)
				{
					if (tChatCfg.TalkType == 3)
						return;

					Log.D(ELogTag.Chat, "Chat Text Respond  seatIndex : " + seatIndex + "   Content:" + tChatCfg.Content);

					Vector3 textPosition = HundredGameMainView.Instance.GetBubbleBindPos(seatIndex);
					HundredChatBubble.GetInstance().ShowBubble(seatIndex, tChatCfg.Content, textPosition);

					DataReader.GetInstance().GetPlayerProfile((uint)para.iSrcUin, (Pocket.CPlayerBaseState getPlayer) =>
						{
							if(getPlayer != null)
							{
								if (getPlayer.iGender == 1)
								{
									//male
									GameSound.Instance.Play(tChatCfg.VoiceMale, 1.0f, false);
								}
								else
								{
									//female
									GameSound.Instance.Play(tChatCfg.VoiceFamale, 1.0f, false);
								}
							}

						},
						false
					);
				}
			}
			else if (chatCfgIndex <= IDUtil.ID_EMOTION_MAX && chatCfgIndex >= IDUtil.ID_EMOTION_MIN)// is Emotion
			{
				TEmotionCfg tEmotionCfg = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(chatCfgIndex);
				if (tEmotionCfg != null)
				{
					if (HundredGameMainView.Instance != null)
					{
						Vector3 emotionPosition = HundredGameMainView.Instance.GetEmotionBindPos(seatIndex);
					}
				}
			}
		}

		/// <summary>
		/// Seat 0 is the local player. A missing or TalkType 3 entry returns before the send sound
		/// and before _chatIndex is cleared.
		/// </summary>
		internal void ShowMyChatInfo()
		{
			if (_chatIndex <= 0 || HundredGameMainView.Instance == null) return;

			if (_chatIndex > 0 && _chatIndex < 1000)
			{
				TChatCfg tChatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatIndex);
				if (tChatCfg != null)
				{
					if (tChatCfg.TalkType == 3)
						return;

					Vector3 textPosition = HundredGameMainView.Instance.GetBubbleBindPos(0);
					HundredChatBubble.GetInstance().ShowBubble(0, tChatCfg.Content, textPosition);

					DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, (Pocket.CPlayerBaseState getPlayer) =>
						{
							if (getPlayer != null)
							{
								if (getPlayer.iGender == 1)
								{
									//male
									GameSound.Instance.Play(tChatCfg.VoiceMale, 1.0f, false);
								}
								else
								{
									//female
									GameSound.Instance.Play(tChatCfg.VoiceFamale, 1.0f, false);
								}
							}
						},
						false
					);
				}
			}
			else if( _chatIndex <= IDUtil.ID_EMOTION_MAX && _chatIndex >= IDUtil.ID_EMOTION_MIN)
			{
				TEmotionCfg emotionCfg = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(_chatIndex);
				if (emotionCfg != null )
				{
					if (HundredGameMainView.Instance != null)
					{
						GameObject root = GameObject.Find("UI Root");
						Vector3 position = HundredGameMainView.Instance.GetEmotionBindPos(0);
					}
				}
			}

			GameSound.Instance.Play("Sounds/sendChatMsg.wav", 1.0f, false);

			_chatIndex = 0;
		}

		/// <summary>
		/// Hides the bar with the slide, remembers the id and requests the chat for the current
		/// room; the result comes back as Event_505 to OnChat.
		/// </summary>
		private void OnDiapathCfgedChatInfo(int chatCfgIndex, uint dstUin)
		{
			Hide();
			_chatIndex = chatCfgIndex;
			Log.D(ELogTag.Chat, "=====>CRequestTalkOnTable: chatCfgIndex:{0}", chatCfgIndex);
			GameSvrLogic.Instance().ReqHPUserChat( DataReader.GetInstance().GetHundredModel().RoomId, 1, chatCfgIndex, dstUin ); 
		}

		/// <summary>
		/// 0 means accepted and 629 shows a localized notice; other codes are ignored and leave
		/// _chatIndex set.
		/// </summary>
		private void OnChat(int result)
		{
			if (result == 0) 
			{
				ShowMyChatInfo();
			}
			else if(result == 629)
			{
				MessageManager.GetInstance().Toast( ConfigManager.GetInstance().GetLanguage("#00501") );
			}
		}

		private void OnInputChange ()
		{
			// A 35-character input is cut to its first 30 characters.
			string curInput = _inputComponent.value;
			if (curInput.Length > CONTENT_LIMIT_LEN)
			{
				_inputComponent.value = curInput.Substring(0, CONTENT_LIMIT_LEN);
			}
		}

		private void OnSubmit()
		{
		}

		private void OnSendTxtMsg(GameObject button)
		{
 			OnSubmit();
		}

		private void OnChangeToText(GameObject button)
 		{
			_voiceInputButton.SetActive(true);
			_textInputButton.SetActive(false);
			_textInputRoot.SetActive(true);
			_voiceInputRoot.SetActive(false);
		}

		private void OnChangeToVoice(GameObject button)
		{
			_voiceInputButton.SetActive(false);
			_textInputButton.SetActive(true);
			_textInputRoot.SetActive(false);
			_voiceInputRoot.SetActive(true);
		}

		private void ClickEmptyArea(GameObject obj)
		{
			Hide();
		}

		/// <summary>
		/// After a reverse slide the state is already Hidding, so the panel is deactivated; after a
		/// forward slide it stays active.
		/// </summary>
		private void OnTweenEnd()
		{
			_isTweening = false;
			if (_mainPanel != null)
			{
				_mainPanel.SetActive(_showState != STATE.Hidding);
			}
		}

		private void OnClickButton(GameObject obj)
		{
			// The tab index is the name's last character, so Button_2 gives 2; a name not ending
			// in a digit makes Convert.ToInt32 throw.
			int nIdx = System.Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
			for (int i = 1; i < 3; ++i)
			{
				string parentName = "Container/" + "Button_" + i;
				UISprite sprite = _mainPanel.transform.Find(parentName + "/Sprite").gameObject.GetComponent<UISprite>();
				// The clicked tab gets suffix 1 and the other 2, e.g. chat_tab_1_1 and
				// chat_tab_2_2 for tab 1.
				sprite.spriteName = "chat_tab_" + i + "_" + ((i == nIdx) ? "1" : "2" );
			}

			//刷新页面
			_emotionChatBoxPanel.Hide();
			_staticChatBoxPanel.Hide();
			switch (nIdx)
			{
			case 1:
				{
					_staticChatBoxPanel.Show();
					break;
				}
			case 2:
				{
					_emotionChatBoxPanel.Show();
					break;
				}
			default:
				break;
			}
		}
	}
}
