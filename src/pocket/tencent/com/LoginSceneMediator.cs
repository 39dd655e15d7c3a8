/*
 * Drives the login scene from the login button to loading the home scene. A login tap requests
 * authentication, and every network result string comes back through OnNetworkFinish. A successful
 * auth runs the whitelist check, then the version check, then an optional update. After that it
 * dispatches networkInitSignal, whose finish signal returns to OnNetworkFinish. Any result string
 * not named in its switch ends the flow by resetting the per-account retry keys, registering the
 * quick-login callback once and switching scenes. Quick-login wakeups compare the incoming account
 * with the stored one and can offer an account switch.
 */
using Apollo;
using System;
using System.Collections;
using UnityEngine;

namespace pocket.tencent.com
{
	public class LoginSceneMediator : strange.extensions.mediation.impl.Mediator
	{
		/// <summary>
		/// Set once the quick-login callback has been registered, so later successful logins on
		/// this mediator do not register it again.
		/// </summary>
		private bool m_hasSetNotify;

		[Inject]
		public NetworkInitSignal networkInitSignal { get; set; }

		[Inject]
		public NetworkFinishSignal networkFinishSignal { get; set; }

		[Inject]
		public IAuthSvrLogic AuthSvrLogic { get; set; }

		[Inject]
		public LoginSceneUI view { get; set; }

		public LoginSceneMediator()
		{
			this.m_hasSetNotify = false;
		}

        /// <summary>
        /// Both listeners are added before view.init(), so a login signal raised during init is
        /// already handled.
        /// </summary>
        public override void OnRegister()
        {
            this.networkFinishSignal.AddListener(new Action<string>(this.OnNetworkFinish));
            this.view.LoginSignal.AddListener(new Action(this.OnLogin));
            this.view.init();
        }

		public override void OnRemove()
		{
			// A new delegate over the same target and method compares equal, so these calls remove
			// the listeners added in OnRegister.
			this.networkFinishSignal.RemoveListener(new Action<string>(this.OnNetworkFinish));
			this.view.LoginSignal.RemoveListener(new Action(this.OnLogin));
		}

		private void OnLogin()
		{
			Log.D(ELogTag.NetSys, "LoginSceneMediator OnLogin()");
			// In offline mode a login tap does nothing here.
			if (GameInfo.Instance().LoginMode != LoginMode.OFFLINE)
			{
                Log.D(ELogTag.NetSys, "LoginLoadingUI.Instance != null..." + (LoginLoadingUI.Instance != null));
				if (LoginLoadingUI.Instance != null)
				{
					LoginLoadingUI.Instance.Show();
				}
				Log.D(ELogTag.NetSys, "拉取鉴权");
				PlayerPerformanceReport.GetInstance().LoginStartTime = TimeHelper.CurrentTimeMeasured();
				if (LoginLoadingUI.Instance != null)
				{
					LoginLoadingUI.Instance.Show();
				}
				// The auth result string is routed into the same handler the network finish signal
				// uses.
				this.AuthSvrLogic.ReqAuthLogin(delegate(string str)
				{
                    Log.D(ELogTag.NetSys, "OnNetworkFinish..." + str);
					this.OnNetworkFinish(str);
				});
			}
		}

		/// <summary>
		/// The login button stays hidden while the checks run and is shown again only on a blocked
		/// whitelist or a failed update. A stop time of zero skips the whitelist check and goes
		/// straight to the version check.
		/// </summary>
		private void CheckWhiteAndVersion()
		{
			view.SetLoginButtonVisible(false);
            if (GameConfig.PocketStopSvrEndTime > 0u)
			{
				WhiteListCheck whiteListCheck = new WhiteListCheck();
				whiteListCheck.CheckAuthorization(delegate(WhiteListCheck.AuthorizationState type)
				{
					if (type == WhiteListCheck.AuthorizationState.ENABLE)
					{
						this.UpdateVersion();
					}
					else
					{
						if (LoginLoadingUI.Instance != null)
						{
							LoginLoadingUI.Instance.Close();
						}
                        view.SetLoginButtonVisible(true);
						LoginInTipsUI.Instance.Refresh(GameConfig.stopsrvTip, false);
					}
				});
			}
			else
			{
				this.UpdateVersion();
			}
		}

