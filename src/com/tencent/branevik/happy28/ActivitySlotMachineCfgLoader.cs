/*
 * Turns a configuration buffer into ResActivitySlotMachine records, kept both in document order
 * and keyed by ID. ReadDataFromXmlBuffer must run before the two getters return anything. It first
 * empties both collections and hands the buffer to XMLReader. It then passes each top-level
 * element tagged ResActivitySlotMachine to the per-record reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 摇奖机配置
 **/
	public class ActivitySlotMachineCfgLoader : IConfigLoader
	{
		/// <summary>
		/// Filled through the ref argument of XMLReader.LoadFromMomory on every load; nothing else
		/// in this class reads it.
		/// </summary>
		private tagTResHeadAll resHeadAll;
		public ActivitySlotMachineCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "ActivitySlotMachineCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		/// <summary>
		/// Copies the text of each recognised child element into the field of the same name.
		/// Unrecognised tags are ignored, and a missing tag leaves its field at the default.
		/// Non-numeric text makes Parse throw, and the exception leaves the caller rather than
		/// producing a nonzero return.
		/// </summary>
		private int ReadResActivitySlotMachineDataFromXml(SecurityElement dataNode, ref ResActivitySlotMachine structInfo)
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
					case "Num1":
						structInfo.Num1 = int.Parse(node.Text);
						break;
					case "Num2":
						structInfo.Num2 = int.Parse(node.Text);
						break;
					case "Num3":
						structInfo.Num3 = int.Parse(node.Text);
						break;
					case "IsEffect":
						// sbyte.Parse accepts only -128 to 127, so text such as "200" throws
						// OverflowException.
						structInfo.IsEffect = sbyte.Parse(node.Text.Trim());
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
					if (dataNode == null || !dataNode.Tag.Equals("ResActivitySlotMachine")) 
					{
						continue;
					}

					//read info to struct.
					ResActivitySlotMachine structInfo = new ResActivitySlotMachine();
					iRet = ReadResActivitySlotMachineDataFromXml(dataNode, ref structInfo);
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
			return DataList;
		}
		//get cfgLoader Map
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}
	}
}
