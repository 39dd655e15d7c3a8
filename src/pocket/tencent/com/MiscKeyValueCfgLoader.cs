/*
 * Turns an XML config buffer into records that each hold an ID and a fixed-length integer array,
 * kept in an ordered list and in a table keyed by ID. ReadDataFromXmlBuffer clears both stores,
 * has XMLReader.LoadFromMomory parse the buffer, and fills one TMiscKeyValueCfg per
 * TMiscKeyValueCfg child. The array comes from the space-separated text of the Values element.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Text.RegularExpressions;

namespace pocket.tencent.com
{
    public class MiscKeyValueCfgLoader : IConfigLoader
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
            get { return "MiscKeyValueCfg"; }
        }


        // Read TMiscKeyValueCfg DataNode From Xml
        private int ReadTMiscKeyValueCfgDataFromXml(SecurityElement dataNode, ref TMiscKeyValueCfg structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Case-sensitive tag match. Unknown tags are skipped, and a repeated ID or
                    // Count overwrites the earlier value.
                    switch (element.Tag)
                    {                    
                               
                    case "ID": 
                        structInfo.ID = int.Parse(element.Text); 
                        break;               
                    case "Count": 
                        structInfo.Count = int.Parse(element.Text); 
                        break;               
                    case "Values":
	                    if( structInfo.Values == null )
	                    {
		                    i = 0;
		                    // Sized from Count as it stands when the first Values element is met,
		                    // so Count must come earlier. If it does not, the array is empty and
		                    // no numbers are read.
		                    structInfo.Values = new int[structInfo.Count];
	                    }
	                    // i stays 0 here, so this holds whenever Count is positive. A later Values
	                    // element is parsed again and overwrites the earlier numbers.
	                    if( i < structInfo.Count )
	                    {
                            string data = element.Text;
                            // The pattern is a single literal space, so IgnoreCase has no effect.
                            // Two spaces in a row produce an empty token.
                            string[] ss = Regex.Split(data, " ", RegexOptions.IgnoreCase);
                            for (int h = 0; h < structInfo.Count; h++)
                            {
                                // Only the first Count tokens are read. With Count 3, the text 5
                                // 10 15 20 gives [5,10,15]. Fewer tokens than Count throws
                                // IndexOutOfRangeException, and an empty token throws
                                // FormatException.
                                structInfo.Values[h] = int.Parse(ss[h]);
                            }
	                    }
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path; parse errors surface as exceptions.
            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Cleared before the null check, so a failed call leaves both stores empty.
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            // A nonzero reader result is passed back unchanged.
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
                    if (itemElement != null && itemElement.Tag.Equals("TMiscKeyValueCfg"))
                    {
                        TMiscKeyValueCfg structInfo = new TMiscKeyValueCfg();
                        i = ReadTMiscKeyValueCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Keyed by boxed int ID. A repeated ID makes Add throw, and the records
                        // added before it are kept.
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
