/*
 * Plain data record for one log entry: level, tag, time, text, stack frames and preformatted
 * strings.
 */
using System;
using System.Diagnostics;
using pocket.tencent.com;

public class LogMessage
{
    public ELogLevel level;

    public ELogTag tag;

    public DateTime time;

    public string content;

    public StackFrame[] stack;

    public string stackStr;

    public string packedContent;
}
