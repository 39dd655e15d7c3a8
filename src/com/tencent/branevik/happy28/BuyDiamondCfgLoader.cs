/*
 * Reads top-up rows (ID, Diamond, Money, ShowID) from a configuration buffer and exposes them as
 * an ordered list and an ID-keyed Hashtable. ReadDataFromXmlBuffer resets both collections and
 * parses the buffer through XMLReader. It then fills one TBuyDiamondCfg per top-level
 * TBuyDiamondCfg element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 充值配置
 **/
	public class BuyDiamondCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public BuyDiamondCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "BuyDiamondCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTBuyDiamondCfgDataFromXml(SecurityElement dataNode, ref TBuyDiamondCfg structInfo)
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
					case "Diamond":
						structInfo.Diamond = int.Parse(node.Text);
						break;
					case "Money":
						// float.Parse uses the current thread culture, so text like "6.5" reads as
						// 6.5 only where the decimal separator is a period.
						structInfo.Money = float.Parse(node.Text);
						break;
					case "ShowID":
						structInfo.ShowID = int.Parse(node.Text);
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
					SecurityElement dataNode = xmlNodeRoot.Children[index] as SecurityElement;
					//is dataNode null?
					if (dataNode == null || !dataNode.Tag.Equals("TBuyDiamondCfg")) 
					{
						continue;
					}

					//read info to struct.
					TBuyDiamondCfg structInfo = new TBuyDiamondCfg();
					iRet = ReadTBuyDiamondCfgDataFromXml(dataNode, ref structInfo);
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
			// Returns the loader's own list, not a copy; the next ReadDataFromXmlBuffer call
			// clears it, which also empties any reference a caller still holds.
			return DataList;
		}
		//get cfgLoader Map
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}
	}
}
