using System;
using UnityEngine;

public class CAndCPlusPlusFunc
{
    public CAndCPlusPlusFunc()
    {
    }

    private static readonly System.Random rd = new System.Random();

    /// <summary>
    /// Returns a non-negative int below int.MaxValue from a shared Random instance.
    /// </summary>
    public static int rand()
    {
        return  rd.Next();
    }
}
