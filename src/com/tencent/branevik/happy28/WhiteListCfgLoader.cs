/*
 * Loads the whitelist table from an XML byte buffer into TWhiteListCfg rows holding an index and
 * two account numbers. ReadDataFromXmlBuffer empties its list and map, loads the root through
 * XMLReader and keeps only children tagged TWhiteListCfg. It fills each row from its child tags
 * and adds it to both collections. Unlike the other tables the map is keyed by Index, and the
 * getters hand out the live collections, which the next read clears.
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
    /// One whitelist row. The UIN fields are 64-bit, so any unsigned 32-bit account number fits.
    /// </summary>
    public class TWhiteListCfg : TConfig
    {
        #region 结构体数据
        public int Index;
		public long QQUin;
		public long WXUin;
		#endregion
    }

    public class WhiteListCfgLoader : IConfigLoader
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
            get { return "WhiteListCfg"; }
        }
        /// <summary>
        /// Always returns 0; parse failures surface as exceptions from int.Parse and long.Parse, not
        /// as return codes.
        /// </summary>
        private int ReadTWhiteListCfgDataFromXml(SecurityElement dataNode, ref TWhiteListCfg structInfo)
        {
            int iRet = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; j++)
                {
                    SecurityElement fieldNode = dataNode.Children[j] as SecurityElement;
                    // Tag names must match exactly; other tags are skipped, and a missing tag
                    // leaves its field at 0.
                    switch (fieldNode.Tag)
                    {
                        case "Index":
                            structInfo.Index = int.Parse(fieldNode.Text);
                            break;
						case "QQUin":
                            structInfo.QQUin = long.Parse(fieldNode.Text);
                            break;
						case "WXUin":
                            structInfo.WXUin = long.Parse(fieldNode.Text);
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

            // The clear above runs first, so a null buffer returns -1 with no rows kept.
            if (buffer == null) return -1;

            SecurityElement RootNode = null;
            int nRet = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref RootNode);
            // A nonzero code from the XML loader is passed back unchanged, with no rows loaded.
            if (nRet != 0)
            {
                return nRet;
            }

            if (RootNode.Children.Count > 0)
            {
                for (int i = 0; i < RootNode.Children.Count; i++)
                {
                    SecurityElement dataNode = RootNode.Children[i] as SecurityElement;

                    if (dataNode == null || !dataNode.Tag.Equals("TWhiteListCfg"))
                    {
                        continue;
                    }

                    TWhiteListCfg structInfo = new TWhiteListCfg();
                    nRet = ReadTWhiteListCfgDataFromXml(dataNode, ref structInfo);
                    if (nRet != 0)
                    {
                        return nRet;
                    }
					
					DataList.Add(structInfo);
                    // Keyed by Index, not by either UIN, so two rows with the same Index make
                    // Hashtable.Add throw ArgumentException; the row is already in DataList, and
                    // earlier rows stay loaded.
                    DataMap.Add(structInfo.Index, structInfo);
                }
            }
            return 0;
        }

		//----------------Loader中定义必须要的公用函数-------------------------------------------	
        public ArrayList GetConfigList()
        {
            // Returns the field itself; a later ReadDataFromXmlBuffer clears this same list.
            return DataList;
        }

        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
	}
}
