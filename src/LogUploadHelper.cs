/*
 * Uploads chosen log files from the LogWriter's folder to a log server. UploadLog reads each
 * existing file whole and starts one RequestUploadLog coroutine per file. When a file is the one
 * being written, it closes and then reopens the writer's stream around the read. Each coroutine
 * POSTs the text with player and build details in the query string and hands the parsed reply to
 * the callback stored by the latest UploadLog call.
 */
using Ionic.Zlib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using UnityEngine;

public class LogUploadHelper
{
    public delegate void UploadAction(string result);

    // The log server's address: the setting POCKET_LOG_URL, else the built-in one.
    private static string URL { get { return Environment.GetEnvironmentVariable("POCKET_LOG_URL") ?? "http://log.example/cgi-bin/ClientLogReport?"; } }

    public LogUploadHelper()
    {

    }

    /// <summary>
    /// Shared by all pending uploads: each UploadLog call replaces it, so replies to earlier calls
    /// that are still running go to the newest callback, or to none.
    /// </summary>
    static UploadAction _uploadAction = null;
    public static void UploadLog(List<string> fileList, UploadAction uploadAction = null)
    {
        // Cleared first so an empty or rejected request keeps no callback from a previous call.
        _uploadAction = null;
        LogWriter logWriter = Log.GetInstance().GetLogWriter();

        if (logWriter != null && fileList != null && fileList.Count > 0)
        {
            _uploadAction = uploadAction;
            string writerPath = logWriter._fileName;
            // Only the part after the last '/' is compared with the fileList entries, which are
            // bare names relative to _pathRoot.
            string writerFileName = writerPath.Substring(writerPath.LastIndexOf("/") + 1);
            for (int i = 0; i < fileList.Count; i++)
            {
                string filename = fileList[i];
                string path = Path.Combine(logWriter._pathRoot, filename);
                bool isCurrentLog = fileList[i] == writerFileName;
                if (!File.Exists(path))
                {
                    // This skip happens before the try block, so the finally block never reopens
                    // the writer for a missing file.
                    continue;
                }

                try
                {
                    if (isCurrentLog)
                    {
                        logWriter.UploadLogFlag = true;
                        // The active log is closed so it can be read, with UploadLogFlag set on
                        // the writer first.
                        logWriter.CloseWriter();
                    }

                    if (File.Exists(path))
                    {
                        StreamReader sr = new StreamReader(path);
                        var text = sr.ReadToEnd();
                        sr.Dispose();

                        // The read itself is synchronous, and only the network request runs as a
                        // coroutine.
                        CoroutineManager.Instance.StartCoroutine(RequestUploadLog(text, filename));
                    }
                }
                catch (IOException)
                {
                    MessageManager.GetInstance().Toast("#91053", fileList[i]);
                }
                finally
                {
                    if (isCurrentLog)
                    {
                        // Runs whether the read succeeded or threw, reopening the current log in
                        // append mode so later writes land at its end.
                        logWriter._streamWriter = new FileStream(writerPath, FileMode.Append);
                        logWriter._streamWriter.Seek(0, SeekOrigin.End);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called once per successful reply, so uploading three files can call the callback up to three
    /// times.
    /// </summary>
    static void OnLoginResHandler(string result)
    {
        if (_uploadAction != null)
            _uploadAction(result);
    }

    /// <summary>
    /// Joins the pairs as key=escaped value separated by "; " into one Cookie header, and null
    /// input gives a dictionary with no Cookie entry.
    /// </summary>
    static Dictionary<string, string> GetCookieRequestHeader(Dictionary<string, string> cookies)
    {
        if (cookies == null) return new Dictionary<string, string>();
        StringBuilder cookiesString = new StringBuilder();
        foreach (var cookie in cookies)
        {
            if (cookiesString.Length > 0)
            {
                cookiesString.Append("; ");
            }
            cookiesString.Append(cookie.Key).Append('=').Append(WWW.EscapeURL(cookie.Value));
        }
        return new Dictionary<string, string> { { "Cookie", cookiesString.ToString() } };
    }
    static IEnumerator RequestUploadLog(string text, string logName)
    {
        var clientType = string.Format("clientype={0}", Application.platform.ToString());
        var gameversion = string.Format("gameversion={0}", Version.VersionCode.ToString());
        var gameid = string.Format("gameid={0}", 88.ToString());
        var uin = string.Format("uin={0}", DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.ullUin.ToString());
        // Drops the last four characters, so a name such as "error1.log" gives "error1".
        var time = string.Format("time={0}", logName.Substring(0, logName.Length - 4));
        var logtype = string.Format("logtype=Error");
        var content = string.Format("content={0}", text);
        // The parameters travel in the URL, while the body holds only the "content=" line with the
        // log text.
        var url = string.Format("{0}{1}&{2}&{3}&{4}&{5}&{6}", URL, clientType, gameversion, gameid, uin, time, logtype);
        var postHeader = GetCookieRequestHeader(new Dictionary<string, string> { { "Domain", "log.example" } });
        postHeader.Add("Method", "POST");
        postHeader.Add("Referer", "http://log.example");
        postHeader.Add("Content-Type", "application/octet-stream; charset=UTF-8");

        var encoding = new UTF8Encoding();
        var data = encoding.GetBytes(content);
        if (data == null)
        {
            MessageManager.GetInstance().Toast("#91054");
            yield break;
        }

        postHeader.Add("Content-Length", data.Length.ToString());
        // Passing a body makes WWW send a POST, and yielding waits until the reply or an error
        // arrives.
        WWW request = new WWW(url, data, postHeader);
        yield return request;

        // On failure the error is shown in a dialog and the callback is not called.
        if (request.error != null)
        {
            MessageManager.GetInstance().Dialog(request.error, null, null, DialogMessage.CloseBtnCB.None);
        }
        else
        {
            // The reply is lower-cased, and the text between the first ':' and the next ',' (or the
            // end) goes to the callback. Without a ':' the whole reply is passed.
            string strResult = encoding.GetString(request.bytes).ToLower();
            if (strResult != null && strResult.Contains(":"))
            {
                // A reply {"Ret":0,"msg":"ok"} is lower-cased, and the text after its first ':' up
                // to the next ',' gives "0".
                int startIndex = strResult.IndexOf(":") + 1;
                int lastIndex = strResult.IndexOf(",", startIndex);
                if (lastIndex < 0) lastIndex = strResult.Length;
                int length = lastIndex - startIndex;
                strResult = strResult.Substring(startIndex, length);
            }

            OnLoginResHandler(strResult);
        }

        request.Dispose();
    }
}
