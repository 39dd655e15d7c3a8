using System;
using UnityEngine;

public class CAndCPlusPlusFunc
{
    public CAndCPlusPlusFunc()
    {
    }

    /// <summary>
    /// Returns a non-negative int below int.MaxValue from a Random created on each call.
    /// </summary>
    public static int rand()
    {
        System.Random rd = new System.Random();
        return  rd.Next();
    }
}
