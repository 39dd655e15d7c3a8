/*
 * Turns an XML config buffer into language records, each kept in an ordered list and in a table
 * keyed by its Key text. ReadDataFromXmlBuffer empties both stores and has
 * XMLReader.LoadFromMomory parse the buffer into a root element. Each direct child tagged
 * TLanguageCfg goes to ReadTLanguageCfgDataFromXml, and the filled record is appended to both
 * stores. GetConfigList and GetConfigMap return those same stores, so they show the last load,
 * including one that stopped partway.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;


namespace com.tencent.branevik.happy28
{
    public class LanguageCfgLoader : IConfigLoader
    {
        /// <summary>
        /// Header output of XMLReader.LoadFromMomory, filled by ref on each load and kept until the
        /// next one.
        /// </summary>
        tagTResHeadAll resHeadAll;

        ArrayList DataList = new ArrayList();
        Hashtable DataMap = new Hashtable();


        // Configuration Name
        public string ConfigName
        {
            get { return "LanguageCfg"; }
        }


        // Read TLanguageCfg DataNode From Xml
        private int ReadTLanguageCfgDataFromXml(SecurityElement dataNode, ref TLanguageCfg structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Tags match case-sensitively. Unknown tags are skipped, a repeated tag
                    // overwrites the earlier value, and a missing tag leaves the field at its
                    // default.
                    switch (element.Tag)
                    {                    
                               
                    case "Key": 
                        structInfo.Key = element.Text; 
                        break;               
                    case "Content": 
                        structInfo.Content = element.Text; 
                        break;               
                    case "Attitude": 
                        // int.Parse throws on empty or non-numeric text, so a bad Attitude ends
                        // the load with an exception rather than a return code.
                        structInfo.Attitude = int.Parse(element.Text); 
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path, so problems in a record reach the caller only as
            // exceptions.
            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Cleared before the null check, so a null buffer or failed parse still leaves both
            // stores empty.
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            int i = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref element);
            if (i != 0)
            {
                return i;
            }

            // Read Item Element To Config
            if (element.Children.Count > 0)
            {
                for (int j = 0; j < element.Children.Count; ++j)
                {
                    SecurityElement itemElement = element.Children[j] as SecurityElement;
                    if (itemElement != null && itemElement.Tag.Equals("TLanguageCfg"))
                    {
                        TLanguageCfg structInfo = new TLanguageCfg();
                        i = ReadTLanguageCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Hashtable.Add throws on a duplicate Key, and on a null Key from a record
                        // with no Key child; records added before that stay in the stores.
                        DataMap.Add(structInfo.Key, structInfo);
                    }
                }
            }

            return 0;
        }

        // Config List 
        public ArrayList GetConfigList()
        {
            return DataList;
        }

        // Config Map
        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
    }
}
