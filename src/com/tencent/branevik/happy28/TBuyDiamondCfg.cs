using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 充值配置
 **/
public class TBuyDiamondCfg : TConfig
{
	public const int MAX_SPRITE_LENGTH = 128;
	public int ID;//编号
	public int Diamond;//钻石数
	/// <summary>
	/// Parsed with float.Parse.
	/// </summary>
	public float Money;//实际金额
	public int ShowID;//显示图片ID

}
}
