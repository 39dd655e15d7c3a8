/*
 * Turns an XML config buffer into loading-tip records, each kept in an ordered list and in a table
 * keyed by its Index. ReadDataFromXmlBuffer clears both stores and lets XMLReader.LoadFromMomory
 * parse the buffer. Each direct child tagged TLoadingTipsCfg is filled by
 * ReadTLoadingTipsCfgDataFromXml and then added to both stores. The getters return the stores
 * themselves, not copies.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class LoadingTipsCfgLoader : IConfigLoader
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
            get { return "LoadingTipsCfg"; }
        }


        // Read TLoadingTipsCfg DataNode From Xml
        private int ReadTLoadingTipsCfgDataFromXml(SecurityElement dataNode, ref TLoadingTipsCfg structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Unknown tags are ignored, and a repeated tag overwrites the earlier value
                    // (the last one wins).
                    switch (element.Tag)
                    {                    
                               
                    case "Index": 
                        // A record without an Index child keeps Index 0. int.Parse throws on text
                        // that is not a plain integer.
                        structInfo.Index = int.Parse(element.Text); 
                        break;               
                    case "Tips": 
                        structInfo.Tips = element.Text; 
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path; a parse failure escapes as an exception instead.
            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Cleared first, so a null buffer or failed parse still leaves both stores empty.
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            // A nonzero result from the reader is returned to the caller unchanged.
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
                    if (itemElement != null && itemElement.Tag.Equals("TLoadingTipsCfg"))
                    {
                        TLoadingTipsCfg structInfo = new TLoadingTipsCfg();
                        i = ReadTLoadingTipsCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Keys are boxed ints, so a lookup must pass an int; a long or string with
                        // the same digits does not match. A repeated Index makes Add throw.
                        DataMap.Add(structInfo.Index, structInfo);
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
