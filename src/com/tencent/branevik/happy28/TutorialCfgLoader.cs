/*
 * Loads the tutorial table from an XML byte buffer into TTutorialCfg rows of two integers, keeping
 * them in a document-order list and in a Hashtable keyed by ID. Each read empties both collections
 * first, loads the root through XMLReader, turns each TTutorialCfg child into a row by tag name
 * and adds it. The getters return the collections themselves.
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
    /// A row whose ID or Value tag is absent keeps 0 for that field.
    /// </summary>
    public class TTutorialCfg : TConfig
    {
        #region 结构体数据
        public int ID;
		public int Value;
		#endregion
    }

    public class TutorialCfgLoader : IConfigLoader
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
            get { return "TutorialCfg"; }
        }
        /// <summary>
        /// Both fields go through int.Parse, so empty or non-numeric text throws rather than
        /// returning an error; the result is 0 on every path.
        /// </summary>
        private int ReadTTutorialCfgDataFromXml(SecurityElement dataNode, ref TTutorialCfg structInfo)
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
						case "Value":
                            structInfo.Value = int.Parse(fieldNode.Text);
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

            // A null buffer returns -1 after the clear above, leaving no rows.
            if (buffer == null) return -1;

            SecurityElement RootNode = null;
            // Any nonzero result from the XML loader is returned unchanged.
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

                    if (dataNode == null || !dataNode.Tag.Equals("TTutorialCfg"))
                    {
                        continue;
                    }

                    TTutorialCfg structInfo = new TTutorialCfg();
                    nRet = ReadTTutorialCfgDataFromXml(dataNode, ref structInfo);
                    if (nRet != 0)
                    {
                        return nRet;
                    }
					
					DataList.Add(structInfo);
                    // Two rows with ID 3 make Hashtable.Add throw on the second, after it was
                    // already appended to DataList; rows read earlier stay loaded.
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
