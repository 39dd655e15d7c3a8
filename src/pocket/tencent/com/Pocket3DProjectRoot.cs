/*
 * Drives the game's startup and its background/foreground handling from the root context view.
 * Awake builds the context, applies the saved rotation lock, creates the signal-proxy and
 * round-quest objects, and calls into the Android activity. The Start coroutine initializes the
 * Apollo and Tss SDKs, shows the T-Card logo for two seconds, then loads LoginScene. Update tracks
 * FPS and asks the Android activity for a quit-confirm dialog. Pause handling stores when the app
 * went to the background; on resume it reconnects, renews the session or restarts login depending
 * on how long the app was away.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using Apollo;
using strange.extensions.context.impl;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class Pocket3DProjectRoot : ContextView
    {
        /// <summary>
        /// Timestamp from TimeHelper taken when the app goes to the background; read on resume and
        /// by the background network callback to measure time away.
        /// </summary>
        float fTickOffTime;
        /// <summary>
        /// Set only after Apollo is initialized in Start, so resume events handled before that skip
        /// the performance upload.
        /// </summary>
        bool apolloInited;

        private GameObject globalProxy;

        /// <summary>
        /// Kept so OnDestroy can destroy the round-quest object this root created.
        /// </summary>
        private GameObject _roundQuest;

        public Pocket3DProjectRoot()
        {
            
        }

        void Awake()
        {
            // Constructing the context with default flags binds and starts it at once, before the
            // objects below are created.
            context = new Pocket3DContext(this);
            Application.targetFrameRate = 30;
            Screen.orientation = ScreenOrientation.AutoRotation;
            // The code treats int.MinValue as "not saved" and stores -1. Only a stored 1 turns
            // landscape autorotation off. A first run (int.MinValue) or -1 leaves both landscape
            // directions enabled, so not refreshing nTemp after the save gives the same result.
            int nTemp = GameSetting.LoadIntData("LockScreen");
            if (nTemp == int.MinValue)
            {
                GameSetting.SaveIntData("LockScreen", -1);
            }
            Screen.autorotateToLandscapeLeft = (nTemp == 1 ? false : true);
            Screen.autorotateToLandscapeRight = (nTemp == 1 ? false : true); ;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            globalProxy = new GameObject();
            globalProxy.name = typeof(SignalProxyUI).Name;
            globalProxy.AddComponent<SignalProxyUI>();
            globalProxy.transform.parent = transform;

            if (_roundQuest == null)
            {
                _roundQuest = new GameObject();
                _roundQuest.name = typeof(RoundQuestUI).Name;
                _roundQuest.AddComponent<RoundQuestUI>();
                _roundQuest.transform.parent = transform;
            }


            // 停止根结点的多点触控
            UICamera Camera_uicamera = (GameObject.Find("GlobalObject/UI Root(2D)/Camera").GetComponent<UICamera>());
            if (Camera_uicamera != null)
            {
                Camera_uicamera.allowMultiTouch = false;
            }

            // Calls the Java method EnableInput on the current Unity activity through JNI; this
            // only works in an Android player that defines that method.
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject Instance = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            Instance.Call("EnableInput", true);
        }

        IEnumerator Start()
        {
            ApolloInfo info = new ApolloInfo("YOUR_QQ_APP_ID", "YOUR_WX_APP_ID", 102400, string.Empty);
            IApollo.Instance.Initialize(info);
            // Set straight after Initialize so OnApplicationPause knows Apollo reporting calls can
            // be made.
            apolloInited = true;

            ApolloReportService.Instance.EnableExceptionHandler(LogSeverity.LogException);

            TssSdk.TssSdkInit(2088);

            ReportProtocol.ReportLoginStep(1, 0);

            // transform.Find is used for T-Card because it can reach an inactive child, which
            // GameObject.Find cannot; the logo is shown for two seconds and then destroyed.
            GameObject logo = GameObject.Find("UI Root(2D)/Camera").transform.Find("T-Card").gameObject;
            logo.SetActive(true);

            yield return new WaitForSeconds(2.0f);

            UnityEngine.Object.Destroy(logo);

            Log.GetInstance().RegisterCallback();

            PreLoadManager.GetInstance().Initialize();

            // Waits until the end of the frame, destroys the delayed objects and loads LoginScene.
            yield return StartCoroutine(WaitLoginScene());

            yield return null;
        }

        void Update()
        {
            GameInfo.Instance().Fps.UpdateTick();

            if( Input.GetKeyUp(KeyCode.Home) || Input.GetKeyUp (KeyCode.Escape) )
            {
                AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject Instance = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                // The last two arguments name an object and the OnQuitGame method defined below;
                // that method has no direct C# caller in this class.
                Instance.Call("ShowDialog","提示","确定要退出游戏?","GlobalObject","OnQuitGame" );
            }
            TssSdkReport.GetInstance().OnUpdate();
        }

        void OnApplicationPause(bool pauseState)
        {
            Log.D(ELogTag.NetSys, "OnApplicationPause " + pauseState);
            ApolloNetworkService networkServie = ApolloNetworkService.Instance;
            // pauseState true means going to the background: ApplicationPauseFlag becomes 0 and
            // network changes are watched. Resume sets it to 1 and stops watching.
            if (pauseState)
            {
                GameInfo.Instance().ApplicationPauseFlag = 0;
                fTickOffTime = TimeHelper.GetNowDateTimeStamp();
                Log.D(ELogTag.Test, "OnApplicationPause false fTickOffTime:{0}", fTickOffTime);
                networkServie.NetworkChangedEvent += new NetworkStateChanged(OnNetworkStateChangeInBackground);
            }
            else
            {
                GameInfo.Instance().ApplicationPauseFlag = 1;
                // Removing a new delegate works because delegates with the same target and method
                // compare equal, so this detaches the handler added on pause.
                networkServie.NetworkChangedEvent -= new NetworkStateChanged(OnNetworkStateChangeInBackground);
                float fNewTime = TimeHelper.GetNowDateTimeStamp();
                float fWaitTime = fNewTime - fTickOffTime;
                Log.D(ELogTag.Test, "OnApplicationPause true fNewTime:{0} fWaitTime:{1}", fNewTime, fWaitTime);
                if( apolloInited )
                {
                    PlayerPerformanceReport.GetInstance().UploadDownSwitchTime(fWaitTime);
                }
                OnApplicationPauseReturn(fWaitTime);
            }
            if (pauseState)
            {
                TssSdk.TssSdkSetGameStatus(TssSdk.EGAMESTATUS.GAME_STATUS_BACKEND);
            }
            else
            {
                TssSdk.TssSdkSetGameStatus(TssSdk.EGAMESTATUS.GAME_STATUS_FRONTEND);
            }
        }

        /// <summary>
        /// Example, outside LoginScene and Startup: away 30 seconds only reconnects; 2000
        /// reconnects and auto-logs in; 5000 auto-logs in and reruns game login without the
        /// reconnect call; 8000 auto-logs in and then returns to LoginScene. Exactly 20 seconds
        /// triggers nothing.
        /// </summary>
        void OnApplicationPauseReturn(float fWaitTime)
        {
            if( Application.loadedLevelName != "LoginScene" && Application.loadedLevelName != "Startup")
            {
                if( fWaitTime > 20 && fWaitTime < 3600 )  //切后台超过20秒，重连接入层
                {
                    NetworkAdaptorCallBack.OnDisConnected(0, string.Empty);
                }

                if ( fWaitTime >= 1800 )        //切后台超过半小时，执行一次蓝鲸静默登录续期登录态
                {
                    Log.D(ELogTag.NetSys, "超过半小时，自动登录续期登录态");
                    LoginHelper login = LoginHelper.GetInstance();
                    login.SetLoginCallback(OnAutoLoginCallBack);
                    login.Login(ApolloPlatform.AutoLogin);
                }
            }

            //退出后台登录超时后重新走一遍登录流程
            if ( fWaitTime >= 7200 )
            {
                if (Application.loadedLevelName != "LoginScene" && Application.loadedLevelName != "Startup")
                {
                    Log.D(ELogTag.NetSys, "退到后台太久，需要重新走登录流程");
                    // State is reset and the connection torn down before the scene load, so
                    // LoginScene starts with a disconnected, first-login state.
                    GameInfo.Instance().Reset();
                    NetworkManager.Instance().IsConnected = false;
                    NetworkManager.Instance().IsFirstLogin = true;
                    NetworkAdaptor.DisconnectLotus();
                    ProtocolChannelManager.Instance().ResetToDisconnect();
                    SceneManager.GetInstance().DestroyDelayObjects();
                    Application.LoadLevel("LoginScene");
                }
            }
            else if (fWaitTime >= 3600 && Application.loadedLevelName != "LoginScene" && Application.loadedLevelName != "Startup")    //切后台超过1个小时，整个流程重新走一遍
            {
                Log.D(ELogTag.NetSys, "超过一个小时，gamesvr session会失效，自动走登录流程");
                // Resets the retry count and marks a first login so the reconnect and
                // PlayerLoginRequest below run as a fresh login rather than a resumed one.
                GameInfo.Instance().CurTryConnCount = 0;
                NetworkManager.Instance().IsFirstLogin = true;
                NetworkAdaptor.DisconnectLotus();
                ProtocolChannelManager.Instance().ResetToDisconnect();

                NetworkAdaptorCallBack.DoReConnectLotusSvr(null);
                GameSvrLogic.Instance().PlayerLoginRequest(GameInfo.Instance().Uin);
            }
        }

        void OnAutoLoginCallBack(ApolloResult loginResult, ApolloAccountInfo loginfo)
        {
            // Clears the callback first so later logins do not reach this handler; on failure
            // nothing else happens.
            LoginHelper.GetInstance().SetLoginCallback(null);
            if (loginResult == ApolloResult.Success)
            {
                Log.D(ELogTag.Login, "msdk aotulogin success");
                GameSvrLogic.Instance().UpdatePlayerSeesionRequest();
            }
        }


        /// <summary>
        /// Runs only while backgrounded. When WWAN or WiFi becomes reachable and the app has been
        /// away under an hour, it reconnects; longer stays are left to the resume path.
        /// </summary>
        void OnNetworkStateChangeInBackground(NetworkState state)
        {
            if (state == NetworkState.ReachableViaWWAN || state == NetworkState.ReachableViaWiFi)
            {
                float fNewTime = TimeHelper.GetNowDateTimeStamp();
                float fWaitTime = fNewTime - fTickOffTime;
                if (fWaitTime < 3600)
                {
                    NetworkAdaptorCallBack.OnDisConnected(0, string.Empty);//接入重连洛特服
                }
            }
        }

        void OnQuitGame()
        {
            try
            {
                // Killing the process ends the app at once; if that throws, Application.Quit is
                // used instead.
                Process.GetCurrentProcess().Kill();
            }
            catch (System.Exception)
            { 
                Application.Quit();
            }
        }

        IEnumerator WaitLoginScene()
        {
            yield return new WaitForEndOfFrame();
            SceneManager.GetInstance().DestroyDelayObjects();
            Application.LoadLevel("LoginScene");
            yield return 0;
        }

        void AddClickEffectCtrl()
        {
            Transform UIRoot = gameObject.transform.Find("UI Root(2D)");
            if (UIRoot == null)
            {
                return;
            }
            // The callback checks gameObject, because Unity's null test is true once this root is
            // destroyed, so a load that finishes late adds nothing. The clone is parented under UI
            // Root(2D).
            Asset clickeffectasset = AssetManager.GetInstance().LoadAssetAsync("ClickEffectCtrl", eAssetType.UIPrefab, ((Asset asset) =>
                    {
                        if (asset != null
                            && asset.Value != null
                            && gameObject != null)
                        {
                            GameObject go = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
                            go.name = "ClickEffectCtrl";
                            GameUtil.ChangeParent(go.transform, UIRoot, true);
                        }
                    }
                )
            );
        }

        protected override void OnDestroy()
        {
            // Unity's bool conversion is false for a destroyed object, so the round-quest object
            // is destroyed only while it still exists.
            if(_roundQuest )
            {
                Destroy( _roundQuest );
            }
            // The base teardown of the context view runs before the network and menu managers are
            // shut down.
            base.OnDestroy();
            NetworkManager.Instance().Unit();
			MenuController.GetInstance().Unit();
        }
    }
}
