// Stand-in for the TssSdk anti-cheat plug-in: accepts the game's calls; each block of anti-cheat data the server sends is answered by one report block (the data it got back).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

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

    private static readonly Queue<byte[]> s_Reports = new Queue<byte[]>();

    /// <summary>
    /// Takes anti-cheat data the server sent and queues the report that answers it.
    /// </summary>
    public static void TssSdkRcvAntiData(byte[] data, ushort length)
    {
        byte[] report = new byte[Math.Min((int)length, data.Length)];
        Array.Copy(data, report, report.Length);
        lock (s_Reports)
        {
            s_Reports.Enqueue(report);
        }
    }

    /// <summary>
    /// The next report as the native plug-in lays it out: a 16-bit length at offset 0, then the
    /// data's address at offset 2; IntPtr.Zero when none is waiting.
    /// </summary>
    public static IntPtr tss_get_report_data()
    {
        byte[] report;
        lock (s_Reports)
        {
            if (s_Reports.Count == 0)
            {
                return IntPtr.Zero;
            }
            report = s_Reports.Dequeue();
        }
        IntPtr data = Marshal.AllocHGlobal(Math.Max(report.Length, 1));
        Marshal.Copy(report, 0, data, report.Length);
        IntPtr info = Marshal.AllocHGlobal(2 + IntPtr.Size);
        Marshal.WriteInt16(info, 0, (short)report.Length);
        if (Is64bit())
        {
            Marshal.WriteInt64(info, 2, data.ToInt64());
        }
        else
        {
            Marshal.WriteInt32(info, 2, data.ToInt32());
        }
        return info;
    }

    public static void tss_del_report_data(IntPtr info)
    {
        IntPtr data = Is64bit() ? new IntPtr(Marshal.ReadInt64(info, 2)) : new IntPtr(Marshal.ReadInt32(info, 2));
        Marshal.FreeHGlobal(data);
        Marshal.FreeHGlobal(info);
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
