using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{ 
	/// <summary>
	/// Rule text record. RuleIndex orders the rules, with smaller values shown first.
	/// </summary>
	public class TRuleCfg : TConfig
	{
		public const int MAX_CONTENT_LEN	=1024;
		public const int MAX_CONTENT_LEN_M	=2048;
		public int ID;              // 标号
		public string	RuleName;       // 规则名称
		public string	RuleTitle;      // 规则标题
		public string	BaseRule;       // 基本规则
		public string	WinRule;        // 赢牌规则
		public string	FreeBall;       // 打球和杆的技巧
		public string	ResultRule;     // 胜利判定规则细则
		public string	RuleType;       // 规则类型 0游戏规则,1 PK升级,2 技巧,3 说明 中说明为新游戏规则
		public int	RuleIndex;      // 规则排序(越小越靠前)
		public string	RulePic;        // 规则图片地址
	}

}
