using UnityEngine;

/// <summary>
/// One winner of a round for the coin flight: who (uin, head index), how much, and the head the
/// coins fly to.
/// </summary>
public class WinAniData
{
    public uint dwUin;
    public int index;
    public int nWinGold;
    public Transform dstPos;
}
