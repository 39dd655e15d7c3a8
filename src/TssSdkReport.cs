/*
 * Periodically takes a report block from the native TssSdk library and passes its bytes to
 * GameSvrLogic.RequestTssReport. OnUpdate measures Time.time between calls and, every four seconds
 * while NetworkManager reports a connection, calls OnReport. OnReport reads a length and a data
 * pointer from the native block, copies the bytes into a managed array, hands them on, and then
 * releases the block.
 */
using System;

using UnityEngine;
using System.Runtime.InteropServices;

public class TssSdkReport
{
    private static TssSdkReport _instance = null;
    private static object _lockHelper = new object();

    public static TssSdkReport GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                _instance = new TssSdkReport();
            }
        }
        return _instance;
    }

    private const float COLLECTION_INTERVAL = (4.0f); //上报的时间间隔
    private float UpdateTimeLeft = (COLLECTION_INTERVAL);

    /// <summary>
    /// Starts at 0, so the first OnUpdate subtracts the whole Time.time since startup.
    /// </summary>
    private float LastTime = 0.0f;

    private TssSdkReport()
    {
    }

    public void OnUpdate()
    {
        float currentTime = Time.time;
        float deltaTime = currentTime - LastTime;
        LastTime = currentTime;

        UpdateTimeLeft -= deltaTime;

        if (UpdateTimeLeft <= 0.0)
        {

            if (NetworkManager.Instance().IsConnected)
            {
                OnReport();
            }

            // Reset even when disconnected, so a missed report is skipped rather than retried on
            // the next call.
            UpdateTimeLeft = COLLECTION_INTERVAL;
        }
    }

    private void OnReport()
    {
        IntPtr ptdr = TssSdk.tss_get_report_data();
        if (ptdr == IntPtr.Zero)
        {
            return;
        }

        TssSdk.AntiDataInfo adi = new TssSdk.AntiDataInfo();
        if (TssSdk.Is64bit())
        {
            // The block is read as a 16-bit length at offset 0, followed directly by a pointer at
            // offset 2 that is 8 bytes wide on 64-bit and 4 bytes wide on 32-bit.
            short len = Marshal.ReadInt16(ptdr, 0);
            Int64 addr = Marshal.ReadInt64(ptdr, 2);

            // The signed length is reinterpreted as unsigned, so a stored -28672 becomes 36864.
            adi.anti_data_len = (UInt16)len;
            adi.anti_data = new IntPtr(addr);
        }
        else if (TssSdk.Is32bit())
        {
            short len = Marshal.ReadInt16(ptdr, 0);
            int addr = Marshal.ReadInt32(ptdr, 2);

            adi.anti_data_len = (UInt16)len;
            adi.anti_data = new IntPtr(addr);
        }

        byte[] data = new byte[adi.anti_data_len];
        // The bytes are copied into managed memory before the native block is released below.
        Marshal.Copy(adi.anti_data, data, 0, adi.anti_data_len);

        GameSvrLogic.Instance().RequestTssReport(data, adi.anti_data_len); //真正的发包的地方

        //调用这个函数真正删除，因为存在多线程的问题，所以要单独一个函数调用
        TssSdk.tss_del_report_data(ptdr);
    }
}
