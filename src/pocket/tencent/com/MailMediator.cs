/*
 * Declares the mail response signals and a mediator that links MailUI to the server logic.
 * OnRegister builds the view. It then wires the injected response signals to view updates, and
 * MailUI's static request signals to GameSvrLogic calls. OnRemove removes each of these listeners.
 * Delete and receive responses both trigger a fresh index request, whose answer returns through
 * RspMailIndexSignal and rebuilds the list.
 */
using strange.extensions.mediation.impl;

using Pocket;


namespace pocket.tencent.com
{
    #region 信号

    /// <summary>
    /// 服务端返回客户端-邮件列表
    /// </summary>
    public class RspMailIndexSignal : strange.extensions.signal.impl.Signal<CRspGetMailListPara>
    {
    }

    public class RspMailDeleteSignal : strange.extensions.signal.impl.Signal<int>
    {
    }

    public class RspMailDetailSignal : strange.extensions.signal.impl.Signal<DBMailInfo>
    {
    }

    public class RspMailReceiveSignal : strange.extensions.signal.impl.Signal<CRspRecvMailAccessoryPara>
    {
    }

    public class ReqMailUnReadNumSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class RspMailUnReadNumSignal : strange.extensions.signal.impl.Signal<byte>
    {
    }

    #endregion

    public class MailMediator : Mediator
    {
        #region 视图

        [Inject]
        public MailUI View { get; set; }

        #endregion

        #region 逻辑实现

        [Inject]
        public RspMailDeleteSignal RspDeleteMailSignal { get; set; }

        [Inject]
        public RspMailDetailSignal RspMailDetailSignal { get; set; }

        [Inject]
        public RspMailReceiveSignal RspMailReceiveSignal { get; set; }

        [Inject]
        public RspMailIndexSignal RspMailIndexSignal { get; set; }

        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }




		public override void OnRegister()
		{
			// Initialize must run first so the view's prefab and buttons exist before any response
			// refreshes it.
			View.Initialize();
            RspMailIndexSignal.AddListener (RefreshMailIndex);
            this.RspMailDetailSignal.AddListener (RespondMailDetail);
            RspDeleteMailSignal.AddListener (RespondMailDelete);
            RspMailReceiveSignal.AddListener (RespondReceiveMail);

            // MailUI's request signals are static, so these listeners would stay attached after
            // this mediator is gone without the matching removals in OnRemove.
            MailUI.ReqDetailSig.AddListener (RequestMailDetail);
            MailUI.ReqDeleteSig.AddListener (RequestMailDelete);
            MailUI.ReqReceiveSig.AddListener (RequestReceiveMail);
            MailUI.ReqGotoSig.AddListener (GotoOtherModule);
		}


		public override void OnRemove()
		{
            RspMailIndexSignal.RemoveListener (RefreshMailIndex);
            RspMailDetailSignal.RemoveListener (RespondMailDetail);
            RspDeleteMailSignal.RemoveListener (RespondMailDelete);
            RspMailReceiveSignal.RemoveListener (RespondReceiveMail);

            MailUI.ReqDetailSig.RemoveListener (RequestMailDetail);
            MailUI.ReqDeleteSig.RemoveListener (RequestMailDelete);
            MailUI.ReqReceiveSig.RemoveListener (RequestReceiveMail);
            MailUI.ReqGotoSig.RemoveListener (GotoOtherModule);
        }

        void RefreshMailIndex(CRspGetMailListPara para)
        {
            // A null list response is ignored, leaving the current list on screen.
            if (para != null) {
                View.RefreshMailIndex(para.stMails);
            }
        }

        void RequestMailDetail(int mailID)
        {
            GameSvrLogic.Instance().RequestMailDetail(GameInfo.Instance().Uin,mailID);
        }

        void RespondMailDetail(DBMailInfo info)
        {
            if (info != null) {
                View.RefreshMailDetail(info);
            }
        }

        void RequestMailDelete(DBMailIdList list)
        {
            GameSvrLogic.Instance().RequestDeleteMail(GameInfo.Instance().Uin,list);
        }

        void RespondMailDelete(int result)
        {
            // The result value is not checked; the list is reloaded in every case so deleted mails
            // disappear.
            GameSvrLogic.Instance().RequestMailIndex(GameInfo.Instance().Uin);
        }

        void RequestReceiveMail(byte recAll,int mailID)
        {
            // recAll is 1 with mail ID 0 for batch receive, and 0 with a mail's ID for a single
            // mail, as MailUI and MailDetailController send them.
            GameSvrLogic.Instance().RequestReceiveMail(GameInfo.Instance().Uin,recAll,mailID);
        }

        void RespondReceiveMail(CRspRecvMailAccessoryPara para)
        {
            View.RefreshReceivePrize(para);
            // Prizes are shown first, then the index is reloaded to reflect the received
            // attachments.
            GameSvrLogic.Instance().RequestMailIndex(GameInfo.Instance().Uin);
        }

        void GotoOtherModule(ActivityEntryGotoType type)
        {
            // Forwards the link's target to the injected skip signal so another module can open.
            QuestSkipSignal.Dispatch (type);
        }
		#endregion
    }
}
