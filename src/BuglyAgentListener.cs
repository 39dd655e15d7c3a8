/*
 * Implements a Bugly listener callback that turns a log level into a display name.
 */
using System;
using UnityEngine;

class BuglyAgentListener : BuglyAgent.BuglyListener
{
    public string GetLogOfLogLevel(BuglyAgent.LogLevel logLevel)
    {
        String str = "";
        switch (logLevel)
        {
            case BuglyAgent.LogLevel.Error:
                str = "Error";
                break;
            case BuglyAgent.LogLevel.Debug:
                str = "Debug";
                break;
            case BuglyAgent.LogLevel.Info:
                str = "Info";
                break;
            case BuglyAgent.LogLevel.Verbose:
                str = "Verbose";
                break;
            case BuglyAgent.LogLevel.Warn:
                str = "Warn";
                break;
            // Levels outside the five named cases fall back to the enum's own ToString, which
            // yields the number for a value that has no member.
            default:
                str = logLevel.ToString();
                break;
        }
        return str;
    }
}
