/*
 * Builds and drives a slide-in chat side bar. Initialize loads the ChatSideBar prefab once under
 * the given root, wires up its click area, its two tab buttons and its tween, and then hides it.
 * Global Messenger events do the rest: Event_501 opens or closes the bar, Event_504 sends a chosen
 * chat entry to the game server, Event_505 handles the server's answer to that send, and Event_503
 * shows chat from other seats. Show, Hide and OnTweenEnd share _showState and _isTweening so that
 * a new slide cannot start while one is running. _chatIndex carries the chosen entry from the send
 * request to the success reply, where ShowMyChatInfo displays it locally and clears it.
 */
namespace pocket.tencent.com
{
    using strange.extensions.signal.impl;
    using System;
    using UnityEngine;
    using Pocket;
    using global::com.tencent.branevik.happy28;

    public class StuffyBrandChatSideBarUI : MonoBehaviour
    {
        //-------------------------------------------------
        public const string EMOTION = "emotion info";
        public const string TEXT = "text chat info";
        public const int CUSTOMINFO = -1;

        /// <summary>
        /// 限制输入的字数
        /// </summary>
        private const int CONTENT_LIMIT_LEN = 30;

        /// <summary>
        /// 面板中的数据
        /// </summary>
        private UnityEngine.GameObject _mainPanel;
        /// <summary>
        /// Slides the Container child. A forced Hide from the hidden state destroys this component
        /// and assigns a new one, so the field must be re-read rather than cached elsewhere.
        /// </summary>
        private TweenPosition _mainTween;
        private EmotionChatBoxPanel _emotionChatBoxPanel;
        private StaticChatBoxPanel _staticChatBoxPanel;
        private UIInput _inputComponent;
        private GameObject _textInputRoot;
        private GameObject _voiceInputRoot;
        private GameObject _textInputButton;
        private GameObject _voiceInputButton;

        //操作事件集合
        public Signal<int, string> OpsSignal = new Signal<int, string>();

        /// <summary>
        /// 存储\注册事件
        /// </summary>
        private bool _InitEvent = false;

        /// <summary>
        /// 当前聊天信息索引（唯一索引；
        /// 1.静态表中从1开始；
        /// 2.静态表表情配置从1000开始；
        /// 3.自定义聊天信息的索引为-1；
        /// 注：所有的索引值都保证唯一）
        /// </summary>
        private int _chatIndex;

        private int _clickTabIndex = 1;
        /// <summary>
        /// Defaults to Hidding, the first enum member, so the first Show call is allowed to slide
        /// in.
        /// </summary>
        private STATE _showState;
        /// <summary>
        /// True from the start of a slide until OnTweenEnd. While it is set, Show and non-forced
        /// Hide ignore their calls.
        /// </summary>
        private bool _isTweening;

