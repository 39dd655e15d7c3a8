using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 物品信息配置
 **/
public class TItemInfoCfg : TConfig
{
	/// <summary>
	/// Declared limits for Name and Desc; the loader does not truncate or check them.
	/// </summary>
	public const int MAX_ITEMINFOCFG_NAME_LENGTH = 32;/**< @brief 物品名最大长度 */
	public const int MAX_ITEMINFOCFG_DESC_LENGTH = 128;/**< @brief 物品描述最大长度 */
	public int ID;/**< @brief 编号 */
	public int Limit;/**< @brief 堆叠上限 */
	public int SynthID;/**< @brief 合成的物品ID */
	public int ChipId;/**< @brief 兑换物品碎片ID */
	public int QualityLv;/**< @brief 面框颜色等级*/
	public int QualityEffectsSwitch;/**< @brief 面框特效开关*/
	public int HighestLv;
	public int Proficiency;/**< @brief 熟练度开放等级*/
	public int Proficiency2;
	public string Name;/**< @brief 物品名称 */
	public string Desc;/**< @brief 物品简介 */
	public string Atlas;/**< @brief 图集 */
	public int DefaultItemDeadline;/**< @brief 装备的初始过期时间 */
}
}
