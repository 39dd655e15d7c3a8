/*
 * Turns an XML config buffer into ID-to-integer records, each kept in an ordered list and in a
 * table keyed by ID. ReadDataFromXmlBuffer clears both stores, has XMLReader.LoadFromMomory parse
 * the buffer, and fills one TNumberCfg from each TNumberCfg child through
 * ReadTNumberCfgDataFromXml. The getters return those same stores.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class NumberCfgLoader : IConfigLoader
    {
        /// <summary>
        /// Header output of XMLReader.LoadFromMomory, refilled by ref on each load.
        /// </summary>
        tagTResHeadAll resHeadAll;

        ArrayList DataList = new ArrayList();
        Hashtable DataMap = new Hashtable();


        // Configuration Name
        public string ConfigName
        {
            get { return "NumberCfg"; }
        }


        // Read TNumberCfg DataNode From Xml
        private int ReadTNumberCfgDataFromXml(SecurityElement dataNode, ref TNumberCfg structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Case-sensitive tag match. Unknown tags are skipped, and a repeated tag
                    // overwrites the earlier value.
                    switch (element.Tag)
                    {                    
                               
                    case "ID": 
                        structInfo.ID = int.Parse(element.Text); 
                        break;               
                    case "Value": 
                        // A missing Value child leaves 0, so 0 cannot be told apart from an absent
                        // value. int.Parse throws on non-integer text.
                        structInfo.Value = int.Parse(element.Text); 
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path; parse errors arrive as exceptions instead.
            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Cleared before the null check, so a failed call still leaves both stores empty.
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            // A nonzero reader result is returned unchanged.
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
                    if (itemElement != null && itemElement.Tag.Equals("TNumberCfg"))
                    {
                        TNumberCfg structInfo = new TNumberCfg();
                        i = ReadTNumberCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Keyed by boxed int ID, so lookups must use an int. A repeated ID makes
                        // Add throw after earlier records are stored.
                        DataMap.Add(structInfo.ID, structInfo);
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
