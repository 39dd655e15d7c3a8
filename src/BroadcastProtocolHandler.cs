/*
 * Handles the bulletin reply. A successful reply initialises the bulletin data in the
 * BroadcastInfo singleton, and a failed reply shows its result code as a toast key. A null reply,
 * treated as a timeout, opens a fixed dialog instead.
 */
using UnityEngine;

public class BroadcastProtocolHandler : SimpleProtocol<Pocket.CReqGetBulletinPara, Pocket.CRspGetBulletinPara>
{
    public static int id = 19964;

    protected override byte msgTargetType
    {
        get { return (byte)Pocket.CProtoMsgType.MSG_NEW_POCKET_RANK; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }

    public override int GetID()
    {
        return id;
    }

    protected override void OnRecv(Pocket.CRspGetBulletinPara response)
    {
        // 处理超时
        if (response == null)
        {
            MessageManager.GetInstance().Dialog("#1511903");
        }
        else
        {
            if (response.iResult == 0)
            {
                Log.I(ELogTag.GALSATOR, "<====CRspGetBulletinPara,result: " + response.iResult);

                // 初始化公告
                pocket.tencent.com.BroadcastInfo.Instance().InitBulletinPara(response);
            }
            else
            {
                // Failure codes become a language key by prefixing "#", so code 5 is shown through
                // key "#5".
                MessageManager.GetInstance().Toast("#" + response.iResult);
            }
        }
    }
}
