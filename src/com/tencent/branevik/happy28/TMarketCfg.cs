/*
 * One market item record, filled tag by tag by MarketCfgLoader.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TMarketCfg : TConfig
    {
        public const int MAX_DESCRIPTION_LENGTH = 1024;
        public const int MAX_UNIT_LENGTH = 32;

        /// <summary>
        /// Key of MarketCfgLoader's table.
        /// </summary>
        public int ID;
        public int Sort;
        public int ShowAttri;
        /// <summary>
        /// The string fields from here to Unit hold raw element text and are not parsed.
        /// </summary>
        public string Tag;
        public string BuyLimitStartTime;
        public string BuyLimitEndTime;
        public string DiscountStartTime;
        public string DiscountEndTime;
        public string CountLimitStartTime;
        public string CountLimitEndTime;
        public int BuyLimit;
        public int CountLimit;
        public int DayLimit;
        public int Discount;
        public int RenewDiscount;
        public string Unit;
        /// <summary>
        /// Stored as read; the loader does not use it to limit the four price slots.
        /// </summary>
        public int PriceCount;
        /// <summary>
        /// Slot 1 of four, each a group of five fields: PriceType, Price, Duration, ReturnType and
        /// ReturnCount.
        /// </summary>
        public int PriceType1;
        public int Price1;
        public int Duration1;
        public int ReturnType1;
        public int ReturnCount1;
        public int PriceType2;
        public int Price2;
        public int Duration2;
        public int ReturnType2;
        public int ReturnCount2;
        public int PriceType3;
        public int Price3;
        public int Duration3;
        public int ReturnType3;
        public int ReturnCount3;
        public int PriceType4;
        public int Price4;
        public int Duration4;
        public int ReturnType4;
        public int ReturnCount4;
    }
}
