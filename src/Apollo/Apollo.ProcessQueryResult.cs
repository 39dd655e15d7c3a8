/*
 * Defines a DNS query outcome as an error code, an LPStr-marshalled error string and a DnValue
 * list, plus the callback type that receives it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Apollo
{
    public struct QueryValue
    {
        public long errCode;
        [MarshalAs(UnmanagedType.LPStr)] public string errString;
        public List<DnValue> value;
    }

    public delegate void ProcessQueryResult(QueryValue queryValue);
}