        enum STATE
        {
            Hidding,
            Showing
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        internal void Initialize(IItemModel model, GameObject rootObj)
        {
            // Listeners are registered before the root check, so events are handled even when the
            // root is null or the prefab fails to load.
            InitEvnetListener();
            if (rootObj != null)
            {
                Transform canvas = rootObj.transform;
                // The panel is built only when the root has no ChatSideBar child yet. Otherwise
                // the earlier _mainPanel is reused.
                if (rootObj.transform.Find("ChatSideBar") == null)
                {
                    var asset = AssetManager.GetInstance().LoadAsset("ChatSideBar", eAssetType.UIPrefab, null);
                    // If the load fails, the method returns before _mainPanel is assigned and
                    // before the panel is hidden.
                    if (asset == null || asset.Value == null)
                    {
                        return;
                    }
                    //实例化
                    _mainPanel = Instantiate(asset.Value, canvas.position, Quaternion.identity) as GameObject;
                    _mainPanel.name = "ChatSideBar";
                    _mainPanel.transform.parent = canvas;
                    // Setting transform.parent keeps the world scale, so the local scale is forced
                    // back to 1 after parenting.
                    _mainPanel.transform.localScale = new Vector3(1f, 1f, 1f);

                    UIEventListener.Get(_mainPanel.transform.Find("Click Area").gameObject).onClick = this.ClickEmptyArea;
                    _mainTween = _mainPanel.transform.Find("Container").gameObject.GetComponent<TweenPosition>();
                    _mainTween.SetOnFinished(OnTweenEnd);

                    // i runs over 1 and 2, so Button_1 and Button_2 share OnClickButton, which
                    // reads the tab number from the last character of the button name.
                    for (int i = 1; i < 3; ++i)
                    {
                        string path = "Container/Button_" + i;
                        GameObject button = _mainPanel.transform.Find(path).gameObject;
                        UIEventListener.Get(button).onClick = this.OnClickButton;
                    }

                    // The lookup uses an absolute scene path, so it only resolves when the new
                    // panel sits directly under an active object named UI Root.
                    GameObject container = GameObject.Find("UI Root/ChatSideBar/Container");
                    _emotionChatBoxPanel = new EmotionChatBoxPanel(model, container, new Vector3(24, 34, 0));
                    _staticChatBoxPanel = new StaticChatBoxPanel (container, new Vector3(36 , 80, 0));
                    // The text tab starts visible, which matches tab 1.
                    _staticChatBoxPanel.Show();
                }
                // The panel stays inactive until Show turns it on.
                _mainPanel.SetActive(false);
            }
        }

        //注册事件监听
        private void InitEvnetListener()
        {
            if (!_InitEvent)
            {
                Messenger<int>.AddListener("Event_501", this.OnShowChatPanel);
                Messenger<int, uint>.AddListener("Event_504", this.OnDiapathCfgedChatInfo);
                Messenger<int>.AddListener("Event_505", this.OnChat);
                Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", this.ShowChatInfo);
                _InitEvent = true;
            }
        }

        //移除
        private void RemoveEventListener()
        {
            if (_InitEvent)
            {
                Messenger<int>.RemoveListener("Event_501", this.OnShowChatPanel);
                Messenger<int, uint>.RemoveListener("Event_504", this.OnDiapathCfgedChatInfo);
                Messenger<int>.RemoveListener("Event_505", this.OnChat);
                Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", this.ShowChatInfo);
                _InitEvent = false;
            }
        }

