using System;
using System.Collections.Generic;
using System.Text;
using Apollo;

namespace pocket.tencent.com
{
    /// <summary>
    /// Talks to the account (auth) server over HTTP JSON: trades the signed-in platform account
    /// (openid and access token) for the game uin and the session key the network plug-in logs in
    /// with, and fetches friend profiles and friends' QQ VIP flags. The server address is the
    /// setting POCKET_AUTH_URL (e.g. http://127.0.0.1:port).
    /// </summary>
    public class AuthSvrLogic : IAuthSvrLogic
    {
        private const string AUTH_URL_SETTING = "POCKET_AUTH_URL";

        /// <summary>
        /// Milliseconds the login answer may take before "AuthLoginOverTime".
        /// </summary>
        private const float AUTH_TIME_OUT = 10000f;

        private const string AUTH_TIMER_KEY = "AuthSvrLogic.LoginTimeOut";

        private string _stKey = string.Empty;
        private string _encKey = string.Empty;

        /// <summary>
        /// Counts login requests, so an answer that arrives after its timeout (or after a newer
        /// request) is dropped.
        /// </summary>
        private int _loginSeq;

        public AuthSvrLogic()
        {
        }

        private static string AuthUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable(AUTH_URL_SETTING);
                if (string.IsNullOrEmpty(url))
                {
                    return null;
                }
                return url.TrimEnd('/');
            }
        }

        /// <summary>
        /// Answers "AuthLoginSuccess" once the uin and session key are in place, "AuthLoginFailed"
        /// when the server refuses or cannot be reached, "AuthLoginOverTime" when it does not answer.
        /// </summary>
        public void ReqAuthLogin(Action<string> callBack)
        {
            ApolloAccountInfo accountInfo = LoginHelper.GetInstance().GetAccountInfo();
            string url = AuthUrl;
            if (accountInfo == null || url == null)
            {
                Log.E(ELogTag.Login, "ReqAuthLogin no account or no auth server setting ({0})", AUTH_URL_SETTING);
                if (callBack != null)
                {
                    callBack("AuthLoginFailed");
                }
                return;
            }

            int seq = ++_loginSeq;
            GameTimer.GetInstance().UnRegister(AUTH_TIMER_KEY);
            GameTimer.GetInstance().Register(AUTH_TIMER_KEY, AUTH_TIME_OUT, 1, delegate(int count, float millisecond)
            {
                if (seq != _loginSeq)
                {
                    return;
                }
                ++_loginSeq;
                Log.W(ELogTag.Login, "ReqAuthLogin over time");
                if (callBack != null)
                {
                    callBack("AuthLoginOverTime");
                }
            });

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("openid", accountInfo.OpenId);
            data.Add("accesstoken", LoginHelper.GetInstance().GetAccessTokenId());
            data.Add("platform", (int)accountInfo.Platform);
            data.Add("pf", accountInfo.Pf);
            // The uin already chosen (the login screen's test account), 0 for none.
            data.Add("uin", GameInfo.Instance().Uin);
            HttpHelper.GetResponseDataByJson(url + "/login", data, delegate(string result, Dictionary<string, object> rsp)
            {
                if (seq != _loginSeq)
                {
                    return;
                }
                ++_loginSeq;
                GameTimer.GetInstance().UnRegister(AUTH_TIMER_KEY);

                string answer = "AuthLoginFailed";
                if (result != null && rsp != null && ReadInt(rsp, "ret") == 0 && rsp.ContainsKey("uin"))
                {
                    GameInfo.Instance().Uin = Convert.ToUInt32(rsp["uin"]);
                    _stKey = rsp.ContainsKey("stkey") ? Convert.ToString(rsp["stkey"]) : string.Empty;
                    _encKey = rsp.ContainsKey("enckey") ? Convert.ToString(rsp["enckey"]) : string.Empty;
                    InitUserAccoutStKey();
                    answer = "AuthLoginSuccess";
                }
                else
                {
                    Log.W(ELogTag.Login, "ReqAuthLogin failed result:{0}", result);
                }
                if (callBack != null && answer == "AuthLoginSuccess")
                {
                    // The version server's answer (versions, maintenance) comes before the login's checks.
                    new WhiteListCheck().GetGameVersion(delegate() { callBack(answer); });
                }
                else if (callBack != null)
                {
                    callBack(answer);
                }
            }, null);
        }

        /// <summary>
        /// Hands the account and its session key to the network plug-in, which logs in with them.
        /// </summary>
        public void InitUserAccoutStKey()
        {
            string openId = LoginHelper.GetInstance().GetOpenId();
            if (string.IsNullOrEmpty(openId) || string.IsNullOrEmpty(_stKey))
            {
                return;
            }
            byte[] account = Encoding.UTF8.GetBytes(openId);
            byte[] stKey = Encoding.UTF8.GetBytes(_stKey);
            byte[] encKey = Encoding.UTF8.GetBytes(_encKey);
            NetworkAdaptor.SetUserAccoutKey(account, account.Length, stKey, stKey.Length, encKey);
        }

        /// <summary>
        /// Friend profiles of the signed-in account ("ret", "friendlist": uin, openid, nickname,
        /// albumurl); fetchType is a FetchFriendMode.
        /// </summary>
        public void ReqAuthFetchProfile(int fetchType, HttpHelper.HttpJsonResponseHandle OnFetchProfileHandler)
        {
            string url = AuthUrl;
            if (url == null)
            {
                if (OnFetchProfileHandler != null)
                {
                    OnFetchProfileHandler(null, null);
                }
                return;
            }
            Dictionary<string, object> data = AccountData();
            data.Add("fetchtype", fetchType);
            HttpHelper.GetResponseDataByJson(url + "/profile", data, OnFetchProfileHandler, null);
        }

        /// <summary>
        /// QQ VIP flags of the given friends ("ret", "lists": openid, is_qq_vip, is_qq_svip ...).
        /// </summary>
        public void GetFriendsQQVIPInfo(List<string> friendOpenIdList, HttpHelper.HttpJsonResponseHandle OnFetchProfileHandler)
        {
            string url = AuthUrl;
            if (url == null || friendOpenIdList == null)
            {
                if (OnFetchProfileHandler != null)
                {
                    OnFetchProfileHandler(null, null);
                }
                return;
            }
            Dictionary<string, object> data = AccountData();
            List<object> openIds = new List<object>();
            for (int i = 0; i < friendOpenIdList.Count; i++)
            {
                openIds.Add(friendOpenIdList[i]);
            }
            data.Add("friends", openIds);
            HttpHelper.GetResponseDataByJson(url + "/qqvip", data, OnFetchProfileHandler, null);
        }

        private Dictionary<string, object> AccountData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("uin", GameInfo.Instance().Uin);
            data.Add("openid", LoginHelper.GetInstance().GetOpenId());
            data.Add("accesstoken", LoginHelper.GetInstance().GetAccessTokenId());
            data.Add("stkey", _stKey);
            return data;
        }

        private static int ReadInt(Dictionary<string, object> rsp, string key)
        {
            if (!rsp.ContainsKey(key) || rsp[key] == null)
            {
                return -1;
            }
            return Convert.ToInt32(rsp[key]);
        }
    }
}
