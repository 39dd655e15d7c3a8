/*
 * Holds the Market namespace's size limits and item-kind codes in MarketMacros, and MetaLib's
 * static accessors, which return fixed metadata: version 4, the name "Market", a checksum string
 * and a library version string.
 */
using tsf4g_tdr_csharp;

namespace Market
{
    public class MarketMacros
    {
        public const int MAX_CPAY_SESSION_ID_LEN = (32);
        public const int MAX_CPAY_SESSION_TYPE_LEN = (32);
        public const int MAX_KEY_LEN  =(32);
        /// <summary>
        /// Twice the 32 used by the other key and ID limits, so 64.
        /// </summary>
        public const int MAX_OPENID_LEN = (32 * 2);
        public const int MAX_TOKEN_LEN  = (256);
        public const int MAX_CPAY_PF_LEN = (256);
        public const int MAX_CPAY_PF_KEY_LEN = (64);
        public const int MAX_CPAY_ZONE_ID_LEN = (64);
        public const int MAX_CPAY_ACCOUT_TYPE_LEN = (32);
        /// <summary>
        /// NORMAL_ITEM, GOLD_ITEM and SPECIAL_ITEM are the distinct codes 1, 2 and 3, and no other
        /// item code is declared here.
        /// </summary>
        public const int NORMAL_ITEM = (1);
        public const int GOLD_ITEM = (2);
        public const int SPECIAL_ITEM = (3);

    }

public class MetaLib {

    public MetaLib()
    {
    }

	 public static int getVersion()
	{
		return 4;
	}

   	public static string getName()
    {
        return "Market";
    }

    public static string getMd5Sum()
	{
		return "69c15929e9f336fa3479242458a29f41";
	}
   
	public static string getTdrVersion()
	{
		return "2.6.2, build at 20121220";
	}
};
};
