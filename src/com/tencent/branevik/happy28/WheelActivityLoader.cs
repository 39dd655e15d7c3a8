/*
 * Reads the wheel activity table from an XML byte buffer into TWheelActivity rows and exposes them
 * as a document-order list and a Hashtable keyed by ID. ReadDataFromXmlBuffer clears both
 * collections, loads the root via XMLReader and skips children whose tag is not TWheelActivity. It
 * fills each remaining row field by field from its child tags, then adds it to both. The getters
 * return the collections themselves, which the next read empties.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// One activity row; ShowName is kept as text and every other field is a parsed integer, each 0
    /// or null when its tag is absent.
    /// </summary>
    public class TWheelActivity : TConfig
    {
        public const int MAX_STRING_COUNT = 256;

        #region 结构体数据
        public int ID;
		public int PacketID;
		public string ShowName;
		public int ShowIcon;
		public int ActivityID;
		public int FeeType;
		#endregion
    }

    public class WheelActivityLoader : IConfigLoader
    {
        #region 需要读取到的数据
        private tagTResHeadAll resHeadAll;
        #endregion

        #region 数据列表
        private ArrayList DataList = new ArrayList();
        private Hashtable DataMap = new Hashtable();
        #endregion
        /// <summary>
        /// 配置文件名
        /// </summary>
        public string ConfigName
        {
            get { return "WheelActivity"; }
        }
        /// <summary>
        /// Tags are matched case-sensitively by the switch; unrecognised ones are ignored and a
        /// repeated tag overwrites the earlier value. Any of the five integer fields with empty or
        /// non-numeric text throws from int.Parse; otherwise the result is always 0.
        /// </summary>
        private int ReadTWheelActivityDataFromXml(SecurityElement dataNode, ref TWheelActivity structInfo)
        {
            int iRet = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; j++)
                {
                    SecurityElement fieldNode = dataNode.Children[j] as SecurityElement;
                    switch (fieldNode.Tag)
                    {
                        case "ID":
                            structInfo.ID = int.Parse(fieldNode.Text);
                            break;
						case "PacketID":
                            structInfo.PacketID = int.Parse(fieldNode.Text);
                            break;
						case "ShowName":
                            structInfo.ShowName = fieldNode.Text;
                            break;
						case "ShowIcon":
                            structInfo.ShowIcon = int.Parse(fieldNode.Text);
                            break;
						case "ActivityID":
                            structInfo.ActivityID = int.Parse(fieldNode.Text);
                            break;
						case "FeeType":
                            structInfo.FeeType = int.Parse(fieldNode.Text);
                            break;
                       default:
                            break;
                    }
                }
            }
            return 0;
        }

        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            DataList.Clear();
            DataMap.Clear();

            // Returns -1 for a null buffer, with both collections already emptied above.
            if (buffer == null) return -1;

            SecurityElement RootNode = null;
            int nRet = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref RootNode);
            if (nRet != 0)
            {
                return nRet;
            }

            if (RootNode.Children.Count > 0)
            {
                for (int i = 0; i < RootNode.Children.Count; i++)
                {
                    SecurityElement dataNode = RootNode.Children[i] as SecurityElement;

                    // The null test also covers children that are not SecurityElement instances.
                    if (dataNode == null || !dataNode.Tag.Equals("TWheelActivity"))
                    {
                        continue;
                    }

                    TWheelActivity structInfo = new TWheelActivity();
                    nRet = ReadTWheelActivityDataFromXml(dataNode, ref structInfo);
                    if (nRet != 0)
                    {
                        return nRet;
                    }
					
					DataList.Add(structInfo);
                    // A second row with the same ID throws ArgumentException here, leaving it in
                    // DataList but not in DataMap.
                    DataMap.Add(structInfo.ID, structInfo);
                }
            }
            return 0;
        }

		//----------------Loader中定义必须要的公用函数-------------------------------------------	
        public ArrayList GetConfigList()
        {
            return DataList;
        }

        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
	}
}
