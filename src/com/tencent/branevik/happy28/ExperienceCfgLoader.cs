/*
 * Loads TExperienceCfg rows from a configuration buffer. Each row holds an ID, a NeedExp value, an
 * AwardCount, and four fixed award slots, each with an ID, a count and a duration.
 * ReadDataFromXmlBuffer resets the collections and gets the parsed tree from XMLReader. It sends
 * each top-level TExperienceCfg element to the field reader, then appends the result to the list
 * and indexes it by ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 体验配置
 **/
	public class ExperienceCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public ExperienceCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "ExperienceCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		/// <summary>
		/// Each award slot from 1 to 4 has its own ID, Count and Duration tag. AwardCount is read
		/// as an independent value and is not checked against the slots present: AwardCount 2 with
		/// all four slots supplied keeps all four.
		/// </summary>
		private int ReadTExperienceCfgDataFromXml(SecurityElement dataNode, ref TExperienceCfg structInfo)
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
					case "NeedExp":
						structInfo.NeedExp = int.Parse(node.Text);
						break;
					case "AwardCount":
						structInfo.AwardCount = int.Parse(node.Text);
						break;
					case "AwardID1":
						structInfo.AwardID1 = int.Parse(node.Text);
						break;
					case "AwardCount1":
						structInfo.AwardCount1 = int.Parse(node.Text);
						break;
					case "AwardDuration1":
						structInfo.AwardDuration1 = int.Parse(node.Text);
						break;
					case "AwardID2":
						structInfo.AwardID2 = int.Parse(node.Text);
						break;
					case "AwardCount2":
						structInfo.AwardCount2 = int.Parse(node.Text);
						break;
					case "AwardDuration2":
						structInfo.AwardDuration2 = int.Parse(node.Text);
						break;
					case "AwardID3":
						structInfo.AwardID3 = int.Parse(node.Text);
						break;
					case "AwardCount3":
						structInfo.AwardCount3 = int.Parse(node.Text);
						break;
					case "AwardDuration3":
						structInfo.AwardDuration3 = int.Parse(node.Text);
						break;
					case "AwardID4":
						structInfo.AwardID4 = int.Parse(node.Text);
						break;
					case "AwardCount4":
						structInfo.AwardCount4 = int.Parse(node.Text);
						break;
					case "AwardDuration4":
						structInfo.AwardDuration4 = int.Parse(node.Text);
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
					// The as-cast yields null for a child that is not a SecurityElement, and the
					// following check skips it together with elements carrying other tags.
					SecurityElement dataNode = xmlNodeRoot.Children[index] as SecurityElement;
					//is dataNode null?
					if (dataNode == null || !dataNode.Tag.Equals("TExperienceCfg")) 
					{
						continue;
					}

					//read info to struct.
					TExperienceCfg structInfo = new TExperienceCfg();
					iRet = ReadTExperienceCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// DataList receives the row before DataMap, so if Add throws on a repeated ID,
					// the list already holds that row while the map does not.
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
