/*
 * Parses the rule table from an XML byte buffer into TRuleCfg rows, each kept both in a list in
 * document order and in a Hashtable keyed by its ID. ReadDataFromXmlBuffer empties both
 * collections, loads the root element through XMLReader and skips children not tagged TRuleCfg. It
 * fills each remaining row by matching its child tags to fields, then adds it. GetConfigList and
 * GetConfigMap hand out those same collections, so the next read empties what callers hold.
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
    /// One rule row; any field whose tag is missing keeps its default of 0 or null. Only ID and
    /// RuleIndex are parsed as numbers.
    /// </summary>
    public class TRuleCfg : TConfig
    {
        #region 结构体数据
        public int ID;
		public string RuleName;
		public string RuleTitle;
		public string BaseRule;
		public string WinRule;
		public string FreeBall;
		public string ResultRule;
		public string RuleType;
		public int RuleIndex;
		public string RulePic;
		#endregion
    }

    public class RuleCfgLoader : IConfigLoader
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
            get { return "RuleCfg"; }
        }
        /// <summary>
        /// Unknown tags are ignored and a repeated tag keeps its last value. Returns 0 on every
        /// path; empty or non-numeric ID or RuleIndex text makes int.Parse throw instead.
        /// </summary>
        private int ReadTRuleCfgDataFromXml(SecurityElement dataNode, ref TRuleCfg structInfo)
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
						case "RuleName":
                            structInfo.RuleName = fieldNode.Text;
                            break;
						case "RuleTitle":
                            structInfo.RuleTitle = fieldNode.Text;
                            break;
						case "BaseRule":
                            structInfo.BaseRule = fieldNode.Text;
                            break;
						case "WinRule":
                            structInfo.WinRule = fieldNode.Text;
                            break;
						case "FreeBall":
                            structInfo.FreeBall = fieldNode.Text;
                            break;
						case "ResultRule":
                            structInfo.ResultRule = fieldNode.Text;
                            break;
						case "RuleType":
                            structInfo.RuleType = fieldNode.Text;
                            break;
						case "RuleIndex":
                            structInfo.RuleIndex = int.Parse(fieldNode.Text);
                            break;
						case "RulePic":
                            structInfo.RulePic = fieldNode.Text;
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
            // Clearing before the null check means a null buffer returns -1 with both collections
            // empty, and a failure later leaves only the rows read before it.
            DataList.Clear();
            DataMap.Clear();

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

                    // Children that are not elements or carry another tag are skipped without
                    // error.
                    if (dataNode == null || !dataNode.Tag.Equals("TRuleCfg"))
                    {
                        continue;
                    }

                    TRuleCfg structInfo = new TRuleCfg();
                    nRet = ReadTRuleCfgDataFromXml(dataNode, ref structInfo);
                    if (nRet != 0)
                    {
                        return nRet;
                    }
					
					DataList.Add(structInfo);
                    // Hashtable.Add throws ArgumentException on a repeated ID; by then the
                    // duplicate row is already in DataList, so the list has one more row than the
                    // map.
                    DataMap.Add(structInfo.ID, structInfo);
                }
            }
            return 0;
        }

		//----------------Loader中定义必须要的公用函数-------------------------------------------	
        public ArrayList GetConfigList()
        {
            // Returns the field itself, not a copy.
            return DataList;
        }

        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
	}
}
