using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 体验配置
 **/
public class TExperienceCfg : TConfig
{
	public int ID;//编号
	public int NeedExp;//提升到此等级所需经验值
	/// <summary>
	/// Not checked against the slots. A slot whose tags are absent keeps 0 in every field.
	/// </summary>
	public int AwardCount;//奖励数量
	public int AwardID1;//奖励的ID类型1
	public int AwardCount1;//奖励的数量1
	public int AwardDuration1;//1的过期时间 0代表不过期
	public int AwardID2;//奖励的ID类型2
	public int AwardCount2;//奖励的数量2
	public int AwardDuration2;//2的过期时间 0代表不过期
	public int AwardID3;//奖励的ID类型3
	public int AwardCount3;//奖励的数量3
	public int AwardDuration3;//3的过期时间 0代表不过期
	public int AwardID4;//奖励的ID类型4
	public int AwardCount4;//奖励的数量4
	public int AwardDuration4;//4的过期时间 0代表不过期
}
}
