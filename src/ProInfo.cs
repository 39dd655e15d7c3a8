/*
 * Records one sent request: the protocol, the request and extra parameters it held at
 * construction, the three callbacks, a fresh sequence id, and the resolved protocol type. SendTime
 * is not set here.
 */
using System;

public class ProInfo
{
    public JokerProtocol Protocol;
    public object ProtocolReqPara;
    public object ProtocolExtraPara;
    public Delegate CallBack;

    public Delegate PreCallBack;

    public Delegate PostCallBack;
    
    public uint SeqID;
    public ProtocolInfo ProtocolResInfo;
    public int ProType;
    public int SendTime;

    public ProInfo(JokerProtocol protocol, Delegate callback, ProtocolInfo protocolInfo, ProtocolConfig.ProtocolType forceProType, Delegate preCallback, Delegate postCallback)
    {
        Protocol = protocol;
        ProtocolReqPara = protocol.OBReqPara;
        ProtocolExtraPara = protocol.OBExtraClientPara;
        CallBack = callback;
        PreCallBack = preCallback;
        PostCallBack = postCallback;
        SeqID = ProtocolSeq.GetNextSeq();
        ProtocolResInfo = protocolInfo;
        // A forceProType of Default falls back to protocolInfo's proType, and protocolInfo is read
        // only in that case. Any other value overrides it.
        ProType = (int)(forceProType == ProtocolConfig.ProtocolType.Default ? 
            (ProtocolConfig.ProtocolType)protocolInfo.proType : forceProType);
    }
}
