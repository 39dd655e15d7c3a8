/*
 * Wraps Marshal calls that copy structures between unmanaged memory and managed objects; the
 * generic versions log the target type or size when marshaling throws instead of letting the
 * exception escape.
 */
using System;
using System.Runtime.InteropServices;
/// <summary>
/// 结构体指针转换之类
/// </summary>
public class Converter
{
    public static T PtrToStructure<T>(IntPtr ptr)
    {
        // Stays null when marshaling throws, so the final cast then receives null.
        object stuff = null;
        try
        {
            stuff = Marshal.PtrToStructure(ptr, typeof(T));
        }
        catch
        {
            Log.E(ELogTag.UnityLog, "PtrToStructure typeof(T):" + typeof(T).ToString());
        }
        return (T)stuff;

    }
    public static void PtrToStructure(IntPtr ptr, object obj)
    {
        Marshal.PtrToStructure(ptr, obj);
    }
    /// <summary>
    /// Returns Marshal.SizeOf of T, or 0 if that call throws; passing true frees the structure
    /// already at ptr first, so ptr must already hold a valid T.
    /// </summary>
    public static int StructureCopyToPtr<T>(T structure, IntPtr ptr)
    {
        int size = 0;
        try
        {
            size = Marshal.SizeOf(typeof(T));
            Marshal.StructureToPtr(structure, ptr, true);
        }
        catch
        {
            Log.E(ELogTag.UnityLog, "StructureCopyToPtr size:" + size);
        }
        return size;
    }
}