        /// <summary>
        /// 监听判断显示还是隐藏聊天面板
        /// </summary>
        private void OnShowChatPanel(int type)
        {
            // Zero or a negative type forces an immediate hide. Any positive value just starts the
            // slide-in, and Show does not use the value otherwise.
            if (type <= 0)
            {
                Hide(true);
            }
            else
            {
                Show(type);
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        internal void Show(int type)
        {
            // Ignored while a slide is running or when the bar is already showing.
            if (!_isTweening)
            {
                if (_showState == STATE.Hidding)
                {
                    //处理动画实现
                    _mainPanel.SetActive(true);
                    _mainTween.enabled = true;
                    _isTweening = true;
                    _showState = STATE.Showing;
                    // Slides Container along x from 823 to 314 at y -48. from and to are set here
                    // on every show, so Show still slides in even after a forced Hide has left the
                    // tween set to the reverse direction. OnTweenEnd later clears _isTweening and
                    // keeps the panel active.
                    _mainTween.from = new Vector3(823, -48, 0);
                    _mainTween.to = new Vector3(314, -48, 0);
                    _mainTween.PlayForward();
                }
            }
        }

        //重置聊天面板面板内容
        internal void ResetContent()
        {
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        internal void Hide(bool isForce = false)
        {
            // The forced path skips the animation and hides the bar immediately.
            if (isForce)
            {
                // Stops a shown or in-flight slide and rewinds the tween so the next Show starts
                // cleanly.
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
                    //重置回话框时间为退出的时间
                    GameObject Container = _mainPanel.transform.Find("Container").gameObject;
                    Container.transform.localPosition = new Vector3(-828, 0, 0);
                    Destroy(_mainTween);
                    _mainTween = Container.AddComponent<TweenPosition>();
                    _mainTween.from = new Vector3(314, -48, 0);
                    _mainTween.to = new Vector3(823, -48, 0);
                    _mainTween.style = UITweener.Style.Once;
                    _mainTween.duration = 0.2f;
                    _mainTween.SetOnFinished(OnTweenEnd);
                    _mainTween.enabled = false;
                }

                //处理一些表情播放
                this.Destroy();
                StuffyBrandChatBubble.GetInstance().Destroy();
                _mainPanel.SetActive(false);
                return;
            }

            // A non-forced hide only acts when the bar is fully shown and idle. It plays the slide
            // in reverse, and OnTweenEnd then sees Hidding and deactivates the panel.
            if (!_isTweening && _showState == STATE.Showing)
            {
                _isTweening = true;
                _showState = STATE.Hidding;
                _mainTween.PlayReverse();
            }
        }

        /// <summary>
        /// 销毁内存
        /// </summary>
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
        /// <summary>
        /// 更新数据 
        /// 切桌后能进入此接口表示玩家已经进入新桌子 可以获取新桌子数据
        /// </summary>
        internal void UpdateItemInfo(IItemModel model)
        {
            //更新表情面板数据  要更新自己身上物品数据
            _emotionChatBoxPanel.UpdateItemInfo(model);

            //文字面板不需要更新数据
        }

        /// <summary>
        /// 显示请求到的聊天信息
        /// </summary>
        internal void ShowChatInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
        {
            //求余得到座位在界面上的位置
            StuffyBrandModel model = DataReader.GetInstance().GetStuffyBrandModel();
            // Event_503 handler for chat from any seat. Messages are dropped when there is no
            // model, when the sender's uin is not at the table, or when there is no main view.
            if (model == null)
            {
                return;
            }

            CFBPlayerInfo playerInfo = model.GetPlayerByUin((uint)para.iSrcUin);
            if (playerInfo == null || StuffyBrandGameMainView.Instance == null)
            {
                return;
            }

            // Turns the sender's seat into a screen slot relative to the local seat, with the
            // local seat as slot 0.
            var playerPostIndex = model.GetPlayerPosIndx(playerInfo.bSeatNum);

            //播放文字或声音信息
            int nTalkID = para.nTalkID;
            // IDs from 1 to 999 are text entries from TChatCfg. VIP talk types are skipped.
            if (nTalkID > 0 && nTalkID < 1000)
            {
                //本地聊天对应索引  本地静态表可以获取基本信息
                TChatCfg chatConfing = ConfigManager.GetInstance().GetConfig<TChatCfg>(nTalkID);
                if (chatConfing != null && chatConfing.TalkType != STATE_TalkType.TalkType_Vip)
                {
                    Log.D(ELogTag.Chat, "Chat Text Respond  seatIndex : " + playerPostIndex + "   Content:" + chatConfing.Content);
                    Vector3 ff = StuffyBrandGameMainView.Instance.GetBubbleBindPos(playerPostIndex);
                    StuffyBrandChatBubble.GetInstance().ShowBubble(playerPostIndex, chatConfing.Content, ff);
                    // The voice line plays once the profile arrives: iGender 1 plays VoiceMale,
                    // and any other gender plays VoiceFamale. If the profile is null, only the
                    // bubble shows.
                    DataReader.GetInstance().GetPlayerProfile((uint)para.iSrcUin, delegate(CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {

                            if (getPlayer.iGender == 1) //性别区分
                            {
                                GameSound.Instance.Play(chatConfing.VoiceMale);
                            }
                            else
                            {
                                GameSound.Instance.Play(chatConfing.VoiceFamale);
                            }
                        }

                    });

                    
                }
            }
            //表情信息处理
            else if (nTalkID <= IDUtil.ID_EMOTION_MAX && nTalkID >= IDUtil.ID_EMOTION_MIN)
            {
                // Emotion IDs inside the IDUtil range play at the seat's emotion anchor, using the
                // head picture found under rootObj at HeadBg/HeadPic.
                TEmotionCfg emotionConfig = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(nTalkID);

                if (emotionConfig != null && StuffyBrandGameMainView.Instance != null)
                {
                    Vector3 ff = StuffyBrandGameMainView.Instance.GetEmotionBindPos(playerPostIndex);
                    GameObject headPic = rootObj.transform.FindChild("HeadBg/HeadPic").gameObject;
                    ChatEmotionPlayer.GetInstance().PlayEmotion(playerPostIndex, emotionConfig.ID,
                                               rootObj, ff, headPic);
                }
            }
        }

        /// <summary>
        /// 显示自身聊天
        /// </summary>
        internal void ShowMyChatInfo()
        {
            // Returns early, and skips the send sound, when nothing is pending.
            if (_chatIndex <= 0 || StuffyBrandGameMainView.Instance == null)
            {
                return;
            }

            if (_chatIndex > 0 && _chatIndex < 1000)
            {
                //本地聊天对应索引  本地静态表可以获取基本信息
                TChatCfg chatConfing = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatIndex);
                if (chatConfing != null && chatConfing.TalkType != STATE_TalkType.TalkType_Vip)
                {
                    // The local player always uses slot 0, the same slot GetPlayerPosIndx gives
                    // the player's own seat.
                    Vector3 ff = StuffyBrandGameMainView.Instance.GetBubbleBindPos(0);
                    StuffyBrandChatBubble.GetInstance().ShowBubble(0, chatConfing.Content, ff);

                    DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {

                            if (getPlayer.iGender == 1) //性别区分
                            {
                                GameSound.Instance.Play(chatConfing.VoiceMale);
                            }
                            else
                            {
                                GameSound.Instance.Play(chatConfing.VoiceFamale);
                            }
                        }
                    });

                    

                }
            }
            //表情信息处理
            else if (_chatIndex <= IDUtil.ID_EMOTION_MAX && _chatIndex >= IDUtil.ID_EMOTION_MIN)
            {
                TEmotionCfg emotionConfig = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(_chatIndex);
                //计算表情id  对应位置逻辑
                if (emotionConfig != null && StuffyBrandGameMainView.Instance != null)
                {
                    // The local head picture is found through a fixed hierarchy path under UI
                    // Root, because this handler gets no root object.
                    GameObject canvasRt = GameObject.Find("UI Root");
                    Vector3 ff = StuffyBrandGameMainView.Instance.GetEmotionBindPos(0);
                    GameObject headPic = canvasRt.transform.FindChild("StuffyBrandGameMainView(Clone)/Root/OwnerPlayerInfo/AnchorRoot/PlayerHead/HeadBg/HeadPic").gameObject;
                    ChatEmotionPlayer.GetInstance().PlayEmotion(0, emotionConfig.ID, canvasRt, ff, headPic);
                }
            }

