/*
 * Base for notifications that the client only receives. EncodeImp always returns
 * ERROR_CODE_ENCODE_NOT_SHOULD_SEND, so nothing is sent. The callback given out is OnRecv by
 * default, or whatever SetCallback stored, which replaces it.
 */
using System;
using Pocket;


/// <summary>
/// 设置【客户端直接接收】
///     【单次】【主动通知】【返回型】协议 的响应处理
/// </summary>
/// <typeparam name="TRspPara"></typeparam>
public abstract class SingleNotifyProtocol<TRspPara> : TemplateProtocol<TRspPara>
    where TRspPara : class, frame_encode_decode_interface, new()
{
    //缓存回调，避免每次取地址装箱造成GC
    private Callback<TRspPara> _callback;

    protected abstract void OnRecv(TRspPara para);


    public override object OBReqPara { get; set; }
    public override object OBExtraClientPara { get; set; }


    public void SetCallback(Callback<TRspPara> callback)
    {
        // Passing null restores the OnRecv default on the next GetCallback call.
        _callback = callback;
    }

    public override Delegate GetCallback()
    {
        if (_callback == null) _callback = OnRecv;
        return _callback;
    }

    #region TemplateProtocol

    /// <summary>
    /// 直接返回错误码，不发送请求
    /// </summary>
    /// <param name="head"></param>
    /// <param name="buffer"></param>
    /// <param name="usedSize"></param>
    /// <param name="isCarryOptionalField"></param>
    /// <returns></returns>
    public override int EncodeImp(
        ref ProtocolHandler.Head head, ref byte[] buffer,
        ref int usedSize, ref bool isCarryOptionalField)
    {
        return ERROR_CODE_ENCODE_NOT_SHOULD_SEND;
    }

    #endregion
}
