/*
 * Loads rows holding an int ID and a text Content from a configuration buffer into a list in
 * document order and a Hashtable keyed by ID. A load clears both collections and lets XMLReader
 * parse the buffer. It skips top-level children not tagged TBroadCastCfg and builds one record per
 * remaining element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 广播配置表
 **/
	public class BroadCastCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public BroadCastCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "BroadCastCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTBroadCastCfgDataFromXml(SecurityElement dataNode, ref TBroadCastCfg structInfo)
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
					case "Content":
						structInfo.Content = node.Text;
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
			
			// A null buffer returns -1 after the collections have already been cleared, so the
			// loader ends up empty instead of keeping the previous load.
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
					if (dataNode == null || !dataNode.Tag.Equals("TBroadCastCfg")) 
					{
						continue;
					}

					//read info to struct.
					TBroadCastCfg structInfo = new TBroadCastCfg();
					iRet = ReadTBroadCastCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// Hashtable.Add throws ArgumentException on a repeated key. With two rows both
					// having ID 7, the list receives the second row first, then the map throws,
					// and the rest of the buffer is not read.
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