        private void UpdateVersion()
        {
            // The local resource version is reloaded from saved settings before each comparison,
            // so it reflects the last stored update.
            GameConfig.LocalResVersion = GameSetting.LoadStringData("LocalResVersion");
            Log.I(ELogTag.NetSys, "UpdateVersion LocalResVersion:" + GameConfig.LocalResVersion);
            // An update starts only when both server versions are non-empty and either the server
            // app version or the server resource version compares higher than the local one. An
            // empty server value always skips the update.
            if (GameConfig.PocketSvrApkVersion != string.Empty && GameConfig.PocketSvrResVersion != string.Empty &&
                (GameConfig.CompareVersionStr(GameConfig.PocketSvrApkVersion, GameConfig.NumberVersion) > 0 ||
                 GameConfig.CompareVersionStr(GameConfig.PocketSvrResVersion, GameConfig.LocalResVersion) > 0))
            {
                if (LoginLoadingUI.Instance != null)
                    LoginLoadingUI.Instance.Close();
                CanUpdateVersion(false, false);
            }
            else
            {
                if (LoginLoadingUI.Instance != null)
                {
                    LoginLoadingUI.Instance.Show();
                }
                this.InitNetWorkManager();
            }
        }

        /// <summary>
        /// Can run in two passes. With apkForce 0, the first call (false, false) succeeds and calls
        /// (false, true). That second success has updateRes true, so it continues to network init.
        /// With any other apkForce, the first success continues directly. A failure on any pass
        /// re-shows the login button.
        /// </summary>
        private void CanUpdateVersion(bool decRes, bool updateRes)
		{
            VersionUpdateControl newVersion = new VersionUpdateControl();
            newVersion.RestartNum = VersionUpdateControl.MAX_RESTART_NUM;
            newVersion.StartUpdate(delegate(bool updateSuc)
            {
                if (updateSuc)
                {
                    if (GameConfig.apkForce == 0 && !updateRes)
                    {
                        CanUpdateVersion(false, true);
                    }
					else
					{
                        view.UpdateSceneBG();
						if (LoginLoadingUI.Instance != null)
						{
							LoginLoadingUI.Instance.Show();
						}
                        this.InitNetWorkManager();
					}
                }
				else
				{
                    view.SetLoginButtonVisible(true);
				}
            },decRes,updateRes);
		}

		private void InitNetWorkManager()
		{
            // When the login-failure frequency check fails, nothing is reported or started.
            if (!GameInfo.Instance().CheckLoginFailFreqeny())
			{
				return;
			}
            
			ReportProtocol.ReportLoginStep(EnumLoginStep.EnumLoginStepDownloadAssetBundle, 0u);
			// The config coroutine is only started, not awaited, so the network init signal is
			// dispatched in the same frame.
			CoroutineManager.Instance.StartCoroutine(ConfigManager.GetInstance().Initialize());
			this.networkInitSignal.Dispatch();
		}

		private void OnNetworkFinish(string info)
		{
			if (!string.IsNullOrEmpty(info))
			{
				Log.D(ELogTag.Login, info);
				// Results containing Failed or OverTime, in any case, are uploaded as login
				// failures before the switch handles them.
				if (info.IndexOf("Failed", StringComparison.OrdinalIgnoreCase) != -1 || info.IndexOf("OverTime", StringComparison.OrdinalIgnoreCase) != -1)
				{
					Log.UploadUserActionByType("PLAYER_LOGIN_FAILED", info, true);
				}
			}
			// Without the tips UI instance the result is only logged; no branch runs.
			if (LoginInTipsUI.Instance != null)
			{
				switch (info)
				{
				case "AuthLoginSuccess":
					this.CheckWhiteAndVersion();
					break;
				case "AuthLoginFailed":
				case "AuthLoginOverTime":
					if (LoginLoadingUI.Instance != null)
					{
						LoginLoadingUI.Instance.Close();
					}
					LoginHelper.GetInstance().Logout();
					LoginInTipsUI.Instance.Refresh("登录失败，请重新尝试！", false);
					this.view.SetLoginButtonVisible(true);
					break;
				case "GALSATORLoginFailed":
				case "GALSATORConnectOverTime":
					if (LoginLoadingUI.Instance != null)
					{
						LoginLoadingUI.Instance.Close();
					}
					// The retry path re-dispatches only the init signal, skipping the step report
					// and config load done by InitNetWorkManager, and it still respects the
					// failure frequency check.
					MessageManager.GetInstance().Dialog("服务器连接失败，请重新尝试！", delegate
					{
						if (!GameInfo.Instance().CheckLoginFailFreqeny())
						{
							return;
						}
						if (LoginLoadingUI.Instance != null)
						{
							LoginLoadingUI.Instance.Show();
						}
						this.networkInitSignal.Dispatch();
					}, null, DialogMessage.CloseBtnCB.None, new object[0]);
					break;
				case "GameSvrLoginFailed":
					MessageManager.GetInstance().Dialog(GameInfo.Instance().LOGIN_ERROR_TIP, null, null, DialogMessage.CloseBtnCB.None, new object[0]);
					if (LoginLoadingUI.Instance != null)
					{
						LoginLoadingUI.Instance.Close();
					}
					this.view.SetLoginButtonVisible(true);
					break;
				case "GameSvrRegisterFailed":
					GameSvrLogic.Instance().PlayerRegisterRequest(GameInfo.Instance().Uin, string.Empty, 1u);
					break;
				// Any other value, including null or empty, counts as a finished login. The
				// per-account try count and try time keys, built as the Uin plus "_" plus the key
				// name, are reset to 0.
				default:
					GameSetting.SaveIntData(GameInfo.Instance().Uin + "_" + GameInfo.Instance().CUR_TRY_LOGIN_COUNT, 0);
					GameSetting.SaveIntData(GameInfo.Instance().Uin + "_" + GameInfo.Instance().TRY_LOGIN_TIME, 0);
					OnSetQuickLoginNotify();
					StartCoroutine(WaitSwitchScene());
					break;
				}
			}

		}

