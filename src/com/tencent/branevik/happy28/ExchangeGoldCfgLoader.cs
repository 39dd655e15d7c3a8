/*
 * Converts a configuration buffer into TExchangeGoldCfg rows holding gold and diamond amounts, a
 * scene, a display ID and a discount text. Each load clears the list and the ID-keyed Hashtable
 * and parses the buffer with XMLReader. It builds one record per top-level TExchangeGoldCfg
 * element, in document order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 兑换金币配置
 **/
	public class ExchangeGoldCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public ExchangeGoldCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "ExchangeGoldCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTExchangeGoldCfgDataFromXml(SecurityElement dataNode, ref TExchangeGoldCfg structInfo)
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
					case "Gold":
						structInfo.Gold = int.Parse(node.Text);
						break;
					case "Diamond":
						structInfo.Diamond = int.Parse(node.Text);
						break;
					case "Scene":
						structInfo.Scene = int.Parse(node.Text);
						break;
					case "ShowID":
						structInfo.ShowID = int.Parse(node.Text);
						break;
					case "DiscountInfo":
						// DiscountInfo is the only text field and is stored unparsed, while the
						// five numeric fields throw on non-integer text.
						structInfo.DiscountInfo = node.Text;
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
				// Only direct children of the root are examined; a TExchangeGoldCfg element nested
				// deeper is never reached.
				for (int index=0;index<xmlNodeRoot.Children.Count;index++) 
				{
					SecurityElement dataNode = xmlNodeRoot.Children[index] as SecurityElement;
					//is dataNode null?
					if (dataNode == null || !dataNode.Tag.Equals("TExchangeGoldCfg")) 
					{
						continue;
					}

					//read info to struct.
					TExchangeGoldCfg structInfo = new TExchangeGoldCfg();
					iRet = ReadTExchangeGoldCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// The list and the map share each record object, so a field changed through
					// one is seen through the other.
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
