/*
 * Passes each notification's body to TssSdk together with its length cast to ushort; null
 * notifications are dropped.
 */
using Pocket;
using UnityEngine;

public class TssReceiveProtocolHandler : SingleNotifyProtocol<CNotifyTssMessage>
{
    public static int id = 19970;

    public override int GetID()
    {
        return TssReceiveProtocolHandler.id;
    }

    protected override void OnRecv(CNotifyTssMessage response)
    {
        if (response == null)
        {
            return;
        }
        TssSdk.TssSdkRcvAntiData(response.szTssBody, (ushort)response.iTssLength);
    }
}
