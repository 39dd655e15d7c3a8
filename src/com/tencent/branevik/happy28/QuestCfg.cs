/*
 * Defines quest rows with nested condition and prize entries, and a loader that builds a list and
 * an ID-keyed table of them from an XML buffer. ReadDataFromXmlBuffer clears both collections, has
 * XMLReader.LoadFromMomory parse the buffer, then passes each TQuestCfg child of the root to
 * ReadTQuestCfgDataFromXml. That method sets the scalar fields directly. It builds ConditionList
 * and PrizeList one node at a time through ReadQuestConditionDataFromXml and
 * ReadQuestPrizeDataFromXml. GetConfigList and GetConfigMap return the loader's own collections,
 * which the next load clears.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{ 
	/// <summary>
	/// One quest condition, filled by ReadQuestConditionDataFromXml from a single ConditionList
	/// node.
	/// </summary>
	public class QuestCondition : TConfig
	{
		public const int MAX_ITEMINFOCFG_NAME_LENGTH		=32;
		public const int MAX_ITEMINFOCFG_DESC_LENGTH		=128;
		public const int MAX_QUESTCFG_CONDITION_COUNT	=4;
		public const int MAX_QUESTCFG_PRIZE_COUNT	=5;
		///<summary>
		///条件类型
		///</summary>
		public int Type;
		///<summary>
		///条件ID
		///</summary>
		public int ID;
		///<summary>
		///条件值
		///</summary>
		public int Value;
		///<summary>
		///条件描述
		///</summary>
		public string Desc;
	}
	
	/// <summary>
	/// One quest prize, filled by ReadQuestPrizeDataFromXml from a single PrizeList node.
	/// </summary>
	public class QuestPrize : TConfig
	{
		public const int MAX_ITEMINFOCFG_NAME_LENGTH		=32;
		public const int MAX_ITEMINFOCFG_DESC_LENGTH		=128;
		public const int MAX_QUESTCFG_CONDITION_COUNT	=4;
		public const int MAX_QUESTCFG_PRIZE_COUNT	=5;
		///<summary>
		///物品ID
		///</summary>
		public int ID;
		///<summary>
		///物品数量
		///</summary>
		public int Count;
		///<summary>
		///有效期（天），为0代表不过期
		///</summary>
		public int ValidTime;
	}
	
	/// <summary>
	/// One quest row. ConditionList and PrizeList stay null when the row's XML has no nodes for
	/// them.
	/// </summary>
	public class TQuestCfg : TConfig
	{
		public const int MAX_ITEMINFOCFG_NAME_LENGTH		=32;
		public const int MAX_ITEMINFOCFG_DESC_LENGTH		=128;
		public const int MAX_QUESTCFG_CONDITION_COUNT	=4;
		public const int MAX_QUESTCFG_PRIZE_COUNT	=5;
		///<summary>
		///任务ID
		///</summary>
		public int ID;
		///<summary>
		///任务组ID（完成前一个任务才能做下一个）
		///</summary>
		public int GroupID;
		///<summary>
		///可触发场景类型
		///</summary>
		public int SceneType;
		///<summary>
		///任务名字
		///</summary>
		public string Name;
		///<summary>
		///任务描述
		///</summary>
		public string Desc;
		///<summary>
		///显示类型（1、进行中显示，2、倒计时显示,3.累计显示[第一次完成时间（t_quest_history表中记录）开始计算过去多天内完成次数，记录共计完成次数 4、循环类任务按日期显示]）
		///</summary>
		public int ShowType;
		///<summary>
		///任务开始时间
		///</summary>
		public string BeginTime;
		///<summary>
		///任务结束时间
		///</summary>
		public string EndTime;
		///<summary>
		///任务开始时间 (BeginHour==9时，任务开始时间为9:00:00开始)
		///</summary>
		public int BeginHour;
		///<summary>
		///任务结束时间 (EndHour==9时，任务开始时间为9:59:59结束)
		///</summary>
		public int EndHour;
		/// <summary>
		/// Parsed as an integer from the lower-case "tag" node.
		/// </summary>
		public int tag;
		///<summary>
		///条件总数
		///</summary>
		public int ConditionCount;
		///<summary>
		///条件列表
		///</summary>
		public QuestCondition[] ConditionList;
		///<summary>
		///奖励总数
		///</summary>
		public int PrizeCount;
		///<summary>
		///奖励列表
		///</summary>
		public QuestPrize[] PrizeList;
		///<summary>
		///抽奖角标类表示类ID列表
		///</summary>
		public int LotteryPrizeCount;
		///<summary>
		///任务图标
		///</summary>
		public string Icon;
		///<summary>
		///奖励表现
		///</summary>
		public string PrizeDes;
		///<summary>
		///任务跳转
		///</summary>
		public int Skip;
		///<summary>
		///每日活跃值
		///</summary>
		public int DailyActivityNum;
		///<summary>
		///每周活跃值
		///</summary>
		public int WeeklyActivityNum;
		///<summary>
		///光荣殿堂组ID
		///</summary>
		public int AchievementGroupID;
		///<summary>
		///光荣殿堂描述
		///</summary>
		public string AchievementDesc;
		///<summary>
		///光荣殿堂等级
		///</summary>
		public int AchievementLevel;
	}
	
	public class QuestCfgLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "QuestCfg"; }
		}
		/// <summary>
		/// Returns -1 for a null buffer, the LoadFromMomory code if parsing fails, and 0 otherwise.
		/// Clearing happens first, so any failure leaves the collections empty or partly filled.
		/// </summary>
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{
			this.DataList.Clear();
			this.DataMap.Clear();
			
			if(null == buffer)
				return -1;
			
			SecurityElement Root = null;
			
			//加载并解析XML文件。
			int ret = XMLReader.LoadFromMomory(ref buffer,ref this.resHeadAll,ref Root);
			
			if(ret != 0)
				return ret;
			
			if(Root.Children.Count>0)//避免空xml的情况
			{
				for (int j=0; j<Root.Children.Count;j++)
				{
					SecurityElement sl = Root.Children[j] as SecurityElement;
					if(null==sl)
						continue;

					if(! sl.Tag.Equals("TQuestCfg"))
						continue;

					TQuestCfg TQuestCfg_Config = new TQuestCfg();
					ret = this.ReadTQuestCfgDataFromXml(sl,ref TQuestCfg_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TQuestCfg_Config);
					// A repeated quest ID makes Hashtable.Add throw ArgumentException after the
					// row was appended to DataList, so the list ends up one row longer than the
					// table.
					this.DataMap.Add(TQuestCfg_Config.ID,TQuestCfg_Config);
					
				}
			}
			
			return 0;
		}
		
		public ArrayList GetConfigList()
		{
			return DataList;
		}
		
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}

		
		/// <summary>
		/// 从xml读取任务条件数据
		/// </summary>
		/// <returns>
		/// Result code.
		/// </returns>
		/// <param name='dataNode'>
		/// Data node.
		/// </param>
		/// <param name='structInfo'>
		/// Struct info.
		/// </param>
		private int ReadQuestConditionDataFromXml(SecurityElement dataNode,ref QuestCondition structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Unknown tags are skipped and absent ones keep their defaults. Int32.Parse
					// throws on non-integer text, and that exception escapes instead of a nonzero
					// code.
					switch(Node.Tag)
					{	
					case "Type":
						structInfo.Type = Int32.Parse(Node.Text);
						break;
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "Value":
						structInfo.Value = Int32.Parse(Node.Text);
						break;
					case "Desc":
						structInfo.Desc = Node.Text;
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取任务奖励数据
		/// </summary>
		/// <returns>
		/// Result code.
		/// </returns>
		/// <param name='dataNode'>
		/// Data node.
		/// </param>
		/// <param name='structInfo'>
		/// Struct info.
		/// </param>
		private int ReadQuestPrizeDataFromXml(SecurityElement dataNode,ref QuestPrize structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Same tag handling as the condition reader. ValidTime stays 0 when the node
					// omits it.
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "Count":
						structInfo.Count = Int32.Parse(Node.Text);
						break;
					case "ValidTime":
						structInfo.ValidTime = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取任务数据
		/// </summary>
		/// <returns>
		/// Result code.
		/// </returns>
		/// <param name='dataNode'>
		/// Data node.
		/// </param>
		/// <param name='structInfo'>
		/// Struct info.
		/// </param>
		private int ReadTQuestCfgDataFromXml(SecurityElement dataNode,ref TQuestCfg structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Each child node sets one field, so a repeated scalar tag ends with its last
					// value.
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "GroupID":
						structInfo.GroupID = Int32.Parse(Node.Text);
						break;
					case "SceneType":
						structInfo.SceneType = Int32.Parse(Node.Text);
						break;
					case "Name":
						structInfo.Name = Node.Text;
						break;
					case "Desc":
						structInfo.Desc = Node.Text;
						break;
					case "ShowType":
						structInfo.ShowType = Int32.Parse(Node.Text);
						break;
					case "BeginTime":
						structInfo.BeginTime = Node.Text;
						break;
					case "EndTime":
						structInfo.EndTime = Node.Text;
						break;
					case "BeginHour":
						structInfo.BeginHour = Int32.Parse(Node.Text);
						break;
					case "EndHour":
						structInfo.EndHour = Int32.Parse(Node.Text);
						break;
					case "tag":
						structInfo.tag = Int32.Parse(Node.Text);
						break;
					//条件列表起始
					case "ConditionCount":
						structInfo.ConditionCount = Int32.Parse(Node.Text);
						break;
					case "ConditionList":
						if(null == structInfo.ConditionList)
						{
							count = 0;
							// The array is sized from ConditionCount as read so far. A missing or
							// later ConditionCount gives length 0, and every ConditionList node is
							// then skipped.
							structInfo.ConditionList = new QuestCondition[structInfo.ConditionCount];
						}
						// Example: ConditionCount 2 followed by three ConditionList nodes fills
						// indexes 0 and 1 and skips the third.
						if(count < structInfo.ConditionCount)
						{
							structInfo.ConditionList[count] = new QuestCondition();
							this.ReadQuestConditionDataFromXml(Node,ref structInfo.ConditionList[count++]);
						}
						break;
					//奖励列表起始
					case "PrizeCount":
						structInfo.PrizeCount = Int32.Parse(Node.Text);
						break;
					case "PrizeList":
						if(null == structInfo.PrizeList)
						{
							// count serves both lists and is reset only when an array is first
							// created. The code therefore relies on all ConditionList nodes coming
							// before the first PrizeList node, so prize entries start at index 0.
							count = 0;
							structInfo.PrizeList = new QuestPrize[structInfo.PrizeCount];
						}
						// Example: PrizeCount 1 with two PrizeList nodes keeps only the first
						// prize.
						if(count < structInfo.PrizeCount)
						{
							structInfo.PrizeList[count] = new QuestPrize();
							this.ReadQuestPrizeDataFromXml(Node,ref structInfo.PrizeList[count++]);
						}
						break;
					case "LotteryPrizeCount":
						structInfo.LotteryPrizeCount = Int32.Parse(Node.Text);
						break;
					case "Icon":
						structInfo.Icon = Node.Text;
						break;
					case "PrizeDes":
						structInfo.PrizeDes = Node.Text;
						break;
					case "Skip":
						structInfo.Skip = Int32.Parse(Node.Text);
						break;
					case "DailyActivityNum":
						structInfo.DailyActivityNum = Int32.Parse(Node.Text);
						break;
					case "WeeklyActivityNum":
						structInfo.WeeklyActivityNum = Int32.Parse(Node.Text);
						break;
					case "AchievementGroupID":
						structInfo.AchievementGroupID = Int32.Parse(Node.Text);
						break;
					case "AchievementDesc":
						structInfo.AchievementDesc = Node.Text;
						break;
					case "AchievementLevel":
						structInfo.AchievementLevel = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// Receives the resource header that LoadFromMomory parses from the buffer on each load.
		/// </summary>
		private tagTResHeadAll resHeadAll;
		private ArrayList DataList = new ArrayList();
		/// <summary>
		/// Keyed by the boxed int quest ID, so lookups must use an int key.
		/// </summary>
		private Hashtable DataMap = new Hashtable();
	}
	
}
