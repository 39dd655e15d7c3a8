/*
 * ID-to-integer record, filled by OfflineCfgLoader.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TOfflineCfg : TConfig
    {
        public int ID;
        /// <summary>
        /// Read from a lowercase value tag.
        /// </summary>
        public int value;
    }
}
