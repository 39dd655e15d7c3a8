/*
 * Item entry in a market category's ItemList, holding only TypeID.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class MarketTypeItem : TConfig
    {
        public const int MAX_UNIT_LENGTH = 32;
        public const int MAX_MARKETTYPE_CONDITION_COUNT = 8;

        public int TypeID;
    }
}
