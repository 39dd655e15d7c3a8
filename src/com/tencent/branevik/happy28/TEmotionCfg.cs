using UnityEngine;

namespace com.tencent.branevik.happy28{
/**
 * @brief 表情配置
 **/
public class TEmotionCfg : TConfig
{	
	/// <summary>
	/// Length limit declared for a path string; not enforced by the loader.
	/// </summary>
	public const int MAX_LANGUAGECFG_CONTENT_LENGTH = 256;//图集路径 
	public int ID;//编号
	public int Sort;//按聊天内容类型排序
	public int AtlasID;//图集ID 
	public int Frames;//帧数
	public string SoundPath;//表情声音
}
}
