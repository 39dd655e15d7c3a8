using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 广播配置表
 **/
public class TBroadCastCfg : TConfig
{	
	/// <summary>
	/// Length limit declared for Content; the loader does not enforce it.
	/// </summary>
	public const int MAX_CONTENT_LEN = 1024;
	public int ID;//编号
	public string Content;//内容

}
}
