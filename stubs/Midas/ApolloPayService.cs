// Stand-in for Midas pay behind the Apollo pay service: every payment answers unpaid (an error response, one frame later), nothing charged, unless a test's own call sets PayNext.
using System;

namespace Apollo
{
    public class RegisterInfo
    {
        public string environment;
        public string offerId;
        public string propUnit;
        public int enableLog;
    }

    public class PayInfo : ApolloPayInfoBase
    {
        public string offerId;
        public int coinIcon;
        public string openId;
        public string openKey;
        public string sessionId;
        public string sessionType;
        public string pf;
        public string pfKey;
        public string zoneId;
        public int valueChangeable;
        public string saveValue;
    }

    public class Pay4MonthInfo : PayInfo
    {
        public string remark;
        public string serviceCode;
        public string serviceName;
        public APO_PAY_MONTH_TYPE serviceType;
    }

    public class ApolloPayResponseInfo : ApolloBufferBase
    {
        public APOLLO_RESULT rstCode;
        public int needRelogin;
        public APO_PAY_STATUS payState;
    }

    public interface IApolloPayService : IApolloServiceBase
    {
        event OnApolloPaySvrEvenHandle PayEvent;

        bool Initialize(RegisterInfo registerInfo);
        bool Pay(ApolloPayInfoBase payInfo);
        void Dipose();
    }

    public class ApolloPayService : IApolloPayService
    {
        public static readonly ApolloPayService Instance = new ApolloPayService();

        public event OnApolloPaySvrEvenHandle PayEvent;

        private RegisterInfo registered;

        /// <summary>
        /// Whether the next payment answers paid; false unless a test's own call sets it, and
        /// cleared by that payment.
        /// </summary>
        public bool PayNext;

        private ApolloPayService()
        {
        }

        public bool Initialize(RegisterInfo registerInfo)
        {
            registered = registerInfo;
            return registerInfo != null;
        }

        /// <summary>
        /// Takes the order (true) and answers through PayEvent that it was not paid (paid when
        /// PayNext is set).
        /// </summary>
        public bool Pay(ApolloPayInfoBase payInfo)
        {
            if (registered == null || payInfo == null)
            {
                return false;
            }
            ApolloPayResponseInfo response = new ApolloPayResponseInfo();
            response.rstCode = PayNext ? APOLLO_RESULT.APOLLO_RESULT_SUCCESS : APOLLO_RESULT.APOLLO_RESULT_ERROR;
            response.needRelogin = 0;
            response.payState = PayNext ? APO_PAY_STATUS.APO_PAYSTATE_PAYSUCC : APO_PAY_STATUS.APO_PAYSTATE_PAYERROR;
            PayNext = false;
            ApolloPump.Post(delegate()
            {
                if (PayEvent != null)
                {
                    PayEvent(response);
                }
            });
            return true;
        }

        public void Dipose()
        {
            registered = null;
        }
    }
}
