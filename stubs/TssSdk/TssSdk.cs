// Stand-in for the TssSdk anti-cheat plug-in: accepts the game's calls and never has report data of its own.
using System;

public class TssSdk
{
    public enum EENTRYID
    {
        ENTRY_ID_QZONE = 1,
        ENTRY_ID_MM = 2,
        ENTRY_ID_WX = 3,
        ENTRY_ID_QQ = 4,
        ENTRY_ID_OTHERS = 99,
    }

    public enum EGAMESTATUS
    {
        GAME_STATUS_FRONTEND = 1,
        GAME_STATUS_BACKEND = 2,
    }

    /// <summary>
    /// One block of report data: its length and where it lies in native memory.
    /// </summary>
    public class AntiDataInfo
    {
        public UInt16 anti_data_len;
        public IntPtr anti_data;
    }

    public static void TssSdkInit(uint gameId)
    {
    }

    public static void TssSdkSetUserInfo(EENTRYID entryId, string openId, string appId)
    {
    }

    public static void TssSdkSetGameStatus(EGAMESTATUS gameStatus)
    {
    }

    /// <summary>
    /// Takes anti-cheat data the server sent; there is nothing here to hand it to.
    /// </summary>
    public static void TssSdkRcvAntiData(byte[] data, ushort length)
    {
    }

    /// <summary>
    /// IntPtr.Zero: no report data is waiting.
    /// </summary>
    public static IntPtr tss_get_report_data()
    {
        return IntPtr.Zero;
    }

    public static void tss_del_report_data(IntPtr info)
    {
    }

    public static bool Is64bit()
    {
        return IntPtr.Size == 8;
    }

    public static bool Is32bit()
    {
        return IntPtr.Size == 4;
    }
}
