/*
 * Implements JokerProtocol for a message type U that decodes itself. Encode fills a head with the
 * protocol ID and sequence number, asks the subclass's EncodeImp for the body, and passes it to
 * the sender only on a zero result. Decode builds a U from the received bytes and hands it, or
 * null on a decode error, to up to three callbacks in order. OnTimeout calls the main callback
 * with null, so callbacks see the same null for a timeout and for a failed decode.
 */
using System;

public abstract class TemplateProtocol<U>: JokerProtocol  where U : class, frame_encode_decode_interface, new()
{


    // Encode系列ErrorCode, 0表示编码成功，-1表示编码过程中出现位数不足等情况，发生异常
    // 正常情况下，¬Unity编码函数总能返回0
    public const int ERROR_CODE_ENCODE_NOT_SHOULD_SEND = -998;
    public const int ERROR_CODE_ENCODE_PARA_IS_NULL = -999;


    public abstract int EncodeImp(ref ProtocolHandler.Head head, ref byte[] buffer, ref int usedSize, ref bool isCarryOptionalField);

    public override int Encode(ProtocolHandler.SendMessageDelegate sender, uint seq)
    {
        ProtocolHandler.Head head = new ProtocolHandler.Head();
        head.msgId = (ushort)GetID();
        head.msgSeq = seq;
        head.msgType = (ushort)0;
        head.msgSourceType = (byte)0;
        // Target type 199 is only the default; EncodeImp gets the head by ref and may change any
        // field before sending.
        head.msgTargetType = (byte)199;
        head.msgSourceId = (ushort)0;
        head.msgTargetId = (ushort)0;

        byte[] buffer = null;
        int usedSize = 0;
        // Starts true; EncodeImp may clear it, and its final value goes to the sender along with a
        // flag of 1.
        bool isCarryOptionalField = true;
        int nRet = EncodeImp(ref head, ref buffer, ref usedSize, ref isCarryOptionalField);

        if (nRet == 0)
        {
            if (sender != null)
            {
                sender(head, buffer, usedSize, 1, isCarryOptionalField);
            }
        }
        else
        {
            Log.E(ELogTag.GALSATOR, "EncodeImp error!! id:" + GetID() + "  result=" + nRet);
        }

        return nRet;
    }


    public override void Decode(ref byte[] buffer, int size, System.Delegate callback, object reqPara, object extraPara,
        System.Delegate preCallback = null, System.Delegate postCallback = null) 
    {
        U decoder = System.Activator.CreateInstance<U>();
        tsf4g_tdr_csharp.TdrError.ErrorType error = ( decoder as frame_encode_decode_interface).Decode(ref buffer, size);
        if (error!= tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            Log.E(ELogTag.GALSATOR, "decode failed, CMD:" + GetID() + ", errorCode=" + error);
            decoder = null;
        }

        handleCallback(preCallback,reqPara, extraPara, decoder); // 应该是添加是否中止的，但是考虑到后续会变成处理协议内容，所以忽略
        handleCallback(callback,reqPara, extraPara, decoder);
        handleCallback(postCallback, reqPara, extraPara, decoder);
    }

    private void handleCallback(System.Delegate callback, object reqPara, object extraPara, U decoder)
    {
        if (callback == null)
        {
            return;
        }
        // Only Callback<U> and Callback<U, object, object> are supported; the second also receives
        // the request and extra parameters, and any other delegate type is logged as an error and
        // not invoked.
        if (callback is Callback<U>)
        {
            (callback as Callback<U>)(decoder);
        }
        else if (callback is Callback<U, object, object>)
        {
            (callback as Callback<U, object, object>)(decoder, reqPara, extraPara);
        }
        else
        {
            Log.E(ELogTag.GALSATOR, "callback is error!! id:" + GetID());
        }
    }


    public override void OnTimeout(System.Delegate callback, object reqPara, object extraPara) 
    {
        Log.W(ELogTag.GALSATOR, "respone is timeout!! id:" + GetID());
        if (callback == null)
        {
            return;
        }

        if (callback is Callback<U>)
        {
            (callback as Callback<U>)(null);
        }
        else if (callback is Callback<U, object, object>)
        {
            (callback as Callback<U, object, object>)(null, reqPara, extraPara);
        }
        else
        {
            Log.E(ELogTag.GALSATOR, "callback is error!! id:" + GetID());
        }

    }


};
