using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 聊天配置
 **/
public class TChatCfg : TConfig
{	
	public const int MAX_LANGUAGECFG_KEY_LENGTH = 128;/**< @brief 本地化标识最大长度 */
	public const int MAX_LANGUAGECFG_CONTENT_LENGTH = 1024;/**< @brief 内容最大长度 */
	/// <summary>
	/// Despite the two string-length constants above, Key is an int and is parsed as one.
	/// </summary>
	public int Key;/**< @brief 本地化标识关键字 */
	public int TalkType;/**< @brief 聊天内容类型 */
	public int ModeType;/**< @brief 音色模式 */
	public string Content;/**< @brief 内容 */
	public string VoiceMale;/**< @brief 男声 */
	public string VoiceFamale;/**< @brief 女声 */

}
}
