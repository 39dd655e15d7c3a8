/*
 * Defines reward package rows and a loader that reads them from an XML buffer into a list and an
 * ID-keyed table. ReadDataFromXmlBuffer clears both collections and lets XMLReader.LoadFromMomory
 * parse the buffer. It then hands each TPackageRewardCfg child of the root to
 * ReadTPackageRewardCfgDataFromXml. That method fills the scalar fields, splits the lottery ID
 * text into an int array and builds the fixed reward array through ReadFixRewardDataFromXml.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;
using System.Text.RegularExpressions;

namespace com.tencent.branevik.happy28
{ 
	/// <summary>
	/// One fixed reward entry, filled by ReadFixRewardDataFromXml from a single FixRewardList node.
	/// </summary>
	public class FixReward : TConfig
	{
		public const int MAX_PVPMATCHCFG_NAME_LENGTH		=256;
		public const int MAX_LotteryID_LENGTH	=4;
		public const int MAX_FixReward_LENGTH	=5;
		///<summary>
		///固定礼包ID
		///</summary>
		public int FixRewardID;
		///<summary>
		///固定礼包数量
		///</summary>
		public int FixRewardPara;
	}
	
	public class TPackageRewardCfg : TConfig
	{
		public const int MAX_PVPMATCHCFG_NAME_LENGTH		=256;
		public const int MAX_LotteryID_LENGTH	=4;
		public const int MAX_FixReward_LENGTH	=5;
		///<summary>
		///礼包配置表ID
		///</summary>
		public int ID;
		///<summary>
		///礼包获取事件
		///</summary>
		public int RewardEvent;
		///<summary>
		///礼包获取条件参数
		///</summary>
		public int EventPara;
		///<summary>
		///符合条件概率
		///</summary>
		public int RewardCondition;
		///<summary>
		///抽取数量
		///</summary>
		public int LotteryQuantity;
		///<summary>
		///金钱显示的物品
		///</summary>
		public int ShowItemId;
		///<summary>
		///金钱表现物品对应的名字
		///</summary>
		public string ShowName;
		///<summary>
		///抽奖ID
		///</summary>
		public int[] LotteryIDList;
		///<summary>
		///固定礼包数量
		///</summary>
		public int FixQuantity;
		///<summary>
		///固定礼包ID
		///</summary>
		public FixReward[] FixRewardList;
	}
	
	public class PackageRewardCfgLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "PackageRewardCfg"; }
		}
		/// <summary>
		/// Clearing comes first, so a null buffer (-1) or a parse failure still wipes the previous
		/// load, and rows parsed before a failure remain. A repeated ID makes Hashtable.Add throw
		/// after the row is already in DataList.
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

					if(! sl.Tag.Equals("TPackageRewardCfg"))
						continue;

					TPackageRewardCfg TPackageRewardCfg_Config = new TPackageRewardCfg();
					ret = this.ReadTPackageRewardCfgDataFromXml(sl,ref TPackageRewardCfg_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TPackageRewardCfg_Config);
					this.DataMap.Add(TPackageRewardCfg_Config.ID,TPackageRewardCfg_Config);
					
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
		/// 从xml读取礼包奖励数据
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
		private int ReadFixRewardDataFromXml(SecurityElement dataNode,ref FixReward structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					switch(Node.Tag)
					{	
					case "FixRewardID":
						structInfo.FixRewardID = Int32.Parse(Node.Text);
						break;
					case "FixRewardPara":
						structInfo.FixRewardPara = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取礼包数据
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
		private int ReadTPackageRewardCfgDataFromXml(SecurityElement dataNode,ref TPackageRewardCfg structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "RewardEvent":
						structInfo.RewardEvent = Int32.Parse(Node.Text);
						break;
					case "EventPara":
						structInfo.EventPara = Int32.Parse(Node.Text);
						break;
					case "RewardCondition":
						structInfo.RewardCondition = Int32.Parse(Node.Text);
						break;
					case "LotteryQuantity":
						structInfo.LotteryQuantity = Int32.Parse(Node.Text);
						break;
					case "ShowItemId":
						structInfo.ShowItemId = Int32.Parse(Node.Text);
						break;
					case "ShowName":
						structInfo.ShowName = Node.Text;
						break;
					//抽奖ID数组
					case "LotteryIDList":
						//lotteryQuantity=组数
						if(null == structInfo.LotteryIDList)
						{
							count = 0;
							// The array is sized from LotteryQuantity as read so far, so
							// LotteryQuantity must come before LotteryIDList. If it is missing,
							// the array has length 0 and nothing is parsed into it.
							structInfo.LotteryIDList = new int[structInfo.LotteryQuantity];
						}
						// count is not advanced in this branch, so each later LotteryIDList node
						// parses again into the same array from index 0.
						if(count < structInfo.LotteryQuantity)
						{
							string input = Node.Text;
							// The whole ID list sits in one node's text, separated by single
							// spaces. Example: LotteryQuantity 3 and text "101 102 103" give {101,
							// 102, 103}. Fewer tokens than LotteryQuantity throws
							// IndexOutOfRangeException, and a doubled space yields an empty token
							// that int.Parse rejects. Extra tokens are ignored.
							string[] str = Regex.Split(input," ",RegexOptions.IgnoreCase);
							for(int k = 0; k < structInfo.LotteryQuantity; ++k)
								structInfo.LotteryIDList[k] = int.Parse(str[k]);
						}
						break;
						//固定礼包数组
					case "FixQuantity":
						structInfo.FixQuantity = Int32.Parse(Node.Text);
						break;
					case "FixRewardList":
						if(null == structInfo.FixRewardList)
						{
							count = 0;
							// FixQuantity must come before the first FixRewardList node. Each
							// further node fills the next slot until FixQuantity entries exist,
							// and any extra nodes are skipped.
							structInfo.FixRewardList = new FixReward[structInfo.FixQuantity];
						}
						if(count < structInfo.FixQuantity)
						{
							structInfo.FixRewardList[count] = new FixReward();
							this.ReadFixRewardDataFromXml(Node,ref structInfo.FixRewardList[count++]);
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
		private Hashtable DataMap = new Hashtable();
	}
	
}
