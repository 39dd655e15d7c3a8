/*
 * Reads ID and URL pairs from a configuration buffer into TFaqURLCfg objects. A load clears the
 * list and the ID-keyed Hashtable, parses with XMLReader, and keeps only the top-level TFaqURLCfg
 * elements, in document order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 问题与反馈
 **/
	public class FaqURLCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public FaqURLCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "FaqURLCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTFaqURLCfgDataFromXml(SecurityElement dataNode, ref TFaqURLCfg structInfo)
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
					case "URL":
						// URL is kept as raw element text; it is not validated or parsed as a URI
						// here.
						structInfo.URL = node.Text;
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
			// A nonzero XMLReader result is returned as-is and leaves both collections empty.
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
					if (dataNode == null || !dataNode.Tag.Equals("TFaqURLCfg")) 
					{
						continue;
					}

					//read info to struct.
					TFaqURLCfg structInfo = new TFaqURLCfg();
					iRet = ReadTFaqURLCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					DataMap.Add(structInfo.ID, structInfo);
				}
			}
			return 0;
		}
		
		//get cfgLoader List
		public ArrayList GetConfigList()
		{
			// Callers get the live list, so entries they add or remove change what GetConfigMap's
			// counterpart list reports until the next load clears it.
			return DataList;
		}
		//get cfgLoader Map
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}
	}
}
