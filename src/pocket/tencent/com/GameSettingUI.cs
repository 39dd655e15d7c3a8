/*
 * Builds and drives an in-game settings popup placed under the "UI Root" object. init loads a
 * prefab through AssetManager, instantiates it hidden, caches its panels, toggles and buttons, and
 * wires each of them to a click or drag handler. Show returns to the base panel, plays an opening
 * animation, fills in the nickname, and syncs the sound, music and screen-lock toggle pairs from
 * GameSetting, saving a default for any key not yet stored. Toggle handlers save the new value and
 * apply it to GameSound or to Screen autorotation, while the other buttons switch panels or open
 * pages through the Apollo common service (a dialog in the editor). Closing plays a shrink clip
 * and then runs Close, which dispatches OpsSignal unless a logout is in progress; init must run
 * before Show or any handler, because it sets every field.
 */
using System;
using System.Collections;
using System.Text;
using Apollo;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    /// <summary>
    /// View component holding references into the instantiated settings prefab; every reference
    /// stays null until init finds it.
    /// </summary>
    public class GameSettingUI : View
    {
     /// <summary>
     /// Root instance of the prefab; init creates it inactive, Show activates it and unInit
     /// destroys it.
     /// </summary>
     GameObject _settingGameObject;

        /// <summary>
        /// Four sibling panels; the Show*Panel helpers each activate one of them and deactivate the
        /// other three.
        /// </summary>
        GameObject _baseSettingPanel;
        GameObject _QustionPanel;
        GameObject _FeedBackPanel;
        GameObject _AboutPanel;

     /// <summary>
     /// Each setting has an On and an Off toggle, and every handler writes both members of a pair
     /// so that exactly one of them is checked.
     /// </summary>
     UIToggle _soundOnChecked;
     UIToggle _soundOffChecked;
     UIToggle _musicOnChecked;
     UIToggle _musicOffChecked;
     UIToggle _lockOnChecked;
     UIToggle _lockOffChecked;

     GameObject _logoutGameObj;

     UILabel _playerName;

     GameObject _GuideBtn;
        GameObject _GuideStuffyBrandBtn;
     GameObject _QuestionBtn;
     GameObject _ForumBtn;
     GameObject _FeedBackBtn;
     GameObject _AboutBtn;
     GameObject _uploadLogBtn;
    /// <summary>
    /// Scroll view of the base panel; it stays inactive until setScrollView runs after the opening
    /// clip, and OnCloseBtnClick hides it again.
    /// </summary>
    UIScrollView _baseScrollView;
     /// <summary>
     /// Dispatched by Close when the popup is dismissed normally, but not when the dismissal comes
     /// from the logout confirmation.
     /// </summary>
     public Signal OpsSignal = new Signal();

        /// <summary>
        /// Label with the remaining character count for feedback, computed by UpdateTextLeft as 200
        /// minus the typed length.
        /// </summary>
        UILabel _ziLeft;

        private string _feedbackText;

        /// <summary>
        /// Category tabs of the question panel; OnQuestionToggleClick compares the clicked object
        /// against these to choose which text to show.
        /// </summary>
        GameObject _loginToggle;
        GameObject _topupToggle;
        GameObject _shopToggle;
        GameObject _otherToggle;

        UILabel questionContent;
        UIScrollView questionview;

        bool _canEffectDrag = false;
        bool _canAgileDrag = false;
     /// <summary>
     /// Animation on the "root" child; it plays the open and close clips, and their lengths time
     /// the delayed setScrollView and Close calls.
     /// </summary>
     Animation uiAnimation;

        /// <summary>
        /// Full-screen mask behind the popup; clicking it closes the popup the same way the close
        /// button does, and _bgAlpha fades it out.
        /// </summary>
        GameObject _closebg;
        GameObject _settingBg;

        TweenAlpha _bgAlpha;

        /// <summary>
        /// Handle returned by AssetManager, kept so that unInit can dispose it.
        /// </summary>
        Asset asset;

        /// <summary>
        /// Builds the popup only when a "UI Root" object exists and the prefab loads; if either
        /// step fails, the method returns and leaves all fields null.
        /// </summary>
        internal void init()
        {
            _canEffectDrag = true;
            _canAgileDrag = true;

            GameObject root = GameObject.Find("UI Root");

            if (null != root)
            {
                asset = AssetManager.GetInstance().LoadAsset("GameSettingPanel", eAssetType.UIPrefab, null);
                if (null == asset || asset.Value == null)
                {
                    return;
                }

                // The instance is parented under UI Root at unit scale and the origin, then hidden
                // until Show activates it.
                _settingGameObject = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
                Transform trans = _settingGameObject.transform;
                trans.parent = root.transform;
                trans.localScale = Vector3.one;
                trans.localPosition = Vector3.zero;
                _settingGameObject.SetActive(false);

                _closebg = trans.Find("SettingMask").gameObject;
                UIEventListener.Get(_closebg).onClick = OnCloseBtnClick;
                // The TweenAlpha is added disabled; OnCloseBtnClick sets it to run from 1 to 0
                // over 1 second and enables it, and Show resets it to opaque and disabled.
                _bgAlpha = _closebg.AddComponent<TweenAlpha>();
                _bgAlpha.enabled = false;

                // From here on, trans points at the "root" child, and every later path is relative
                // to that child.
                trans = trans.Find("root");
                _settingBg = trans.Find("SettingBg").gameObject;

                uiAnimation = trans.animation;
                // Automatic play is turned off so the prefab does not start its default clip when
                // activated; Show and OnCloseBtnClick queue clips by name instead.
                uiAnimation.playAutomatically = false;

                _baseSettingPanel = trans.Find("BaseSetting").gameObject;
                _QustionPanel = trans.Find("Question").gameObject;
                _FeedBackPanel = trans.Find("FeedBack").gameObject;
                _AboutPanel = trans.Find("About").gameObject;

                _baseScrollView = trans.Find("BaseSetting/SettingScrollView").gameObject.GetComponent<UIScrollView>();

                // The base panel's close button dismisses the whole popup, while the close buttons
                // on the feedback and about panels only return to the base panel.
                GameObject btn = trans.Find("BaseSetting/CloseBtn").gameObject;
                UIEventListener.Get(btn).onClick = OnCloseBtnClick;
                btn = trans.Find("FeedBack/CloseBtn").gameObject;
                UIEventListener.Get(btn).onClick = OnBackBaseSettingClick;
                btn = trans.Find("About/CloseBtn").gameObject;
                UIEventListener.Get(btn).onClick = OnBackBaseSettingClick;
                GameObject feedbackbtn = trans.Find("FeedBack/SendMsgBtn").gameObject;
                UIEventListener.Get(feedbackbtn).onClick = OnSubmitFeedbackClick;
                GameObject permissionbtn = trans.Find("About/permission").gameObject;
                UIEventListener.Get(permissionbtn).onClick = OnShowCondition;
                GameObject privbtn = trans.Find("About/privacy").gameObject;
                UIEventListener.Get(privbtn).onClick = OnShowPrivacy;
                GameObject servicebtn = trans.Find("About/service").gameObject;
                UIEventListener.Get(servicebtn).onClick = OnShowService;

                GameObject version = trans.Find("About/versionInfo").gameObject;
				// Uses the stored local resource version when one was saved; otherwise it falls
				// back to GameConfig.IFSVersion.
				String localversion = GameSetting.LoadStringData("LocalResVersion");
				version.GetComponent<UILabel>().text ="版本号："+GameConfig.NumberVersion+" 资源号："+ (string.IsNullOrEmpty(localversion)?GameConfig.IFSVersion:localversion) + " 构建时间：" + GameConfig.BuildDate;

                _soundOnChecked = trans.Find("BaseSetting/SettingScrollView/Root/SoundGr/SoundOnToggle").gameObject.GetComponent<UIToggle>();
                _soundOffChecked = trans.Find("BaseSetting/SettingScrollView/Root/SoundGr/SoundOffToggle").gameObject.GetComponent<UIToggle>();
                _musicOnChecked = trans.Find("BaseSetting/SettingScrollView/Root/MusicGr/MusicOnToggle").gameObject.GetComponent<UIToggle>();
                _musicOffChecked = trans.Find("BaseSetting/SettingScrollView/Root/MusicGr/MusicOffToggle").gameObject.GetComponent<UIToggle>();

                _lockOnChecked = trans.Find("BaseSetting/SettingScrollView/Root/LockGr/LockOnToggle").gameObject.GetComponent<UIToggle>();
                _lockOffChecked = trans.Find("BaseSetting/SettingScrollView/Root/LockGr/LockOffToggle").gameObject.GetComponent<UIToggle>();


                // Each toggle gets a click handler that flips its setting and a drag handler that
                // turns the setting on with a rightward swipe and off with a leftward one.
                UIEventListener.Get(_soundOnChecked.gameObject).onClick = OnCheckedClick;
                UIEventListener.Get(_soundOffChecked.gameObject).onClick = OnCheckedClick;
                UIEventListener.Get(_musicOnChecked.gameObject).onClick = OnCheckedClick;
                UIEventListener.Get(_musicOffChecked.gameObject).onClick = OnCheckedClick;
                UIEventListener.Get(_lockOnChecked.gameObject).onClick = OnCheckedClick;
                UIEventListener.Get(_lockOffChecked.gameObject).onClick = OnCheckedClick;

                UIEventListener.Get(_soundOnChecked.gameObject).onDrag = OnCheckedDrag;
                UIEventListener.Get(_soundOffChecked.gameObject).onDrag = OnCheckedDrag;
                UIEventListener.Get(_musicOnChecked.gameObject).onDrag = OnCheckedDrag;
                UIEventListener.Get(_musicOffChecked.gameObject).onDrag = OnCheckedDrag;
                UIEventListener.Get(_lockOnChecked.gameObject).onDrag = OnCheckedDrag;
                UIEventListener.Get(_lockOffChecked.gameObject).onDrag = OnCheckedDrag;


                _logoutGameObj = trans.Find("BaseSetting/SettingScrollView/Root/HelpInfoGr/LogoutBtn").gameObject;
                UIEventListener.Get(_logoutGameObj).onClick = OnLogoutClick;

                _playerName = trans.Find("BaseSetting/SettingScrollView/Root/HelpInfoGr/UserName").gameObject.GetComponent<UILabel>();

                _ziLeft = trans.Find("FeedBack/tipLeft").gameObject.GetComponent<UILabel>();

                _GuideBtn = trans.Find("BaseSetting/SettingScrollView/Root/GuideGr/EnterBtn").gameObject;
                    _GuideStuffyBrandBtn = trans.Find("BaseSetting/SettingScrollView/Root/GuideStuffyBrand/EnterBtn").gameObject;
                _QuestionBtn = trans.Find("BaseSetting/SettingScrollView/Root/QuestionGr/EnterBtn").gameObject;
                _ForumBtn = trans.Find("BaseSetting/SettingScrollView/Root/ForumGr/EnterBtn").gameObject;
                _FeedBackBtn = trans.Find("BaseSetting/SettingScrollView/Root/FeedBackGr/EnterBtn").gameObject;
                _AboutBtn = trans.Find("BaseSetting/SettingScrollView/Root/AboutGr/EnterBtn").gameObject;
                _uploadLogBtn = trans.Find("BaseSetting/SettingScrollView/Root/UploadLogGr/EnterBtn").gameObject;

                UIEventListener.Get(_GuideBtn).onClick = OnGuideClick;
                // Both guide buttons share OnGuideClick, which tells them apart by comparing the
                // sender with the cached objects.
                UIEventListener.Get(_GuideStuffyBrandBtn).onClick = OnGuideClick;
                UIEventListener.Get(_QuestionBtn).onClick = OnQuestionClick;
                UIEventListener.Get(_ForumBtn).onClick = OnForumClick;
                UIEventListener.Get(_FeedBackBtn).onClick = OnFeedBackClick;
                UIEventListener.Get(_AboutBtn).onClick = OnAboutClick;
                UIEventListener.Get(_uploadLogBtn).onClick = OnUploadLogClick;

                _loginToggle = trans.Find("Question/LoginToggle").gameObject;
                _topupToggle = trans.Find("Question/ChongzhiToggle").gameObject;
                _shopToggle = trans.Find("Question/ShopToggle").gameObject;
                _otherToggle = trans.Find("Question/OtherToggle").gameObject;
                UIEventListener.Get(_loginToggle).onClick = OnQuestionToggleClick;
                UIEventListener.Get(_topupToggle).onClick = OnQuestionToggleClick;
                UIEventListener.Get(_shopToggle).onClick = OnQuestionToggleClick;
                UIEventListener.Get(_otherToggle).onClick = OnQuestionToggleClick;
                questionContent = trans.Find("Question/ContentPanel/Scroll View/Content").gameObject.GetComponent<UILabel>();
                questionview = trans.Find("Question/ContentPanel/Scroll View").gameObject.GetComponent<UIScrollView>();
                // Fills the question label with the login category once, so the panel has content
                // before any tab is clicked.
                OnQuestionToggleClick(_loginToggle);

                // Hidden here so that setScrollView can reveal it only after the opening clip has
                // finished.
                _baseScrollView.gameObject.SetActive(false);

                // The Apollo common service is queried only outside the editor, so in the editor
                // no feedback result handler is registered.
                if (!Application.isEditor)
                {
                    var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                    OnFeedbackNotifyHandle handle = null;
                    // Shows the same success dialog for any feedback result; flag and desc are not
                    // read.
                    handle = (int flag, string desc) =>
                    {
                        MessageManager.GetInstance().Dialog("反馈成功！",
                        () =>
                        {
                        });
                    };

                    if (s != null)
                    {
                        s.onFeedbackEvent -= handle;
                        s.onFeedbackEvent += handle;
                    }

                }
            }
        }

        void OnFeedBackDialog(int flag, string desc)
        {
                MessageManager.GetInstance().Dialog("反馈成功！", () =>
                {
                });
        }

        /// <summary>
        /// Called by name through Invoke once the opening clip's length has elapsed; it shows the
        /// scroll view and sets the animated widget's alpha to 1.
        /// </summary>
        void setScrollView()
        {
            _baseScrollView.gameObject.SetActive(true);
            uiAnimation.gameObject.GetComponent<UIWidget>().alpha = 1;
        }

        /// <summary>
        /// Set by the logout confirmation before it calls Close, so that Close skips
        /// OpsSignal.Dispatch; Show clears the flag each time the popup opens.
        /// </summary>
        private bool islogout = false;
        
        /// <summary>
        /// Resets the popup to the base panel and to an opaque, idle mask, then starts the opening
        /// animation and schedules setScrollView for when it ends. Only after that does it activate
        /// the root, reset the scroll position, and load the stored settings into the toggles.
        /// </summary>
        internal void Show()
        {
            islogout = false;
            ShowBasePanel();

            _bgAlpha.value = 1;
            _bgAlpha.enabled = false;
            // The widget alpha starts at 0, so the popup stays invisible until the queued clip
            // drives it.
            uiAnimation.gameObject.GetComponent<UIWidget>().alpha = 0;
            uiAnimation.PlayQueued("tongyongfangda");
            Invoke("setScrollView", uiAnimation.GetClip("tongyongfangda").length);
            _settingGameObject.SetActive(true);
            _baseScrollView.ResetPosition();

            _playerName.alignment = NGUIText.Alignment.Left;
            _playerName.overflowMethod = UILabel.Overflow.ShrinkContent;
            // An empty or null nickname is shown as "-" so the label is never blank.
            if (string.IsNullOrEmpty(GameInfo.Instance().NickName))
            {
                _playerName.text = "-";
            }
            else
            {
                _playerName.text = GameInfo.Instance().NickName;
            }

            // Shadow, EffectLevel and Agile only receive defaults here; no toggle in this class
            // displays them.
            int _MusicValue = GameSetting.LoadIntData("Music");
            int _SoundValue = GameSetting.LoadIntData("Sound");
            int _Shadow = GameSetting.LoadIntData("Shadow");
            int _LockScreen = GameSetting.LoadIntData("LockScreen");
            int _EffectLevel = GameSetting.LoadIntData("EffectLevel");
            int _Agile = GameSetting.LoadIntData("Agile");

            // The code treats int.MinValue as meaning no stored value. Each missing key is saved
            // with its default so later handlers read a real value; for example, on a first run
            // Music is saved as Enable and the On toggle is checked.
            if (_MusicValue == int.MinValue)
            {
                _MusicValue = (int)EMusicEnable.Enable;
                GameSetting.SaveIntData("Music", (int)EMusicEnable.Enable);
            }

            if (_SoundValue == int.MinValue)
            {
                _SoundValue = (int)ESoundEnable.Enable;
                GameSetting.SaveIntData("Sound", (int)ESoundEnable.Enable);
            }

            if (_Shadow == int.MinValue)
            {
                _Shadow = (int)EShowShadow.Show;
                GameSetting.SaveIntData("Shadow", (int)EShowShadow.Show);
            }

            if (_LockScreen == int.MinValue)
            {
                _LockScreen = (int)ELockStatus.unlock;
                GameSetting.SaveIntData("LockScreen", (int)ELockStatus.unlock);
            }

            if (_Agile == int.MinValue)
            {
                _Agile = (int)EAgile.NotOpen;
                GameSetting.SaveIntData("Agile", (int)EAgile.NotOpen);
            }

            if (_EffectLevel == int.MinValue)
            {
                // The default effect level is copied from the current GameInfo graphic level
                // rather than taken from a fixed enum value.
                _EffectLevel = (int)GameInfo.Instance().GraphicLevel;
                GameSetting.SaveIntData("EffectLevel",  _EffectLevel);
            }

            // Any stored music value other than Disable, including unexpected ones, checks the On
            // toggle; sound follows the same rule below.
            if(_MusicValue == (int)EMusicEnable.Disable)
            {
                _musicOffChecked.value = true;
                _musicOnChecked.value = false;
            }
            else
            {
                 _musicOnChecked.value = true;
                _musicOffChecked.value = false;
            }
            
            if(_SoundValue == (int)ESoundEnable.Disable)
            {
                _soundOffChecked.value = true;
                _soundOnChecked.value = false;
            }
            else
            {
                _soundOnChecked.value = true;
                _soundOffChecked.value = false;
            }

            // Only lock_horizontal checks the lock On toggle; every other stored value checks Off.
            if (_LockScreen == (int)ELockStatus.lock_horizontal)
            {
                _lockOnChecked.value = true;
                _lockOffChecked.value = false;
            }
            else
            {
                _lockOnChecked.value = false;
                _lockOffChecked.value = true;
            }

        }

        /// <summary>
        /// Destroys the instantiated prefab and releases the asset through AssetManager; both
        /// fields are set only by a successful init.
        /// </summary>
        public void unInit()
        {
            UnityEngine.Object.Destroy(_settingGameObject);
            AssetManager.GetInstance().DisposeAsset(asset);
        }

        /// <summary>
        /// Dispatches OpsSignal unless a logout is in progress, then destroys a "GameSettingUI"
        /// child of "GlobalObject" if one exists. It returns early, without destroying anything,
        /// when "GlobalObject" is absent.
        /// </summary>
        void Close()
        {
            if(!islogout)
            {
                if (OpsSignal != null)
                {
                    OpsSignal.Dispatch();
                }
            }
            GameObject obj = GameObject.Find("GlobalObject");
            if (null == obj)
            {
                return;
            }

            Transform trans = obj.transform.Find("GameSettingUI");
            if (null != trans)
            {
                UnityEngine.Object.Destroy(trans.gameObject);
            }
        }

        /// <summary>
        /// Plays the shrink clip and schedules Close after the clip's length, so the signal fires
        /// at the end of the animation. Meanwhile the mask fades from 1 to 0 over 1 second and the
        /// scroll view is hidden at once.
        /// </summary>
        private void OnCloseBtnClick(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
            uiAnimation.PlayQueued("tongyongsuoxiao");
            Invoke("Close", uiAnimation.GetClip("tongyongsuoxiao").length);
            _bgAlpha.from = 1;
            _bgAlpha.to = 0;
            _bgAlpha.duration = 1;
            _bgAlpha.enabled = true;
            this._baseScrollView.gameObject.SetActive(false);
        }

        /// <summary>
        /// Restores the background that ShowFeedBackPanel and ShowAboutPanel hide, then shows the
        /// base panel.
        /// </summary>
        private void OnBackBaseSettingClick(GameObject go)
        {
            _settingBg.SetActive(true);
            ShowBasePanel();
        }

        /// <summary>
        /// Only the sign of delta.x matters: a positive value turns the setting on, and zero or
        /// negative turns it off. The state is reloaded from GameSetting on every drag event, so
        /// only the first event in a direction changes anything. For example, with music at Enable,
        /// a delta.x of -3 mutes and saves Disable, and a following -2 finds Disable and does
        /// nothing.
        /// </summary>
        private void OnCheckedDrag(GameObject go, Vector2 delta)
        {
            

            int _MusicValue = GameSetting.LoadIntData("Music");
            int _SoundValue = GameSetting.LoadIntData("Sound");
            int _Shadow = GameSetting.LoadIntData("Shadow");
            int _LockScreen = GameSetting.LoadIntData("LockScreen");
            int _EffectLevel = GameSetting.LoadIntData("EffectLevel");
            int _Agile = GameSetting.LoadIntData("Agile");

            if (go == _musicOnChecked.gameObject || go == _musicOffChecked.gameObject)
            {
                if (delta.x > 0)
                {
                    // Music is switched on only from Disable and off only from Enable, so a drag
                    // leaves any other stored value unchanged.
                    if (_MusicValue == (int)EMusicEnable.Disable)
                    {
                        
                                GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                                GameSound.Instance.UnmuteAllMusics();
                                GameSetting.SaveIntData("Music", (int)EMusicEnable.Enable);
                                _musicOnChecked.value = true;
                                _musicOffChecked.value = false;
                        
                    }
                }
                else
                {
                    if (_MusicValue == (int)EMusicEnable.Enable)
                    {
                        
                                GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                                GameSound.Instance.MuteAllMusics();
                                GameSetting.SaveIntData("Music", (int)EMusicEnable.Disable);
                                _musicOnChecked.value = false;
                                _musicOffChecked.value = true;
                        
                    }
                }

            }
            else if(go == _soundOnChecked.gameObject || go == _soundOffChecked.gameObject)
            {
                if (delta.x > 0)
                {
                    if (_SoundValue == (int)ESoundEnable.Disable)
                    {
                        
                                // Sounds are unmuted before the select sound plays so that this
                                // click can be heard; the muting branch plays no click.
                                GameSound.Instance.UnmuteAllSounds();
                                GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                                GameSetting.SaveIntData("Sound", (int)ESoundEnable.Enable);
                                _soundOnChecked.value = true;
                                _soundOffChecked.value = false;
                        
                    }
                }
                else
                {
                    if (_SoundValue == (int)ESoundEnable.Enable)
                    {
                        
                                GameSound.Instance.MuteAllSounds();
                                
                                GameSetting.SaveIntData("Sound", (int)ESoundEnable.Disable);
                                _soundOnChecked.value = false;
                                _soundOffChecked.value = true;
                        
                    }
                }

            }
            else if (go == _lockOnChecked.gameObject || go == _lockOffChecked.gameObject)
            {
                if (delta.x > 0)
                {
                    // Only a stored unlock can switch to lock_horizontal, and the reverse holds
                    // below; UpdateLockScreen then applies the saved value to autorotation.
                    if (_LockScreen == (int)ELockStatus.unlock)
                    {
                        GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                        GameSetting.SaveIntData("LockScreen", (int)ELockStatus.lock_horizontal);
                        _lockOnChecked.value = true;
                        _lockOffChecked.value = false;
                            UpdateLockScreen();
                    }
                }
                else
                {
                    if (_LockScreen == (int)ELockStatus.lock_horizontal)
                    {
                        GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                        GameSetting.SaveIntData("LockScreen", (int)ELockStatus.unlock);
                        _lockOnChecked.value = false;
                        _lockOffChecked.value = true;
                            UpdateLockScreen();
                    }
                }
            }
        }

        /// <summary>
        /// A click flips the stored setting whichever toggle of the pair was clicked. For music,
        /// any value other than Enable becomes Enable; for the lock, any value other than
        /// lock_horizontal becomes lock_horizontal.
        /// </summary>
        private void OnCheckedClick(GameObject go)
        {
            int _MusicValue = GameSetting.LoadIntData("Music");
            int _SoundValue = GameSetting.LoadIntData("Sound");
            int _Shadow = GameSetting.LoadIntData("Shadow");
            int _LockScreen = GameSetting.LoadIntData("LockScreen");

            if (go == _musicOnChecked.gameObject || go == _musicOffChecked.gameObject)
            {
                // The click sound plays before music is muted, and music and sounds are muted
                // separately, so the click is heard in both directions.
                GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                if (_MusicValue == (int)EMusicEnable.Enable)
                {
                    GameSound.Instance.MuteAllMusics();
                    GameSetting.SaveIntData("Music", (int)EMusicEnable.Disable);
                    _musicOffChecked.value = true;
                    _musicOnChecked.value = false;
                }
                else
                {
                    GameSound.Instance.UnmuteAllMusics();
                    GameSetting.SaveIntData("Music", (int)EMusicEnable.Enable);
                    _musicOffChecked.value = false;
                    _musicOnChecked.value = true;
                }
            }
            else if (go == _soundOnChecked.gameObject || go == _soundOffChecked.gameObject)
            {
                
                // Muting sound plays no click, while unmuting plays the click after
                // UnmuteAllSounds so that it is audible.
                if (_SoundValue == (int)ESoundEnable.Enable)
                {
                    GameSound.Instance.MuteAllSounds();

                    GameSetting.SaveIntData("Sound", (int)ESoundEnable.Disable);
                    _soundOnChecked.value = false;
                    _soundOffChecked.value = true;
                }
                else
                {

                        GameSound.Instance.UnmuteAllSounds();
                        GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                        GameSetting.SaveIntData("Sound", (int)ESoundEnable.Enable);
                        _soundOnChecked.value = true;
                        _soundOffChecked.value = false;
                }
            }
            else if (go == _lockOnChecked.gameObject || go == _lockOffChecked.gameObject)
            {
                    GameSound.Instance.Play("CommonSelect.wav", 1, false, SoundType.Type_Sound, false);
                    if (_LockScreen == (int)ELockStatus.lock_horizontal)
                    {
                        GameSetting.SaveIntData("LockScreen", (int)ELockStatus.unlock);
                        _lockOnChecked.value = false;
                        _lockOffChecked.value = true;
                    }
                    else
                    {
                        GameSetting.SaveIntData("LockScreen", (int)ELockStatus.lock_horizontal);
                        _lockOnChecked.value = true;
                        _lockOffChecked.value = false;
                    }
                    // Runs for both directions after the save, because UpdateLockScreen reads the
                    // new value back from GameSetting.
                    UpdateLockScreen();
            }
        }

        /// <summary>
        /// Asks for confirmation with a dialog keyed by a message id; the cancel callback does
        /// nothing. On confirm it sets islogout so that Close skips OpsSignal, closes, marks the
        /// logout as forced, and calls GameLogout(true).
        /// </summary>
        private void OnLogoutClick(GameObject go)
        {
            GameSound.Instance.Play("CommonConfirm.wav", 1, false, SoundType.Type_Sound, false);
            MessageManager.GetInstance().Dialog("#100007",
                () =>
                {
                    islogout = true;
                    Close();
                    /// 退出登录
                    Log.D(ELogTag.GALSATOR, "GameSettingUI->OnLogoutClick()  disconnect all");
                    GameInfo.Instance().IsForceLogout = true;
                    LoginHelper.GetInstance().GameLogout(true);
                },
                () =>
                {
                });
        }

        /// <summary>
        /// In a device build, opens the support page through the Apollo common service; in the
        /// editor, it only shows the URL in a dialog.
        /// </summary>
        private void OnQuestionClick(GameObject go)
        {
            string url = "http://support.example/touch/product/platform_app.html?scene_id=kf360";
            if(!Application.isEditor)
            {
                var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                s.OpenUrl(url);
            }
            else
            {
                MessageManager.GetInstance().Dialog(url,()=>{} );
            }
        }

       /// <summary>
       /// Builds a comma-separated string of open id, access token, app id and a platform digit,
       /// with 1 for QQ and 2 for WX. Any other login mode leaves the string empty, which yields an
       /// empty opencode. The string is converted to bytes, Base64-encoded, and appended as the
       /// opencode query parameter.
       /// </summary>
       private void OnForumClick(GameObject go)
        {
 
            if(!Application.isEditor)
            {
                //参数：openid + "," + access_token + "," + appid + "," + os，经base64编码后作为opencode传给论坛
                string forumString = "";
                if(GameInfo.Instance().LoginMode == LoginMode.QQ)
                {
                    forumString = LoginHelper.GetInstance().GetOpenId() + "," + LoginHelper.GetInstance().GetAccessTokenId() + ",YOUR_QQ_APP_ID,1";
                }
                else if(GameInfo.Instance().LoginMode == LoginMode.WX)
                {
                    forumString = LoginHelper.GetInstance().GetOpenId() + "," + LoginHelper.GetInstance().GetAccessTokenId() + ",YOUR_WX_APP_ID,2";
                }

                // Only the length is logged, not the string itself.
                Log.D(ELogTag.NetMsg,"ForumString length: " + forumString.Length);

                byte[] bytes = Encoding.Default.GetBytes(forumString);
                string base64Str = System.Convert.ToBase64String(bytes);

                string url = "https://forum.example/forum-56842-1.html?opencode="+base64Str;
                var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                s.OpenUrl(url);
            }
            else
            {
                MessageManager.GetInstance().Dialog("论坛",()=>{} );
            }
        }

       /// <summary>
       /// Switches to the feedback panel, sets the input's placeholder text, and adds
       /// UpdateTextLeft to the input's onChange so the counter follows typing.
       /// </summary>
       private void OnFeedBackClick(GameObject go)
        {
            ShowFeedBackPanel();

            if (_FeedBackPanel != null)
            {
                UIInput input = _FeedBackPanel.GetComponentInChildren<UIInput>();
                input.defaultText = "点击输入需要反馈的问题(200字以内)";
                EventDelegate.Add(input.onChange, UpdateTextLeft);
            }
        }

        /// <summary>
        /// Remaining count is 200 minus the current length; for example, 35 typed characters
        /// display "165".
        /// </summary>
        private void UpdateTextLeft()
        {
            UIInput input = _FeedBackPanel.GetComponentInChildren<UIInput>();
            _ziLeft.text = (200 - input.value.Length).ToString();
        }

      private void OnAboutClick(GameObject go)
        {
            ShowAboutPanel();
        }

        /// <summary>
        /// Hands off to UploadLogMgr and leaves the settings popup open.
        /// </summary>
        private void OnUploadLogClick(GameObject go)
        {
            UploadLogMgr.GetInstance().ShowUploadLogMainView();
        }

        /// <summary>
        /// Closes first, which dispatches OpsSignal, then starts the tutorial that matches the
        /// clicked button, each at its own welcome step.
        /// </summary>
        private void OnGuideClick(GameObject go)
        {
            Close();
            if (go == _GuideBtn)
            {
                TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
            }
            else if (go == _GuideStuffyBrandBtn)
            {
                TutorialManager.GetInstance().ShowTutorialStuffyBrand(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
            }
           
        }

        /// <summary>
        /// Reads the feedback input and shows a prompt dialog if it is empty. In the editor, it
        /// echoes the text in a dialog and clears the input but stays on the feedback panel. On a
        /// device, it sends the text through the Apollo Feedback call, clears the input and returns
        /// to the base panel; the success dialog comes from the handler registered in init.
        /// </summary>
        private void OnSubmitFeedbackClick(GameObject go)
        {
            Log.D(ELogTag.Apollo, "GameSettingUI->OnSubmitFeedbackClick ");
            _feedbackText = _FeedBackPanel.GetComponentInChildren<UIInput>().value;
            // Only an exactly empty string counts as empty, so text made only of whitespace is
            // still submitted.
            if (_feedbackText != string.Empty)
            {


                if (Application.isEditor)
                {
                    MessageManager.GetInstance().Dialog(_feedbackText, () =>
                    {
                    });

                    _feedbackText = string.Empty;
                    _FeedBackPanel.GetComponentInChildren<UIInput>().value = _feedbackText;
                }
                else
                {
                    var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                    s.Feedback(_feedbackText);
                    _feedbackText = string.Empty;
                    _FeedBackPanel.GetComponentInChildren<UIInput>().value = _feedbackText;
                    // The same panel switch as ShowBasePanel, plus restoring _settingBg, which the
                    // feedback panel hid.
                    _baseSettingPanel.SetActive(true);
                    _settingBg.SetActive(true);
                    _QustionPanel.SetActive(false);
                    _FeedBackPanel.SetActive(false);
                    _AboutPanel.SetActive(false);

                }

            }
            else
            {
                MessageManager.GetInstance().Dialog("请输入反馈内容！", () =>
                {
                });
            }
        }

        /// <summary>
        /// Same pattern as the other link buttons: opens the URL on a device and shows it in a
        /// dialog in the editor.
        /// </summary>
        private void OnShowCondition(GameObject go)
        {
            string url = "http://games.example/contract.shtml";
            if(!Application.isEditor)
            {
                var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                s.OpenUrl(url);
            }
            else
            {
                MessageManager.GetInstance().Dialog(url, () => { });
            }
        }
        private void OnShowPrivacy(GameObject go)
        {
            string url = "http://corp.example/en-us/zc/privacypolicy.shtml";
            if(!Application.isEditor)
            {
                var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                s.OpenUrl(url);
            }
            else
            {
                MessageManager.GetInstance().Dialog(url, () => { });
            }
        }
        private void OnShowService(GameObject go)
        {
            string url = "http://corp.example/en-us/zc/termsofservice.shtml";
            if(!Application.isEditor)
            {
                var s = IApollo.Instance.GetService(EApolloServiceType.ECommonService) as IApolloCommonService;
                s.OpenUrl(url);
            }
            else
            {
                MessageManager.GetInstance().Dialog(url, () => { });
            }
        }
        /// <summary>
        /// Rebuilds all four category texts from the TQuestionCfg list on every call, appending
        /// "question\nanswer\n" for each entry in list order, with any type other than Login, Topup
        /// or Shop going into the other text. It then resets the scroll position and shows the text
        /// matching the clicked tab, falling back to the other text for any object that is not one
        /// of the first three tabs. For example, two login entries produce "Q1\nA1\nQ2\nA2\n".
        /// </summary>
        private void OnQuestionToggleClick(GameObject go)
        {
            string login = string.Empty,
            topup = string.Empty,
            shop = string.Empty,
            other = string.Empty;

            ArrayList questions = ConfigManager.GetInstance().GetConfigList<TQuestionCfg>();
            foreach (TQuestionCfg question in questions)
            {
                switch (question.Type)
                {
                    case (int)eQuestionType.Login:
                        login += question.Question + "\n" + question.Answer + "\n";
                        break;
                    case (int)eQuestionType.Topup:
                        topup += question.Question + "\n" + question.Answer + "\n";
                        break;
                    case (int)eQuestionType.Shop:
                        shop += question.Question + "\n" + question.Answer + "\n";
                        break;
                    default:
                        other += question.Question + "\n" + question.Answer + "\n";
                        break;
                }
            }
            questionview.ResetPosition();
            if (go == _loginToggle)
            {
                questionContent.text = login;
            }
            else if (go == _topupToggle)
            {
                questionContent.text = topup;
            }
            else if (go == _shopToggle)
            {
                questionContent.text = shop;
            }
            else
            {
                questionContent.text = other;
            }
        }


        #region "Panel Show And Hide"
        /// <summary>
        /// Each helper below activates one panel and deactivates the other three; the feedback and
        /// about helpers also hide _settingBg, which OnBackBaseSettingClick restores.
        /// </summary>
        private void ShowBasePanel()
        {
            _baseSettingPanel.SetActive(true);
            _QustionPanel.SetActive(false);
            _FeedBackPanel.SetActive(false);
            _AboutPanel.SetActive(false);
        }
        private void ShowQuestionPanel()
        {
            _QustionPanel.SetActive(true);
            // After the panel becomes active, the content label's collider is resized to match the
            // text.
            questionContent.ResizeCollider();
            _baseSettingPanel.SetActive(false);
            _FeedBackPanel.SetActive(false);
            _AboutPanel.SetActive(false);
        }
        private void ShowFeedBackPanel()
        {
            _settingBg.SetActive(false);
            _FeedBackPanel.SetActive(true);
            _baseSettingPanel.SetActive(false);
            _QustionPanel.SetActive(false);
            _AboutPanel.SetActive(false);
        }
        private void ShowAboutPanel()
        {
            _settingBg.SetActive(false);
            _AboutPanel.SetActive(true);
            _baseSettingPanel.SetActive(false);
            _QustionPanel.SetActive(false);
            _FeedBackPanel.SetActive(false);
        }
        #endregion

        /// <summary>
        /// Reads the lock state back from GameSetting instead of taking a parameter, so callers
        /// must save the new value first. lock_horizontal disables autorotation to both landscape
        /// orientations, and any other value enables both.
        /// </summary>
        private void UpdateLockScreen()
        {
            int _lockState = GameSetting.LoadIntData("LockScreen");
            Screen.autorotateToLandscapeLeft = _lockState == (int)ELockStatus.lock_horizontal ? false : true;
            Screen.autorotateToLandscapeRight = _lockState == (int)ELockStatus.lock_horizontal ? false : true;

        }
    }
}
