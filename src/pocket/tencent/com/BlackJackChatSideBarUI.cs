/*
 * Drives a slide-in chat side bar for a blackjack table. Initialize instantiates the prefab once
 * under the given root, builds emotion and static chat panels, and subscribes to four Messenger
 * events that open or close the bar, send a configured chat, receive the send result, and render
 * other players' chats. _showState and _isTweening gate the TweenPosition so a slide starts only
 * when none is running, and OnTweenEnd activates or deactivates the panel for the final state. A
 * send stores the chat id in _chatIndex until the result event arrives, when the local player's
 * bubble or emotion is shown and the id is cleared.
 */
using UnityEngine;
using System;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;
namespace pocket.tencent.com
{
    public class BlackJackChatSideBarUI : MonoBehaviour
    {
        /// <summary>
        /// Maximum input length that OnInputChange enforces, in string characters.
        /// </summary>
        private const int CONTENT_LIMIT_LEN = 30;

        public const string EMOTION = "emotion info";
        public const string TEXT = "text chat info";
        public const int CUSTOMINFO = -1;

        public Signal<int, string> OpsSignal = new Signal<int, string>();

        private enum STATE
        {
            Hidding,
            Showing
        }

        private GameObject _mainPanel;
        private TweenPosition _mainTween;
        private int _clickTabIndex = 1;

        private EmotionChatBoxPanel _emotionChatBoxPanel;
        private StaticChatBoxPanel _staticChatBoxPanel;
        private UIInput _inputComponent;
        private GameObject _textInputRoot;
        private GameObject _voiceInputRoot;
        private GameObject _textInputButton;
        private GameObject _voiceInputButton;

        /// <summary>
        /// Set while the four Messenger listeners are subscribed, so they are added once and
        /// removed once.
        /// </summary>
        private bool _InitEvent = false;
        /// <summary>
        /// Id of the chat the local player last requested, kept until OnChat gets a zero result; 0
        /// means nothing pending.
        /// </summary>
        private int _chatIndex = 0;

        private STATE _showState = STATE.Hidding;
        /// <summary>
        /// True between starting a forward or reverse tween and OnTweenEnd; Show and non-forced
        /// Hide do nothing while it is set.
        /// </summary>
        private bool _isTweening = false;

        internal void Initialize(IItemModel model, GameObject rootObj)
        {
            // Runs before the root check, so listeners are subscribed even if the prefab fails to
            // load and the method returns early.
            this.InitEvnetListener();

            if(rootObj != null)
            {
                Transform parent = rootObj.transform;
                if(rootObj.transform.Find("ChatSideBar") == null)
                {
                    Asset prefab = AssetManager.GetInstance().LoadAsset("BlackjackChatSideBar", eAssetType.UIPrefab);
                    if(prefab == null || prefab.Value == null)
                    {
                        return;
                    }

                    this._mainPanel = GameObject.Instantiate(prefab.Value, parent.position, Quaternion.identity) as GameObject;
                    this._mainPanel.name = "ChatSideBar";
                    this._mainPanel.transform.parent = parent;
                    this._mainPanel.transform.localScale = new Vector3(1, 1, 1);

                    // Clicking the empty area runs the animated Hide, not the forced one.
                    UIEventListener.Get(this._mainPanel.transform.Find("Click Area").gameObject).onClick = this.ClickEmptyArea;

                    GameObject container = this._mainPanel.transform.Find("Container").gameObject;
                    this._mainTween = container.GetComponent<TweenPosition>();
                    // OnTweenEnd fires after both PlayForward and PlayReverse, which is how the
                    // panel is deactivated after sliding out.
                    this._mainTween.SetOnFinished(this.OnTweenEnd);

                    // GameObject.Find uses an absolute scene path, so this finds the new container
                    // only when the parent is the top-level UI Root.
                    GameObject root = GameObject.Find("UI Root/ChatSideBar/Container");
                    this._emotionChatBoxPanel = new EmotionChatBoxPanel(model, root, new Vector3(0, 34));
                    this._staticChatBoxPanel = new StaticChatBoxPanel(root, new Vector3(0, 80));
                    this._staticChatBoxPanel.Show();
                }
                this._mainPanel.SetActive(false);

            }
        }

        /// <summary>
        /// The flag guard means repeated Initialize calls do not stack subscriptions;
        /// RemoveEventListener clears it, so a later Initialize subscribes again.
        /// </summary>
        private void InitEvnetListener()
        {
            if (!this._InitEvent)
            {
                Messenger<int>.AddListener("Event_501", this.OnShowChatPanel);
                Messenger<int, uint>.AddListener("Event_504", this.OnDiapathCfgedChatInfo);
                Messenger<int>.AddListener("Event_505",  this.OnChat);
                Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", this.ShowChatInfo);
                this._InitEvent = true;
            }
            
        }

