/*
 * Loads the activity prize table from an XML buffer into a list and a map keyed by ID.
 * ReadDataFromXmlBuffer selects TActivityPrizeCfg elements, and ReadTActivityPrizeCfgDataFromXml
 * fills each one and allocates its PrizeArray. ReadActivityPrizeCfgItemDataFromXml then fills
 * every item in that array. The collections are cleared on each load, and the getters return them
 * directly.
 */
using System;
using System.Collections;
using System.Security;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// One reward entry inside an activity prize: item ID, display name, quantity and duration,
    /// each read from a child element of the same name.
    /// </summary>
    public class ActivityPrizeCfgItem : TConfig
    {
        public const int MAX_ACT_PRIZE_NUM = 5;
        public const int MAX_ITEM_SHOW_NAME_LEN = 40;

        public int     ID;
        public String Name;
        public int     Count;
        public int     Duration;
    }

    public class TActivityPrizeCfg : TConfig
    {
        public const int MAX_ACT_PRIZE_NUM = 5;
        public const int MAX_ITEM_SHOW_NAME_LEN = 40;

        public int ID;		// 活动奖励ID
        public sbyte PrizeCount;		// 活动单项奖励个数
        /// <summary>
        /// Its length equals the value PrizeCount held when the first PrizeArray element was read.
        /// </summary>
        public ActivityPrizeCfgItem[] PrizeArray;
    }


    public class ActivityPrizeCfgLoader : IConfigLoader
    {
        #region IConfigLoader implementation

        private ArrayList DataList = new ArrayList();		// 所有数据
        /// <summary>
        /// Keyed by TActivityPrizeCfg.ID.
        /// </summary>
        private Hashtable DataMap = new Hashtable();		// key--Value 数据,Key = TConfig.Value
        private tagTResHeadAll resHeadAll;

        public string ConfigName
        {
            get { return "ActivityPrizeCfg"; }
        }

        /// <summary>
        /// Sets ID, Name, Count and Duration from matching children. Name keeps the raw text, other
        /// tags are ignored, and the result is always 0.
        /// </summary>
        int ReadActivityPrizeCfgItemDataFromXml(SecurityElement dataNode, ref ActivityPrizeCfgItem structInfo)
        {
            if (0 < dataNode.Children.Count)
            {
                for (int i = 0; i < dataNode.Children.Count; i++)
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag)
                    {
                        case "ID":
                            structInfo.ID = int.Parse(node.Text); 
                            break;
                        case "Name":
                            structInfo.Name = node.Text; 
                            break;
                        case "Count":
                            structInfo.Count = int.Parse(node.Text); 
                            break;
                        case "Duration":
                            structInfo.Duration = int.Parse(node.Text); 
                            break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// PrizeCount has to come before the PrizeArray elements. Example: PrizeCount 2 followed by
        /// three PrizeArray elements fills slots 0 and 1 and drops the third. PrizeArray elements
        /// with no earlier PrizeCount give a zero-length array and are all dropped. Parse failures
        /// throw instead of producing a non-zero return.
        /// </summary>
        int ReadTActivityPrizeCfgDataFromXml(SecurityElement dataNode, ref TActivityPrizeCfg structInfo)
        {
            int nIndexFor2 = 0;

            if (0 < dataNode.Children.Count)
            {
                for (int i = 0; i < dataNode.Children.Count; i++)
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag)
                    {
                        case "ID":
                            structInfo.ID = int.Parse(node.Text); 
                            break;
                        case "PrizeCount":
                            // sbyte limits the count to 127; a larger value throws
                            // OverflowException, and a negative one makes the array allocation
                            // below throw.
                            structInfo.PrizeCount = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "PrizeArray":
                            if (structInfo.PrizeArray == null)
                            {
                                nIndexFor2 = 0;
                                structInfo.PrizeArray = new ActivityPrizeCfgItem[structInfo.PrizeCount];
                            }
                            if (nIndexFor2 < structInfo.PrizeCount)
                            {
                                structInfo.PrizeArray[nIndexFor2] = new ActivityPrizeCfgItem();
                                ReadActivityPrizeCfgItemDataFromXml(node, ref structInfo.PrizeArray[nIndexFor2++]);
                            }
                            break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 for a null buffer, the load code when it is non-zero, and otherwise 0. The
        /// collections are emptied first in every case.
        /// </summary>
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {

            DataList.Clear();
            DataMap.Clear();

            if (buffer == null)
                return -1;

            SecurityElement root = null;

            int nRetCode = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref root);

            if (nRetCode != 0)
                return nRetCode;

            if (0 < root.Children.Count)
            {
                for (int i = 0; i < root.Children.Count; i++)
                {
                    SecurityElement node = root.Children[i] as SecurityElement;

                    if (node == null || !node.Tag.Equals("TActivityPrizeCfg"))
                    {
                        continue;
                    }

                    TActivityPrizeCfg structInfo = new TActivityPrizeCfg();

                    nRetCode = ReadTActivityPrizeCfgDataFromXml(node, ref structInfo);

                    if (nRetCode != 0)
                        return nRetCode;

                    DataList.Add(structInfo);
                    // A duplicate ID throws ArgumentException from Hashtable.Add, leaving the
                    // record already appended to DataList.
                    DataMap.Add(structInfo.ID, structInfo);

                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the loader's own list, so it is emptied by the next load.
        /// </summary>
        public ArrayList GetConfigList()
        {
            return DataList;
        }

        public Hashtable GetConfigMap()
        {
            return DataMap;
        }

        #endregion
    }
}
