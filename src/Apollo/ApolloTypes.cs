/*
 * Shared type definitions for a platform SDK layer: enums for notices, payment, login platforms,
 * encryption, logging and sharing, plus callback delegates and structs that cross the native
 * boundary. The internal delegates take an object id, a function name as an ANSI string and raw
 * IntPtr buffers with sizes, which matches native callback signatures. The public delegates
 * deliver managed results such as ApolloResult and account or login info. No logic lives here. The
 * numbers matter because the values are exchanged with native code and compared as integers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Apollo
{
    public enum APOLLO_NOTICETYPE
    {
        APO_NOTICETYPE_ALERT = 0,
        APO_NOTICETYPE_SCROLL = 1,
        APO_NOTICETYPE_ALL = 2,
    }

    public enum APOLLO_NOTICE_CONTENTTYPE
    {
        APO_SCONTENTTYPE_TEXT = 0,
        APO_CONTENTTYPE_IMAGE = 1,
        APO_CONTENTTYPE_WEB = 2,
    }

    public enum APOLLO_NOTICE_SCREENDIR
    {
        APO_SCREENDIR_SENSOR = 0,
        APO_SCREENDIR_PORTRAIT = 1,
        APO_SCREENDIR_LANDSCAPE = 2,
    }

    public enum APOLLO_SCREENDIR
    {
        APO_SCREENDIR_SENSOR = 0,
        APO_SCREENDIR_PORTRAIT = 1,
        APO_SCREENDIR_LANDSCAPE = 2,
    }

    public enum APO_PAY_MONTH_TYPE
    {
        APO_SERVICETYPE_NORMAL = 1,
        APO_SERVICETYPE_RENEW = 2,
        APO_SERVICETYPE_UPGRADE = 3,
    }

    public enum APO_PAY_MP_STATUS
    {
        APO_PAY_MP_STATUS_SUCC = 0,
        APO_PAY_MP_STATUS_ERR = 1,
        APO_PAY_MP_STATUS_STOP = 2,
    }

    public enum APO_PAY_RESULT
    {
        /// <summary>
        /// Value 1 is unused, and the codes jump from CANCEL 2 to PARAMERROR 3 and then FRIEND_SUCC
        /// 10, so raw integers must be compared against these exact numbers.
        /// </summary>
        APO_PAYRESULT_ERROR = -1,
        APO_PAYRESULT_SUCC = 0,
        APO_PAYRESULT_CANCEL = 2,
        APO_PAYRESULT_PARAMERROR = 3,
        APO_PAYRESULT_FRIEND_SUCC = 10,
    }

    public enum APO_PAY_STATUS
    {
        /// <summary>
        /// APO_PAY_STATUS numbers cancel and error differently from APO_PAY_RESULT, so casting one
        /// to the other turns a status error (2) into a result cancel (2).
        /// </summary>
        APO_PAYSTATE_PAYUNKOWN = -1,
        APO_PAYSTATE_PAYSUCC = 0,
        APO_PAYSTATE_PAYCANCEL = 1,
        APO_PAYSTATE_PAYERROR = 2,
    }

    public enum APO_PROVIDE_STATUS
    {
        APO_PAYPROVIDESTATE_UNKOWN = -1,
        APO_PAYPROVIDESTATE_SUCC = 0,
    }

    public delegate void AccountInitializeHandle(ApolloResult result, ApolloBufferBase initInfo);

    public delegate void AccountLoginHandle(ApolloResult result, ApolloAccountInfo accountInfo);

    public delegate void AccountLogoutHandle(ApolloResult result);

    public delegate void AccountResetHandle(ApolloResult result);

    public delegate void ApolloActionDelegate(ApolloResult result, ApolloActionBufferBase action);

    public delegate void ApolloBuglyLogDelegate(string condition, string stackTrace, UnityEngine.LogType type);

    public enum ApolloEncryptMethod
    {
        None = 0,
        Tea = 1,
        QQ = 2,
        Aes = 3,
        Aes2 = 4,
    }

    public enum ApolloKeyMaking
    {
        None = 0,
        Auth = 1,
        Server = 2,
        RawDH = 3,
        EncDH = 4,
    }

    /// <summary>
    /// The native logging callback receives the message as an IntPtr that still has to be read into
    /// a string, unlike ApolloLogHandler, which gets a managed string.
    /// </summary>
    internal delegate void ApolloLogDelegate(ApolloLogPriority pri, IntPtr msg);

    public delegate void ApolloLogHandler(ApolloLogPriority pri, string msg);

    /// <summary>
    /// Values rise from Debug 0 to Error 4, and None is the highest value at 5.
    /// </summary>
    public enum ApolloLogPriority
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Event = 3,
        Error = 4,
        None = 5,
    }

    public enum ApolloPlatform
    {
        None = 0,
        Wechat = 1,
        /// <summary>
        /// Weixin shares value 1 with Wechat, so the two compare equal, and which name ToString
        /// prints for 1 is not fixed; the attribute only produces a compiler warning where Weixin
        /// is used.
        /// </summary>
        [Obsolete("Obsolete since 1.1.13, using Wechat instead.")]
        Weixin = 1,
        QQ = 2,
        WTLogin = 3,
        Guest = 5,
        AutoLogin = 6,
        /// <summary>
        /// The QR entries add the base platform value to 256: QRWechat is 256 + 1 and QRQQ is 256 +
        /// 2. Custom starts at 32768, and the platforms after it are 32768 plus a small offset, for
        /// example Facebook is 32768 + 1.
        /// </summary>
        QR = 256,
        QRWechat = 257,
        QRQQ = 258,
        Custom = 32768,
        Facebook = 32769,
        GooglePlay = 32770,
        GooglePlus = 32771,
        GameCenter = 32772,
        App37Wan = 32776,
        Kakao = 32784,
        CoSDK = 32800,
    }

    public delegate void ApolloQuickLoginNotify(ApolloWakeupInfo wakeupInfo);

    internal struct ApolloResultStruct
    {
        public ApolloResult result;
    }

    public enum ApolloRouteType
    {
        None = 0,
        Zone = 1,
        Server = 2,
    }

    /// <summary>
    /// LPStr marshals the function name as a null-terminated ANSI string, and buffer points at size
    /// bytes of unmanaged memory.
    /// </summary>
    internal delegate void ApolloSendBufferDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr buffer, int size);

    internal delegate void ApolloSendMessageDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, [MarshalAs(UnmanagedType.LPStr)] string param);

    internal delegate void ApolloSendResultBufferDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, int result, IntPtr buffer, int size);

    internal delegate void ApolloSendResultDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, int result);

    internal delegate void ApolloSendStructDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr param);

    public enum ApolloServiceTypeBase
    {
        Account = 0,
    }

    public enum ApolloShareScene
    {
        Session = 0,
        TimeLine = 1,
        /// <summary>
        /// QZone reuses value 1 from TimeLine, so the two scenes cannot be told apart once
        /// converted to a number.
        /// </summary>
        QZone = 1,
        QSession = 2,
    }

    public enum ApolloWakeState
    {
        Success = 0,
        NeedLogin = 1,
        NeedSelectAccount = 2,
    }

    public enum ApolloWxButtonType
    {
        WxButtonType_Rank = 0,
        WxButtonType_App = 1,
        WxButtonType_Web = 2,
    }

    public enum ApolloWxMessageType
    {
        WxMessageType_Text = 0,
        WxMessageType_Image = 1,
        WxMessageType_Video = 2,
        WxMessageType_Link = 3,
    }

    public enum ClientType
    {
        None = 0,
        Android = 1,
        IOS = 2,
        PC = 3,
    }

    public delegate void ConnectEventHandler(ApolloResult result, ApolloLoginInfo loginInfo);

    public delegate void ConnectorErrorEventHandler(ApolloResult result);

    public enum DNSUploadDataEnum
    {
        ERROR_CODE = 0,
        CACHE_ENABLE = 1,
        SUB_ERROR_CODE = 2,
        CONNECT_IP = 3,
        CONNECT_PORT = 4,
        NO_ERROR = 5,
        /// <summary>
        /// Values 6 to 9 are unused; DOMAIN_NAME and USER_INFO sit at 10 and 11.
        /// </summary>
        DOMAIN_NAME = 10,
        USER_INFO = 11,
    }

    public delegate void DisconnectEventHandler(ApolloResult result);

    /// <summary>
    /// Each string field is marshalled as an ANSI char pointer when this struct crosses to native
    /// code.
    /// </summary>
    public struct DnResult
    {
        public int errCode;
        [MarshalAs(UnmanagedType.LPStr)]
        public string errString;
        [MarshalAs(UnmanagedType.LPStr)]
        public string domainName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string value;
    }

    public struct DnValue
    {
        public long errCode;
        [MarshalAs(UnmanagedType.LPStr)]
        public string errString;
        [MarshalAs(UnmanagedType.LPStr)]
        public string domainName;
        [MarshalAs(UnmanagedType.LPStr)]
        public List<string> IPList;
    }
}