        IEnumerator WaitSwitchScene()
        {
            Messenger<bool>.Broadcast("Event_10000", false);
            ReportProtocol.ReportLoginStep(EnumLoginStep.EnumHomeSceneFinish, 0u);
			// The scene load is requested before the yield; the coroutine only waits one end of
			// frame afterwards.
			SceneManager.GetInstance().LoadLevel("HomeScene", false);
            Log.D(ELogTag.StrangeIoc,("!!!!!!!!!!!!!!!!" + (GameObject.Find("UI Root") != null)));
            yield return new WaitForEndOfFrame();
        }

	    private void QuickLoginDone(ApolloWakeupInfo wakeupInfo)
	    {
	        // 快速登录回调 处理
			Log.D(ELogTag.Login, "QuickLoginDone:: " + wakeupInfo.state);

			bool tequan = false;
			if (wakeupInfo.ExtensionInfo != null)
			{

                // The loop does not stop on a match; any entry with key "launchfrom" and value
                // "sq_gamecenter" sets the flag.
                for (int i = 0; i < wakeupInfo.ExtensionInfo.Count; i++)
				{
                    if (wakeupInfo.ExtensionInfo[i].Key == "launchfrom" && wakeupInfo.ExtensionInfo[i].Value == "sq_gamecenter")
					{
						tequan = true;
					}
				}
			}
			if (tequan)
			{
				Log.D(ELogTag.Login, "quickLoginQQ tequan");
				GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatMobileQQGC;
			}

			// This check runs after the extension check, so a matching message extension overrides
			// the platform value set above.
			if (!string.IsNullOrEmpty(wakeupInfo.OpenId) && wakeupInfo.MessageExt.Equals("WX_GameCenter"))
			{
				Log.D(ELogTag.Login, "quickLoginweixin tequan");
				GameInfo.Instance().StartPlatformClient = EnumPlayerExtraIdentStat.EnumPlayerExtraIdentStatWeChatGC;
			}
			GameSvrLogic.Instance().ReportClientStart(GameInfo.Instance().StartPlatformClient);
			Log.D(ELogTag.Login, "QuickLoginDoneHomeScene:: " + wakeupInfo.state);
            
            IApolloAccountService pcs = IApollo.Instance.GetAccountService();
            ApolloAccountInfo pinfo = new ApolloAccountInfo();
            // The stored account record is read into pinfo so its OpenId can be compared with the
            // wakeup's OpenId.
            pcs.GetRecord(ref pinfo);

            Log.D(ELogTag.Login, wakeupInfo.OpenId);
            Log.D(ELogTag.Login, pinfo.OpenId);

            // The switch dialog appears only when both OpenIds are non-empty and differ.
            // Confirming stores the wakeup's platform for the next login and logs out; cancelling
            // runs the empty OnCancel and keeps the current account.
            if (!string.IsNullOrEmpty(wakeupInfo.OpenId) && !string.IsNullOrEmpty(pinfo.OpenId) &&
                !string.Equals(wakeupInfo.OpenId, pinfo.OpenId))
            {
                string tips = string.Format("此{0}帐号与当前游戏登录帐号不一致，是否切换该帐号登录？", GameInfo.Instance().LoginMode == LoginMode.WX ? "微信" : "QQ");
                MessageManager.GetInstance().Dialog(tips, delegate()
                {
                    LoginHelper.GetInstance().NextLoginPlatform = wakeupInfo.Platform;
					LoginHelper.GetInstance().GameLogout(true);
                }, OnCancel, DialogMessage.CloseBtnCB.None);
            }
        }

        private void OnCancel()
        {

        }

		private void OnSetQuickLoginNotify()
		{
			if (!this.m_hasSetNotify)
			{
				Log.D(ELogTag.Login, "onSetQuickLoginNotify");
				// The callback is bound to this mediator instance through QuickLoginDone.
				IApolloQuickLoginService service = IApollo.Instance.GetService(ApolloServiceType.QuickLogin) as IApolloQuickLoginService;
				service.SetQuickLoginNotify(new ApolloQuickLoginNotify(this.QuickLoginDone));
				this.m_hasSetNotify = true;
			}
		}
	}
}
