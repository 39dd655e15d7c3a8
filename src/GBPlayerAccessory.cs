/*
 * Handles three mail replies from the server: the new-mail count, the result of sending a mail and
 * the result of collecting a mail attachment. Each class pairs a request and response type with
 * its own protocol id, and its OnRecv logs the reply. The count and successful attachment replies
 * are passed on through injected signals.
 */
using UnityEngine;
using Pocket;

//获取新邮件数目
public class MailUnreadNumProtocol : SimpleProtocol<CReqGetNewMailNumPara, CRspGetNewMailNumPara>
{
  public static int id=19916;
  
  public override int GetID()
  {
    return id;
  }
  
  protected override byte msgTargetType { get { return 199; } }
  protected override int bufferSize { get { return 1024 ;} }
  [Inject]
  public pocket.tencent.com.RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set;}
  
  /// <summary>
  /// A null reply is dropped without dispatch, so listeners only see a count taken from a real
  /// response.
  /// </summary>
  protected override void OnRecv(CRspGetNewMailNumPara respone)
  {
    if(respone!=null)
    {
      Log.I(ELogTag.GALSATOR, "<====CNotifyNewMailNumPara num"+respone.bNewMailNum);
      RspMailUnReadNumSignal.Dispatch(respone.bNewMailNum);

    }
  }
}

//发送邮件
public class MailSendProtocol : SimpleProtocol<CReqSendMailPara, CRspSendMailPara>
{
  public static int id=19913;

  public override int GetID()
  {
    return id;
  }

  protected override byte msgTargetType { get { return 199; } }
  protected override int bufferSize { get { return 1024 ;} }
  
  protected override void OnRecv(CRspSendMailPara respone)
  {
    if(respone!=null)
    {
      Log.I(ELogTag.GALSATOR, "<====CRspSendMailPara,result: " + respone.iResult);
    }
  }
}

//领取邮箱附件
public class MailReceiveProtocol : SimpleProtocol<CReqRecvMailAccessoryPara, CRspRecvMailAccessoryPara>
{
  public static int id=19912;

  public override int GetID()
  {
    return id;
  }
  
  [Inject]
  public pocket.tencent.com.RspMailReceiveSignal RspMailReceiveSignal { get; set;}

  protected override byte msgTargetType { get { return 199; } }
  protected override int bufferSize { get { return 1024 ;} }
  
  protected override void OnRecv(CRspRecvMailAccessoryPara respone)
  {
    if(respone!=null)
    {
      Log.I(ELogTag.GALSATOR, "<====CRspRecvMailAccessoryPara,result: " + respone.iResult);
      // Only a zero result reaches the signal; any other code is shown as a toast of "#" plus the
      // code, so an iResult of 5 gives "#5".
      if(respone.iResult==0)
      {
        RspMailReceiveSignal.Dispatch(respone);
      }
	  else//错误提示
      {
        MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
      }
    }
  }
}
