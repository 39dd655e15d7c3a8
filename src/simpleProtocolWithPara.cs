/*
 * Base for protocols whose handler also needs the request it answers and an extra value supplied
 * by the caller. Encoding works like the plain variant, except that both the request and
 * OBExtraClientPara are cleared once taken. The callback from GetCallback takes the response plus
 * two objects, and OnRec casts the first of those to ReqParaT before calling the subclass's
 * OnRecv.
 */
using System;
using Pocket;
using UnityEngine;


/// <summary>
/// 带请求参数类协议的处理类
/// </summary>
/// <typeparam name="ReqParaT"></typeparam>
/// <typeparam name="RspParaT"></typeparam>
public abstract class SimpleProtocolWithPara<ReqParaT, RspParaT> : TemplateProtocol<RspParaT>
    where ReqParaT : class, frame_encode_decode_interface, new()
    where RspParaT : class, frame_encode_decode_interface, new()
{
    private ReqParaT reqPara = null;

    //缓存回调，避免每次取地址装箱造成GC
    private Callback<RspParaT, object, object> _callback;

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

    protected abstract void OnRecv(RspParaT response, ReqParaT reqPara, object reqExtraClientPara);


    public override object OBReqPara
    {
        get { return reqPara; }
        set { reqPara = value as ReqParaT; }
    }

    /// <summary>
    /// 子类需要用，框架不要用
    /// </summary>
    protected ReqParaT GetReqPara() { return reqPara; }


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
        // Both values are cleared before encoding, so GetReqPara returns null afterwards and a
        // repeat encode fails with the null-parameter error.
        reqPara = null;
        OBExtraClientPara = null;

        isCarryOptionalField = true;
        return (int)encodePara.Encode(ref buffer, ref usedSize);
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
        if (_callback == null) _callback = OnRec;
        return _callback;
    }

    private void OnRec(RspParaT response, object reqPara1, object reqExtraClientPara)
    {
        // A request object of another type arrives as null after the as cast. The extra value is
        // passed through without a cast.
        OnRecv(response, reqPara1 as ReqParaT, reqExtraClientPara);
    }

    #endregion

}
