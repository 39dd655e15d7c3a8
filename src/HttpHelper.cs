/*
 * Sends a JSON body as an HTTP POST through Unity's WWW class and reports the parsed JSON reply to
 * a caller-supplied handler. GetResponseDataByJson serializes a dictionary and passes the text to
 * GetResponseDataByString, which logs and starts the SendRequest coroutine on CoroutineManager.
 * SendRequest builds the headers, starting from the Cookie header made by GetCookieRequestHeader,
 * waits for the request, and classifies the outcome. The handler receives "success" or null as its
 * first argument, and either the parsed reply or a one-entry error dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using MiniJSON;
using UnityEngine;

/// <summary>
/// HTTP请求辅助类
/// </summary>
public class HttpHelper
{
    #region 委托

    /// <summary>
    /// Json应答处理委托
    /// </summary>
    /// <param name="result">应答结果</param>
    /// <param name="rsp">应答信息</param>
    public delegate void HttpJsonResponseHandle(string result, Dictionary<string, object> rsp);

    #endregion 委托

    #region 公开方法

    /// <summary>
    /// Json方式发送数据
    /// </summary>
    /// <param name="url">接收方URL</param>
    /// <param name="jsonData">数据集</param>
    /// <param name="responseHandle">应答处理器</param>
    public static void GetResponseDataByJson(string url, IDictionary<string, object> jsonData, HttpJsonResponseHandle responseHandle,
                                             Dictionary<string, string> cookies)
    {
        // If serialization yields null, nothing is sent and the handler is never called.
        string jsonStr = Json.Serialize(jsonData);
        if (jsonStr != null)
        {
            GetResponseDataByString(url, jsonStr, responseHandle, cookies);
        }
    }

    /// <summary>
    /// 字符串方式发送数据
    /// </summary>
    /// <param name="url">接收方URL</param>
    /// <param name="jsonStr">数据内容</param>
    /// <param name="responseHandle">应答处理器</param>
    public static void GetResponseDataByString(string url, string jsonStr, HttpJsonResponseHandle responseHandle,
                                               Dictionary<string, string> cookies)
    {
        // jsonStr must be non-null, since its Length is read here. This logs the character count,
        // which can differ from the UTF-8 byte count that is sent as Content-Length.
        Log.D(ELogTag.HttpReq, "startHttpReq url:{0} Content-Length:{1}", url, jsonStr.Length.ToString());
        CoroutineManager.Instance.StartCoroutine(SendRequest(url, jsonStr, responseHandle, cookies));
    }

    #endregion 公开方法


    #region SendRequests

    /// <summary>
    /// http请求
    /// </summary>
    /// <param name="url">请求url</param>
    /// <param name="jsonStr">请求字符串</param>
    /// <param name="responseHandle">应答处理</param>
    /// <returns>协同例程</returns>
    private static IEnumerator SendRequest(string url, string jsonStr, HttpJsonResponseHandle responseHandle,
                                           Dictionary<string, string> cookies)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        // The header dictionary starts with at most one "Cookie" entry, so the fixed keys added
        // next cannot collide with it.
        var postHeader = GetCookieRequestHeader(cookies);
        postHeader.Add("Method", "POST");
        postHeader.Add("Referer", url);
        postHeader.Add("Content-Type", "application/json; charset=UTF-8");
        // Content-Length is the UTF-8 encoded byte count of the body sent below.
        postHeader.Add("Content-Length", encoding.GetByteCount(jsonStr).ToString());
        WWW request = new WWW(url, encoding.GetBytes(jsonStr), postHeader);
        // Suspends the coroutine until the WWW request finishes; everything below runs in a later
        // frame.
        yield return request;

        Dictionary<string, object> rsp = null;

        // Check if there were any errors when trying to load or access it.
        if (request.error != null)
        {
            // On a transport error the body is not parsed; the handler gets a null result and a
            // dictionary holding only "errormsg".
            Log.D(ELogTag.HttpReq, request.error);
            if (responseHandle != null)
            {
                rsp = new Dictionary<string, object>();
                rsp.Add("errormsg", request.error);
                responseHandle(null, rsp);
            }
        }
        else
        {
            string strResult = encoding.GetString(request.bytes);
            // Convert data bytes to string
            if (!string.IsNullOrEmpty(strResult))
            {
                // A body that is not a JSON object (for example a bare array) fails the cast and
                // leaves rsp null, which is then reported as empty content.
                rsp = Json.Deserialize(strResult) as Dictionary<string, object>;
            }
            string resResult = null;
            if (rsp != null)
            {
                // "result" is checked before "errorcode". For {"result":0,"errorcode":3} the first
                // test fails, the second matches, and resResult stays null. Convert.ToInt32 throws
                // if either value is not numeric.
                if (rsp.ContainsKey("result") && Convert.ToInt32(rsp["result"]) != 0)
                {
                    Log.D(ELogTag.HttpReq, "httpResError : result error code " + rsp["result"]);
                }
                else if (rsp.ContainsKey("errorcode") && Convert.ToInt32(rsp["errorcode"]) != 0)
                {
                    Log.D(ELogTag.HttpReq, "httpResError : result error code " + rsp["errorcode"]);
                }
                else
                {
                    Log.D(ELogTag.HttpReq, "httpReqSucc Length:{0}", request.bytes.Length);
                    resResult = "success";
                }
            }
            else
            {
                Log.D(ELogTag.HttpReq, "httpResError : content is null");
            }
            // The handler is called here for every non-transport outcome: "success" with the
            // parsed reply, or null with the reply (or null) when an error code was set or the
            // content was empty.
            if (responseHandle != null)
            {
                responseHandle(resResult, rsp);
            }
        }
        // clean up resources
        request.Dispose();
    }

    /// <summary>
    /// Builds a single Cookie header by joining the pairs with "; " and URL-escaping only the
    /// values. For example, {"sid":"abc","uid":"7"} gives "sid=abc; uid=7". A null map gives an
    /// empty dictionary and no Cookie header. An empty map gives a Cookie header with an empty
    /// value.
    /// </summary>
    public static Dictionary<string, string> GetCookieRequestHeader(Dictionary<string, string> cookies)
    {
        if (cookies == null) return new Dictionary<string, string>();
        // Note that the HTTP header for cookies is arguably incorrect according to W3C specs,
        // which explains why we do all the escaping below.
        var builder = new StringBuilder();
        foreach (var entry in cookies)
        {
            if (builder.Length > 0)
            {
                builder.Append("; ");
            }
            builder.Append(entry.Key).Append('=').Append(WWW.EscapeURL(entry.Value));
        }
        return new Dictionary<string, string>() { { "Cookie", builder.ToString() } }; ;
    }

    #endregion
}
