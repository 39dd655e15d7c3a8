/*
 * Drives the login screen. init wires the QQ, WeChat, offline, guest and test-account buttons
 * under "UI Root", shows the version text, and then checks whether local resource data must be
 * unpacked. While unpacking runs the buttons stay hidden; afterwards, or when no unpack is needed,
 * a dated background and logo are applied and an automatic Apollo login is tried. Each path sets
 * GameInfo.LoginMode, and success from any path ends in LoginSuccess, which hides the buttons and
 * dispatches LoginSignal. Failed or timed-out attempts show the buttons again, and a failed
 * auto-login falls back to a pending platform or to registering a quick-login wake-up handler.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using Apollo;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    public class LoginSceneUI : View
    {
        private Transform transform;

        private GameObject LoginQQ;

        private GameObject LoginWX;

        private GameObject LoginGuest;

        private GameObject LoginOffline;

        private GameObject TestAccountUI;

        private GameObject GuestGuideUI;

        private GameObject Account;

        private GameObject TextLogin;

        /// <summary>
        /// Set once the quick-login notify is registered, so OnSetUpWeChatQuickLogin registers it
        /// only once per instance.
        /// </summary>
        private bool _hasSetNotify = false;

        /// <summary>
        /// Dispatched with no arguments by LoginSuccess; listeners decide what follows a login.
        /// </summary>
        public Signal LoginSignal = new Signal();

        /// <summary>
        /// Assigns every field the handlers use, so it must run first; until then
        /// SetLoginButtonVisible returns early because LoginQQ is null.
        /// </summary>
        internal void init()
        {
            Log.D(ELogTag.Login, "LoginSceneUI->init() instandid=" + this.GetInstanceID());
            GameInfo.Instance().IsLoginLobby = false;
            GameObject globalObj = GameObject.Find("GlobalObject");
            // Creates the "EffectSetting" child with an EffectManager only when GlobalObject
            // exists and has none, so repeated init calls add no duplicates.
            if (globalObj != null && globalObj.transform.Find("EffectSetting") == null)
            {
                new GameObject() { name = "EffectSetting", transform = { parent = globalObj.transform } }.AddComponent<EffectManager>();
            }
            FirstInitSetting();
            transform = GameObject.Find("UI Root").transform;
            Log.D(ELogTag.Login, "LoginSceneUI->init() root finded");
            if (transform.Find("Panel") != null)
            {
                Log.D (ELogTag.Login, "LoginSceneUI->init() Panel finded");
            }
            if (transform.Find ("Panel/ButtonGrid/") != null)
            {
                Log.D (ELogTag.Login, "LoginSceneUI->init() ButtonGrid finded");
            }
            LoginQQ = transform.Find ("Panel/ButtonGrid/LoginQQ").gameObject;
            Log.D (ELogTag.Login, "LoginSceneUI->init() LoginQQ finded");
            LoginWX = transform.Find ("Panel/ButtonGrid/LoginWX").gameObject;
            Log.D (ELogTag.Login, "LoginSceneUI->init() LoginWX finded");
            LoginGuest = transform.Find ("Panel/ButtonGrid/LoginGuest").gameObject;
            Log.D (ELogTag.Login, "LoginSceneUI->init() LoginGuest finded");
            // The main guest button starts hidden, and SetLoginButtonVisible keeps it hidden in
            // both branches.
            LoginGuest.SetActive (false);
            
            LoginOffline = transform.Find("Panel/LoginOffline/LoginOffline").gameObject;
            UIEventListener.Get(LoginQQ).onClick = OnLoginQQ;
            UIEventListener.Get(LoginWX).onClick = OnLoginWX;
            // The main guest button only opens GuestGuidePanel; the panel's own guest button,
            // wired below, starts the guest login.
            UIEventListener.Get(LoginGuest).onClick = OnShowLoginGuest;
            UIEventListener.Get(LoginOffline).onClick = onLoginOffline;     
            
            TestAccountUI   = transform.Find("Account").gameObject;
            Account = transform.Find("Account/Label/Label").gameObject;
            TextLogin = transform.Find("Account/Enter").gameObject;
            UIEventListener.Get(TextLogin).onClick = OnTextLogin;
            // The test-account panel starts hidden; OnTextLogin reads the uin from the Account
            // label.
            TestAccountUI.SetActive(false);
            GuestGuideUI = transform.Find("GuestGuidePanel").gameObject;
            UIGrid grid =  GuestGuideUI.transform.Find("Grid").GetComponent<UIGrid>();
            GameObject WXLoginBtn = grid.transform.Find("LoginWX").gameObject;
            GameObject QQLoginBtn = grid.transform.Find("LoginQQ").gameObject;
            GameObject GuestLoginBtn = GuestGuideUI.transform.Find("LoginGuest").gameObject;
            GameObject CloseLoginGuestUI = GuestGuideUI.transform.Find("CloseBtn").gameObject;
            UIEventListener.Get(WXLoginBtn).onClick = OnLoginWX;
            UIEventListener.Get(QQLoginBtn).onClick = OnLoginQQ;
            UIEventListener.Get(GuestLoginBtn).onClick = OnLoginGuest;
            UIEventListener.Get(CloseLoginGuestUI).onClick = OnCloseGuideUI;
            GuestGuideUI.SetActive(false);

            UILabel versionLable = transform.Find("Panel/Version/Label").GetComponent<UILabel>();

            string localResVersion = GameSetting.LoadStringData("LocalResVersion");
            // Shows the stored "LocalResVersion" as the resource number when present, else
            // GameConfig.IFSVersion.
            versionLable.text = "版本号：" + GameConfig.NumberVersion + " 资源号：" + (string.IsNullOrEmpty(localResVersion) ? GameConfig.IFSVersion : localResVersion);

            // Runs last, after all fields are set, because both of its branches call
            // SetLoginButtonVisible.
            DecIFSRes();
        }

        protected override void OnDestroy()
        {
            Log.D(ELogTag.Login, "LoginSceneUI->OnDestroy() OnDestroy=" + this.GetInstanceID());

            base.OnDestroy();
        }

        /// <summary>
        /// 解压ifsdata
        /// </summary>
        private void DecIFSRes()
        {
            string decIFSAPKVersion = GameSetting.LoadStringData("DecIFSAPKVersion");
            Log.I(ELogTag.NetSys, "DecIFSRes DecIFSAPKVersion:" + decIFSAPKVersion);
            // Unpacks when no unpacked version is stored or it differs from
            // GameConfig.NumberVersion. isMissFiles runs only when both of those pass, since ||
            // stops early, and it deletes the data folder if files are missing.
            if (string.IsNullOrEmpty(decIFSAPKVersion) || GameConfig.CompareVersionStr(decIFSAPKVersion, GameConfig.NumberVersion) != 0 || isMissFiles())
            {
                // Buttons stay hidden during unpacking; the StartDecIFSRes callback decides what
                // comes next.
                SetLoginButtonVisible(false);
                StartDecIFSRes();
            }
            else
            {
                // Resources already match, so the background is applied and auto-login starts
                // straight away.
                UpdateSceneBG();
                OnSetQuickLoginNotify();
            }
        }

        /// <summary>
        /// resource check
        /// </summary>
        private bool isMissFiles()
        {
            bool bIsMiss = false;
            // "(listfile)" inside fileSavePath lists the packed files; if it is absent, nothing
            // counts as missing.
            string listFileUrl = GameConfig.fileSavePath + "(listfile)";
            Log.D (ELogTag.NetSys, "LoginSceneUI isMissFiles url:" + listFileUrl);
            if (File.Exists (listFileUrl))
            {
                StreamReader sr = new StreamReader(listFileUrl);
                string line;
                //file is .assetbundle
                while ((line = sr.ReadLine()) != null)
                {
                    // Only lines containing ".assetbundle" are checked; backslashes become forward
                    // slashes before the path is joined to fileSavePath.
                    if (line.IndexOf(".assetbundle") != -1)
                    {
                        string curLine = line.Replace("\\", "/");
                        string url = GameConfig.fileSavePath + curLine;
                        if (!File.Exists(url))
                        {
                            Log.D(ELogTag.NetSys, "LoginSceneUI isMissFiles bIsMiss is true, file is:" + url);
                            // Reading continues after the first miss, so each missing file gets
                            // logged.
                            bIsMiss = true;
                        }
                    }
                }
                sr.Close();
            }

            if (bIsMiss)
            {
                //delete ifsdata
                try
                {
                    Log.D(ELogTag.NetSys, "LoginSceneUI isMissFiles deletefile");
                    // Removes the whole data folder recursively so the next unpack starts from
                    // empty; any exception is ignored and the method still returns true.
                    Directory.Delete(GameConfig.fileSavePath, true);
                }
                catch (System.Exception)
                {

                }
            }



            return bIsMiss;
        }

        //解压ifs
        private void StartDecIFSRes()
        {            
            // Runs a VersionUpdateControl with RestartNum at MAX_RESTART_NUM; the lambda receives
            // updateSuc when the update ends.
            VersionUpdateControl control = new VersionUpdateControl();
            control.RestartNum = VersionUpdateControl.MAX_RESTART_NUM;
            control.StartUpdate((updateSuc) =>
            {
                if (updateSuc)
                {
                    // On success the buttons stay hidden because auto-login follows; on failure
                    // they are shown so the user can pick a login.
                    SetLoginButtonVisible(false);

                    UpdateSceneBG();
                    OnSetQuickLoginNotify();
                }
                else
                {
                    SetLoginButtonVisible(true);
                }
            }, true);
        }

        /// <summary>
        /// 更新背景以及logo
        /// </summary>
        public void UpdateSceneBG()
        {
            // Reads the "LoadingBgConfig" XML: a data root with bg entries carrying start_time,
            // end_time, background_texture and an optional logo_texture. A failed load or missing
            // node returns and leaves the current background in place.
            Asset loadingBgXMLAsset = AssetManager.GetInstance().LoadAsset("LoadingBgConfig", eAssetType.Config);
            if ((null == loadingBgXMLAsset) || (null == loadingBgXMLAsset.Value))
            {
                return;
            }

            TextAsset xmlTextAsset = loadingBgXMLAsset.Value as TextAsset;
            if (null == xmlTextAsset)
            {
                return;
            }

            XmlReader reader = XmlReader.Create(new StringReader(xmlTextAsset.text));
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);

            XmlNode xmlRootNode = doc.SelectSingleNode("data");
            if (null == xmlRootNode)
            {
                return;
            }

            XmlNodeList subXmlNodeList = xmlRootNode.SelectNodes("bg");
            if (null == subXmlNodeList)
            {
                return;
            }

            int subNodeCount = subXmlNodeList.Count;
            for (int i = 0; i < subNodeCount; ++i)
            {
                XmlNode botXmlNode = subXmlNodeList[i];
                string startTimeValue = botXmlNode.Attributes["start_time"].Value;
                string endTimeValue = botXmlNode.Attributes["end_time"].Value;
                int nowDateTimeStamp = TimeHelper.GetNowDateTimeStamp();
                // The first bg entry for which TimeHelper.JudgeTheTime returns a positive value
                // for the current time stamp wins; the break below ignores later entries.
                if (TimeHelper.JudgeTheTime(startTimeValue, endTimeValue, nowDateTimeStamp) > 0)
                {
                    //设置背景
                    string backgroundTextureValue = botXmlNode.Attributes["background_texture"].Value;
                    Asset bgTextureAsset = AssetManager.GetInstance().LoadAsset(backgroundTextureValue, eAssetType.BigTexture);
                    if ((null == bgTextureAsset) || (null == bgTextureAsset.Value))
                    {
                        // A failed texture load returns without changing either the background or
                        // the logo.
                        return;
                    }
                    Texture bgTexture = bgTextureAsset.Value as Texture;
                    if (null == bgTexture)
                    {
                        return;
                    }
                    transform.Find("Panel/BG").GetComponent<UITexture>().mainTexture = bgTexture;

                    // Without a logo_texture attribute the logo is left as is; an empty value
                    // clears it; any other value is loaded, set and sized with MakePixelPerfect.
                    if (null != botXmlNode.Attributes["logo_texture"])
                    {
                        //设置logo图标
                        string logoTextureValue = botXmlNode.Attributes["logo_texture"].Value;
                        if (string.IsNullOrEmpty(logoTextureValue))
                        {
                            transform.Find("Panel/Logo/Logo").GetComponent<UITexture>().mainTexture = null;
                        }
                        else
                        {
                            bgTextureAsset = AssetManager.GetInstance().LoadAsset(logoTextureValue, eAssetType.BigTexture);
                            if ((null == bgTextureAsset) || (null == bgTextureAsset.Value))
                            {
                                return;
                            }
                            bgTexture = bgTextureAsset.Value as Texture;
                            if (null == bgTexture)
                            {
                                return;
                            }
                            transform.Find("Panel/Logo/Logo").GetComponent<UITexture>().mainTexture = bgTexture;
                            transform.Find("Panel/Logo/Logo").GetComponent<UITexture>().MakePixelPerfect();
                        }   
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Handles a successful auto-login. Account info with an empty Pf or PfKey is reported and
        /// logged out, and the buttons are shown instead of proceeding; a null accountInfo skips
        /// this check.
        /// </summary>
        private void OnLoginWithAccountInfo()
        {
            Apollo.ApolloPlatform platform = LoginHelper.GetInstance().GetPlatformType();
            Apollo.ApolloAccountInfo accountInfo = LoginHelper.GetInstance().GetAccountInfo();
            if (accountInfo != null)
            {
                if (string.IsNullOrEmpty(accountInfo.PfKey) || string.IsNullOrEmpty(accountInfo.Pf))
                {
                    PlayerPerformanceReport.GetInstance().UploadReConnectAction("LOGINFO_PF_IS_NULL");
                    LoginHelper.GetInstance().Logout();
                    SetLoginButtonVisible(true);
                    return;
                }
            }
            
            // Maps the Apollo platform to LoginMode; any platform other than QQ, Wechat or Guest
            // becomes OFFLINE.
            if (platform == ApolloPlatform.QQ)
            {
                GameInfo.Instance().LoginMode = LoginMode.QQ;
            }
            else if (platform == ApolloPlatform.Wechat)
            {
                GameInfo.Instance().LoginMode = LoginMode.WX;
            }
            else if (platform == ApolloPlatform.Guest)
            {
                GameInfo.Instance().LoginMode = LoginMode.Guest;
            }
            else
            {
                GameInfo.Instance().LoginMode = LoginMode.OFFLINE;
            }
            LoginSuccess();
        }

        /// <summary>
        /// Shows the buttons. If LoginHelper holds a pending QQ or Wechat platform, it logs in with
        /// it at once and then resets the pending value to None; any other pending value leaves the
        /// choice to the user.
        /// </summary>
        private void OnLoginWithoutAccountInfo()
        {
            SetLoginButtonVisible(true);
            Apollo.ApolloPlatform nextPlatform = LoginHelper.GetInstance().NextLoginPlatform;
            if (nextPlatform == ApolloPlatform.QQ || nextPlatform == ApolloPlatform.Wechat)
            {
                GameInfo.Instance().LoginMode = (nextPlatform == ApolloPlatform.QQ ? LoginMode.QQ : LoginMode.WX);
                Login(nextPlatform);
                LoginHelper.GetInstance().NextLoginPlatform = ApolloPlatform.None;
            }
        }

        /// <summary>
        /// Test-account login: an empty label only hides the panel. Otherwise Convert.ToUInt32
        /// turns the text into GameInfo.Uin, throwing for non-numeric text or values beyond uint
        /// range, and login completes without any Apollo call.
        /// </summary>
        private void OnTextLogin(GameObject button)
        {
            string uinStr = Account.GetComponent<UILabel>().text;
            if (string.IsNullOrEmpty(uinStr))
            {
                TestAccountUI.SetActive(false);
                return;
            }
            uint uinInt = System.Convert.ToUInt32(uinStr);
            GameInfo.Instance().Uin = uinInt;
            TestAccountUI.SetActive(false);
            LoginSuccess();
        }

        private void OnLoginWX(GameObject button)
        {
            // The UploadLoginType codes follow the trailing comments: 1 QQ, 2 WeChat, 3 offline, 4
            // guest.
            PlayerPerformanceReport.GetInstance().UploadLoginType(2);// wx login
            GameInfo.Instance().LoginMode = LoginMode.WX;
            Login(Apollo.ApolloPlatform.Wechat);
        }

        private void onLoginOffline(GameObject button)
        {
            PlayerPerformanceReport.GetInstance().UploadLoginType(3);// offline login
            GameInfo.Instance().LoginMode = LoginMode.OFFLINE;
            // Offline login skips Apollo and goes straight to LoginSuccess.
            LoginSuccess();
        }

        private void OnLoginQQ(GameObject button)
        {
            PlayerPerformanceReport.GetInstance().UploadLoginType(1);// QQ login
            GameInfo.Instance().LoginMode = LoginMode.QQ;
            Login(Apollo.ApolloPlatform.QQ);
        }
        private void OnLoginGuest(GameObject button)
        {
            PlayerPerformanceReport.GetInstance().UploadLoginType(4);// Guest login
            GameInfo.Instance().LoginMode = LoginMode.Guest;
            Login(Apollo.ApolloPlatform.Guest);
        }

        private void OnShowLoginGuest(GameObject button)
        {
            if (GuestGuideUI != null)
            {
                GuestGuideUI.SetActive(true);
            }
        }
        private void OnCloseGuideUI(GameObject button)
        {
            if (GuestGuideUI != null)
            {
                GuestGuideUI.SetActive(false);
            }
        }

        /// <summary>
        /// Shared by every manual and quick login. It closes the guest guide first; with no network
        /// it shows a tip and returns without touching the buttons or LoginHelper.
        /// </summary>
        private void Login(ApolloPlatform platform)
        {
            if (GuestGuideUI != null)
            {
                GuestGuideUI.SetActive(false);
            }

            var reach = Application.internetReachability;
            if (reach == NetworkReachability.NotReachable)
            {

                Log.I (ELogTag.Login, "Network is not reachable.");
                if (LoginInTipsUI.Instance != null)
                {
                    LoginInTipsUI.Instance.Refresh ("网络不可用，请检查网络连接。", false);

                }
                return;
            }

            LoginHelper loginHelper = LoginHelper.GetInstance();
            if (ApolloPlatform.None != platform)
            {
                // For a real platform it logs out any earlier session, hides the buttons and
                // registers "ApolloLoginTimer", whose callback shows them again. LoginCallBack
                // unregisters the timer, so the buttons come back this way only if no result
                // arrives first.
                loginHelper.Logout();
                SetLoginButtonVisible(false);
                GameTimer.GetInstance().Register("ApolloLoginTimer", 3000, 1, (count, second) =>
                {
                    SetLoginButtonVisible(true);
                });
            }

            // The callback is set before Login, so a result from the call below reaches
            // LoginCallBack.
            loginHelper.SetLoginCallback(LoginCallBack);

            IApolloAccountService accountService = IApollo.Instance.GetAccountService();
            bool isInstalled = accountService.IsPlatformInstalled(platform);
            // WeChat without the app installed switches to QR-code WeChat login; every other case
            // passes the platform through.
            if (!isInstalled && platform == ApolloPlatform.Wechat)
            {
                Log.I(ELogTag.Login, "Platform weixin is not installed. ApolloPlatform.QRWechat");
                loginHelper.Login(ApolloPlatform.QRWechat);
            }
            else
            {
                loginHelper.Login(platform);
            }
        }

        private void LoginCallBack(ApolloResult loginResult, ApolloAccountInfo loginfo)
        {
            // Clears the timer and the callback first, so the timer cannot re-show the buttons
            // after this and no later result reaches this handler.
            GameTimer.GetInstance().UnRegister("ApolloLoginTimer");
            LoginHelper.GetInstance().SetLoginCallback(null);
            if (ApolloResult.Success == loginResult)
            {
                LoginSuccess();
            }
            else
            {
                SetLoginButtonVisible(true);
                Log.D(ELogTag.Apollo, "loginInfo = " + (loginfo != null));
                if (loginResult == ApolloResult.UserCancel)
                {
                    // The cancel toast names WeChat only in WX mode; every other mode, Guest
                    // included, shows "QQ".
                    string platformStr = "QQ";
                    if (GameInfo.Instance().LoginMode == LoginMode.WX)
                    {
                        platformStr = "微信";
                    }
                    MessageManager.GetInstance().Toast(string.Format("你取消了（{0}）授权", platformStr));
                }
            }
        }

        /// <summary>
        /// The guest button is hidden in both branches; offline follows the others when shown and
        /// is hidden when not. The grid is then repositioned so the visible buttons close up.
        /// </summary>
        public void SetLoginButtonVisible(bool visible)
        {
            if (LoginQQ == null)
            {
                return;
            }
            LoginQQ.SetActive(visible);
            LoginWX.SetActive(visible);
            LoginOffline.SetActive(visible);
            if (visible)
            {
                LoginGuest.SetActive(false);
            }
            else
            {
                LoginGuest.SetActive(false);
                LoginOffline.SetActive(false);
            }
            
            LoginQQ.transform.parent.GetComponent<UIGrid>().Reposition();
        }

        public void ApolloLogCallBack(ApolloLogPriority pri, string msg)
        {
            Log.D(ELogTag.Apollo, msg);
        }

        /// <summary>
        /// Uses fields set by init, so it must not run before init; the signal fires after the
        /// buttons are hidden.
        /// </summary>
        private void LoginSuccess()
        {
            Log.D(ELogTag.NetSys, "LoginSuccess()");
            TestAccountUI.SetActive(false);
            SetLoginButtonVisible(false);
            LoginSignal.Dispatch();
        }

        //初始化资源配置为最高 
        private void FirstInitSetting()
        {
            int music = GameSetting.LoadIntData("Music");
            int sound = GameSetting.LoadIntData("Sound");
            int shadow = GameSetting.LoadIntData("Shadow");
            int effect = GameSetting.LoadIntData("EffectLevel");
            int agile = GameSetting.LoadIntData("Agile");
            if (music == int.MinValue)
            {
                GameSetting.SaveIntData("Music", 1);
            }
            if (sound == int.MinValue)
            {
                GameSetting.SaveIntData("Sound", 1);
            }
            if (shadow == int.MinValue)
            {
                GameSetting.SaveIntData("Shadow", 1);
            }
            if (agile == int.MinValue)
            {
                GameSetting.SaveIntData("Agile", 1);
            }
            if (effect == int.MinValue)
            {
                effect = (int)GameInfo.Instance().GraphicLevel;
                GameSetting.SaveIntData("EffectLevel", effect);
            }
        }

        /// <summary>
        /// Starts auto-login once resources are ready. With no network it shows a tip and the
        /// buttons, then stops. Otherwise it hides the buttons, routes the result to
        /// OnAutoLoginCallBack, starts AutoLogin and registers "ApolloLoginTimer" with 8000 so the
        /// buttons reappear if no result unregisters it.
        /// </summary>
        private void OnSetQuickLoginNotify()
        {
            var reach = Application.internetReachability;
            if (reach == NetworkReachability.NotReachable)
            {
                Log.I (ELogTag.Login, "Network is not reachable.");
                if (LoginInTipsUI.Instance != null)
                {
                    LoginInTipsUI.Instance.Refresh ("网络不可用，请检查网络连接。", false);

                }

                SetLoginButtonVisible(true);
                return;

            }

            Log.D(ELogTag.Apollo, "start aotulogin action");
            SetLoginButtonVisible(false);
            LoginHelper loginHelper = LoginHelper.GetInstance();
            loginHelper.SetLoginCallback(OnAutoLoginCallBack);
            loginHelper.Login(ApolloPlatform.AutoLogin);
            GameTimer.GetInstance().Register("ApolloLoginTimer", 8000, 1, (count, second) =>
            {
                SetLoginButtonVisible(true);
            });
        }

        /// <summary>
        /// Success goes through the account-info checks. On failure it uses a pending platform if
        /// LoginHelper has one, otherwise it shows the buttons and waits for a quick-login wake-up.
        /// </summary>
        private void OnAutoLoginCallBack(ApolloResult loginResult, ApolloAccountInfo loginfo)
        {
            GameTimer.GetInstance().UnRegister("ApolloLoginTimer");
            LoginHelper.GetInstance().SetLoginCallback(null);
            if (ApolloResult.Success == loginResult)
            {
                Log.D(ELogTag.Apollo, "msdk aotulogin success");
                OnLoginWithAccountInfo();
            }
            else
            {
                Log.D(ELogTag.Apollo, "msdk aotulogin fail, result = " + loginResult.ToString());
                if (LoginHelper.GetInstance().NextLoginPlatform != ApolloPlatform.None)
                {
                    OnLoginWithoutAccountInfo();
                }
                else
                {
                    OnSetUpWeChatQuickLogin();
                }
            }
        }

        /// <summary>
        /// Shows the buttons on every call; QuickLoginDone is registered with the quick-login
        /// service only on the first call per instance.
        /// </summary>
        private void OnSetUpWeChatQuickLogin()
        {
            SetLoginButtonVisible(true);
            if (!_hasSetNotify)
            {
                Log.D(ELogTag.Login, "onSetQuickLoginNotify");
                IApolloQuickLoginService  loginService = IApollo.Instance.GetService(ServiceType.QUICK_LOGIN) as IApolloQuickLoginService;
                loginService.SetQuickLoginNotify(QuickLoginDone);
                _hasSetNotify = true;
            }
            
        }

        /// <summary>
        /// Handles a launch from a game center: an ExtensionInfo entry with launchfrom =
        /// "sq_gamecenter" marks QQ. The WeChat test (non-empty OpenId and MessageExt
        /// "WX_GameCenter") is checked first, so it wins when both hold.
        /// </summary>
        private void QuickLoginDone(ApolloWakeupInfo wakeupInfo)
        {
            Log.D(ELogTag.Login, "QuickLoginDoneLoginScene:: " + wakeupInfo.state);
            Log.D(ELogTag.Login, wakeupInfo.OpenId);
            bool isQQGameCenter = false;
            if (wakeupInfo.ExtensionInfo!=null)
            {
                for (int i = 0; i < wakeupInfo.ExtensionInfo.Count;i++ )
                {
                    if (wakeupInfo.ExtensionInfo[i].Key == "launchfrom" && wakeupInfo.ExtensionInfo[i].Value == "sq_gamecenter")
                    {
                        isQQGameCenter = true;
                    }
                }
            }
            if (!string.IsNullOrEmpty(wakeupInfo.OpenId) && wakeupInfo.MessageExt.Equals("WX_GameCenter"))
            {
                Log.D(ELogTag.Login, "quickLoginWeixin");
                SetLoginButtonVisible(true);
                GameInfo.Instance().LoginMode = LoginMode.WX;
                // Login runs before NextLoginPlatform is cleared and StartPlatformClient is
                // recorded.
                Login(Apollo.ApolloPlatform.Wechat);
                LoginHelper.GetInstance().NextLoginPlatform = ApolloPlatform.None;
                GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatWeChatGC;
            }
            else if (isQQGameCenter)
            {
                Log.D(ELogTag.Login, "quickLoginqq");
                SetLoginButtonVisible(true);
                GameInfo.Instance().LoginMode = LoginMode.QQ;
                Login(Apollo.ApolloPlatform.QQ);
                LoginHelper.GetInstance().NextLoginPlatform = ApolloPlatform.None;
                GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatMobileQQGC;
            }
            else
            {
                // Any other wake-up falls back to the pending-platform path.
                OnLoginWithoutAccountInfo();
            }
        }
    }
}
