/*
 * Runs in-game purchases through the Apollo pay service and reports their outcome back through the
 * game's signals. MidasPayMediator listens for MidasPaySignal and forwards a (kind, value) pair to
 * MidasPayUI. MidasPayUI registers the pay service on init, builds a PayInfo or Pay4MonthInfo from
 * the account record and login tokens, and calls Pay. The response arrives in OnApolloPayReturn,
 * which hides the loading indicator, detaches itself and, on success, dispatches PaySignal with a
 * string chosen by the _callbackType stored before Pay. The mediator turns that string into a
 * diamond refresh or a membership sync, and it disposes the pay service when it is removed.
 */
using UnityEngine;
using pocket.tencent.com;
using strange.extensions.mediation.impl;
using Apollo;
using Pocket;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// Carries a kind and a value. Kind 0 is a currency purchase with the value as its amount, and
    /// kind 1 is a monthly service purchase with the value as its service choice; the mediator
    /// ignores other kinds.
    /// </summary>
    public class MidasPaySignal : Signal<int, int>
    {

    }
}
/// <summary>
/// View that owns the pay-service calls; between Pay and its response it keeps the registration
/// info and the pending result type.
/// </summary>
public class MidasPayUI : View
{
    private ApolloPlatform mPlatform;
    public Signal<string> PaySignal = new Signal<string>();
    /// <summary>
    /// Filled by InitMidasPay; both pay methods reuse its offerId, so init has to run before any
    /// payment.
    /// </summary>
    private Apollo.RegisterInfo registInfo = new Apollo.RegisterInfo();
    /// <summary>
    /// Set to "0" or "4" just before Pay so the shared response handler knows which refresh to
    /// request; PaySuccessCallBack maps it to a PaySignal string.
    /// </summary>
    private string _callbackType = "0";
    internal void init()
    {
        InitMidasPay();
    }

    private void InitMidasPay()
    {
        this.mPlatform = LoginHelper.GetInstance().GetPlatformType();
        Apollo.IApolloPayService payService = Apollo.IApollo.Instance.GetService(2) as Apollo.IApolloPayService;

        Apollo.IApolloAccountService pAccountSvr = Apollo.IApollo.Instance.GetAccountService();
        Apollo.ApolloAccountInfo pAccountInfo = new Apollo.ApolloAccountInfo();
        // The account record only serves as a check here; if it cannot be read, init returns
        // before registInfo is filled or the pay service is initialized.
        Apollo.ApolloResult res = pAccountSvr.GetRecord(out pAccountInfo);
        if (Apollo.ApolloResult.APOLLO_RESULT_SUCCESS != res)
        {
            Log.F(ELogTag.Apollo, "MidasPayUI get record failed {0}", res);
            return;
        }

        registInfo.environment = GameConfig.MidasPayEnvironment;
        registInfo.offerId = LoginHelper.GetInstance().GetOfferID();
        registInfo.propUnit = string.Empty;
        registInfo.enableLog = 1;

        Log.D(ELogTag.Login, "MidasPayUI InitMidasPay environment is:{0}, offerId is:{1}", registInfo.environment, registInfo.offerId);
        if (!payService.Initialize(registInfo))
        {
            Log.E(ELogTag.Apollo, "MidasPayUI InitMidasPay Failed");
        }
        else
        {
            Log.D(ELogTag.Apollo, "MidasPayUI InitMidasPay Success");
        }
    }

    public void UnInitMidasPay()
    {
        Log.D(ELogTag.Login, "MidasPayUI UnInitMidasPay ");
        Apollo.IApolloPayService payService = Apollo.IApollo.Instance.GetService(2) as Apollo.IApolloPayService;
        payService.Dipose();
    }

