using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 募集兑换配置
 **/
public class ResExchangeSourceItem : TConfig
{
    /// <summary>
    /// Same value as the constant on TCollectExchangeCfg; the loader checks neither.
    /// </summary>
    public const int MAX_COLLECT_EXCHANGE_SOURCE_COUNT = 3;/**< @brief 每个装备兑换配置最大来源数量 */
    public int ID;/**< @brief 物品id*/
    public int Num;/**< @brief 物品数量 */
}

/// <summary>
/// One exchange row; SourceItem holds up to SourceNum source entries.
/// </summary>
public class TCollectExchangeCfg : TConfig
{
	public const int MAX_COLLECT_EXCHANGE_SOURCE_COUNT = 3;/**< @brief 每个装备兑换配置最大来源数量 */
	public int ID;/**< @brief 兑换的物品id*/
	/// <summary>
	/// Sets the length of SourceItem, so it must appear in the XML before the first SourceItem
	/// element.
	/// </summary>
	public int SourceNum;/**< @brief 源物品数量 */
	public ResExchangeSourceItem[] SourceItem;/**< @brief 源物品信息 */
	public int GiftID;/**< @brief 节日礼包id */
	public int LimitNum;/**< @brief	兑换物品限制数量，理论上应该与源物品的数量一样 */
	public TCollectExchangeCfg()
	{
	}
}
}
