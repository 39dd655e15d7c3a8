/*
 * Holds the signed-in account as a lazily created singleton and derives login and payment values
 * from it. Login initializes the account service, attaches the login and token-refresh handlers
 * once, and starts an asynchronous login. A successful login event or record read stores the
 * account info, sends user info to the TssSdk and initializes ReportProtocol, then the callback
 * set by SetLoginCallback is invoked. The getters read the stored account and fall back to null or
 * fixed defaults before any login. GameLogout tears down game, network and protocol state and can
 * return to the login scene.
 */
using System;
using System.Collections.Generic;
using Apollo;
using blackjack.se.tencent.com;
using MiniJSON;
using UnityEngine;

/// <summary>
/// 账户管理辅助类
/// </summary>
public class LoginHelper
{
    #region 常量

    /* 游戏ID */
    public const int GameID = 88;
    public const string QQAPPID = "YOUR_QQ_APP_ID";
    public const string QQAPPKEY = "YOUR_QQ_APP_KEY";
    public const string WXAPPID = "YOUR_WX_APP_ID";
    /// <summary>
    /// The Android offer id is the QQ app id constant, and GetOfferID returns it whatever platform
    /// is in use.
    /// </summary>
    public const string ANDROID_OFFERID = QQAPPID;
	public const string IOS_OFFERID = "YOUR_IOS_OFFER_ID";
    public const string ANDROID_PAY_ZONEID = "2";
    public const string IOS_PAY_ZONEID = "2";

	#endregion 常量
    
    #region 字段

    /// <summary>
    /// Set to None by the constructor; no method in this class reads or changes it afterwards.
    /// </summary>
    public ApolloPlatform NextLoginPlatform;
    /* 账户信息 */
    private ApolloAccountInfo _accountInfo;
    /* 是否已经注册过账户管理相关的回调 */
    private bool _isRegistered;
    /// <summary>
    /// Read when an event fires rather than when the handler is attached, so the most recently set
    /// callback is the one invoked.
    /// </summary>
    private AccountLoginHandle _loginCallback;
    /* 大厅授权登陆sKey */
    private byte[] _sKey;

    /* private constructor. */
    private LoginHelper()
    {
        _accountInfo = null;
        _loginCallback = null;
        NextLoginPlatform = ApolloPlatform.None;
    }
    #endregion 字段


    #region 私有静态字段

    /* 单一实例的字段 */
    private static LoginHelper _instance = null;
    /* 单体实例的锁对象 */
    private static object _lockHelper = new object();

    #endregion 私有静态字段


    #region 公开静态方法