    /// <summary>
    /// The sign of count selects valueChangeable: a negative count is sent as its absolute value
    /// with 1, a non-negative one as is with 0; e.g. -60 gives saveValue "60" and valueChangeable
    /// 1, while 60 gives "60" and 0.
    /// </summary>
    public void ShowMidasPay(int count)
    {
        Log.D(ELogTag.Login, "MidasPayUI ShowMidasPay ");

        Apollo.ApolloAccountInfo accountInfo = new Apollo.ApolloAccountInfo();
        Apollo.IApollo.Instance.GetAccountService().GetRecord(out accountInfo);

        Apollo.IApolloPayService payService = Apollo.IApollo.Instance.GetService(2) as Apollo.IApolloPayService;

        Apollo.PayInfo pInfo = new Apollo.PayInfo();
        pInfo.offerId = registInfo.offerId;
        pInfo.coinIcon = 2130837505;
        pInfo.openId = accountInfo.OpenId;
        pInfo.openKey = LoginHelper.GetInstance().GetPayTokenValue();
        // sessionId and sessionType depend on the login mode; for any other mode they are left
        // unset.
        if (GameInfo.Instance().LoginMode == LoginMode.QQ)
        {
            pInfo.sessionId = "openid";
            pInfo.sessionType = "kp_actoken";
        }
        else if (GameInfo.Instance().LoginMode == LoginMode.WX)
        {
            pInfo.sessionId = "hy_gameid";
            pInfo.sessionType = "wc_actoken";
        }

        pInfo.pf = accountInfo.Pf;
        pInfo.pfKey = accountInfo.PfKey;
        pInfo.zoneId = "2";
        if (count < 0)
        {
            pInfo.valueChangeable = 1;
            pInfo.saveValue = ((-1) * count).ToString();
        }
        else
        {
            pInfo.valueChangeable = 0;
            pInfo.saveValue = count.ToString();
        }

        MessageManager msgMgr = MessageManager.GetInstance();
        // Shows the loading indicator with 10f unless one is already up; OnApolloPayReturn hides
        // it when the response arrives.
        if (!msgMgr.LoadingIsShow())
        {
            msgMgr.Loading(10f);
        }

        Log.D(ELogTag.Login, "MidasPayUI ShowMidasPay payService openId is:{0}, offerId is:{1}", pInfo.openId, pInfo.offerId);
        // Reset to "0" so that success is treated as a currency purchase.
        _callbackType = "0";
        // The handler is attached right before Pay, and it is detached again here if Pay returns
        // false; otherwise OnApolloPayReturn detaches it.
        payService.PayEvent += OnApolloPayReturn;
        Log.D(ELogTag.Apollo, "PayEvent register");
		if (!payService.Pay(pInfo))
		{
            Log.D(ELogTag.Apollo, "PayEvent Unregister");
            payService.PayEvent -= OnApolloPayReturn;
			Log.F(ELogTag.Apollo, "pay failed!");
		}
        
    }

    /// <summary>
    /// Starts a monthly service purchase with saveValue fixed at "1" and valueChangeable 1; type 1
    /// selects service code LTMCLUB and any other value selects CJCLUBT. The account lookup, token
    /// and session fields follow the same rules as ShowMidasPay.
    /// </summary>
    public void MidasPayforQQVIP(int type)
    {
        Log.D(ELogTag.Login, "MidasPayUI MidasPayforQQVIP type: " + type);
        Apollo.ApolloAccountInfo accountInfo = new Apollo.ApolloAccountInfo();
        Apollo.IApollo.Instance.GetAccountService().GetRecord(out accountInfo);

        Apollo.IApolloPayService payService = Apollo.IApollo.Instance.GetService(2) as IApolloPayService;
        Apollo.Pay4MonthInfo pInfo = new Apollo.Pay4MonthInfo();
        pInfo.offerId = registInfo.offerId;
        pInfo.remark = string.Format("aid=mvip.youxi.inside.txzq_{0}", registInfo.offerId);
        pInfo.coinIcon = 2130837505;
        pInfo.openId = accountInfo.OpenId;
        pInfo.openKey = LoginHelper.GetInstance().GetPayTokenValue();

        if (GameInfo.Instance().LoginMode == LoginMode.QQ)
        {
            pInfo.sessionId = "openid";
            pInfo.sessionType = "kp_actoken";
        }
        else if (GameInfo.Instance().LoginMode == LoginMode.WX)
        {
            pInfo.sessionId = "hy_gameid";
            pInfo.sessionType = "wc_actoken";
        }

        pInfo.pf = accountInfo.Pf;
        pInfo.pfKey = accountInfo.PfKey;
        pInfo.saveValue = 1.ToString();

        pInfo.zoneId = "2";
        pInfo.valueChangeable = 1;

        if (type == 1)
        {

            pInfo.serviceCode = "LTMCLUB";
            pInfo.serviceName = "QQ会员";
        }
        else
        {

            pInfo.serviceCode = "CJCLUBT";
            pInfo.serviceName = "超级会员";
        }

        pInfo.serviceType = Apollo.APO_PAY_MONTH_TYPE.APO_SERVICETYPE_NORMAL;
        Log.D(ELogTag.Login, "MidasPayUI ShowMidasPay payService openId is:{0}, offerId is:{1}", pInfo.openId, pInfo.offerId);
        // Marks the pending response as a membership purchase, so success dispatches UpdateQQVIP.
        _callbackType = "4";
        payService.PayEvent += OnApolloPayReturn;
        if (!payService.Pay(pInfo))
        {
            Log.F(ELogTag.Apollo, "pay failed!");
            payService.PayEvent -= OnApolloPayReturn;
        }
    }
    /// <summary>
    /// Shared response handler for both pay methods. It hides the loading indicator and detaches
    /// itself. On success it reports by _callbackType; on failure it opens the logout dialog when
    /// needRelogin is 1 and then logs the code.
    /// </summary>
    private void OnApolloPayReturn(Apollo.ApolloBufferBase info)
    {
        MessageManager msgMgr = MessageManager.GetInstance();
        if (msgMgr.LoadingIsShow())
        {
            msgMgr.UnLoading();
        }
        Log.D(ELogTag.Apollo, "PayEvent Unregister");
        Apollo.IApolloPayService payService = Apollo.IApollo.Instance.GetService(2) as Apollo.IApolloPayService;
        Apollo.ApolloPayResponseInfo rsp = info as ApolloPayResponseInfo;
        payService.PayEvent -= OnApolloPayReturn;
        if (rsp.rstCode == Apollo.APOLLO_RESULT.APOLLO_RESULT_SUCCESS)
        {
            PaySuccessCallBack(_callbackType);
        }
        else
        {
            if (rsp.needRelogin == 1)
            {
                handleLogout();
            }

            Log.D(ELogTag.Login,"MidasPayUI Pay Failed:{0}",rsp.rstCode);
        }
    }

