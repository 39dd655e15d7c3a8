// Stand-in for the Apollo SDK core (IApollo, ApolloInfo, ApolloResult, service ids, Tx, ADebug): holds state, talks to no platform.
using System;
using System.Collections.Generic;

namespace Apollo
{
    /// <summary>
    /// Result codes. Success, None, OK and APOLLO_RESULT_SUCCESS are all 0, the value callers test
    /// for success.
    /// </summary>
    public enum ApolloResult
    {
        Success = 0,
        None = 0,
        OK = 0,
        APOLLO_RESULT_SUCCESS = 0,
        Error = 1,
        UserCancel = 2,
        NeedLogin = 3,
    }

    /// <summary>
    /// Result codes of the pay response.
    /// </summary>
    public enum APOLLO_RESULT
    {
        APOLLO_RESULT_SUCCESS = 0,
        APOLLO_RESULT_ERROR = 1,
        APOLLO_RESULT_CANCEL = 2,
    }

    public enum ApolloTokenType
    {
        Access = 1,
        Refresh = 2,
        Pay = 3,
    }

    public interface IApolloServiceBase
    {
    }

    /// <summary>
    /// Service ids for IApollo.GetService, under every name the callers use.
    /// </summary>
    public static class ApolloServiceType
    {
        public const int SNS = 1;
        public const int Pay = 2;
        public const int QuickLogin = 3;
        public const int Common = 8;
        public const int COMMON = Common;
    }

    public static class ServiceType
    {
        public const int QUICK_LOGIN = ApolloServiceType.QuickLogin;
    }

    public static class EApolloServiceName
    {
        public const int Common = ApolloServiceType.Common;
    }

    public static class EApolloServiceType
    {
        public const int ECommonService = ApolloServiceType.Common;
    }

    public static class DEF
    {
        public static class Service
        {
            public const int APOLLO_COMMON_SERVICE = ApolloServiceType.Common;
        }
    }

    public class ApolloInfo
    {
        public string QQAppId;
        public string WXAppId;
        public int MaxMessageBufferSize;
        public string OfferId;

        public ApolloInfo(string qqAppId, string wxAppId, int maxMessageBufferSize, string offerId)
        {
            QQAppId = qqAppId;
            WXAppId = wxAppId;
            MaxMessageBufferSize = maxMessageBufferSize;
            OfferId = offerId;
        }
    }

    public static class ApolloCommon
    {
        /// <summary>
        /// Set by IApollo.Initialize; null before.
        /// </summary>
        public static ApolloInfo ApolloInfo;
    }

    /// <summary>
    /// Entry point of the SDK: one instance, which hands out the account service and the other
    /// services by id.
    /// </summary>
    public class IApollo
    {
        public static readonly IApollo Instance = new IApollo();

        private Dictionary<int, IApolloServiceBase> services = new Dictionary<int, IApolloServiceBase>();

        private IApollo()
        {
            services[ApolloServiceType.SNS] = ApolloSnsService.Instance;
            services[ApolloServiceType.Pay] = ApolloPayService.Instance;
            services[ApolloServiceType.QuickLogin] = ApolloQuickLoginService.Instance;
            services[ApolloServiceType.Common] = ApolloCommonService.Instance;
        }

        public ApolloResult Initialize(ApolloInfo info)
        {
            ApolloCommon.ApolloInfo = info;
            return ApolloResult.Success;
        }

        public IApolloAccountService GetAccountService()
        {
            return ApolloAccountService.Instance;
        }

        /// <summary>
        /// Returns null for an id no service has.
        /// </summary>
        public IApolloServiceBase GetService(int serviceType)
        {
            IApolloServiceBase service;
            if (services.TryGetValue(serviceType, out service))
            {
                return service;
            }
            return null;
        }
    }

    /// <summary>
    /// Device queries behind ApolloSystemService.
    /// </summary>
    public class Tx
    {
        public static readonly Tx Instance = new Tx();

        private string uuid = Guid.NewGuid().ToString();

        private Tx()
        {
        }

        public bool IsDeviceRooted()
        {
            return false;
        }

        public string GetUUID()
        {
            return uuid;
        }
    }

    /// <summary>
    /// The SDK's own log, written to the engine log.
    /// </summary>
    public static class ADebug
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }

    /// <summary>
    /// Reads the settings (environment variables) the SDK stand-ins answer with.
    /// </summary>
    internal static class ApolloSettings
    {
        public static string Get(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value))
            {
                return fallback;
            }
            return value;
        }
    }
}
