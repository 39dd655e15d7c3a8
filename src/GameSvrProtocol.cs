/*
 * Base class for game-server protocols. It fixes the target type at 199 and the buffer at 1024
 * bytes, and GetID returns -1 until SetID assigns an id.
 */
using Pocket;

public abstract class GameSvrProtocol<ReqParaT, RspParaT> : SimpleProtocol<ReqParaT, RspParaT>
    where ReqParaT : class, frame_encode_decode_interface, new()
    where RspParaT : class, frame_encode_decode_interface, new()
{
    private int id = -1;

    protected GameSvrProtocol()
    {
    }

    protected override byte msgTargetType
    {
        get { return 199; }
    }

    protected override int bufferSize
    {
        get { return 1024; }
    }
    
    public override int GetID()
    {
        return id;
    }

    public void SetID(int val)
    {
        id = val;
    }
}
