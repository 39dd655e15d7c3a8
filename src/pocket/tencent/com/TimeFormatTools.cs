/*
 * Formats Unix seconds as local time: the 1970 epoch has an unspecified kind, which ToLocalTime
 * treats as UTC.
 */
using System;
using UnityEngine;

namespace pocket.tencent.com
{
   public class TimeFormatTools
    {
        public static string GetTimeStamp(ulong seconds, string type)
        {
            DateTime init =new DateTime(1970,1,1);
            init = init.AddSeconds(seconds);
            init = init.ToLocalTime();
            return init.ToString(type);
        }
    }
}
