/*
 * Hands out sequence numbers from 1001 to int.MaxValue, then starts over at 1001.
 */
using UnityEngine;

public class ProtocolSeq
{
    static uint seq = 1000;

    public static uint GetNextSeq()
    {
        // 留出时间给扩充心跳包，先从1000开始
        if(seq >= 2147483647)
        {
            seq = 1000;
        }
        return ++seq;
    }
}
