/*
 * Record with an ID and Count integers, filled by MiscKeyValueCfgLoader.
 */
using System.Security;

namespace pocket.tencent.com
{
    public class TMiscKeyValueCfg : TConfig
    {
        public const int MAX_MISC_KEY_VALUE_VALUE_COUNT = 10;
        public int ID;
        public int Count;
        /// <summary>
        /// Length equals Count when Count comes before Values in the XML.
        /// </summary>
        public int[] Values;
    }
}