            //在自己发送聊天信息后直接播放音效，不再等服务器返回
            GameSound.Instance.Play("Sounds/sendChatMsg.wav");

            //重置
            _chatIndex = 0;
        }

        //添加监听 -------------------------------------------
        //接收点击聊天方案的消息
        private void OnDiapathCfgedChatInfo(int chatCfgIndex, uint dstUin)
        {
            //收回面板-所有聊天操作都在聊天完毕后进行处理
            Hide(false);
            // Stored before the request so OnChat can show the entry when the send succeeds.
            // Picking again before the reply overwrites it.
            _chatIndex = chatCfgIndex;
            Log.D(ELogTag.Chat, "=====>CRequestTalkOnTable: chatCfgIndex:" + chatCfgIndex);
            // Sends a normal-type talk with the chosen index and target uin for the model's
            // current room.
            GameSvrLogic.Instance().ReqFBUserChat(DataReader.GetInstance().GetStuffyBrandModel().RoomId, (int)FB_TALK_TYPE.FB_TALK_NORMAL, chatCfgIndex, dstUin);
        }

        //监听发送聊天回调
        private void OnChat(int result)
        {
            // Result 0 means the send succeeded. EM_CAN_NOT_TALK shows a toast, and any other code
            // is ignored, which leaves _chatIndex set until the next pick.
            if (result == 0)
            {
                ShowMyChatInfo();
            }
            else if (result == (int)EMException.EM_CAN_NOT_TALK)
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#00501"));
            }
        }