    /// <summary>
    /// Shows a dialog with one button, since the second text and callback are null; confirming logs
    /// out only when the loaded level is HomeScene, and otherwise does nothing further.
    /// </summary>
    private static void handleLogout()
    {
        string content = "登录过期，请重新登录";
        DialogMessage msg = new DialogMessage();
        msg.Content = content;
        msg.ButtonText1 = "确定";
        msg.ButtonText2 = null;
        msg.CallBack1 = () =>
        {
            if (Application.loadedLevelName == "HomeScene")
            {
                LoginHelper.GetInstance().GameLogout(true);
            }
        };
        msg.CallBack2 = null;
        MessageManager.GetInstance().Dialog(msg);
    }

    /// <summary>
    /// Maps the stored type to the string the mediator listens for: "4" gives UpdateQQVIP, and "0"
    /// or any other value gives UpdateDiamond.
    /// </summary>
    private void PaySuccessCallBack(string callBackType)
    {
        Log.D(ELogTag.Login, "MidasPayUI PaySuccessCallBack");
        switch (callBackType)
        {
            case "0":
                PaySignal.Dispatch("UpdateDiamond");
                break;
            case "4":
                PaySignal.Dispatch("UpdateQQVIP");
                break;
            default:PaySignal.Dispatch("UpdateDiamond");
                break;
        }
    }
}

namespace pocket.tencent.com
{
    /// <summary>
    /// Binds the injected MidasPayUI to the game's pay signals while the view is registered.
    /// </summary>
    public class MidasPayMediator : Mediator
    {
        [Inject]
        public MidasPayUI view { get; set; }
        [Inject]
        public MidasPaySignal midasPaySignal { get; set; }
        [Inject]
        public UpdateDiamondInfoSignal UpdateDiamondInfoSignal { get; set; }

        /// <summary>
        /// Initializes the pay service through view.init and subscribes to both signals; OnRemove
        /// drops both subscriptions and then disposes the pay service.
        /// </summary>
        public override void OnRegister()
        {
            midasPaySignal.AddListener(OnMidasPaySignal);

            view.init();
            view.PaySignal.AddListener(OnMidasPayUI);
        }

        public override void OnRemove()
        {
            midasPaySignal.RemoveListener(OnMidasPaySignal);
            view.PaySignal.RemoveListener(OnMidasPayUI);
            view.UnInitMidasPay();
        }

        /// <summary>
        /// Type 0 forwards para as the currency amount, with its sign read as ShowMidasPay reads
        /// it, and type 1 forwards it as the service choice; other types are dropped.
        /// </summary>
        private void OnMidasPaySignal(int type, int para)
        {
            switch (type)
            {
                case 0:
                    view.ShowMidasPay(para);
                    break;
                case 1:
                    view.MidasPayforQQVIP(para);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The cases must match the strings PaySuccessCallBack dispatches, and an unknown string is
        /// ignored. A currency purchase refreshes diamonds and requests activity info 5, while a
        /// membership purchase syncs membership for the player's Uin.
        /// </summary>
        private void OnMidasPayUI(string type)
        {
            switch(type)
            {
                case "UpdateDiamond":
                    UpdateDiamondInfoSignal.Dispatch();
                    GameSvrLogic.Instance().ReqActivityInfo(5);
                    break;
                case "UpdateQQVIP":
                    GameSvrLogic.Instance().SyncQQVIPInfo(GameInfo.Instance().Uin);
                    break;
                default:break;
            }
        }
    }
}
