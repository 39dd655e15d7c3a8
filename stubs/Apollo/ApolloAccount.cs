// Stand-in for the Apollo/MSDK account service (sign-in): answers with an account built from settings (POCKET_OPENID, POCKET_UIN, POCKET_TOKEN, POCKET_LOGIN_RESULT).
using System;
using System.Collections.Generic;

namespace Apollo
{
    public class ApolloToken
    {
        public ApolloTokenType Type;
        public string Value;
        public long Expire;
    }

    public class ApolloAccountInfo
    {
        public ApolloPlatform Platform;
        public string OpenId;
        public ulong Uin;
        public string Pf;
        public string PfKey;
        public List<ApolloToken> TokenList = new List<ApolloToken>();

        /// <summary>
        /// The first token of that type, or null.
        /// </summary>
        public ApolloToken GetToken(ApolloTokenType type)
        {
            for (int i = 0; i < TokenList.Count; i++)
            {
                if (TokenList[i].Type == type)
                {
                    return TokenList[i];
                }
            }
            return null;
        }

        internal ApolloAccountInfo Copy()
        {
            ApolloAccountInfo copy = (ApolloAccountInfo)MemberwiseClone();
            copy.TokenList = new List<ApolloToken>(TokenList);
            return copy;
        }
    }

    public class ApolloKVPair
    {
        public string Key;
        public string Value;
    }

    /// <summary>
    /// What a platform hands over when it launches the game (game-center wake-up).
    /// </summary>
    public class ApolloWakeupInfo
    {
        public ApolloWakeState state;
        public ApolloPlatform Platform;
        public string OpenId;
        public string MessageExt = string.Empty;
        public List<ApolloKVPair> ExtensionInfo = new List<ApolloKVPair>();
    }

    public interface IApolloAccountService : IApolloServiceBase
    {
        event AccountLoginHandle LoginEvent;
        event RefreshAccessTokenHandler RefreshAtkEvent;

        void Initialize(ApolloBufferBase initInfo);
        bool IsPlatformInstalled(ApolloPlatform platform);
        void Login(ApolloPlatform platform);
        void Logout();
        ApolloResult GetRecord(ref ApolloAccountInfo accountInfo);
    }

    /// <summary>
    /// Keeps the signed-in account in memory. Login answers through LoginEvent one frame later,
    /// as the platform app would; AutoLogin succeeds only while an account is kept.
    /// </summary>
    public class ApolloAccountService : IApolloAccountService
    {
        public static readonly ApolloAccountService Instance = new ApolloAccountService();

        public event AccountLoginHandle LoginEvent;
        public event RefreshAccessTokenHandler RefreshAtkEvent;

        private ApolloAccountInfo record;

        private ApolloAccountService()
        {
        }

        public void Initialize(ApolloBufferBase initInfo)
        {
        }

        public bool IsPlatformInstalled(ApolloPlatform platform)
        {
            return true;
        }

        public void Login(ApolloPlatform platform)
        {
            ApolloResult result;
            ApolloAccountInfo account = null;
            if (platform == ApolloPlatform.AutoLogin)
            {
                // Renews the kept account, like a stored token that is still valid.
                result = record != null ? ApolloResult.Success : ApolloResult.NeedLogin;
                if (record != null)
                {
                    account = record.Copy();
                }
            }
            else
            {
                result = SettingResult();
                if (platform == ApolloPlatform.None)
                {
                    result = ApolloResult.Error;
                }
                if (result == ApolloResult.Success)
                {
                    record = MakeAccount(platform);
                    account = record.Copy();
                }
            }
            ApolloPump.Post(delegate()
            {
                if (LoginEvent != null)
                {
                    LoginEvent(result, account);
                }
            });
        }

        public void Logout()
        {
            record = null;
        }

        /// <summary>
        /// Copies the kept account into accountInfo; leaves it as it is and answers NeedLogin when
        /// none is kept.
        /// </summary>
        public ApolloResult GetRecord(ref ApolloAccountInfo accountInfo)
        {
            if (record == null)
            {
                return ApolloResult.NeedLogin;
            }
            accountInfo = record.Copy();
            return ApolloResult.Success;
        }

        /// <summary>
        /// POCKET_LOGIN_RESULT names the ApolloResult a sign-in answers (default Success), so the
        /// failure paths can be reached: e.g. Error or UserCancel.
        /// </summary>
        private static ApolloResult SettingResult()
        {
            ApolloResult result;
            string text = ApolloSettings.Get("POCKET_LOGIN_RESULT", "Success");
            if (!Enum.TryParse<ApolloResult>(text, true, out result))
            {
                result = ApolloResult.Error;
            }
            return result;
        }

        private static ApolloAccountInfo MakeAccount(ApolloPlatform platform)
        {
            if (platform == ApolloPlatform.QRWechat)
            {
                platform = ApolloPlatform.Wechat;
            }
            else if (platform == ApolloPlatform.QRQQ)
            {
                platform = ApolloPlatform.QQ;
            }
            ApolloAccountInfo info = new ApolloAccountInfo();
            info.Platform = platform;
            info.OpenId = ApolloSettings.Get("POCKET_OPENID", "POCKETTESTOPENID0000000000000001");
            ulong uin;
            if (!ulong.TryParse(ApolloSettings.Get("POCKET_UIN", "10001"), out uin))
            {
                uin = 10001;
            }
            info.Uin = uin;
            info.Pf = "pocket_test_pf";
            info.PfKey = "pocket_test_pfkey";
            string token = ApolloSettings.Get("POCKET_TOKEN", "POCKETTESTTOKEN0000000000000001");
            long expire = DateTime.UtcNow.AddDays(30).Ticks;
            ApolloTokenType[] types = new ApolloTokenType[] { ApolloTokenType.Access, ApolloTokenType.Refresh, ApolloTokenType.Pay };
            for (int i = 0; i < types.Length; i++)
            {
                ApolloToken t = new ApolloToken();
                t.Type = types[i];
                t.Value = token;
                t.Expire = expire;
                info.TokenList.Add(t);
            }
            return info;
        }
    }

    /// <summary>
    /// Some callers read the record through an out argument.
    /// </summary>
    public static class ApolloAccountServiceExtensions
    {
        public static ApolloResult GetRecord(this IApolloAccountService service, out ApolloAccountInfo accountInfo)
        {
            accountInfo = new ApolloAccountInfo();
            return service.GetRecord(ref accountInfo);
        }
    }

    /// <summary>
    /// Wake-ups from a platform app never happen here, so the notify is only kept.
    /// </summary>
    public class ApolloQuickLoginService : IApolloQuickLoginService
    {
        public static readonly ApolloQuickLoginService Instance = new ApolloQuickLoginService();

        private ApolloQuickLoginNotify notify;

        private ApolloQuickLoginService()
        {
        }

        public void SwitchUser(bool useExternalAccount)
        {
        }

        public void SetQuickLoginNotify(ApolloQuickLoginNotify callback)
        {
            notify = callback;
        }
    }
}

namespace Apollo.Plugins.Msdk
{
    public class AccountInitInfo : ApolloBufferBase
    {
        public int Permission;
        public int Timeout;

        public AccountInitInfo(int permission, int timeout)
        {
            Permission = permission;
            Timeout = timeout;
        }
    }
}
