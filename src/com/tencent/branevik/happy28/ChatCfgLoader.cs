/*
 * Builds TChatCfg rows from a configuration buffer, keeping them in document order and in a
 * Hashtable keyed by the integer Key field rather than an ID. Each load clears both collections
 * and parses the buffer with XMLReader. Every top-level TChatCfg element then goes through the
 * per-record reader before being stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
	/**
 * @brief 聊天配置
 **/
	public class ChatCfgLoader : IConfigLoader
	{
		private tagTResHeadAll resHeadAll;
		public ChatCfgLoader()
		{
		}

		//config name.
		public string ConfigName { get { return "ChatCfg"; } }
		
		private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
		private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
		
		private int ReadTChatCfgDataFromXml(SecurityElement dataNode, ref TChatCfg structInfo)
		{
			int iRet = 0;
			if (dataNode.Children.Count>0)
			{
				for (int i=0;i<dataNode.Children.Count;i++) 
				{
					SecurityElement node = dataNode.Children[i] as SecurityElement;
					switch (node.Tag) 
					{
					case "Key":
						structInfo.Key = int.Parse(node.Text);
						break;
					case "TalkType":
						structInfo.TalkType = int.Parse(node.Text);
						break;
					case "ModeType":
						structInfo.ModeType = int.Parse(node.Text);
						break;
					case "Content":
						// The three string fields take the element text without parsing, so any
						// text is accepted; only Key, TalkType and ModeType can throw on malformed
						// input.
						structInfo.Content = node.Text;
						break;
					case "VoiceMale":
						structInfo.VoiceMale = node.Text;
						break;
					case "VoiceFamale":
						structInfo.VoiceFamale = node.Text;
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
					if (dataNode == null || !dataNode.Tag.Equals("TChatCfg")) 
					{
						continue;
					}

					//read info to struct.
					TChatCfg structInfo = new TChatCfg();
					iRet = ReadTChatCfgDataFromXml(dataNode, ref structInfo);
					if (iRet != 0) {
						return iRet;
					}
					
					DataList.Add(structInfo);
					// Keys are boxed ints, so GetConfigMap()[3] finds the row with Key 3, while a
					// long 3 does not match it. Two rows sharing a Key make Add throw.
					DataMap.Add(structInfo.Key, structInfo);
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
