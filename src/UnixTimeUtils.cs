/*
 * Converts between Unix seconds and local DateTime values using an epoch shifted to the device's
 * time zone, and formats second counts as clock or unit text. START_TIME is computed once when the
 * class is first used. ConvertLong2DateTime and ConvertDateTime2Long therefore undo each other,
 * apart from dropped fractions of a second. ConvertNow2Long applies TimeHelper's server correction
 * before converting.
 */
using System;

/// <summary>
/// unix时间转换工具类
/// 
/// </summary>
public class UnixTimeUtils
{
    private static DateTime START_TIME = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

    public static string formatTimeStr(int ut)
    {
        string str = string.Empty;

        // Each part is padded to two digits and hours are not wrapped, so 3725 gives 01:02:05.
        // Negative parts get padded first and clamped after, so -5 gives 00:00:00.
        int h = ut / 3600;
        if (h < 10)
        {
            str = str + "0";
            if (h < 0) h = 0;
        }
        str = str + h + ":";

        int m = (ut - h * 60 * 60) / 60;
        if (m < 10)
        {
            str = str + "0";
            if (m < 0) m = 0;
        }
        str = str + m + ":";

        int s = ut - (h * 60 + m) * 60;
        if (s < 10)
        {
            str = str + "0";
            if (s < 0) s = 0;
        }
        str = str + s;

        return str;
    }

    /// <summary>
    /// Uses the same unit breakdown as TimeHelper.formatDiffTimeStr, so 90061 gives 1天1小时1分1秒.
    /// </summary>
    public static string formatDiffTimeStr(int ut)
    {
        string str = string.Empty;

        int d = ut / (24 * 60 * 60); //天
        if (d > 0)
        {
            str += d + "天";
        }

        ut = ut % (24 * 60 * 60);
        int h = ut / (60 * 60);

        if (h > 0)
        {
            str += h + "小时";
        }
        ut = ut % (60 * 60);

        int m = ut / 60;
        if (m > 0)
        {
            str += m + "分";
        }
        int s = ut % 60;
        if (s > 0)
        {
            str += s + "秒";
        }
        return str;
    }

    /// <summary>
    /// 获取给定年份和月份的总天数
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <returns></returns>
    public static int getMothTotalDays(int year, int month)
    {
        // Subtracts this month's first day from the next month's first day. AddMonths rolls
        // December into January of the next year, and month 2 of a leap year gives 29.
        DateTime d1 = new DateTime(year, month, 1);
        DateTime d2 = d1.AddMonths(1);
        return (d2 - d1).Days;

    }

    /// <summary>
    /// 从服务端发送过来的时间，转成北京时间
    /// </summary>
    /// <returns></returns>
    public static DateTime ConvertLong2DateTime(long second)
    {
        return  START_TIME.AddSeconds(second);
    }

    /// <summary>
    /// 客户端发送时间，用来跟SERVER同步
    /// </summary>
    /// <param name="dataTime"></param>
    /// <returns></returns>
    public static long ConvertDateTime2Long(DateTime dataTime)
    {
        // The cast truncates fractional seconds toward zero.
        return (long)(dataTime - START_TIME).TotalSeconds;	

    }

    public static long ConvertNow2Long(){
        return  ConvertDateTime2Long(TimeHelper.ServerTime());
    }
}
