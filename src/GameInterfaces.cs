/*
 * Interfaces implemented elsewhere: activity sub-panels that show, hide and pass signals,
 * auth-server requests with callbacks, config and resource loaders, and two serialization
 * contracts over byte buffers, one for whole frames and one for tsf4g TDR types.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public interface IActSubUI
{
    void SwitchUI(bool show, Pocket.ActivityEntryData para = null);

    bool IsRedsignShow();

    void AddSignalProcess(Action<string, int> Func);

    void RemoveSignalProcess(Action<string, int> Func);
}

public interface IAuthSvrLogic
{
    void ReqAuthLogin(Action<string> callBack);

    void InitUserAccoutStKey();

    void ReqAuthFetchProfile(int fetchType, HttpHelper.HttpJsonResponseHandle OnFetchProfileHandler);

    void GetFriendsQQVIPInfo(List<string> friendOpenIdList, HttpHelper.HttpJsonResponseHandle OnFetchProfileHandler);
}

public interface IConfigLoader
{
    string ConfigName { get; }

    /// <summary>
    /// The buffer is passed by ref, so an implementation may replace the caller's array, and the
    /// int result is the only status returned.
    /// </summary>
    int ReadDataFromXmlBuffer(ref byte[] buffer);

    ArrayList GetConfigList();

    Hashtable GetConfigMap();
}

public interface IResLoader
{
    int Load(ReadBuffer buffer, bool skip = false);
}

public interface frame_encode_decode_interface
{
    /// <summary>
    /// usedSize is ref so the encoder can hand back a byte count, while Decode takes its size as a
    /// plain value.
    /// </summary>
    tsf4g_tdr_csharp.TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize);

    tsf4g_tdr_csharp.TdrError.ErrorType Decode(ref byte[] buffer, int size);
}

public interface tsf4g_csharp_interface
{
    tsf4g_tdr_csharp.TdrError.ErrorType construct();

    /// <summary>
    /// Each of pack, unpack and load comes in two forms: a raw array with a size and a ref usedSize
    /// count, or a TDR buffer object; cutVer is passed to both forms.
    /// </summary>
    tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer);

    tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator);

    tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator);

    tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo);

    tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo);
}
