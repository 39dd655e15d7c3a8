/*
 * Loads PVP match configuration rows from an XML buffer into a list and an ID-keyed table.
 * ReadDataFromXmlBuffer clears both collections and lets XMLReader.LoadFromMomory parse the buffer
 * and its header. It then hands each TPVPMatchCfg child of the root to
 * ReadTPVPMatchCfgDataFromXml. That method fills the scalar fields and builds the condition and
 * prize arrays through the two smaller readers. GetConfigList and GetConfigMap return the loader's
 * own collections, not copies.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{
	public class PVPMatchCfgLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "PVPMatchCfg"; }
		}
		/// <summary>
		/// Clearing happens before the null check, so every call, even a failing one, discards the
		/// previous load. A failure part way through keeps the rows parsed before it in both
		/// collections. Returns -1 for a null buffer, the parser's code if parsing fails, and 0
		/// otherwise.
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

					// Root children with any other tag are skipped without error, and the tag
					// comparison is case sensitive.
					if(! sl.Tag.Equals("TPVPMatchCfg"))
						continue;

					TPVPMatchCfg TPVPMatchCfg_Config = new TPVPMatchCfg();
					ret = this.ReadTPVPMatchCfgDataFromXml(sl,ref TPVPMatchCfg_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TPVPMatchCfg_Config);
					// Hashtable.Add throws ArgumentException on a repeated ID. By then the row is
					// already in DataList, so DataList ends up holding one more row than DataMap.
					this.DataMap.Add(TPVPMatchCfg_Config.ID,TPVPMatchCfg_Config);
					
				}
			}
			
			return 0;
		}
		
		public ArrayList GetConfigList()
		{
			// The same ArrayList instance is returned on every call, so the next
			// ReadDataFromXmlBuffer empties the list that earlier callers hold.
			return DataList;
		}
		
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}

		
		/// <summary>
		/// 从xml读取PVP匹配条件数据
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
		private int ReadMatchConditionDataFromXml(SecurityElement dataNode,ref MatchCondition structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Unknown child tags are ignored, and absent ones leave the field at its
					// default. Int32.Parse throws on text that is not an integer, and that
					// exception leaves this method instead of a nonzero result code.
					switch(Node.Tag)
					{	
					case "ConditionID":
						structInfo.ConditionID = Int32.Parse(Node.Text);
						break;
					case "ConditionValue":
						structInfo.ConditionValue = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取PVP匹配奖励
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
		private int ReadMatchPrizeDataFromXml(SecurityElement dataNode,ref MatchPrize structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					switch(Node.Tag)
					{	
					case "PrizeID":
						structInfo.PrizeID = Int32.Parse(Node.Text);
						break;
					case "PrizeNum":
						structInfo.PrizeNum = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}

		/// <summary>
		/// 从xml读取PVP匹配数据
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
		private int ReadTPVPMatchCfgDataFromXml(SecurityElement dataNode,ref TPVPMatchCfg structInfo)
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
					case "SceneId":
						structInfo.SceneId = Int32.Parse(Node.Text);
						break;
					case "DesktopId":
						structInfo.DesktopId = Int32.Parse(Node.Text);
						break;
					case "Name":
						structInfo.Name = Node.Text;
						break;
					case "RoomType":
						structInfo.RoomType = Int32.Parse(Node.Text);
						break;
					case "EntryFee":
						structInfo.EntryFee = Int32.Parse(Node.Text);
						break;
					case "TaxGold":
						structInfo.TaxGold = Int32.Parse(Node.Text);
						break;
					case "EntryMaxGold":
						structInfo.EntryMaxGold = Int32.Parse(Node.Text);
						break;
					case "EntryMinLev":
						structInfo.EntryMinLev = Int32.Parse(Node.Text);
						break;
					case "EntryMinCueLev":
						structInfo.EntryMinCueLev = Int32.Parse(Node.Text);
						break;
					case "RewardGold":
						structInfo.RewardGold = Int32.Parse(Node.Text);
						break;
					case "GameRuler":
						structInfo.GameRuler = Int32.Parse(Node.Text);
						break;
					case "RoomLevel":
						structInfo.RoomLevel = Int32.Parse(Node.Text);
						break;
					case "SortIndex":
						structInfo.SortIndex = Int32.Parse(Node.Text);
						break;
					case "GameMode":
						structInfo.GameMode = Int32.Parse(Node.Text);
						break;
					//匹配条件起始
					case "ConditionCount":
						structInfo.ConditionCount = Int32.Parse(Node.Text);
						break;
					case "ConditionList":
						if(null == structInfo.ConditionList)
						{
							count = 0;
							// The array is sized from ConditionCount as read so far, so
							// ConditionCount must come before the first ConditionList node.
							// Otherwise the length is 0 and every ConditionList node is dropped.
							structInfo.ConditionList = new MatchCondition[structInfo.ConditionCount];
						}
						// Example: ConditionCount 2 followed by three ConditionList nodes fills
						// indexes 0 and 1 and skips the third.
						if(count < structInfo.ConditionCount)
						{
							structInfo.ConditionList[count] = new MatchCondition();
							this.ReadMatchConditionDataFromXml(Node,ref structInfo.ConditionList[count++]);
						}
						break;
					//匹配奖励起始
					case "PrizeCount":
						structInfo.PrizeCount = Int32.Parse(Node.Text);
						break;
					case "PrizeList":
						if(null == structInfo.PrizeList)
						{
							// count serves both lists and is reset only when an array is first
							// created. The code therefore relies on all ConditionList nodes coming
							// before the first PrizeList node, and on PrizeCount coming before
							// PrizeList.
							count = 0;
							structInfo.PrizeList = new MatchPrize[structInfo.PrizeCount];
						}
						if(count < structInfo.PrizeCount)
						{
							structInfo.PrizeList[count] = new MatchPrize();
							this.ReadMatchPrizeDataFromXml(Node,ref structInfo.PrizeList[count++]);
						}
						break;
					case "ExchangeSceneId":
						structInfo.ExchangeSceneId = Int32.Parse(Node.Text);
						break;
					case "MinJumpGold":
						structInfo.MinJumpGold = Int32.Parse(Node.Text);
						break;
					case "MaxJumpGold":
						structInfo.MaxJumpGold = Int32.Parse(Node.Text);
						break;
					case "ExchangeGoldId":
						structInfo.ExchangeGoldId = Int32.Parse(Node.Text);
						break;
					case "ExpressionGoldCost":
						structInfo.ExpressionGoldCost = Int32.Parse(Node.Text);
						break;
					}//switch
				}//for
			}
			
			return 0;
		}
		
		/// <summary>
		/// Receives the resource header that LoadFromMomory parses from the buffer on each load.
		/// </summary>
		private tagTResHeadAll resHeadAll;
		private ArrayList DataList = new ArrayList();
		/// <summary>
		/// Keyed by the boxed int ID, so lookups must use an int key.
		/// </summary>
		private Hashtable DataMap = new Hashtable();
	}
	
}
