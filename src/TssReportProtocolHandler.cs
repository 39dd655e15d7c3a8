/*
 * Sends TSS report messages with a 32 KB buffer, larger than the 1 KB the other handlers here use,
 * and does nothing with the reply beyond a null check.
 */
using Pocket;
using UnityEngine;

public class TssReportProtocolHandler : SimpleProtocol<CReqTssMessage, CRspTssMessage>
{
    public static int id = 19969;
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
            return 32 * 1024;
        }
    }

    public override int GetID()
    {
        return TssReportProtocolHandler.id;
    }

    protected override void OnRecv(CRspTssMessage rsp)
    {
        if (rsp == null)
        {
            return;
        }
    }
}
