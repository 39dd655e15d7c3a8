/*
 * Defines random quest rows, each with a per-scene prize count array, and a loader that fills a
 * list and an ID-keyed table from an XML buffer. ReadDataFromXmlBuffer clears both collections and
 * parses the buffer via XMLReader.LoadFromMomory. It then sends each TRandomQuestInTFCfg child to
 * ReadTRandomQuestInTFCfgDataFromXml. That method sets the scalar fields and fills ScenePrize
 * through ReadTRandomQuestPrizeItemDataFromXml. GetConfigList and GetConfigMap return those same
 * collections.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{ 
	/// <summary>
	/// One scene's prize item count, read from a single ScenePrize node.
	/// </summary>
	public class TRandomQuestPrizeItem : TConfig
	{
		public const int MAX_SCENE_COUNT	=6;
		public const int MAX_QUEST_DESC_LENGTH		=64;
		///<summary>
		///该场景下的物品数量
		///</summary>
		public int PrizeItemCnt;
	}
	
	public class TRandomQuestInTFCfg : TConfig
	{
		public const int MAX_SCENE_COUNT	=6;
		public const int MAX_QUEST_DESC_LENGTH		=64;
		///<summary>
		///条目ID
		///</summary>
		public int ID;
		///<summary>
		///任务主人，便于随机个人任务
		///</summary>
		public int QuestOwer;
		///<summary>
		///任务类型，吓跑走动物、进了球、要红包等. 见：QUEST_TYPE_ENUM
		///</summary>
		public int QuestType;
		///<summary>
		///任务条件1
		///</summary>
		public int QuestCond1;
		///<summary>
		///任务值
		///</summary>
		public int QuestValue;
		///<summary>
		///任务条件2
		///</summary>
		public int QuestCond2;
		///<summary>
		///球类型
		///</summary>
		public int BallType;
		///<summary>
		///完整描述
		///</summary>
		public string DescAll;
		///<summary>
		///精简描述
		///</summary>
		public string DescSimple;
		///<summary>
		///奖池物品基础数量
		///</summary>
		public int PrizeItem;
		///<summary>
		///场景数量
		///</summary>
		public int SceneCount;
		///<summary>
		///各场景物品数量，1个场景累计3个投食，2个场景每局累计2个
		///</summary>
		public TRandomQuestPrizeItem[] ScenePrize;
	}
	
	public class RandomQuestInTFCfgLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "RandomQuestInTFCfg"; }
		}
		/// <summary>
		/// Returns -1 for a null buffer after the collections are cleared, and passes the parser's
		/// code through. Rows parsed before a failure are kept. A repeated ID throws from
		/// Hashtable.Add after DataList already has the row.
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

					if(! sl.Tag.Equals("TRandomQuestInTFCfg"))
						continue;

					TRandomQuestInTFCfg TRandomQuestInTFCfg_Config = new TRandomQuestInTFCfg();
					ret = this.ReadTRandomQuestInTFCfgDataFromXml(sl,ref TRandomQuestInTFCfg_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TRandomQuestInTFCfg_Config);
					this.DataMap.Add(TRandomQuestInTFCfg_Config.ID,TRandomQuestInTFCfg_Config);
					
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
		/// Reads only PrizeItemCnt. Other tags in the node are ignored, and a missing tag leaves 0.
		/// </summary>
		private int ReadTRandomQuestPrizeItemDataFromXml(SecurityElement dataNode,ref TRandomQuestPrizeItem structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					switch(Node.Tag)
					{	
					case "PrizeItemCnt":
						structInfo.PrizeItemCnt = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取随机任务数据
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
		private int ReadTRandomQuestInTFCfgDataFromXml(SecurityElement dataNode,ref TRandomQuestInTFCfg structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Unknown tags are skipped. Int32.Parse throws FormatException on non-integer
					// text, and that exception escapes instead of a nonzero code.
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "QuestOwer":
						structInfo.QuestOwer = Int32.Parse(Node.Text);
						break;
					case "QuestType":
						structInfo.QuestType = Int32.Parse(Node.Text);
						break;
					case "QuestCond1":
						structInfo.QuestCond1 = Int32.Parse(Node.Text);
						break;
					case "QuestValue":
						structInfo.QuestValue = Int32.Parse(Node.Text);
						break;
					case "QuestCond2":
						structInfo.QuestCond2 = Int32.Parse(Node.Text);
						break;
					case "BallType":
						structInfo.BallType = Int32.Parse(Node.Text);
						break;
					case "DescAll":
						structInfo.DescAll = Node.Text;
						break;
					case "DescSimple":
						structInfo.DescSimple = Node.Text;
						break;
					case "PrizeItem":
						structInfo.PrizeItem = Int32.Parse(Node.Text);
						break;
					case "SceneCount":
						structInfo.SceneCount = Int32.Parse(Node.Text);
						break;
					case "ScenePrize":
						if(null == structInfo.ScenePrize)
						{
							count = 0;
							// The length comes from SceneCount as read so far, so SceneCount must
							// come before the first ScenePrize node. Without it the array is empty
							// and every ScenePrize node is skipped.
							structInfo.ScenePrize = new TRandomQuestPrizeItem[structInfo.SceneCount];
						}
						// Example: SceneCount 2 and ScenePrize nodes with PrizeItemCnt 3 and 2
						// give ScenePrize[0].PrizeItemCnt 3 and ScenePrize[1].PrizeItemCnt 2. A
						// third ScenePrize node would be skipped.
						if(count < structInfo.SceneCount)
						{
							structInfo.ScenePrize[count] = new TRandomQuestPrizeItem();
							this.ReadTRandomQuestPrizeItemDataFromXml(Node,ref structInfo.ScenePrize[count++]);
						}
						break;
					}
				}
			}
			
			return 0;
		}
		
		/// <summary>
		/// Receives the resource header that LoadFromMomory parses on each load.
		/// </summary>
		private tagTResHeadAll resHeadAll;
		private ArrayList DataList = new ArrayList();
		/// <summary>
		/// Keyed by the boxed int ID, so lookups must use an int key.
		/// </summary>
		private Hashtable DataMap = new Hashtable();
	}
	
}
