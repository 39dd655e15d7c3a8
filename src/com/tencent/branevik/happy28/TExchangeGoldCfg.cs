/*
 * Holds one gold-exchange row that ExchangeGoldCfgLoader fills field by field from elements of the
 * same name.
 */
using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 兑换金币配置
 **/
public class TExchangeGoldCfg : TConfig
{
	public const int MAX_DISCOUNT_INFO_LENGTH = 64;
	public const int MAX_SPRITE_LENGTH = 128;
	public int ID;//编号
	public int Gold;//兑换金币数量
	public int Diamond;//兑换钻石数量
	public int Scene;
	public int ShowID;
	public string DiscountInfo;

}
}
