/*
 * Loads exchange rows, each holding a variable-length array of source entries, from a
 * configuration buffer into an ordered list and an ID-keyed Hashtable. ReadDataFromXmlBuffer walks
 * the top-level TCollectExchangeCfg elements. For each row it calls the row reader, which hands
 * every SourceItem child to the entry reader, a second level of the same tag-to-field copying. The
 * row reader sizes the source array from the SourceNum value it has already read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace com.tencent.branevik.happy28
{
    /**
 * @brief 募集兑换配置
 **/
    public class CollectExchangeCfgLoader : IConfigLoader
    {
        private tagTResHeadAll resHeadAll;
        public CollectExchangeCfgLoader()
        {
        }

        //config name.
        public string ConfigName { get { return "CollectExchangeCfg"; } }
        
        private System.Collections.ArrayList DataList = new System.Collections.ArrayList();
        private System.Collections.Hashtable DataMap = new System.Collections.Hashtable();
        
        /// <summary>
        /// Fills one source entry from the ID and Num children of a single SourceItem element;
        /// other tags are ignored.
        /// </summary>
        private int ReadResExchangeSourceItemDataFromXml(SecurityElement dataNode, ref ResExchangeSourceItem structInfo)
        {
            int iRet = 0;
            if (dataNode.Children.Count>0)
            {
                for (int i=0;i<dataNode.Children.Count;i++) 
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag) 
                    {
                    case "ID":
                        structInfo.ID = int.Parse(node.Text);
                        break;
                    case "Num":
                        structInfo.Num = int.Parse(node.Text);
                        break;
                    }
                }
            }
            return 0;
        }
        private int ReadTCollectExchangeCfgDataFromXml(SecurityElement dataNode, ref TCollectExchangeCfg structInfo)
        {
            // Here iRet serves as the next free slot in SourceItem rather than as an error code,
            // and the method returns 0 whatever its value.
            int iRet = 0;
            if (dataNode.Children.Count>0)
            {
                for (int i=0;i<dataNode.Children.Count;i++) 
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag) 
                    {
                    case "ID":
                        structInfo.ID = int.Parse(node.Text);
                        break;
                    case "SourceNum":
                        structInfo.SourceNum = int.Parse(node.Text);
                        break;
                    case "SourceItem":
                        //dimension1:
                        if (structInfo.SourceItem== null ) {
                            iRet = 0;
                            structInfo.SourceItem = new ResExchangeSourceItem[structInfo.SourceNum];
                        }
                        // Entries beyond SourceNum are dropped. With SourceNum 2 and three
                        // SourceItem children, slots 0 and 1 are filled, iRet reaches 2, and the
                        // third child is skipped. With fewer children than SourceNum, the unused
                        // slots stay null.
                        if (iRet < structInfo.SourceNum) {
                            structInfo.SourceItem[iRet] = new ResExchangeSourceItem();
                            // The post-increment passes slot iRet by reference first, then
                            // advances the index for the next SourceItem child.
                            ReadResExchangeSourceItemDataFromXml(node, ref structInfo.SourceItem[iRet++]);
                        }
                        break;
                    case "GiftID":
                        structInfo.GiftID = int.Parse(node.Text);
                        break;
                    case "LimitNum":
                        structInfo.LimitNum = int.Parse(node.Text);
                        break;
                    }
                }
            }
            return 0;
        }
        
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            // Because clearing happens before the null check, a failed load leaves both
            // collections empty, or partly filled if a later row throws.
            DataList.Clear ();
            DataMap.Clear ();
            
            if (buffer == null) {
                return -1;
            }
            
            SecurityElement xmlNodeRoot = null;
            
            int iRet = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref xmlNodeRoot);
            if (iRet != 0) {
                return iRet;
            }
            
            //read all children
            if (xmlNodeRoot.Children.Count>0)
            {   
                for (int index=0;index<xmlNodeRoot.Children.Count;index++) 
                {
                    SecurityElement dataNode = xmlNodeRoot.Children[index] as SecurityElement;
                    //is dataNode null?
                    if (dataNode == null || !dataNode.Tag.Equals("TCollectExchangeCfg")) 
                    {
                        continue;
                    }

                    //read info to struct.
                    TCollectExchangeCfg structInfo = new TCollectExchangeCfg();
                    iRet = ReadTCollectExchangeCfgDataFromXml(dataNode, ref structInfo);
                    if (iRet != 0) {
                        return iRet;
                    }
                    
                    DataList.Add(structInfo);
                    DataMap.Add(structInfo.ID, structInfo);
                }
            }
            return 0;
        }
        
        //get cfgLoader List
        public ArrayList GetConfigList()
        {
            return DataList;
        }
        //get cfgLoader Map
        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
    }
}
