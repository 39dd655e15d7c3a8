/*
 * Static time helpers for Unix-second conversions, a server clock correction, tick-count elapsed
 * time, and text formats for durations and expiry. SyncServerTime stores the gap between server
 * time and the device clock in TimeLag. ServerTime, GetNowDateTimeStamp, ConvertItemExpireTime and
 * IsOnActivity all read the clock through that gap, which is zero until SyncServerTime first runs.
 * The UTC-named conversions subtract the epoch converted to local time from a local DateTime,
 * while ToUnixTime and FromUnixTime apply no time zone shift.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using Object = UnityEngine.Object;
using UnityEngine;
using com.tencent.branevik.happy28;

///<summary>
///时间操作相关帮助类
///</summary>
public class TimeHelper
{

    /// <summary>
    /// The pattern is unanchored, so IsMatch also succeeds when it occurs anywhere inside a longer
    /// string.
    /// </summary>
    public static readonly Regex TimeFormatRegex = new Regex(@"\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}");
    private static readonly DateTime UtcStartTime = new DateTime(1970, 1, 1, 0, 0, 0);  //时间戳的开始起算时间，

    private static TimeSpan TimeLag;
    public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

    private static int OneMinuteSec = 60; //一分钟等于秒
    private static int OneHourSec = 3600; //一小时等于秒
    private static int OneDaySec = 86400; //一天等于秒

    /// <summary>
    /// 延时执行某方法
    /// </summary>
    /// <param name="funcDelayed">要执行的方法</param>
    /// <param name="waitTime">等待时间</param>
    /// <returns>Ienumerator</returns>
    public static IEnumerator DelayExecuteMethod(Action funcDelayed, float waitTime)
    {
        // Must run as a coroutine, and because WaitForSeconds uses scaled time, a time scale of 0
        // holds the call back.
        yield return new WaitForSeconds(waitTime);
        funcDelayed.Invoke();
    }

    /// <summary>
    /// 日期转换成unix时间戳
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static long ToUnixTime(DateTime date)
    {
        DateTime epoch = new System.DateTime(1970, 1, 1);
        // Uses the date's ticks as they are, with no time zone conversion, and Convert.ToInt64
        // rounds halves to even, so 2.5 s gives 2.
        return System.Convert.ToInt64((date - epoch).TotalSeconds);
    }
    /// <summary>
    /// 时间戳转换为时间
    /// </summary>
    /// <param name="unixTime"></param>
    /// <returns></returns>
    public static DateTime FromUnixTime(long unixTime)
    {
        DateTime epoch = new System.DateTime(1970, 1, 1);
        // Seconds that would carry AddSeconds past DateTime's range return the epoch itself
        // instead of throwing.
        if (CanAddSeconds(unixTime, epoch))
        {
            return epoch.AddSeconds(unixTime);
        }
        else
        {
            return epoch;
        }
    }

    /// <summary>
    /// 取自系统启动时当前毫秒计数
    /// </summary>
    /// <returns></returns>
    public static int CurrentTimeMeasured()
    {
        // Environment.TickCount turns negative after about 24.9 days of uptime, and clearing the
        // sign bit keeps the result non-negative, e.g. int.MinValue + 5 becomes 5.
        return (int)((long)Environment.TickCount & int.MaxValue);
    }

    // 返回自启动至今的毫秒数。range (0, int.MaxValue]
    public static int TimeEscaped(int start)
    {
        int tickCount = CurrentTimeMeasured();
        if (tickCount >= start)
        {
            return tickCount - start;
        }
        else
        {
            // In the wrap case, a start of int.MaxValue - 10 and a current count of 5 give 10 + 5
            // = 15.
            return int.MaxValue - start + tickCount;
        }
    }

    /// <summary>
    /// 检查时间格式是否合法
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public static bool ValidDateStr(string start, string end)
    {
        return TimeFormatRegex.IsMatch(start) && TimeFormatRegex.IsMatch(end);
    }

    /// <summary>
    /// 将时间字符串转换成Utc时间
    /// </summary>
    /// <param name="timeStr"></param>
    /// <returns></returns>
    public static int GetUTCFromTimeStr(string timeStr)
    {
        if (TimeFormatRegex.IsMatch(timeStr))
        {
            // ParseExact with a null provider uses the current culture.
            DateTime time = DateTime.ParseExact(timeStr, TimeFormat, null);
            return ConvertDateTimeToUtc(time);
        }
        return -1;
    }

    /// <summary>
    /// 时间判断
    /// </summary>
    /// <param name="start">起始时间</param>
    /// <param name="end">结束时间</param>
    /// <param name="date">当前时间</param>
    /// <returns>小于 0 起始时间未到； 大于 0 已过结束时间</returns>
    public static int JudgeTheTime(string start, string end, int date)
    {
        if (TimeFormatRegex.IsMatch(start))
        {
            DateTime startDate = DateTime.ParseExact(start, TimeFormat, null);
            // The start is enforced only when it matches the pattern, so an unmatched start sets
            // no lower bound.
            int diff = ConvertDateTimeToUtc(startDate);
            if (diff > date)
            {
                return -1;
            }
        }

        if (TimeFormatRegex.IsMatch(end))
        {
            DateTime endDate = DateTime.ParseExact(end, TimeFormat, null);
            int diff = ConvertDateTimeToUtc(endDate);
            // Returns end minus date, which is positive while date is before end, 0 at end and
            // negative after, e.g. end 1000 and date 400 give 600. An unmatched end returns -1,
            // the same value as not started.
            return diff - date;
        }

        return -1;
    }

    /// <summary>
    /// 转换DateTime时间到utc时间戳
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static int ConvertDateTimeToUtc(DateTime time)
    {
        // UtcStartTime has unspecified kind, so ToLocalTime treats it as UTC and shifts it to
        // local time, and subtracting that from a local time yields Unix seconds. In UTC+8, a
        // local time 60 s after 08:00 on the epoch day gives 60.
        TimeSpan ts = time.Subtract(UtcStartTime.ToLocalTime());
        return (int)ts.TotalSeconds;
    }

    /// <summary>
    /// 转换UTC时间戳到DateTime对象
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static DateTime ConvertUtcToDateTime(ulong time)
    {
        // The result is local: the epoch converted to local time plus the given seconds, and
        // out-of-range input returns that local epoch.
        var dt = new DateTime(1970, 1, 1).ToLocalTime();
        if (CanAddSeconds(time, dt))
        {
            return dt.AddSeconds(time);
        }
        else
        {
            return dt;
        }
    }

    /// <summary>
    /// 将当前对象时间转换为Utc时间，以供服务器使用
    /// </summary>
    /// <returns></returns>
    public static int GetNowDateTimeStamp()
    {
        DateTime dt = ServerTime();
        return ConvertDateTimeToUtc(dt);

    }

    /// <summary>
    /// 计算两个时间的偏差值
    /// </summary>
    /// <param name="srcTime"></param>
    /// <param name="dstTime"></param>
    /// <param name="tractType"></param>
    /// <returns>0:秒 1 分钟  2 小时 3天数 other 秒</returns>
    public static double CheckTimeMagnitude(DateTime srcTime, DateTime dstTime, int tractType = 0)
    {
        // Computes srcTime minus dstTime, so the result is positive when srcTime is later, and a
        // 90 s gap with tractType 1 gives 1.5.
        TimeSpan ts = srcTime.Subtract(dstTime);
        if (tractType == 0)
        {
            return ts.TotalSeconds;
        }
        else if (tractType == 1)
        {
            return ts.TotalMinutes;
        }
        else if (tractType == 2)
        {
            return ts.TotalHours;
        }
        else if (tractType == 3)
        {
            return ts.TotalDays;
        }
        return ts.TotalSeconds;
    }

    /// <summary>
    /// 从服务端获取time 与本地时间进行时差统计
    /// </summary>
    /// <param name="time"></param>
    public static void SyncServerTime(ulong time)
    {
        // FromUnixTime gives an unspecified-kind value that ToLocalTime treats as UTC, and
        // subtracting DateTime.Now leaves the server's offset from the device.
        TimeLag = FromUnixTime((long)time).ToLocalTime() - DateTime.Now;

        // Used only for the log line below.
        DateTime localTime = ConvertUtcToDateTime((ulong)time);

        Log.D(ELogTag.System, "TimeHelpler SyncServerTime:" + localTime);
        Log.D(ELogTag.System, "TimeHelpler Now Time:" + DateTime.Now);
    }

    /// <summary>
    /// 服务端校正后的时间戳
    /// </summary>
    /// <returns></returns>
    public static DateTime ServerTime()
    {
        return DateTime.Now.AddSeconds(TimeLag.TotalSeconds);
    }

    public static string ConvertPrizeDuration(int duration)
    {
        if (duration == 0)
            return "永久";
        // Whole units are truncated: 90000 gives 1天, 5400 gives 1小时, and anything under 3600 gives
        // 0小时.
        if (duration >= OneDaySec)
            return (duration / OneDaySec).ToString() + "天";
        else
            return (duration / OneHourSec).ToString() + "小时";
    }

    public static string ConvertItemExpireTime(long expireTime)
    {
        if (expireTime == 0)
            return "永久";
        // expireTime is Unix seconds, and the remaining time is measured against the
        // server-corrected clock.
        System.TimeSpan ts = TimeHelper.FromUnixTime(expireTime).ToLocalTime() - TimeHelper.ServerTime();
        int second = (int)ts.TotalSeconds;
        // Exactly 86400 is not greater, so it falls through and shows as 24小时, while 90000 gives 1
        // day and 1 hour.
        if (second > OneDaySec)
        {
            int day = second / OneDaySec;
            int hour = (second % OneDaySec) / OneHourSec;
            return "剩余" + day + "天" + ((hour > 0) ? hour + "小时" : string.Empty);
        }
        else if (second > OneHourSec)
        {
            return "剩余" + second / OneHourSec + "小时";
        }
        else if (second > 0)
        {
            // Less than a minute left still counts as not expired and shows 0分钟.
            return "剩余" + second / OneMinuteSec + "分钟";
        }
        else
        {
            return "已过期";
        }
    }

    private static bool CanAddSeconds(double second, DateTime dt)
    {
        // Compares against the seconds still available above and below dt, so AddSeconds cannot
        // leave DateTime's range.
        double maxLimit = (DateTime.MaxValue - dt).TotalSeconds;
        double minLimit = (DateTime.MinValue - dt).TotalSeconds;
        return second <= maxLimit && second >= minLimit;
    }

    public static bool IsOnActivity(int ID)
    {
        TActivityCfg cfg = ConfigManager.GetInstance().GetConfig<TActivityCfg>(ID);
        if (cfg != null)
        {
            // Both ends are inclusive and compared with the server-corrected clock, and a missing
            // config gives false.
            DateTime begin = DateTime.Parse(cfg.BeginTime);
            DateTime end = DateTime.Parse(cfg.EndTime);
            DateTime now = TimeHelper.ServerTime();
            if (now >= begin && now <= end)
                return true;
        }
        return false;
    }

    public static string formatDiffTimeStr(int ut)
    {
        string str = string.Empty;

        // Zero units are omitted, so 3661 gives 1小时1分1秒, and 0 or a negative value gives an empty
        // string.
        int d = ut / (24 * 60 * 60); // 天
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

    //主界面右上角时间显示格式
    public static string FormatDiffTime(int ut,bool bMinTime = false)
    {
        // Hours are not wrapped at 24, and bMinTime drops them rather than folding them into
        // minutes, so 3725 gives 01:02:05, or 02:05.
        int h2 = ut / (60 * 60);
        ut = ut % (60 * 60);
        int m2 = ut / 60;
        int s2 = ut % 60;
        if (bMinTime)
        {
            return string.Format("{0:00}:{1:00}", m2, s2);
        }
        return string.Format("{0:00}:{1:00}:{2:00}", h2, m2, s2);
    }

    /// <summary>
    /// 获取免费时间倒计时的显示格式（时分秒）
    /// </summary>
    /// <param name="remianSecond">剩余秒数</param>
    /// <returns>倒计时显示格式</returns>
    public static string GetFreeTimeCountdownFormat(uint remianSecond)
    {
        uint h2 = remianSecond / (60 * 60);
        remianSecond = remianSecond % (60 * 60);
        uint m2 = remianSecond / 60;
        uint s2 = remianSecond % 60;
        // d2 pads each part to two digits, so 59 gives 00:00:59 before the suffix.
        return string.Format("{0:d2}:{1:d2}:{2:d2}", h2, m2, s2) + "后免费";
    }

}
