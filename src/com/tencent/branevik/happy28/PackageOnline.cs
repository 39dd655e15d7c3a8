/*
 * Defines the online gift package row, an ID plus a countdown, and a loader that fills a list and
 * an ID-keyed table from an XML buffer. ReadDataFromXmlBuffer clears both collections and parses
 * the buffer with XMLReader.LoadFromMomory. It then passes each TPackageOnline child of the root
 * to ReadTPackageOnlineDataFromXml. GetConfigList and GetConfigMap then return those same
 * collection instances.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.tencent.branevik.happy28
{ 
	public class TPackageOnline : TConfig
	{
		public int ID;
		///<summary>
		///礼包时间
		///</summary>
		public int CountDown;
	}
	
	public class PackageOnlineLoader:IConfigLoader
	{
		public string ConfigName
		{
			get { return "PackageOnline"; }
		}
		/// <summary>
		/// A null buffer returns -1 after the old data has already been cleared. A repeated ID
		/// makes Hashtable.Add throw after the row was appended to DataList, and rows parsed before
		/// any failure stay loaded.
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

					if(! sl.Tag.Equals("TPackageOnline"))
						continue;

					TPackageOnline TPackageOnline_Config = new TPackageOnline();
					ret = this.ReadTPackageOnlineDataFromXml(sl,ref TPackageOnline_Config);
					
					if(ret != 0)
						return ret;
					this.DataList.Add(TPackageOnline_Config);
					this.DataMap.Add(TPackageOnline_Config.ID,TPackageOnline_Config);
					
				}
			}
			
			return 0;
		}
		
		public ArrayList GetConfigList()
		{
			return DataList;
		}
		
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}

		
		/// <summary>
		/// 从xml读取在线礼包数据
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
		private int ReadTPackageOnlineDataFromXml(SecurityElement dataNode,ref TPackageOnline structInfo)
		{
			
			int count = 0;
			
			if(dataNode.Children.Count>0)
			{
				for (int i=0; i<dataNode.Children.Count;i++)
				{
					SecurityElement Node = dataNode.Children[i] as SecurityElement;
					
					// Only ID and CountDown are read. Other tags are ignored, a missing tag leaves
					// its field at 0, and Int32.Parse throws on non-integer text.
					switch(Node.Tag)
					{	
					case "ID":
						structInfo.ID = Int32.Parse(Node.Text);
						break;
					case "CountDown":
						structInfo.CountDown = Int32.Parse(Node.Text);
						break;
					}
				}
			}
			
			return 0;
		}
		
		private tagTResHeadAll resHeadAll;
		private ArrayList DataList = new ArrayList();
		private Hashtable DataMap = new Hashtable();
	}
	
}
