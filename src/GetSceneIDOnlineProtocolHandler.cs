/*
 * Handles the scene-online reply. On success, the whole reply is wrapped in a Hashtable under the
 * key ReceData and forwarded as Msg_FrameWork_GetSceneIDOnline through the out-of-framework
 * signal. On failure, a toast shows the result code; a null reply is dropped silently.
 */
using System.Collections;
using pocket.tencent.com;
using Pocket;
using UnityEngine;

public class GetSceneIDOnlineProtocolHandler : SimpleProtocol<CReqGetSceneOnlinePara, CRspGetSceneOnlinePara>
{

    [Inject]
    public MsgFromOutFrameworkSignal msgFromOutFrameworkSignal { get; set; }

    public static int id = 19603;

    protected override byte msgTargetType
    {
        get
        {
            return 199;
        }
    }

    protected override int bufferSize
    {
        get
        {
            return 1*1024;
        }
    }

    public override int GetID()
    {
        return GetSceneIDOnlineProtocolHandler.id;
    }
    protected override void OnRecv(CRspGetSceneOnlinePara respone)
    {
        if (respone != null)
        {
            Log.I(ELogTag.GALSATOR, "<====CRspGetSceneOnlinePara,result: " + respone.iResult);

            if (respone.iResult == 0)		//success
            {
                Hashtable ht = new Hashtable();
                ht["ReceData"] = respone;
                msgFromOutFrameworkSignal.Dispatch("Msg_FrameWork_GetSceneIDOnline", ht);
            }
            else
            {
                // The toast text is the code with a # prefix, so iResult 5 shows #5.
                MessageManager.GetInstance().Toast("#" + respone.iResult.ToString());
            }
        }
    }
}