        private void RemoveEventListener()
        {
            if(this._InitEvent)
            {
                Messenger<int>.RemoveListener("Event_501", this.OnShowChatPanel);
                Messenger<int, uint>.RemoveListener("Event_504", this.OnDiapathCfgedChatInfo);
                Messenger<int>.RemoveListener("Event_505", this.OnChat);
                Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", this.ShowChatInfo);
                this._InitEvent = false;
            }
        }

        /// <summary>
        /// Zero or negative types force an immediate hide, which also tears down the sub-panels and
        /// unsubscribes; positive types open the bar on a tab.
        /// </summary>
        private void OnShowChatPanel(int type)
        {
            if(type <= 0)
            {
                this.Hide(true);
                return;
            }
            this.Show(type);
        }

        /// <summary>
        /// Type 1 selects the static panel and 2 the emotion panel; any other positive value keeps
        /// the current tab but still slides in. When the bar is already showing or moving, only the
        /// tab changes.
        /// </summary>
        internal void Show(int type)
        {

            if (type == 1)
            {
                this._emotionChatBoxPanel.Hide();
                this._staticChatBoxPanel.Show();
            }
            else if (type == 2)
            {
                this._emotionChatBoxPanel.Show();
                this._staticChatBoxPanel.Hide();
            }

            if(!this._isTweening && this._showState == STATE.Hidding)
            {
                this._mainPanel.SetActive(true);
                this._mainTween.enabled = true;
                this._isTweening = true;
                this._showState = STATE.Showing;
                this._mainTween.PlayForward();
            }
        }

        internal void ResetContent()
        {
        }

        /// <summary>
        /// Without force, the reverse tween plays only from a settled Showing state, and OnTweenEnd
        /// deactivates the panel at the end. With force, the tween snaps back at once and the panel
        /// is deactivated immediately.
        /// </summary>
        internal void Hide(bool isForce = false)
        {
            if(isForce)
            {
                if(this._showState == STATE.Showing)
                {
                    this._isTweening = false;
                    this._showState = STATE.Hidding;
                    // Snaps the container to the tween's start position, and disabling stops it
                    // from replaying until Show enables it.
                    this._mainTween.ResetToBeginning();
                    this._mainTween.enabled = false;
                }
                else if(this._showState == STATE.Hidding)
                {
                    this._isTweening = false;
                    this._showState = STATE.Hidding;
                    this._mainTween.ResetToBeginning();
                    GameObject container = this._mainPanel.transform.Find("Container").gameObject;
                    container.transform.localPosition = new Vector3(-828, 0, 0);
                    // Swaps in a new TweenPosition with fixed endpoints, 0.2 s duration and the
                    // OnTweenEnd callback, so the next Show starts from a fresh component; Unity
                    // destroys the old one at the end of the frame.
                    GameObject.Destroy(this._mainTween);
                    this._mainTween = container.AddComponent<TweenPosition>();
                    this._mainTween.from = new Vector3(-823, 0, 0);
                    this._mainTween.to = new Vector3(-313, 0, 0);
                    this._mainTween.style = UITweener.Style.Once;
                    this._mainTween.duration = 0.2f;
                    this._mainTween.SetOnFinished(this.OnTweenEnd);
                    // Left disabled so it cannot run before Show enables it and calls PlayForward.
                    this._mainTween.enabled = false;
                }
                // Destroy unsubscribes from every event, so after a forced hide Initialize must
                // run again before open, send or incoming chat events reach this object.
                this.Destroy();
                BJackChatBubble.GetInstance().Destroy();
                this._mainPanel.SetActive(false);
            }
            else
            {
                if(!this._isTweening && this._showState == STATE.Showing)
                {
                    this._isTweening = true;
                    this._showState = STATE.Hidding;
                    this._mainTween.PlayReverse();
                }
            }
        }

        /// <summary>
        /// Releases listeners and both sub-panels but keeps _mainPanel, which only Hide
        /// deactivates.
        /// </summary>
        internal void Destroy()
        {
            this.RemoveEventListener();
            if (this._emotionChatBoxPanel != null)
            {
                this._emotionChatBoxPanel.Destroy();
            }
            if (this._staticChatBoxPanel != null)
            {
                this._staticChatBoxPanel.Destroy();
            }
        }

        internal void UpdateItemInfo(IItemModel model)
        {
            this._emotionChatBoxPanel.UpdateItemInfo(model);
        }