        private void OnInputChange()
        {
            // For example, a 35-character value is cut back to its first 30 characters. Shorter
            // values are left alone.
            string temp = _inputComponent.value;
			if (temp.Length > CONTENT_LIMIT_LEN)
			{
				_inputComponent.value = temp.Substring(0, CONTENT_LIMIT_LEN);
			}
        }

        private void OnSubmit()
        {
        }

        /// <summary>
        /// 点击触发发送聊天信息
        /// </summary>
        /// <param name="button"></param>
        private void OnSendTxtMsg(GameObject button)
        {
            OnSubmit();
        }

        /// <summary>
        /// 切换文本\语音输入
        /// </summary>
        /// <param name="button"></param>
        private void OnChangeToText(GameObject button)
        {
            // Shows the text input area and offers the voice button as the way back.
            _voiceInputButton.SetActive(true);
            _textInputButton.SetActive(false);
            _textInputRoot.SetActive(true);
            _voiceInputRoot.SetActive(false);
        }

        /// <summary>
        /// 切换语音输入
        /// </summary>
        /// <param name="button"></param>
        private void OnChangeToVoice(GameObject button)
        {
            // The mirror of OnChangeToText: shows the voice input area and offers the text button.
            _voiceInputButton.SetActive(false);
            _textInputButton.SetActive(true);
            _textInputRoot.SetActive(false);
            _voiceInputRoot.SetActive(true);
        }

        /// <summary>
        /// 点击空白关闭聊天框
        /// </summary>
        private void ClickEmptyArea(GameObject obj)
        {
            Hide(false);
        }

        /// <summary>
        /// 动画结束
        /// </summary>
        private void OnTweenEnd()
        {
            // Both the original tween and its replacement call this. The panel stays active only
            // when the slide ends in the Showing state.
            _isTweening = false;
            if (_mainPanel != null)
            {
                _mainPanel.SetActive(!(_showState == STATE.Hidding));
            }
        }

        /// <summary>
        /// 标签切换
        /// </summary>
        private void OnClickButton(GameObject obj)
        {
            // The tab number is the last character of the name, so "Button_2" gives 2. Only
            // single-digit button names work.
            int clickIndex = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
            for (int i = 1; i < 3; ++i)
            {
                string path = "Container/Button_" + i;
                UISprite icon = _mainPanel.transform.Find(path + "/Sprite").gameObject.GetComponent<UISprite>();
                // The clicked tab gets the sprite suffix 1 and the others get 2. Clicking tab 2
                // gives chat_tab_1_2 and chat_tab_2_1.
                icon.spriteName = "chat_tab_"+i+"_"+ (i == clickIndex ? "1" : "2");
            }
            // Both panels are hidden first, then only the chosen one is shown. Any index other
            // than 1 or 2 leaves both hidden.
            _emotionChatBoxPanel.Hide();
            _staticChatBoxPanel.Hide();
            switch (clickIndex)
            {
                case 1:
                    _staticChatBoxPanel.Show();
                   break;
                case 2:
                    _emotionChatBoxPanel.Show();
                   break;
            }
        }
    }
}
