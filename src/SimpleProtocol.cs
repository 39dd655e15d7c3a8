/*
 * Base for request/response protocols whose handler needs only the response. A caller fills the
 * object from GenRequestParam or sets OBReqPara. EncodeImp then allocates a bufferSize buffer,
 * stamps the route byte, hands the request to SaveReqPara and clears it, so each prepared request
 * is encoded once. GetCallback exposes OnRecv as a cached delegate that receives the decoded
 * response.
 */
using System;
using Pocket;

/// <summary>
/// 简单协议处理类
/// </summary>
/// <typeparam name="ReqParaT"></typeparam>
/// <typeparam name="RspParaT"></typeparam>
public abstract class SimpleProtocol<ReqParaT, RspParaT> : TemplateProtocol<RspParaT>
	where ReqParaT : class, frame_encode_decode_interface, new()
    where RspParaT : class, frame_encode_decode_interface, new()
{
    private ReqParaT reqPara = null;

    //缓存回调，避免每次取地址装箱造成GC
    private Callback<RspParaT> _callback;

    /// <summary>
    /// 当前协议的路由方向，实现类中要根据具体协议业务赋值
    /// </summary>
    protected abstract byte msgTargetType { get; }

    /// <summary>
    /// 当前协议的序列化缓冲区大小，实现类中要根据具体协议业务赋值
    /// </summary>
    protected abstract int bufferSize { get; }


    /// <summary>
    /// 响应消息到达时的处理函数,由实现类自己实现
    /// </summary>
    /// <param name="response"></param>
    protected abstract void OnRecv(RspParaT response);


    public override object OBReqPara
    {
        get { return reqPara; }
        // A value of another type becomes null through the as cast, and EncodeImp then reports it
        // as a null-parameter error.
        set { reqPara = value as ReqParaT; }
    }

    public override object OBExtraClientPara { get; set; }

    #region TemplateProtocol

    public override int EncodeImp(
        ref ProtocolHandler.Head head, ref byte[] buffer,
        ref int usedSize, ref bool isCarryOptionalField)
    {
        buffer = new byte[bufferSize];
        usedSize = 0;
        head.msgTargetType = msgTargetType;

        if (reqPara == null)
        {
            Log.E(ELogTag.GALSATOR, "[Protocol]" + GetType() + "->EncodeImp reqPara is null");
            return ERROR_CODE_ENCODE_PARA_IS_NULL;
        }
        var encodePara = reqPara;
        SaveReqPara(encodePara);
        // Because the field is cleared, a second encode without a new request fails with
        // ERROR_CODE_ENCODE_PARA_IS_NULL.
        reqPara = null;

        isCarryOptionalField = true;
        return (int)encodePara.Encode(ref buffer, ref usedSize);
    }

    /// <summary>
    /// 存储请求信息
    /// </summary>
    /// <param name="reqPara"></param>
    protected virtual void SaveReqPara(ReqParaT reqPara)
    {

    }

    /// <summary>
    /// 为生成请求协议做前期准备，例如生成协议
    /// </summary>
    /// <returns></returns>
    public virtual ReqParaT GenRequestParam()
    {
        reqPara = new ReqParaT();
        return reqPara;
    }


    public override Delegate GetCallback()
    {
        // The delegate is created once and reused, so every call returns the same instance.
        if (_callback == null) _callback = OnRecv;
        return _callback;
    }

    #endregion

}
