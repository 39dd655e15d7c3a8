/*
 * Defines the contract for a protocol keyed by GetID: encoding a request with a sender and
 * sequence number, decoding a reply into callbacks, and reporting a timeout.
 */
using System;

public abstract class JokerProtocol
{
    public abstract object OBReqPara { set; get; }
    public abstract object OBExtraClientPara { set; get; }

    public abstract int GetID();
    public abstract int Encode(ProtocolHandler.SendMessageDelegate sender, uint seq);
    public abstract void Decode(ref byte[] buffer, int size, System.Delegate callback, object reqPara, object extraPara,System.Delegate preCallback = null, System.Delegate postCallback = null);
    public abstract void OnTimeout( System.Delegate callback, object reqPara, object extraPara);
    public abstract System.Delegate GetCallback();
};
