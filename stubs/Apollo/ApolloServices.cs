// Stand-in for the Apollo SDK's common, network and report services: a device that is always on Wi-Fi, opens no browser and uploads nothing.
using System;

namespace Apollo
{
    public interface IApolloCommonService : IApolloServiceBase
    {
        event OnFeedbackNotifyHandle onFeedbackEvent;

        string GetChannelId();
        void OpenUrl(string url);
        void Feedback(string body);
    }

    public class ApolloCommonService : IApolloCommonService
    {
        public static readonly ApolloCommonService Instance = new ApolloCommonService();

        public event OnFeedbackNotifyHandle onFeedbackEvent;

        private ApolloCommonService()
        {
        }

        /// <summary>
        /// The install channel, a number in text.
        /// </summary>
        public string GetChannelId()
        {
            return "0";
        }

        public void OpenUrl(string url)
        {
            ADebug.Log("Apollo OpenUrl " + url);
        }

        /// <summary>
        /// Accepts the feedback and reports success one frame later.
        /// </summary>
        public void Feedback(string body)
        {
            ApolloPump.Post(delegate()
            {
                if (onFeedbackEvent != null)
                {
                    onFeedbackEvent(0, "success");
                }
            });
        }
    }

    public class ApolloNetworkService : IApolloNetworkService
    {
        public static readonly ApolloNetworkService Instance = new ApolloNetworkService();

        public event NetworkStateChanged NetworkChangedEvent;

        private ApolloNetworkService()
        {
        }

        /// <summary>
        /// The state never changes here, so NetworkChangedEvent never fires.
        /// </summary>
        public NetworkState GetNetworkState()
        {
            return NetworkState.ReachableViaWiFi;
        }
    }

    public class ApolloReportService : IApolloServiceBase
    {
        public static readonly ApolloReportService Instance = new ApolloReportService();

        private ApolloReportService()
        {
        }

        public void EnableExceptionHandler(LogSeverity level)
        {
        }
    }

    public class ApolloLoginInfo
    {
    }

    public class RawMessageEventArgs : EventArgs
    {
    }

    public class TalkerEventArgs : EventArgs
    {
    }

    public class TalkerEventArgs<T> : TalkerEventArgs where T : ApolloTdr.IUnpackable
    {
    }

    public enum DNSErrCode
    {
        DNS_NO_ERROR = 0,
    }

    public interface IApolloConnector
    {
    }

    public interface IApolloHttpRequest
    {
    }

    public interface IApolloHttpResponse
    {
    }
}
