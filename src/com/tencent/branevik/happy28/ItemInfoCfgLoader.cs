/*
 * Loads item definition rows from a configuration buffer into TItemInfoCfg objects holding stack
 * limit, synthesis and chip IDs, quality and level values, name, description, atlas and default
 * deadline. ReadDataFromXmlBuffer clears the collections, parses the buffer through XMLReader, and
 * reads every top-level TItemInfoCfg element. Each record then goes into the ordered list and the
 * ID-keyed Hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 物品信息配置
 **/
	public class ItemInfoCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public ItemInfoCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "ItemInfoCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		/// <summary>
		/// Thirteen tags are recognised: ten are parsed with int.Parse and three (Name, Desc,
		/// Atlas) are copied as text. A row may omit any of them, leaving 0 or null in that field.
		/// </summary>
		private int ReadTItemInfoCfgDataFromXml(SecurityElement dataNode, ref TItemInfoCfg structInfo)
		{
			int iRet = 0;
			if (dataNode.Children.Count>0)
			{
				for (int i=0;i<dataNode.Children.Count;i++) 
				{
					SecurityElement node = dataNode.Children[i] as SecurityElement;
					switch (node.Tag) 
					{
					case "ID":
						structInfo.ID = int.Parse(node.Text);
						break;
					case "Limit":
						structInfo.Limit = int.Parse(node.Text);
						break;
					case "SynthID":
						structInfo.SynthID = int.Parse(node.Text);
						break;
					case "ChipId":
						structInfo.ChipId = int.Parse(node.Text);
						break;
					case "QualityLv":
						structInfo.QualityLv = int.Parse(node.Text);
						break;
					case "QualityEffectsSwitch":
						structInfo.QualityEffectsSwitch = int.Parse(node.Text);
						break;
					case "HighestLv":
						structInfo.HighestLv = int.Parse(node.Text);
						break;
					case "Proficiency":
						structInfo.Proficiency = int.Parse(node.Text);
						break;
					case "Proficiency2":
						structInfo.Proficiency2 = int.Parse(node.Text);
						break;
					case "Name":
						structInfo.Name = node.Text;
						break;
					case "Desc":
						structInfo.Desc = node.Text;
						break;
					case "Atlas":
						structInfo.Atlas = node.Text;
						break;
					case "DefaultItemDeadline":
						// Tag order in the XML does not matter, because each child is matched on
						// its own; a repeated tag overwrites the earlier value.
						structInfo.DefaultItemDeadline = int.Parse(node.Text);
						break;
					}
				}
			}
			return 0;
		}
		
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{
			DataList.Clear ();
			DataMap.Clear ();
			
			// The -1 for a null buffer comes after the clear, so the previous item table is gone.
			if (buffer == null) {
				return -1;
			}
			
			SecurityElement xmlNodeRoot = null;
			
			int iRet = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref xmlNodeRoot);
			if (iRet != 0) {
				return iRet;
			}
			
			//read all children
			if (xmlNodeRoot.Children.Count>0)
			{	
				for (int index=0;index<xmlNodeRoot.Children.Count;index++) 
				{
					SecurityElement dataNode = xmlNodeRoot.Children[index] as SecurityElement;
					//is dataNode null?
					if (dataNode == null || !dataNode.Tag.Equals("TItemInfoCfg")) 
					{
						continue;
					}

					//read info to struct.
					TItemInfoCfg structInfo = new TItemInfoCfg();
					iRet = ReadTItemInfoCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// Looking up an item ID in the map returns the same object that DataList
					// holds.
					DataMap.Add(structInfo.ID, structInfo);
				}
			}
			return 0;
		}
		
		//get cfgLoader List
		public ArrayList GetConfigList()
		{
			return DataList;
		}
		//get cfgLoader Map
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}
	}
}
