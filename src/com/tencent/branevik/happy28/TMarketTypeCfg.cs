/*
 * Market category record, filled by MarketTypeCfgLoader.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TMarketTypeCfg : TConfig
    {
        public const int MAX_UNIT_LENGTH = 32;
        public const int MAX_MARKETTYPE_CONDITION_COUNT = 8;

        public int ID;
        public string TypeName;
        /// <summary>
        /// Must come before ItemList in the XML, because it sets the array length.
        /// </summary>
        public int ItemCount;
        public MarketTypeItem[] ItemList;        
    }
}
