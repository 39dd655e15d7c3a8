using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 语言提示
 **/
public class TLanguageCfg : TConfig
{	
	public const int MAX_LANGUAGECFG_KEY_LENGTH = 128;/**< @brief 本地化标识最大长度 */
	public const int MAX_LANGUAGECFG_CONTENT_LENGTH = 1024;/**< @brief 内容最大长度 */
	/// <summary>
	/// Unlike TChatCfg, the key here is a string.
	/// </summary>
	public string Key;/**< @brief 本地化标识关键字 */
	public string Content;/**< @brief 内容 */
	/// <summary>
	/// Values 0 to 3 as listed; nothing in this class enforces the range.
	/// </summary>
	public int Attitude;/**< @brief 0:普通 1:感谢 2:赞美 3:嘲讽*/

}
}
