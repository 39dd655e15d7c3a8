/*
 * Parses rows of ID, Sort, AtlasID, Frames and SoundPath from a configuration buffer into
 * TEmotionCfg objects. Each object is stored in a document-order list and in a Hashtable keyed by
 * ID. A load clears prior results and runs XMLReader, then reads only the top-level elements
 * tagged TEmotionCfg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 表情配置
 **/
	public class EmotionCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public EmotionCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "EmotionCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTEmotionCfgDataFromXml(SecurityElement dataNode, ref TEmotionCfg structInfo)
		{
			int iRet = 0;
			if (dataNode.Children.Count>0)
			{
				for (int i=0;i<dataNode.Children.Count;i++) 
				{
					SecurityElement node = dataNode.Children[i] as SecurityElement;
					// String switch matching is exact and case-sensitive, so an element named "id"
					// instead of "ID" leaves ID at 0.
					switch (node.Tag) 
					{
					case "ID":
						structInfo.ID = int.Parse(node.Text);
						break;
					case "Sort":
						structInfo.Sort = int.Parse(node.Text);
						break;
					case "AtlasID":
						structInfo.AtlasID = int.Parse(node.Text);
						break;
					case "Frames":
						structInfo.Frames = int.Parse(node.Text);
						break;
					case "SoundPath":
						structInfo.SoundPath = node.Text;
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
			// Any nonzero code from XMLReader is returned unchanged, with both collections already
			// emptied.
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
					if (dataNode == null || !dataNode.Tag.Equals("TEmotionCfg")) 
					{
						continue;
					}

					//read info to struct.
					TEmotionCfg structInfo = new TEmotionCfg();
					iRet = ReadTEmotionCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// Rows whose ID element is missing all get key 0, so a second such row makes
					// Add throw and stops the load.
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
