/*
 * Frames messages for the Lotus server connection, each a 14-byte MsgHead followed by a body.
 * Incoming packets are split by DecodePackage and, when their ID is registered through
 * RegistJokerProtocol, copied into NetworkAdaptor.recvBuffer and handed to the callback set with
 * SetJokerProtocolCallback. Outgoing bodies get a head prepended in MakePackage and go out through
 * SendPackage, which RegisterProtocolHandler gives to each ProtocolHandler as its sender. Connect
 * and disconnect events start and stop sending on the ProtocolQueue, so SetProtocolQueue must be
 * called before either fires.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using tsf4g_tdr_csharp;
using com.tencent.branevik.happy28;


// 代理类, tromx代码生成后的C#代理代码
public class LotusProtocolProxy : IProtocolProxy
{
    /// <summary>
    /// Receives decoded Joker messages; while it is null, their packets are still reported as
    /// handled but not delivered.
    /// </summary>
    public OnRecvJokerProtocol _onRecvJokerProCallback;
    
    static int bufferSize = 32768;
    /// <summary>
    /// Size in bytes of a packed MsgHead; any packet shorter than this is rejected, and each
    /// outgoing body is placed at this offset.
    /// </summary>
    static int headLen = 14;
    
	byte[] bodyBuffer;
	/// <summary>
	/// Reused for every outgoing packet and returned from MakePackage, so a built packet is
	/// overwritten by the next MakePackage call; at 33792 bytes it holds a body of at most 33778
	/// bytes after the head.
	/// </summary>
	byte[] totalBuffer; 
	
    protected ProtocolQueue mProtocolQueue; // 为兼容复合协议做修改 

    /// <summary>
    /// ProtocolHandlers by message ID, consulted by IsHandleProtocol; a later registration for the
    /// same ID replaces the earlier one.
    /// </summary>
    Dictionary<int, ProtocolHandler> protocolTable = new Dictionary<int, ProtocolHandler>();
    /// <summary>
    /// JokerProtocols by GetID(), consulted by OnRecvPackage to decide whether a packet is handled
    /// here.
    /// </summary>
    Dictionary<int, JokerProtocol> _newProtocol = new Dictionary<int, JokerProtocol>();

    public LotusProtocolProxy()
    {
        bodyBuffer = new byte[bufferSize];
        totalBuffer = new byte[bufferSize + 1024];
    }


    ~LotusProtocolProxy()
    {
        bodyBuffer = null;
        totalBuffer = null;
    }

    /** 进行初始化
     */
    public virtual bool Init()
    {
        // Installs NetworkAdaptor.OnRecvPackage, not this instance's method, as the receive
        // callback for Lotus messages; the result is always true.
        OnRecvLotusMessageDelegate callback = (OnRecvLotusMessageDelegate)NetworkAdaptor.OnRecvPackage;
        NetworkAdaptorCallBack.SetRecvLotusMessageCallback(callback);

        return true;
    }

    /** 进行反初始化
     */
    public void UnInit()
    {
    }

    /**
     * 在网络连接断开的时候触发
     */
    public virtual void OnDisConnect()
    {
        // The queue is marked disconnected and its encoding stopped before the loading indicator
        // is dismissed.
        mProtocolQueue.SetConnectState(false);
        mProtocolQueue.StopSendEncode();
        MessageManager.GetInstance().UnLoading();
        Log.D(ELogTag.ProtocolQueue, "LotusProtocolProxy OnDisConnect() MiniUnLoading...");
    }

    /**
     * 在网络连接建立之后触发
     */
    public virtual void OnConnect()
    {
        // Mirrors OnDisConnect: the queue is marked connected, then encoding resumes.
        mProtocolQueue.SetConnectState(true);
        mProtocolQueue.StartSendEncode();
    }

    public void SetJokerProtocolCallback(OnRecvJokerProtocol cb)
    {
        _onRecvJokerProCallback = cb;
    }

    /** 解码一个特定的编码包
     *  @param ptr  输入，待解码的输入缓冲区的指针
     *  @param length 输入，待解码的输入缓冲区的长度
     *  @param head 输出，包的头的信息
     *  @param ptrOut 输出，包的body起始指针
     *  @param lenOut 输出，包的body长度
     */
    public bool DecodePackage( IntPtr ptr, int length, ref ProtocolHandler.Head head, ref IntPtr ptrOut, ref int lenOut)
    {
        // Example: a 100-byte packet yields a 14-byte head and an 86-byte body starting at ptr +
        // 14; anything under 14 bytes fails here.
        if (length < headLen)
        {
            Log.D(ELogTag.GALSATOR, "SymDeCrypt DecodePackage length:" + length);
            return false;
        }
        // 解码
        try
        {
            // Only the head is copied out of native memory, into the shared
            // NetworkAdaptor.recvBuffer; a failed copy is logged and the packet rejected instead
            // of throwing.
            Marshal.Copy(ptr, NetworkAdaptor.recvBuffer, 0, headLen);
        }
        catch (System.Exception)
        {
            Log.D(ELogTag.GALSATOR, "这里先做一个容错，0x1BFD6654 处的第一机会异常(在 Unity.exe 中): 0xC0000005: 读取位置 0x063D0000 时发生访问冲突。");
            return false;
        }

        byte[] headBuf = NetworkAdaptor.recvBuffer;
        MsgHead msgHead = new MsgHead();
        int usedSize = 0;

        // A nonzero return from unpack is a TDR error and rejects the packet; the same 1u is
        // passed to pack in MakePackage.
        if (msgHead.unpack(ref headBuf, length, ref usedSize, 1u)!=0)
        {
            return false;
        }

        int bodyLengh = length - headLen;
        if (bodyLengh > length)
        {
            return false;
        }

        head.msgId = msgHead.wMsgID;
        head.msgType = msgHead.wMsgType;
        head.msgSeq = msgHead.dwMsgSeq;
        head.msgSourceType = msgHead.bMsgSourceType;
        head.msgTargetType = msgHead.bMsgTargetType;
        head.msgSourceId = msgHead.wMsgSourceID;
        head.msgTargetId = msgHead.wMsgTargetID;

        // ptrOut points into the same native memory as ptr; no body bytes are copied here.
        IntPtr bodyPtr = new IntPtr(ptr.ToInt64() + headLen);

        ptrOut = bodyPtr;
        lenOut = bodyLengh;

        return true;
    }

    public bool OnRecvPackage(IntPtr ptr, int length)
    {
        ProtocolHandler.Head head = new ProtocolHandler.Head();
        IntPtr ptrBody;
        ptrBody = new IntPtr();
        int lenBody = 0;
		if (!DecodePackage(ptr, length, ref head, ref ptrBody, ref lenBody))
		{
            return false;
		}
        Log.D(ELogTag.GALSATOR, "Lotus RecvPackage msgid:" + head.msgId);
        // Only IDs registered as JokerProtocol are handled; the result is true for them even with
        // no callback set, and false for every other ID, including those in protocolTable.
        if (_newProtocol.Count > 0 && _newProtocol.ContainsKey(head.msgId))
        {
            JokerProtocol pro = _newProtocol[head.msgId];
            if (_onRecvJokerProCallback != null)
            {
                int bodylen = lenBody;
                byte[] buffer = NetworkAdaptor.recvBuffer;
                // The body is copied over the start of recvBuffer, replacing the head bytes copied
                // there earlier; a body longer than that buffer rejects the packet.
                if (buffer == null || bodylen < 0 || bodylen > buffer.Length)
                {
                    Log.D(ELogTag.GALSATOR, "Lotus RecvPackage body length out of range:" + bodylen);
                    return false;
                }
                Marshal.Copy(ptrBody, buffer, 0, bodylen);
                // The callback gets recvBuffer itself by ref, so its contents hold only until the
                // next packet is copied in.
                _onRecvJokerProCallback(head, pro, ref buffer, bodylen);
            }
            return true;
        }
        return false;
	}


    /** 编码一个特定的解码包
     *  @param head 输入，包的头的信息
     *  @param buffer 输入，待编码的输入缓冲区的指针
     *  @param length 输入，待编码的输入缓冲区的长度
     *  @param buffOut 输出，编码后的输出缓冲
     *  @param lenOut 输出，编码后输出缓冲区的长度
     */
    public bool MakePackage(ProtocolHandler.Head head, byte[] buffer, int length, ref byte[] buffOut, ref int lenOut)
    {
		// msgId, msgSourceType and msgTargetType are narrowed by cast to the MsgHead field widths,
		// so higher bits are dropped.
		MsgHead msgHead = new MsgHead();
        msgHead.wMsgID =(ushort) head.msgId;
        msgHead.wMsgType = head.msgType;
        msgHead.dwMsgSeq = head.msgSeq;
        msgHead.bMsgSourceType =(byte) head.msgSourceType;
        msgHead.bMsgTargetType = (byte)head.msgTargetType;
        msgHead.wMsgSourceID = head.msgSourceId;
        msgHead.wMsgTargetID = head.msgTargetId;

        // Example: a 20-byte body gives totalLen 34, with the head in bytes 0 to 13 and the body
        // in bytes 14 to 33.
        int totalLen = headLen + length;

        int usedSize = 0;

        // A nonzero pack result aborts before any body bytes are copied.
        if (msgHead.pack(ref totalBuffer, totalLen, ref usedSize, 1u)!=0)
        {
            return false;
        }

		// 拼接消息体
        Array.Copy(buffer, 0, totalBuffer, headLen, length);
        buffOut = totalBuffer;
        lenOut = totalLen;
        return true;
    }


    /** 以特定协议打包带发送的原始内容 并发送
     * head：包消息头信息，待编码
     * buffer：待发送的消息体, 已解码
     * length：待发送的消息体长度
     * flag: 向NetSvr设置的是StatFlag，TCP发送数据后对端一定回复TCP ACK包
     */
	public virtual int SendPackage(ProtocolHandler.Head head, byte[] buffer, int length, uint flag, bool isCarryOptionalField)
	{
		byte[] buffOut = null;
		int lenOut = 0;
        // Returns whatever SendLotusMsg returns, or -1 when the packet could not be built.
        if (MakePackage(head, buffer, length, ref buffOut, ref lenOut))
		{
            Log.D(ELogTag.ProtocolQueue, "[lotus]send msgid:{0}, length{1}", head.msgId, length);
            return NetworkAdaptorCallBack.SendLotusMsg(buffOut, lenOut, flag, isCarryOptionalField);
		}
		return -1;
	}



    /**
     * 用于把一个C#层协议发送的队列注册进来，用来处理跨线程的协议发送
     */
    public void SetProtocolQueue(ProtocolQueue queue)
    {
        mProtocolQueue = queue;
    }

    /**
     * 给处理器注册它对应的消息ID，方便分发收到接受协议包之后做分发
     */
    public void RegisterProtocolHandler(ProtocolHandler handler)
    {
        if (handler == null)
        {
            return;
        }

        UInt16 MsgId = handler.GetMsgId();
        Log.D(ELogTag.ProtocolQueue, "RegisterProtocolHandler id:" + MsgId);
        protocolTable[MsgId] = handler;

        // Gives the handler this proxy's SendPackage as its way to send.
        handler.SetSendMessageDeleage(SendPackage);
    }

    /**
     * 在protocolTable去掉一个ProtocolCommand,注意，这里没有删除Handle的注册
     */
    public void 	UnRegisterProtocolHandler(ProtocolHandler handler)
    {
        if (handler == null)
        {
            return;
        }

        UInt16 MsgId = handler.GetMsgId();

        Log.D(ELogTag.ProtocolQueue, "UnRegisterProtocolHandler id:" + MsgId);
        // Removal goes by message ID, so it drops whichever handler holds that ID, while the
        // sender is cleared only on the handler passed in.
        handler.SetSendMessageDeleage(null);
        protocolTable.Remove(MsgId);
    }

    public bool IsHandleProtocol(int nCmdId)
    {
        return protocolTable.ContainsKey(nCmdId);
    }

    public void RegistJokerProtocol(JokerProtocol pro)
    {
        if (pro != null)
        {
            // A second protocol with the same ID replaces the first; null is ignored.
            _newProtocol[pro.GetID()] = pro;
        }
    }

    public void UnRegistJokerProtocol(JokerProtocol pro)
    {
        if (pro != null)
        {
            _newProtocol.Remove(pro.GetID());
        }
    }
}
