/*
 * Turns an XML config buffer into market category records, each with a nested array of item
 * entries. Records are kept in a list and in a table keyed by ID. ReadDataFromXmlBuffer clears
 * both stores, has XMLReader.LoadFromMomory parse the buffer, and hands each TMarketTypeCfg child
 * to ReadTMarketTypeCfgDataFromXml. That method calls ReadMarketTypeItemDataFromXml once per
 * ItemList child to fill the array.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class MarketTypeCfgLoader : IConfigLoader
    {
        tagTResHeadAll resHeadAll;

        ArrayList DataList = new ArrayList();
        Hashtable DataMap = new Hashtable();


        // Configuration Name
        public string ConfigName
        {
            get { return "MarketTypeCfg"; }
        }


        // Read MarketTypeItem DataNode From Xml
        private int ReadMarketTypeItemDataFromXml(SecurityElement dataNode, ref MarketTypeItem structInfo)
        {
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    // Only TypeID is read from an item entry; any other tag is ignored.
                    switch (element.Tag)
                    {                    
                               
                    case "TypeID": 
                        structInfo.TypeID = int.Parse(element.Text); 
                        break;               
                    default: break;
                    }
                }
            }

            // Returns 0 on every path; the caller does not check this result.
            return 0;
        }

        // Read TMarketTypeCfg DataNode From Xml
        private int ReadTMarketTypeCfgDataFromXml(SecurityElement dataNode, ref TMarketTypeCfg structInfo)
        {
            // Counts the entries stored in ItemList for this record. It is reset when the array is
            // first created.
            int i = 0;
            if (dataNode.Children.Count > 0)
            {
                for (int j = 0; j < dataNode.Children.Count; ++j)
                {
                    SecurityElement element = dataNode.Children[j] as SecurityElement;

                    switch (element.Tag)
                    {                    
                               
                    case "ID": 
                        structInfo.ID = int.Parse(element.Text); 
                        break;               
                    case "TypeName": 
                        structInfo.TypeName = element.Text; 
                        break;               
                    case "ItemCount": 
                        structInfo.ItemCount = int.Parse(element.Text); 
                        break;               
                    case "ItemList":
	                    // The array is sized from ItemCount as it stands when the first ItemList
	                    // child is met, so ItemCount must come earlier in the XML. If it comes
	                    // later, the array has length 0 and every entry is dropped. A negative
	                    // ItemCount makes the allocation throw OverflowException.
	                    if( structInfo.ItemList == null )
	                    {
		                    i = 0;
		                    structInfo.ItemList = new MarketTypeItem[structInfo.ItemCount];
	                    }
	                    // Entries beyond ItemCount are ignored. With ItemCount 2 and three
	                    // ItemList children, slots 0 and 1 are filled and the third child is
	                    // skipped. With fewer children than ItemCount, the trailing slots stay
	                    // null.
	                    if( i < structInfo.ItemCount )
	                    {
		                    structInfo.ItemList[i] = new MarketTypeItem();
		                    // The post-increment stores into slot i and then moves the counter on
		                    // for the next ItemList child.
		                    ReadMarketTypeItemDataFromXml(element, ref structInfo.ItemList[i++]);
	                    }
                        break;               
                    default: break;
                    }
                }
            }

            return 0;
        }


        // Load Config From Memory Buffer
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
            {
                return -1;
            }

            // Read Buffer To Element
            SecurityElement element = null;
            // A nonzero reader result is returned unchanged, with both stores already emptied.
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
                    if (itemElement != null && itemElement.Tag.Equals("TMarketTypeCfg"))
                    {
                        TMarketTypeCfg structInfo = new TMarketTypeCfg();
                        i = ReadTMarketTypeCfgDataFromXml(itemElement, ref structInfo);
                        if (i != 0)
                        {
                            return i;
                        }

                        DataList.Add(structInfo);
                        // Hashtable.Add throws on a repeated ID, keeping the records added before
                        // it.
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
