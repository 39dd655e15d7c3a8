/*
 * Generic base for request/response protocols whose message ID is assigned at run time through
 * SetID rather than fixed per class; it sets the target type to 199 and the buffer to 1 KB.
 */
using UnityEngine;
using pocket.tencent.com;
using Pocket;

public abstract class GameSvrProtocolWithPara<ReqParaT, RspParaT> : SimpleProtocolWithPara<ReqParaT, RspParaT> where ReqParaT : class, frame_encode_decode_interface, new() where RspParaT : class, frame_encode_decode_interface, new() {
    /// <summary>
    /// Stays -1 until SetID is called, so GetID returns -1 on an instance that was never assigned.
    /// </summary>
    private int id = -1;
    protected override byte msgTargetType {
        get {
            return 199;
        }
    }

    protected GameSvrProtocolWithPara() {
    }
    
    protected override int bufferSize {
        get
        {
            return 1*1024;
        }
    }


    public override int GetID() {
        return id;
    }

    public void SetID(int val) {
        id = val;
    }
}