    /// <summary>
    /// 获取单体实例
    /// </summary>
    /// <returns>账户管理辅助类的实例</returns>
    public static LoginHelper GetInstance()
    {
        // Double-checked locking: the outer test skips the lock once the instance exists, and the
        // inner test stops two threads that both passed the outer test from each creating one.
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new LoginHelper();
                }
            }
        }
        return _instance;
    }

    #endregion 公开静态方法


    #region 公开方法

    /// <summary>
    /// Replaces any earlier callback. With null, the login and refresh events still update the
    /// stored account but notify no one.
    /// </summary>
    public void SetLoginCallback(AccountLoginHandle callback) {
        _loginCallback = callback;
    }

    /// <summary>
    /// 判断终端是否安装指定应用
    /// </summary>
    /// <param name="platform">应用类型</param>
    /// <returns>是否安装</returns>
    public bool IsPlatformInstalled(ApolloPlatform platform)
    {
        IApolloAccountService accountService = IApollo.Instance.GetAccountService();
        return accountService.IsPlatformInstalled(platform);
    }

    /// <summary>
    /// 用户登录
    /// </summary>
    /// <param name="platform">登录类型</param>
    public void Login(ApolloPlatform platform)
    {
        IApolloAccountService accountService = IApollo.Instance.GetAccountService();
        // Initialize runs on every Login call, while the handlers below are attached only once.
        accountService.Initialize(new Apollo.Plugins.Msdk.AccountInitInfo(0xffffff, 5000));

        /* 注册账户管理相关的回调 */
        if (!_isRegistered)
        {
            // Without this flag each repeated Login would add another pair of handlers, so one
            // event would store the account and invoke the callback several times.
            _isRegistered = true;
            // MSDK登录回调
            accountService.LoginEvent += (ApolloResult loginResult, ApolloAccountInfo loginfo) =>
            {
                Log.D(ELogTag.Login, string.Format("LoginEvent loginResult: {0}", loginResult));
                // The stored account changes only on success. On failure the callback still
                // receives the event's loginfo, while _accountInfo keeps its previous value.
                if (loginResult == ApolloResult.Success)
                {
                    _accountInfo = loginfo;
                    this.TssSdkSetUserInfo(_accountInfo);
                    ReportProtocol.Inst.Init(_accountInfo.OpenId, _accountInfo.Platform);
                }
                if (_loginCallback != null)
                {
                    _loginCallback(loginResult, loginfo);
                }
                Log.D(ELogTag.Login, "LoginEvent Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            };

            accountService.RefreshAtkEvent += (ApolloResult refreshResult, List<ApolloToken> apolloTokens) =>
            {
                Log.D(ELogTag.Login, string.Format("LoginEvent refreshWechat Token loginResult: {0}", refreshResult));
                if (refreshResult == ApolloResult.Success)
                {
                    // On a successful refresh, GetLoginRecord re-reads and stores the account
                    // record, so the callback below receives the refreshed info when that read
                    // succeeds.
                    GetLoginRecord();
                }
                if (_loginCallback != null)
                {
                    _loginCallback(refreshResult, _accountInfo);
                }
                Log.D(ELogTag.Login, "LoginEvent refreshWechat Token Thread:" + System.Threading.Thread.CurrentThread.ManagedThreadId);
            };
		}

        // Returns before the outcome is known; the result arrives through LoginEvent.
        accountService.Login(platform);
    }

    /// <summary>
    /// 获取帐户登录信息
    /// </summary>
    public ApolloResult GetLoginRecord()
    {
        IApolloAccountService accountService = IApollo.Instance.GetAccountService();
        ApolloAccountInfo loginInfo = new ApolloAccountInfo();
        // GetRecord fills a fresh object by reference. On any non-success result _accountInfo and
        // the SDK user info are left unchanged.
        ApolloResult result = accountService.GetRecord(ref loginInfo);
        if (result == ApolloResult.Success)
        {
            Log.D(ELogTag.Login, "GetRecord Success");
            // Called only for its log output; PfKey and every token value are masked as "***".
            // TokenList must be non-null.
            this.FormatAccountInfo(loginInfo);
            _accountInfo = loginInfo;
            this.TssSdkSetUserInfo(_accountInfo);
            ReportProtocol.Inst.Init(_accountInfo.OpenId, _accountInfo.Platform);
        }
        else
        {
            Log.D(ELogTag.Login, string.Format("GetRecord result is {0}", result));
        }
        return result;
    }

    /// <summary>
    /// 格式化输出账户信息
    /// </summary>
    /// <param name="info">账户信息</param>
    /// <returns>格式化输出的结果</returns>
    private string FormatAccountInfo(ApolloAccountInfo info)
    {
        string strInfo = "===== Account Info =====\n";
        strInfo += string.Format("OpenId:{0}\n", info.OpenId);
        strInfo += string.Format("Pf:{0}\n", info.Pf);
        strInfo += string.Format("PfKey:{0}\n", "***");
        strInfo += string.Format("Platform:{0}\n", info.Platform);
        strInfo += "TokenList Begin:\n";
        for (int i = 0; i < info.TokenList.Count; i++)
        {
            ApolloToken apolloToken = info.TokenList[i];
            strInfo += string.Format("{0}:{1}\n", apolloToken.Type, "***");
        }
        strInfo += "TokenList End:\n";
        strInfo += "===== Account Info =====";
        Log.D(ELogTag.Login, strInfo);
        return strInfo;
    }

    /// <summary>
    /// 退出账户
    /// </summary>
    public void Logout()
    {
        IApolloAccountService accountService = IApollo.Instance.GetAccountService();
        accountService.Logout();
    }

    /// <summary>
    /// 游戏退出（主动退出以及被踢）
    /// </summary>
    public void GameLogout(bool switchToLoginScene = true)
    {
        Log.D(ELogTag.Login, "GameLogout  disconnect all");
        // Teardown order: game state, account logout, connection flags, Lotus link, channel
        // proxies and Lotus queue, packet sync, reporting, then the player's Uin and head URL.
        GameInfo.Instance().Reset();
        this.Logout();
        // Restores the two flags to the same values as NetworkManager's field initializers.
        NetworkManager.Instance().IsConnected = false;
        NetworkManager.Instance().IsFirstLogin = true;
        NetworkAdaptor.DisconnectLotus();
        ProtocolChannelManager.Instance().ResetToDisconnect();
        ClientPkgSync.Instance().UnInit();
        ReportProtocol.Inst.Uninit();
        GameInfo.Instance().Uin = 0;
        GameInfo.Instance().HeadUrl = null;
        // With false, the state is reset but the current scene stays loaded.
        if (switchToLoginScene)
        {
            SceneManager.GetInstance().DestroyDelayObjects();
            Application.LoadLevel("LoginScene");
        }
    }

    /// <summary>
    /// 获取账户信息
    /// </summary>
    /// <returns>账户信息</returns>
    public ApolloAccountInfo GetAccountInfo()
    {
        return _accountInfo;
    }
    
    /// <summary>
    /// 获取账户的平台类别
    /// </summary>
    /// <returns>平台类别</returns>
    public ApolloPlatform GetPlatformType()
    {
        // Returns None until an account is stored.
        if (_accountInfo == null)
        {
            return ApolloPlatform.None;
        }
        return _accountInfo.Platform;
    }
    
    /// <summary>
    /// 获取账户的唯一标识
    /// </summary>
    /// <returns>当前账户的唯一标识</returns>
    public string GetOpenId()
    {
        if (_accountInfo == null)
        {
            return null;
        }
        return _accountInfo.OpenId;
    }

    /// <summary>
    /// 获取访问令牌的值
    /// </summary>
    /// <returns>访问令牌</returns>
    public string GetAccessTokenId()
    {
        if (_accountInfo == null)
        {
            return null;
        }

        ApolloToken token = null;
        // Only Wechat, QQ and Guest accounts look up the Access token; any other platform, or a
        // missing token, yields null.
        if (_accountInfo.Platform == ApolloPlatform.Wechat)
        {
            token = _accountInfo.GetToken(ApolloTokenType.Access);
        }
        else if (_accountInfo.Platform == ApolloPlatform.QQ)
        {
            token = _accountInfo.GetToken(ApolloTokenType.Access);
        }
        else if (_accountInfo.Platform == ApolloPlatform.Guest)
        {
            token = _accountInfo.GetToken(ApolloTokenType.Access);
        }
        
        if (token == null)
        {
            return null;
        }
        return token.Value;
    }


    /// <summary>
    /// 获取offerid
    /// </summary>
    /// <returns>offerid</returns>
    public string GetOfferID()
    {
        return LoginHelper.ANDROID_OFFERID;
    }

    /// <summary>
    /// 获取登录的token
    /// </summary>
    /// <returns>登录的token</returns>
    public string GetPayTokenValue()
    {
        // The branch follows GameInfo's LoginMode, not the stored platform. QQ mode reads the Pay
        // token and every other mode reads the Access token. The chosen token must exist, because
        // its Value is read without a null check.
        string tokenValue = string.Empty;
        if (_accountInfo == null)
        {
            return null;
        }
        // 支付只能用Pay token
        // 使用QQ登录游戏，支付需要Pay token
        if (GameInfo.Instance().LoginMode == LoginMode.QQ)
        {
            tokenValue = _accountInfo.GetToken(ApolloTokenType.Pay).Value;
        }
        // 使用微信登录游戏，支付需要使用Access token
        else
        {
            tokenValue = _accountInfo.GetToken(ApolloTokenType.Access).Value;
        }

        // Logs only whether a token was obtained, not its value.
        Log.D(ELogTag.Login, "tokenValue obtained:" + !string.IsNullOrEmpty(tokenValue));
        return tokenValue;
    }
    
    /// <summary>
    /// 获取登录信息
    /// </summary>
    /// <returns>登录信息</returns>
    public string GetLoginPfInfo()
    {
        return "YOUR_PF_INFO";
    }

    /// <summary>
    /// 获取AppKeyInfo
    /// </summary>
    /// <returns>AppKeyInfo</returns>
    public string GetLoginPfKeyInfo()
    {
        return "YOUR_PF_KEY";
    }

    /// <summary>
    /// 获取GameappId
    /// </summary>
    /// <returns>GameappId</returns>
    public string GetGameAppID()
    {
        // Only a stored Wechat account selects the WeChat app id. No account and any other
        // platform fall back to the QQ app id.
        if (_accountInfo != null && _accountInfo.Platform == ApolloPlatform.Wechat)
        {
            return LoginHelper.WXAPPID;
        }
        return LoginHelper.QQAPPID;
    }

    /// <summary>
    /// 获取账户类型
    /// </summary>
    /// <returns>账户类型</returns>
    public int GetAccountType()
    {
        // Codes: Wechat 1, QQ 2, Guest 3. Having no account or any other platform keeps the
        // default 2, so a Wechat login gives 1 and an unknown platform gives 2.
        int AccountType = 0x02;
        if (_accountInfo != null)
        {
            if (_accountInfo.Platform == ApolloPlatform.Wechat)
            {
                AccountType = 0x01;
            }
            else if (_accountInfo.Platform == ApolloPlatform.QQ)
            {
                AccountType = 0x02;
            }
            else if (_accountInfo.Platform == ApolloPlatform.Guest)
            {
                AccountType = 0x03;
            }
        }
        return AccountType;
    }

    /// <summary>
    /// 获取游戏客户端类型
    /// </summary>
    /// <returns>游戏客户端类型</returns>
    public int GetClientType()
    {
        int clientType = 0x40;
        return clientType;
    }

    /// <summary>
    /// 设置登录sKey
    /// </summary>
    /// <param name="skey">登录sKey</param>
    public void SetSKey(byte[] skey)
    {
        // The array reference itself is stored, so later changes the caller makes to it are
        // visible through GetSKey.
        _sKey = skey;
    }

    /// <summary>
    /// 获取登录sKey
    /// </summary>
    /// <returns>登录sKey</returns>
    public byte[] GetSKey()
    {
        return _sKey;
    }

    #endregion 公开方法


    #region 私有方法

    /// <summary>
    /// 设置TSsK SDK userinfo
    /// </summary>
    private void TssSdkSetUserInfo(ApolloAccountInfo accountInfo)
    {
        if (accountInfo == null)
        {
            return;
        }
        // tss属性
        TssSdk.EENTRYID tssEntryId = TssSdk.EENTRYID.ENTRY_ID_OTHERS;
        string tssId = accountInfo.OpenId;
        string tssAppId = null;
        if (accountInfo != null)
        {
            // Wechat maps to the WX entry and app id. Every other platform, including Guest, is
            // reported as QQ with the QQ app id.
            if (accountInfo.Platform == ApolloPlatform.Wechat)
            {
                tssEntryId = TssSdk.EENTRYID.ENTRY_ID_WX;
                tssAppId = ApolloCommon.ApolloInfo.WXAppId;
            }
            else
            {
                tssEntryId = TssSdk.EENTRYID.ENTRY_ID_QQ;
                tssAppId = ApolloCommon.ApolloInfo.QQAppId;
            }
        }
        TssSdk.TssSdkSetUserInfo(tssEntryId, tssId, tssAppId); // 上报userinfo 
    }

    #endregion 私有方法
}