        /// <summary>
        /// Resolves the sender's seat from the blackjack model, then draws at that seat. Ids from 1
        /// to 999 are text chats: a speech bubble plus a voice picked after an asynchronous profile
        /// fetch. Otherwise an id within the IDUtil emotion bounds plays an animated emotion. The
        /// text range is tested first, so an id in both ranges is treated as text.
        /// </summary>
        internal void ShowChatInfo(
                ChatNotifyData para,
                GameObject rootObj, Vector3 location
            )
        {
            BJackModel model = DataReader.GetInstance().GetBJackModel();
            if(model == null)
            {
                return;
            }
            // Nothing is drawn when the sender is not seated in the current model or the table
            // view does not exist.
            Pocket.CTOPlayerInfo player = model.GetPlayerByUin((uint)para.iSrcUin);
            if(player == null || BlackJackGameMainView.Instance == null)
            {
                return;
            }
            int index = model.GetPlayerPosIndx(player.bSeatNum);
            int talkId = para.nTalkID;
            if (talkId > 0 && talkId < 1000)
            {
                TChatCfg textChatData =
                    ConfigManager.GetInstance().GetConfig<TChatCfg>(talkId);
                // Entries with TalkType 3 are skipped and get neither a bubble nor a voice.
                if (textChatData != null && textChatData.TalkType != 3)
                {
                    Log.D(ELogTag.Chat, "Chat Text Respond  seatIndex : " + index + "   Content:" + textChatData.Content);
                    Vector3 bindPos = BlackJackGameMainView.Instance.GetBubbleBindPos((int)index);
                    BJackChatBubble.GetInstance().ShowBubble(index, textChatData.Content, bindPos);

                    DataReader.GetInstance().GetPlayerProfile((uint)para.iSrcUin, delegate(Pocket.CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {
                            // Gender 1 plays the male clip; any other value, including unknown,
                            // plays the other clip. No voice plays if the profile comes back null.
                            if (getPlayer.iGender == 1)
                            {
                                GameSound.Instance.Play(textChatData.VoiceMale);
                            }
                            else
                            {
                                GameSound.Instance.Play(textChatData.VoiceFamale);
                            }
                        }
                    }, false);
                }
            }
            else if (talkId <= IDUtil.ID_EMOTION_MAX && talkId >= IDUtil.ID_EMOTION_MIN)
            {
                TEmotionCfg config =
                ConfigManager.GetInstance().GetConfig<TEmotionCfg>(talkId);
                if (config != null)
                {
                    if(BlackJackGameMainView.Instance != null)
                    {
                        Vector3 bindpos = BlackJackGameMainView.Instance.GetEmotionBindPos((int)index);
                        // Requires rootObj to have a HeadBg/HeadPic child; the emotion is anchored
                        // beside that head picture.
                        GameObject headPic = (GameObject)rootObj.transform.FindChild("HeadBg/HeadPic").gameObject;
                        ChatEmotionPlayer.GetInstance().PlayEmotion((int)index, config.ID, rootObj, bindpos, headPic);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the local player's just-sent chat at seat index 0 using the same id ranges as
        /// ShowChatInfo. The send sound plays and _chatIndex is cleared even when the id matches no
        /// config, but the early return skips both.
        /// </summary>
        internal void ShowMyChatInfo()
        {
            if (this._chatIndex <= 0 || BlackJackGameMainView.Instance == null)
            {
                return;
            }

            if (this._chatIndex > 0 && this._chatIndex < 1000)
            {
                TChatCfg textChatData =
                    ConfigManager.GetInstance().GetConfig<TChatCfg>(this._chatIndex);
                if (textChatData != null && textChatData.TalkType != 3)
                {
                    Vector3 bindPos = BlackJackGameMainView.Instance.GetBubbleBindPos(0);
                    BJackChatBubble.GetInstance().ShowBubble(0, textChatData.Content, bindPos);

                    DataReader.GetInstance().GetPlayerProfile(GameInfo.Instance().Uin, delegate(Pocket.CPlayerBaseState getPlayer)
                    {
                        if (getPlayer != null)
                        {
                            if (getPlayer.iGender == 1)
                            {
                                GameSound.Instance.Play(textChatData.VoiceMale);
                            }
                            else
                            {
                                GameSound.Instance.Play(textChatData.VoiceFamale);
                            }
                        }
                    }, false);
                }
            }
            else if(this._chatIndex <= IDUtil.ID_EMOTION_MAX && this._chatIndex >= IDUtil.ID_EMOTION_MIN)
            {
                TEmotionCfg config =
                ConfigManager.GetInstance().GetConfig<TEmotionCfg>(this._chatIndex);
                if (config != null)
                {
                    if(BlackJackGameMainView.Instance != null)
                    {
                        GameObject rootObj = GameObject.Find("UI Root");
                        Vector3 bindpos = BlackJackGameMainView.Instance.GetEmotionBindPos(0);
                        // The local head picture is found by a fixed path under UI Root, so
                        // renaming the main view prefab or its hierarchy breaks this lookup.
                        GameObject headPic = (GameObject)rootObj.transform.FindChild("BlackJackGameMainView(Clone)/Root/OwnerPlayerInfo/AnchorRoot/PlayerHead/HeadBg/HeadPic").gameObject;
                        ChatEmotionPlayer.GetInstance().PlayEmotion(0, config.ID, rootObj, bindpos, headPic);
                    }
                }
            }
            GameSound.Instance.Play("Sounds/sendChatMsg.wav");
            this._chatIndex = 0;
        }

        /// <summary>
        /// Slides the bar out, remembers the id for OnChat, and sends the request for the current
        /// room. Whatever appears for the local player is shown only after the result event reports
        /// success.
        /// </summary>
        private void OnDiapathCfgedChatInfo(int chatCfgIndex, uint dstUin)
        {
            this.Hide();
            this._chatIndex = chatCfgIndex;
            Log.D(ELogTag.Chat, "=====>CRequestTalkOnTable: chatCfgIndex:{0}", chatCfgIndex);
            GameSvrLogic.Instance().ReqTOUserChat(DataReader.GetInstance().GetBJackModel().RoomId, 1, chatCfgIndex, dstUin);
        }

        /// <summary>
        /// Result 0 shows the pending chat; 611 shows a localized toast. Any other code leaves
        /// _chatIndex set until the next send overwrites it.
        /// </summary>
        private void OnChat(int result)
        {
            if (result == 0)
            {
                this.ShowMyChatInfo();
            }
            else if (result == 611)
            {
                MessageManager.GetInstance().Toast(ConfigManager.GetInstance().GetLanguage("#00501"));
            }
        }

        private void OnInputChange()
        {
            string newStr = this._inputComponent.value;
            // Keeps the first 30 characters; for example, a 35-character entry is cut back to 30.
            if (newStr.Length > CONTENT_LIMIT_LEN)
            {
                this._inputComponent.value = newStr.Substring(0, CONTENT_LIMIT_LEN);
            }
        }

        private void OnSubmit()
        {
        }

        private void OnTweenEnd()
        {
            this._isTweening = false;
            if (this._mainPanel != null)
            {
                // After a forward tween the state is Showing and the panel stays active; after a
                // reverse tween it is Hidding and the panel is deactivated.
                this._mainPanel.SetActive(!(this._showState == STATE.Hidding));
            }
        }

        private void OnSendTxtMsg(GameObject button)
        {
            this.OnSubmit();
        }

        /// <summary>
        /// Each mode shows the button for switching to the other mode and hides its own.
        /// </summary>
        private void OnChangeToText(GameObject button)
        {
            this._voiceInputButton.SetActive(true);
            this._textInputButton.SetActive(false);
            this._textInputRoot.SetActive(true);
            this._voiceInputRoot.SetActive(false);
        }

        private void OnChangeToVoice(GameObject button)
        {
            this._voiceInputButton.SetActive(false);
            this._textInputButton.SetActive(true);
            this._textInputRoot.SetActive(false);
            this._voiceInputRoot.SetActive(true);

        }

        private void ClickEmptyArea(GameObject obj)
        {
            this.Hide(false);
        }

        private void OnClickButton(GameObject obj)
        {
            // The tab number is the last character of the button name, so "Button_2" gives 2. A
            // name not ending in a digit throws FormatException.
            int typeIndex = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
            for (int i = 1; i < 3; i++)
            {
                string nodeStr = "Container/Button_" + i;
                UISprite btnSprite = this._mainPanel.transform.Find(nodeStr + "/Sprite").gameObject.GetComponent<UISprite>();
                // The selected tab gets sprite suffix 1 and the others suffix 2; for tab 2 that is
                // chat_tab_1_2 and chat_tab_2_1.
                btnSprite.spriteName = "chat_tab_" + i + "_" + ((i != typeIndex) ? 2 : 1);
            }
            // Both panels are hidden first, so a tab number other than 1 or 2 leaves neither
            // visible.
            this._emotionChatBoxPanel.Hide();
            this._staticChatBoxPanel.Hide();
            switch (typeIndex)
            {
                case 1:
                    this._staticChatBoxPanel.Show();
                    break;
                case 2:
                    this._emotionChatBoxPanel.Show();
                    break;
            }
        }

    }
}
