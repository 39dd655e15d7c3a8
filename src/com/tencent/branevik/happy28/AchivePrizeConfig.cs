/*
 * Loads the achievement prize table from an XML buffer into a list and a map keyed by Level.
 * ReadDataFromXmlBuffer walks the root's TAchievePrizeCfg children and fills each record through
 * ReadTAchievePrizeCfgDataFromXml. That method in turn hands every PrizeList element to
 * ReadPrizeDataFromXml. Both collections are cleared at the start of every load, and GetConfigList
 * and GetConfigMap return those same instances.
 */
using System;
using System.Collections;
using System.Security;

namespace com.tencent.branevik.happy28
{
    //奖励
    public class Prize : TConfig
    {
        public const int MAX_PRIZE_COUNT = 4;  //最大奖品数量

        public int ID; //奖品ID
        public int Count; //奖品数量
        public int ValidTime; //有效时间，暂不支持，全部默认为1号
    }

    public class TAchievePrizeCfg : TConfig
    {
        public const int MAX_PRIZE_COUNT = 4;

        public int Level;
        public int exp;
        public int PrizeCount;
        public Prize[] PrizeList;
    }

    public class AchievePrizeCfgLoader : IConfigLoader
    {
        #region IConfigLoader implementation

        private ArrayList DataList = new ArrayList();		// 所有数据
        /// <summary>
        /// Here the key is the record's Level, boxed as an int.
        /// </summary>
        private Hashtable DataMap = new Hashtable();		// key--Value 数据,Key = TConfig.Value
        private tagTResHeadAll resHeadAll;

        public string ConfigName
        {
            get { return "AchievePrizeCfg"; }
        }

        /// <summary>
        /// Copies the ID, Count and ValidTime children into structInfo; other tags are ignored and
        /// missing ones keep 0. It always returns 0, so bad numbers surface only as exceptions from
        /// int.Parse.
        /// </summary>
        int ReadPrizeDataFromXml(SecurityElement dataNode, ref Prize structInfo)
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
                        case "Count":
                            structInfo.Count = int.Parse(node.Text); 
                            break;
                        case "ValidTime":
                            structInfo.ValidTime = int.Parse(node.Text); 
                            break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Fills one level's record from its children in document order. PrizeCount must appear
        /// before the first PrizeList element, because the array is sized from whatever PrizeCount
        /// holds at that moment and PrizeList elements beyond that size are skipped. Example:
        /// PrizeCount 2 followed by three PrizeList nodes keeps the first two; PrizeList nodes
        /// before any PrizeCount give a zero-length array.
        /// </summary>
        int ReadTAchievePrizeCfgDataFromXml(SecurityElement dataNode, ref TAchievePrizeCfg structInfo)
        {
            int nIndexFor2 = 0;

            if (0 < dataNode.Children.Count)
            {
                for (int i = 0; i < dataNode.Children.Count; i++)
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag)
                    {
                        case "Level":
                            structInfo.Level = int.Parse(node.Text); 
                            break;
                        case "exp":
                            structInfo.exp = int.Parse(node.Text); 
                            break;
                        case "PrizeCount":
                            structInfo.PrizeCount = int.Parse(node.Text); 
                            break;
                        case "PrizeList":
                            if (structInfo.PrizeList == null)
                            {
                                nIndexFor2 = 0;
                                structInfo.PrizeList = new Prize[structInfo.PrizeCount];
                            }
                            if (nIndexFor2 < structInfo.PrizeCount)
                            {
                                structInfo.PrizeList[nIndexFor2] = new Prize();
                                // The postfix increment passes the current slot and then moves the
                                // index, so each PrizeList element lands in the next slot.
                                ReadPrizeDataFromXml(node, ref structInfo.PrizeList[nIndexFor2++]);
                            }
                            break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Clears both collections before anything else, so a null buffer or a failed load leaves
        /// them empty. Returns -1 for a null buffer, the reader's code when loading fails, and
        /// otherwise 0.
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

                    // Non-element children and elements with any other tag are skipped without
                    // error.
                    if (node == null || !node.Tag.Equals("TAchievePrizeCfg"))
                    {
                        continue;
                    }

                    TAchievePrizeCfg structInfo = new TAchievePrizeCfg();

                    nRetCode = ReadTAchievePrizeCfgDataFromXml(node, ref structInfo);

                    if (nRetCode != 0)
                        return nRetCode;

                    DataList.Add(structInfo);
                    // Hashtable.Add throws ArgumentException on a repeated Level, after the record
                    // has already been appended to DataList.
                    DataMap.Add(structInfo.Level, structInfo);

                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the loader's own list, which the next load clears and refills.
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
