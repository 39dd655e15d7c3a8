/*
 * Generic helpers that reset arrays to default(T) and copy one array into the front of another.
 */
using System;
using UnityEngine;

public class CAndCPlusPlusTemplateFunc<T>
{
    public CAndCPlusPlusTemplateFunc()
    {
    }

    public static void memset(T[] buff, int c)
    {
        Array.Clear(buff, 0, buff.Length);
    }

    public static void memset(T[,] buff, int c)
    {
        Array.Clear(buff, 0, buff.Length);
    }

    public static void memcpy(T[] targetBuff, T[] sourceBuff)
    {
        // Copies only when the target can hold the whole source; otherwise the target is left
        // unchanged and only a log line is written.
        if (targetBuff.Length >= sourceBuff.Length)
        {
            Array.Copy(sourceBuff, targetBuff, sourceBuff.Length);
        }
        else
        {
            Debug.Log("memcpy Error!" + sourceBuff);
        }

    }
}
