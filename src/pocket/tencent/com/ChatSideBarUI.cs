/*
 * Drives the chat side bar in a game scene. Initialize subscribes to Messenger events, then loads
 * and parents the side-bar prefab. It also wires the bar's two tab buttons to an emotion panel and
 * a fixed-phrase panel. Showing and hiding slide a container with a TweenPosition, and _showState
 * and _isTweening keep a new slide from starting mid-tween. When a sub-panel broadcasts Event_504
 * with a chat config ID, the ID is stored and sent to the server; Event_505 later carries the
 * result, and on success the player's own bubble or emotion is shown. Event_503 shows messages
 * from other seated players in the same way.
 */
using System;
using UnityEngine;
using Pocket;
using com.tencent.branevik.happy28;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class ChatSideBarUI : View
    {

        /// <summary>
        /// Records the target of the latest Show or Hide call. It changes when a slide starts, not
        /// when it ends, and OnTweenEnd reads it to decide whether the panel stays active.
        /// </summary>
        enum STATE :int
        {
            Hidding = 0,
            Showing = 1
        }
    
        /// <summary>
        /// Maximum number of characters that OnInputChange leaves in the text input.
        /// </summary>
        const int CONTENT_LIMIT_LEN = 30;

        public const string EMOTION = "emotion info";

        public const string TEXT = "text chat info";

        /// <summary>
        /// Equals the Index value -1 that OnDiapatchHistoryInfo treats as custom text; for that
        /// Index the content string is dispatched instead of an empty one.
        /// </summary>
        public const int CUSTOMINFO = -1;

        private GameObject _mainPanel;

        private TweenPosition _mainTween;

        private EmotionChatBoxPanel _emotionChatBoxPanel;

        private StaticChatBoxPanel _staticChatBoxPanel;

        private HistoryChatBoxPanel _historyChatBoxPanel;

        private UIInput _inputComponent;
        private GameObject _textInputRoot;
        private GameObject _voiceInputRoot;
        private GameObject _textInputButton;
        private GameObject _voiceInputButton;

        /// <summary>
        /// Set once the four Messenger listeners are added, so repeated InitEvnetListener or
        /// RemoveEventListener calls never add or remove them twice.
        /// </summary>
        private bool _InitEvent = false;

        /// <summary>
        /// Config ID of the player's own chat message while it waits for the server reply. A value
        /// of 0 means nothing is pending, and ShowMyChatInfo sets it back to 0 after use.
        /// </summary>
        private int _chatIndex = 0;

        private STATE _showState = STATE.Hidding;

        /// <summary>
        /// True while the container tween plays. Show and the non-forced Hide do nothing while it
        /// is set, and OnTweenEnd clears it.
        /// </summary>
        private bool _isTweening = false;

        private int _clickTabIndex = 1;

        /// <summary>
        /// Result code that OnChat compares against to show a toast instead of the message.
        /// </summary>
        private int ERET_TFSVR_TALK_TOO_MUCH = 411;

        /// <summary>
        /// Carries an index and a text from OnDiapatchHistoryInfo; the text is empty unless the
        /// index is -1.
        /// </summary>
        public Signal<int,string> OpsSignal = new Signal<int, string>();

        #region Pblic interface
        
        /// <summary>
        /// Subscribes to events first, so the listeners exist even when the prefab cannot be
        /// loaded. The prefab is built only when rootObj has no child named ChatSideBar, and the
        /// panel starts inactive until Show activates it.
        /// </summary>
        internal void Initialize(IItemModel model, GameObject rootObj)
        {
            InitEvnetListener();

            if (rootObj != null)
            {
                Transform rootTransform = rootObj.transform;
                GameObject child = rootObj.transform.Find("ChatSideBar")!=null? rootObj.transform.Find("ChatSideBar").gameObject:null;
                if (child == null)
                {
                    Asset assetObj = AssetManager.GetInstance().LoadAsset("ChatSideBar", eAssetType.UIPrefab);
                    if (assetObj == null || assetObj.Value == null)
                    {
                        // Without the prefab there is nothing to wire, so the method leaves before
                        // deactivating anything.
                        return;
                    }
                    _mainPanel = GameObject.Instantiate(assetObj.Value,rootTransform.position,Quaternion.identity) as GameObject;
                    _mainPanel.name = "ChatSideBar";
                    _mainPanel.transform.parent = rootTransform;
                    _mainPanel.transform.localScale = new Vector3(1, 1, 1);


                    //Init click area
                    UIEventListener.Get(_mainPanel.transform.Find("Click Area").gameObject).onClick = ClickEmptyArea;

                    //Init tween
                    _mainTween = _mainPanel.transform.Find("Container").gameObject.GetComponent<TweenPosition>();
                    // After each forward or reverse slide, OnTweenEnd clears _isTweening and sets
                    // the panel's final active state.
                    _mainTween.SetOnFinished(OnTweenEnd);


                    GameObject defaultButton = null;
                    //Init Button
                    for (int i = 1; i < 3; i++)
                    {
                        // Builds the paths Container/Button_1 and Container/Button_2.
                        // OnClickButton later reads the trailing digit of these names as the tab
                        // index, so each name must end in a single digit.
                        string strPath = "Container/Button_" + i;
                        GameObject buttonObj = _mainPanel.transform.Find(strPath).gameObject;
                        UIEventListener.Get(buttonObj).onClick = OnClickButton;
                        if (i == 2)
                        {
                            defaultButton = buttonObj;
                        }
                    }

                    // This lookup goes by absolute scene path, so it finds the container only if
                    // the side bar just created sits at UI Root/ChatSideBar.
                    GameObject scrollViewPositionObj = GameObject.Find("UI Root/ChatSideBar/Container");
                    _emotionChatBoxPanel = new EmotionChatBoxPanel(model, scrollViewPositionObj,new Vector3(24, 34));
                    _staticChatBoxPanel = new StaticChatBoxPanel(scrollViewPositionObj, new Vector3(36, 80));

                    // The fixed-phrase panel is the one visible by default; the emotion panel
                    // stays inactive until its tab is clicked.
                    _staticChatBoxPanel.Show();
                }

                //Init end
                _mainPanel.SetActive(false);
            }
        }
        #endregion
        #region Private and protected functions

        /// <summary>
        /// 初始化监听事件
        /// Init events
        /// </summary>
        private void InitEvnetListener()
        {
            if (!_InitEvent )
            {
                // When Event_501 carries a value below 1 it force-closes the side bar; any other
                // value slides it open (see OnShowChatPanel).
                Messenger<int>.AddListener("Event_501", OnShowChatPanel);
                
                //From:  EmotionChatBoxPanel/StaticChatPanel
                //To:     this ,after get callback ,send msg to server 
                Messenger<int, uint>.AddListener("Event_504", OnDiapathCfgedChatInfo);

                // Event_505 carries the server result for the chat request sent in
                // OnDiapathCfgedChatInfo.
                Messenger<int>.AddListener("Event_505", OnChat);

                // Event_503 delivers chat from any seated player to ShowChatInfo.
                Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowChatInfo);

                _InitEvent = true;
            }
        }

        /// <summary>
        /// 移除监听事件
        /// Remove event listeners
        /// </summary>
        private void RemoveEventListener()
        {
            if (_InitEvent)
            {
                // Removes the same four handlers that InitEvnetListener adds. After this the side
                // bar ignores those events until InitEvnetListener runs again, which Initialize
                // does.
                Messenger<int>.RemoveListener("Event_501", OnShowChatPanel);
                Messenger<int, uint>.RemoveListener("Event_504", OnDiapathCfgedChatInfo);
                Messenger<int>.RemoveListener("Event_505", OnChat);
                Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowChatInfo);
                _InitEvent = false;
            }
        }

        /// <summary>
        /// 根据本地表情状态，展示相应的表情状态
        /// There is not the specification about the interface 
        /// </summary>
        private void OnShowChatPanel(int type)
        {
            // For example, 0 or any negative value takes the forced path of Hide, which also tears
            // down listeners and sub-panels; 1 or more calls Show.
            if (type < 1)
            {
                Hide(true);
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        ///  Close the view;or show the view;
        /// </summary>
        internal void Show()
        {
            // Show only starts from the hidden, idle state; a call made during a slide or while
            // already shown is dropped, not queued.
            if (!_isTweening && _showState == STATE.Hidding)
            {
                // The panel must be active before the tween plays so the slide is visible.
                // OnTweenEnd keeps it active afterwards because _showState is Showing.
                _mainPanel.SetActive(true);
                _mainTween.enabled = true;
                _isTweening = true;
                this._showState = STATE.Showing;

                _mainTween.PlayForward();
            }
        }
        /// <summary>
        /// Reset the data in view
        /// </summary>
        internal void ResetContent()
        {
        }

        internal void Hide(bool isForce = false)
        {
            // The forced path skips the animation. It resets the tween at once, releases
            // listeners, sub-panels and bubbles, and deactivates the panel immediately instead of
            // waiting for OnTweenEnd.
            if (isForce)
            {
                if (_showState == STATE.Showing)
                {
                    _isTweening = false;
                    _showState = STATE.Hidding;
                    _mainTween.ResetToBeginning();
                    _mainTween.enabled = false;
                }
                else if (_showState == STATE.Hidding)
                {
                    _isTweening = false;
                    _showState = STATE.Hidding;
                    _mainTween.ResetToBeginning();
                    // In the hidden state, the container is moved to a fixed local x and its tween
                    // component is destroyed. A new one is then added with fixed from/to values,
                    // 0.2 seconds and Style.Once, so the next Show starts from a set place.
                    var containerGO = _mainPanel.transform.Find("Container").gameObject;
                    containerGO.transform.localPosition = new Vector3(-828, 0, 0);
                    UnityEngine.Object.Destroy(_mainTween);
                    _mainTween = containerGO.AddComponent<TweenPosition>();
                    _mainTween.from = new Vector3(-823, 0, 0);
                    _mainTween.to = new Vector3(-313, 0, 0);
                    _mainTween.style = UITweener.Style.Once;

                    _mainTween.duration = 0.2f;
                    // The callback must be set again because it belonged to the destroyed
                    // component. Without it, _isTweening would stay true after the next slide and
                    // block both Show and Hide.
                    _mainTween.SetOnFinished(OnTweenEnd);
                    _mainTween.enabled = false;
                }
                //remove current chatview information
                Destroy();

                //Remove chat bubble
                ChatBubble.GetInstance().Destroy();
                _mainPanel.SetActive(false);
            }
            else
            {
                // The non-forced path only starts the reverse slide and sets the state to Hidding
                // at once; OnTweenEnd deactivates the panel when the slide finishes.
                if (!_isTweening && _showState == STATE.Showing)
                {
                    _isTweening = true;
                    this._showState = STATE.Hidding;
                    _mainTween.PlayReverse();
                }
            }
        }
        /// <summary>
        ///  Release memory
        /// </summary>
        internal void Destroy()
        {
            // Leaves _mainPanel untouched. It only unsubscribes and lets each sub-panel release
            // what it holds, so Hide(true) can still deactivate the panel afterwards.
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


        /// <summary>
        /// Subview only support limited type of emotion , we need call this method to refresh the emotion about can be used;
        /// </summary>
        /// <param name="model"></param>
        internal void UpdateItemInfo(IItemModel model)
        {
           // Re-runs the emotion panel's inventory check, so emotion sets become gray or usable
           // after the player's items change.
           _emotionChatBoxPanel.UpdateItemInfo(model);
        }

        /// <summary>
        /// 显示聊天信息(语音和文本聊天都一样)
        /// </summary>
        /// <param name="para"></param>
        /// <param name="rootObj"></param>
        /// <param name="location"></param>
        internal void ShowChatInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
        {
            // Looks up the sender by iSrcUin. Messages from players not found in the room model,
            // or that arrive while the main game view is absent, are dropped.
            CTFPlayerInfo nextPlayback = DataReader.GetInstance().GetLuck25Model().GetPlayerByUin((uint) para.iSrcUin);
            if (nextPlayback == null || Luck25GameMainView.Instance == null)
            {
                return;
            }

            // Converts the sender's seat number into the position index used for the bubble and
            // emotion anchors.
            int targetPos = DataReader.GetInstance().GetLuck25Model().GetPlayerPosIndx(nextPlayback.bSeatNum);
            int nTalkId = para.nTalkID;

            // IDs 1 to 999 are fixed chat phrases (TChatCfg), and IDs within IDUtil's emotion
            // range are emotions. Any other ID, including 0 or a negative one, shows nothing, and
            // phrases with TalkType 3 are skipped as well.
            if (nTalkId > 0 && nTalkId < 1000)
            {
                TChatCfg cfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(nTalkId);
                if (cfg != null && cfg.TalkType!=3)
                {
                    Log.D(ELogTag.Chat, "Chat Text Respond  seatIndex : "+targetPos +"   Content:"+cfg.Content);
                    Vector3 targetPos3 = Luck25GameMainView.Instance.GetBubbleBindPos(targetPos);

                    // The bubble appears at once. The voice clip plays only after the sender's
                    // profile arrives: VoiceMale when iGender is 1, VoiceFamale for any other
                    // value, and nothing if the profile is null.
                    ChatBubble.GetInstance().ShowBubble(targetPos, cfg.Content, targetPos3);

                    //play sound
                    DataReader.GetInstance().GetPlayerProfile((uint) para.iSrcUin, delegate(CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {
                            if (getPlayer.iGender == 1)
                            {
                                //man

                                GameSound.Instance.Play(cfg.VoiceMale, 1F, false, SoundType.Type_Sound);
                            }
                            else
                            {
                                //woman
                                GameSound.Instance.Play(cfg.VoiceFamale, 1F, false, SoundType.Type_Sound);
                            }
                        }
                    }, false);
                }
            }
            else if (nTalkId <= IDUtil.ID_EMOTION_MAX && nTalkId >= IDUtil.ID_EMOTION_MIN)
            {
                TEmotionCfg vo = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(nTalkId);


                if (vo != null && Luck25GameMainView.Instance != null)
                {
                    Vector3 targetPos3 = Luck25GameMainView.Instance.GetEmotionBindPos(targetPos);

                    // Needs rootObj to contain HeadBg/HeadPic; the emotion plays relative to that
                    // head picture and the seat's emotion anchor.
                    GameObject groundRoot = rootObj.transform.FindChild("HeadBg/HeadPic").gameObject;
                    
                    ChatEmotionPlayer.GetInstance().PlayEmotion((int)EmotionType.Play_Normal, vo.ID, rootObj, targetPos3, groundRoot);
                }
            }
        }

        /// <summary>
        ///  发送聊天信息 
        /// </summary>
        internal void ShowMyChatInfo()
        {
            // Runs after a successful server reply. _chatIndex must have been set by
            // OnDiapathCfgedChatInfo, so a reply with nothing pending does nothing.
            if (_chatIndex <= 0 || Luck25GameMainView.Instance == null)
            {
                return;
            }

            if (_chatIndex > 0 && _chatIndex < 1000)
            {
                //自定义信息
                TChatCfg cfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatIndex);
                if (cfg != null && cfg.TalkType != 3)
                {
                    // The player's own messages always use position index 0, the local seat,
                    // instead of a seat lookup.
                    Vector3 target = Luck25GameMainView.Instance.GetBubbleBindPos(0);
                    ChatBubble.GetInstance().ShowBubble(0, cfg.Content, target);
                    DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(CPlayerBaseState getPlayer)
                                                                                            {
                        if (getPlayer != null)
                        {
                            if (getPlayer.iGender == 1)
                            {
                                //man
                                GameSound.Instance.Play(cfg.VoiceMale, 1F, false, SoundType.Type_Sound);
                            }
                            else
                            {
                                //woman
                                GameSound.Instance.Play(cfg.VoiceFamale, 1F, false, SoundType.Type_Sound);
                            }
                        }
                    }, false);
                }
            }
            else if (_chatIndex <= IDUtil.ID_EMOTION_MAX && _chatIndex >= IDUtil.ID_EMOTION_MIN)
            {
                TEmotionCfg vo = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(_chatIndex);
                //表情
                if (vo != null && Luck25GameMainView.Instance != null)
                {
                    var uiRoot = GameObject.Find("UI Root");
                    Vector3 offset = Luck25GameMainView.Instance.GetEmotionBindPos(0);
                    // Uses a fixed path under UI Root to the local player's head picture, so the
                    // emotion plays only while that view instance is in the scene.
                    GameObject groundRoot = uiRoot.transform.FindChild(@"Luck25GameMainView(Clone)/Root/OwnerPlayerInfo/PlayerHead/HeadBg/HeadPic").gameObject;
                    ChatEmotionPlayer.GetInstance().PlayEmotion((int)EmotionType.Play_Normal, vo.ID, uiRoot, offset, groundRoot);
                }

            }
            // The send sound plays for any pending ID above 0, even one outside both ranges. The
            // reset to 0 keeps a repeated success reply from showing the message twice.
            GameSound.Instance.Play( "Sounds/sendChatMsg.wav", 1F, false, SoundType.Type_Sound);
            _chatIndex = 0;
        }

        /// <summary>
        /// 分发表情ID
        /// </summary>
        /// <param name="chatCfgIndex"></param>
        /// <param name="dstUin"> </param>
        private void OnDiapathCfgedChatInfo(int chatCfgIndex, uint dstUin)
        {
            // Called when a sub-panel broadcasts Event_504. The side bar starts to close, the
            // chosen ID is kept for OnChat, and the request goes to the server; the message shows
            // locally only once Event_505 reports success.
            Hide(false);
            _chatIndex = chatCfgIndex;
            Log.D(ELogTag.Chat, "=====>CRequestTalkOnTable: chatCfgIndex:{0}", chatCfgIndex);
            GameSvrLogic.Instance().ReqTfUserChat(DataReader.GetInstance().GetLuck25Model().RoomId, 1, chatCfgIndex, dstUin);
        }

        /// <summary>
        /// 处理表情返回信息
        /// </summary>
        /// <param name="result"></param>
        private void OnChat(int result)
        {
            // A result of 0 means success and shows the pending message, and the talk-too-much
            // code shows a localized toast. Any other code does nothing and leaves _chatIndex set.
            if (result == 0)
            {
                ShowMyChatInfo();
            }
            else if (result == ERET_TFSVR_TALK_TOO_MUCH)
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#00501"));
            }
        }

        /// <summary>
        ///  处理历史信息
        /// </summary>
        /// <param name="data"></param>
        private void OnDiapatchHistoryInfo(LocalChatVO data)
        {
            // An Index of -1 marks custom text, so its Content is sent; any other entry is
            // identified by its Index alone and the text is empty.
            Hide(false);
            if (data.Index != -1)
            {            
              OpsSignal.Dispatch(data.Index, string.Empty);
            }
            else
            {
              OpsSignal.Dispatch(data.Index,data.Content);
            }
            
        }

        /// <summary>
        /// 聊天信息检查，限制长度等
        /// </summary>
        private void OnInputChange()
        {
            string str = _inputComponent.value;
            // For example, a 35-character input is cut to its first 30 characters; input of 30
            // characters or fewer is left as it is.
            if (str.Length > CONTENT_LIMIT_LEN)
            {
                _inputComponent.value = str.Substring(0, CONTENT_LIMIT_LEN);
            }
        }
        private void OnSubmit()
        {

       }
        private void OnSendTxtMsg(GameObject button)
        {
           OnSubmit();
        }

        /// <summary>
        /// Text and voice modes mirror each other: each shows its own input root plus the button
        /// for switching to the other mode.
        /// </summary>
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
            Hide(false);
        }
        /// <summary>
        /// Runs after both forward and reverse slides. Since _showState was set when the slide
        /// started, a finished reverse slide deactivates the panel and a finished forward slide
        /// keeps it active.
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
            // Reads the last character of the button name as the tab index, e.g. Button_2 gives 2.
            // A name that does not end in a digit makes Convert.ToInt32 throw a FormatException.
            int clickIndex = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
            for (int i = 1; i < 3; i++ )
            {
                string strPath = "Container/Button_" + i;
                UISprite sprite = _mainPanel.transform.Find(strPath + "/Sprite").gameObject.GetComponent<UISprite>();
                // The clicked tab gets sprite suffix 1 and the other gets suffix 2; for example,
                // clicking Button_1 gives chat_tab_1_1 and chat_tab_2_2.
                sprite.spriteName = "chat_tab_" + i + "_" + (i != clickIndex ? 2 : 1);
            }

            // Both panels are hidden first so that at most one is visible afterwards. An index
            // matching neither ChatContentType value leaves both hidden.
            _emotionChatBoxPanel.Hide();
            _staticChatBoxPanel.Hide();
            switch (clickIndex)
            {
                case (int)ChatContentType.Text:
                    _staticChatBoxPanel.Show();
                    break;
                case (int)ChatContentType.Emotion:
                    _emotionChatBoxPanel.Show();
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
