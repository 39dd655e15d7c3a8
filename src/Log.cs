using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

/// <summary>
/// The client's log: Log.D/I/W/E/F(tag, format, args). A line below the log level is dropped before
/// it is formatted; the rest go to the day's log file, and to the Unity console from the console
/// level up. Lines from Warning up (LogConstant.PRINT_STACK_LEVEL) carry the caller's stack.
/// </summary>
public class Log
{
    private static Log _instance;

    public ELogLevel _logLevel = ELogLevel.Debug;

    private ELogLevel _logLevelPanel = ELogLevel.Debug;

    private ELogLevel _logLevelConsole = ELogLevel.Debug;

    private LogWriter _logWriter;

    /// <summary>
    /// True while this class writes to the Unity console, so its own line is not logged twice when
    /// the Unity callback hands it back.
    /// </summary>
    private bool _writingConsole;

    public static Log GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Log();
        }
        return _instance;
    }

    public LogWriter GetLogWriter()
    {
        if (_logWriter == null)
        {
            _logWriter = new LogWriter(Application.persistentDataPath + "/Log");
        }
        return _logWriter;
    }

    public void SetLogLevel(ELogLevel level)
    {
        _logLevel = level;
    }

    public void SetLogLevelPanel(ELogLevel level)
    {
        _logLevelPanel = level;
    }

    public void SetLogLevelConsole(ELogLevel level)
    {
        _logLevelConsole = level;
    }

    /// <summary>
    /// Takes Unity's own log lines (engine messages, exceptions) into the log file.
    /// </summary>
    public void RegisterCallback()
    {
        Application.RegisterLogCallback(OnUnityLog);
    }

    private void OnUnityLog(string condition, string stackTrace, LogType type)
    {
        if (_writingConsole)
        {
            return;
        }
        ELogLevel level = ELogLevel.Debug;
        if (type == LogType.Warning)
        {
            level = ELogLevel.Warning;
        }
        else if (type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
        {
            level = ELogLevel.Error;
        }
        if (level < _logLevel)
        {
            return;
        }
        LogMessage message = new LogMessage();
        message.level = level;
        message.tag = ELogTag.UnityLog;
        message.time = DateTime.Now;
        message.content = condition;
        message.stackStr = stackTrace;
        message.packedContent = Pack(message);
        GetLogWriter().WriteLine(message.packedContent);
    }

    public static void D(ELogTag tag, string format, params object[] args)
    {
        GetInstance().Write(ELogLevel.Debug, tag, format, args);
    }

    public static void I(ELogTag tag, string format, params object[] args)
    {
        GetInstance().Write(ELogLevel.Infomative, tag, format, args);
    }

    public static void W(ELogTag tag, string format, params object[] args)
    {
        GetInstance().Write(ELogLevel.Warning, tag, format, args);
    }

    public static void E(ELogTag tag, string format, params object[] args)
    {
        GetInstance().Write(ELogLevel.Error, tag, format, args);
    }

    public static void F(ELogTag tag, string format, params object[] args)
    {
        GetInstance().Write(ELogLevel.Fatal, tag, format, args);
    }

    /// <summary>
    /// A user action report (login steps, timings, errors): one Report line with its values.
    /// </summary>
    public static void UploadUserAction(string actionType, List<KeyValuePair<string, string>> messageParams)
    {
        StringBuilder builder = new StringBuilder();
        if (messageParams != null)
        {
            for (int i = 0; i < messageParams.Count; i++)
            {
                builder.Append(' ').Append(messageParams[i].Key).Append('=').Append(messageParams[i].Value);
            }
        }
        GetInstance().Write(ELogLevel.Infomative, ELogTag.Report, "UserAction {0}:{1}", new object[] { actionType, builder.ToString() });
    }

    public static void UploadUserActionByType(string actionType, string value, bool isRealTime = false)
    {
        List<KeyValuePair<string, string>> messageParams = new List<KeyValuePair<string, string>>();
        messageParams.Add(new KeyValuePair<string, string>("Value", value));
        UploadUserAction(actionType, messageParams);
    }

    private void Write(ELogLevel level, ELogTag tag, string format, object[] args)
    {
        if (level < _logLevel)
        {
            return;
        }
        LogMessage message = new LogMessage();
        message.level = level;
        message.tag = tag;
        message.time = DateTime.Now;
        message.content = Format(format, args);
        if (level >= LogConstant.PRINT_STACK_LEVEL)
        {
            // Skips Write and the D/I/W/E/F frame, so the stack starts at the caller.
            message.stack = new StackTrace(2, true).GetFrames();
            message.stackStr = StackToString(message.stack);
        }
        message.packedContent = Pack(message);
        GetLogWriter().WriteLine(message.packedContent);

        if (level >= _logLevelConsole)
        {
            _writingConsole = true;
            try
            {
                if (level >= ELogLevel.Error)
                {
                    UnityEngine.Debug.LogError(message.packedContent);
                }
                else if (level == ELogLevel.Warning)
                {
                    UnityEngine.Debug.LogWarning(message.packedContent);
                }
                else
                {
                    UnityEngine.Debug.Log(message.packedContent);
                }
            }
            finally
            {
                _writingConsole = false;
            }
        }
    }

    /// <summary>
    /// A line without arguments is taken as it is, so braces in plain text do no harm; a format
    /// that does not fit its arguments is kept unformatted.
    /// </summary>
    private static string Format(string format, object[] args)
    {
        if (format == null)
        {
            return string.Empty;
        }
        if (args == null || args.Length == 0)
        {
            return format;
        }
        try
        {
            return string.Format(format, args);
        }
        catch (FormatException)
        {
            return format;
        }
    }

    private static string StackToString(StackFrame[] frames)
    {
        if (frames == null)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < frames.Length; i++)
        {
            System.Reflection.MethodBase method = frames[i].GetMethod();
            if (method == null)
            {
                continue;
            }
            builder.Append("  at ");
            if (method.DeclaringType != null)
            {
                builder.Append(method.DeclaringType.Name).Append('.');
            }
            builder.Append(method.Name);
            if (frames[i].GetFileName() != null)
            {
                builder.Append(" (").Append(frames[i].GetFileName()).Append(':').Append(frames[i].GetFileLineNumber()).Append(')');
            }
            builder.Append('\n');
        }
        return builder.ToString();
    }

    private static string Pack(LogMessage message)
    {
        string line = string.Format("[{0}][{1}][{2}] {3}", message.time.ToString("HH:mm:ss.fff"), message.level, message.tag, message.content);
        if (!string.IsNullOrEmpty(message.stackStr))
        {
            line = line + "\n" + message.stackStr;
        }
        return line;
    }
}
