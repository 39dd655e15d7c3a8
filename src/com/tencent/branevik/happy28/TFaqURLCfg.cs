using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 问题与反馈
 **/
public class TFaqURLCfg : TConfig
{
	/// <summary>
	/// Length limit declared for URL; not enforced when loading.
	/// </summary>
	public const int MAX_CONTENT_LENGTH = 256;/**< @brief URL 最大长度 */
	public int ID;/**< @brief 编号*/
	public string URL;/**< @brief 链接地址 */

}
}
