/*
 * Loads the activity table from an XML buffer. ReadDataFromXmlBuffer picks the root's TActivityCfg
 * children, ReadTActivityCfgDataFromXml fills each record field by field, and the two small
 * readers fill the pre-condition and finish-condition entries it allocates. Records go into an
 * ordered list and into a map keyed by ID. Both collections are cleared at the start of every load
 * and are returned directly by the getters. Nested arrays are sized from count fields read earlier
 * in the same element, so element order in the XML matters.
 */
using System;
using System.Collections;
using System.Security;
using System.Text.RegularExpressions;

namespace com.tencent.branevik.happy28
{
    /// <summary>
    /// One prerequisite of an activity: a condition type and the value it requires.
    /// </summary>
    public class ResActPreCondItem : TConfig
    {
        /// <summary>
        /// Size limits that ResActFinishCondItem and TActivityCfg declare again with the same
        /// values.
        /// </summary>
        public const int MAX_PRECOND_COUNT = 2;
        public const int MAX_FINISH_COND_COUNT = 5;
        public const int MAX_ACTCFG_PRIZE_COUNT = 10;
        public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
        public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
        public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
        public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;

        public int PreCondType;   //前置条件类型
        public int Value;   //前置条件类型需要的值
    }
    /// <summary>
    /// One completion condition: which condition type and ID to track and the number that must be
    /// reached.
    /// </summary>
    public class ResActFinishCondItem : TConfig
    {
        public const int MAX_PRECOND_COUNT = 2;
        public const int MAX_FINISH_COND_COUNT = 5;
        public const int MAX_ACTCFG_PRIZE_COUNT = 10;
        public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
        public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
        public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
        public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;

        public int CondType; // 指定哪项条件（类型）
        public int CondID; // 指定条件相对应的ID
        public int ExpectNum; // 期望达成值
    }


    /// <summary>
    /// One activity row. Fields map one to one onto child elements of the same name, and the three
    /// arrays are filled from repeated child elements.
    /// </summary>
    public class TActivityCfg : TConfig
    {
        public const int MAX_PRECOND_COUNT = 2;
        public const int MAX_FINISH_COND_COUNT = 5;
        public const int MAX_ACTCFG_PRIZE_COUNT = 10;
        public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
        public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
        public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
        public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;

        public int ID;   //活动ID
        public int Sort;   //排序
        public String Name;   //活动名称
        public String Desc;   //活动描述
        public int Type;   //活动类型
        public int Importance; //多个活动时，优先显示的活动
        public int Platform;   //活动适用平台
        public sbyte Tag; //活动标签
        public sbyte Entry; //活动入口
        public String Icon;   //活动图标
        public String BackgroundPic;   //背景图片
        public int DataSaveIndex;   //客户的保存索引
        public int WillShowBeforeBegin;   //活动开始前是否显示客户端入口

        public String BeginTime; //活动开始时间
        public String EndTime;   //活动结束时间
        public int DataClearMode;   //数据清除模式：按小时、按天、按周、按月或者按年
        public int NeedDataUpdateNotify;   //是是否需要请求活动协议刷新数据

        public sbyte PreCondCount;   //前置条件个数，侧边栏中的[活动条件]处
        public ResActPreCondItem[] ActPreCond;   //前置条件

        public sbyte FinishCondCount;   //活动完成的条件个数
        public ResActFinishCondItem[] ActFinishCond;   //活动完成的条件

        public sbyte AutoSendPrize;   //自动发奖
        public sbyte AutoSendPrizeNotify;   //自动发奖后是否需要通知

        public String PrizeMailTitle;   //邮件标题
        public String PrizeMailContent;   //邮件正文

        public sbyte SendPrizeMode;   //发奖模式
        public short PrizeCount;   //活动中奖品个数
        /// <summary>
        /// Filled from one element holding space-separated text, not from one element per ID.
        /// </summary>
        public short[] PrizeIDArray;   //所有奖品的ID数组
    }


    public class ActivityCfgLoader : IConfigLoader
    {
        #region IConfigLoader implementation

        private ArrayList DataList = new ArrayList();		// 所有数据
        /// <summary>
        /// Keyed by the activity ID.
        /// </summary>
        private Hashtable DataMap = new Hashtable();		// key--Value 数据,Key = TConfig.Value
        private tagTResHeadAll resHeadAll;

        public string ConfigName
        {
            get { return "ActivityCfg"; }
        }

        /// <summary>
        /// Reads PreCondType and Value; unknown child tags are ignored and absent ones stay 0. It
        /// returns 0 in every case.
        /// </summary>
        int ReadResActPreCondItemDataFromXml(SecurityElement dataNode, ref ResActPreCondItem structInfo)
        {
            if (0 < dataNode.Children.Count)
            {
                for (int i = 0; i < dataNode.Children.Count; i++)
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag)
                    {
                        case "PreCondType":
                            structInfo.PreCondType = int.Parse(node.Text); 
                            break;
                        case "Value":
                            structInfo.Value = int.Parse(node.Text); 
                            break;
                    }
                }
            }


            return 0;
        }

        /// <summary>
        /// Same pattern for CondType, CondID and ExpectNum: absent children stay 0, other tags are
        /// ignored, and the result is always 0.
        /// </summary>
        int ReadResActFinishCondItemDataFromXml(SecurityElement dataNode, ref ResActFinishCondItem structInfo)
        {
            if (0 < dataNode.Children.Count)
            {
                for (int i = 0; i < dataNode.Children.Count; i++)
                {
                    SecurityElement node = dataNode.Children[i] as SecurityElement;
                    switch (node.Tag)
                    {
                        case "CondType":
                            structInfo.CondType = int.Parse(node.Text); 
                            break;
                        case "CondID":
                            structInfo.CondID = int.Parse(node.Text); 
                            break;
                        case "ExpectNum":
                            structInfo.ExpectNum = int.Parse(node.Text); 
                            break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Walks the activity element's children in order and assigns each recognised tag. String
        /// fields take the raw element text, and numeric fields go through Parse, so malformed or
        /// out-of-range numbers throw rather than return an error code. A single index is shared by
        /// the three array cases and is reset only when an array is first allocated. The repeated
        /// elements of one list therefore need to be contiguous: interleaving ActPreCond and
        /// ActFinishCond elements would carry one list's position into the other.
        /// </summary>
        int ReadTActivityCfgDataFromXml(SecurityElement dataNode, ref TActivityCfg structInfo)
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
                        case "Sort":
                            structInfo.Sort = int.Parse(node.Text); 
                            break;
                        case "Name":
                            structInfo.Name = node.Text; 
                            break;
                        case "Desc":
                            structInfo.Desc = node.Text; 
                            break;
                        case "Type":
                            structInfo.Type = int.Parse(node.Text); 
                            break;
                        case "Importance":
                            structInfo.Importance = int.Parse(node.Text); 
                            break;
                        case "Platform":
                            structInfo.Platform = int.Parse(node.Text); 
                            break;
                        case "Tag":
                            // sbyte.Parse accepts only -128 to 127; a larger value throws
                            // OverflowException.
                            structInfo.Tag = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "Entry":
                            structInfo.Entry = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "Icon":
                            structInfo.Icon = node.Text; 
                            break;
                        case "BackgroundPic":
                            structInfo.BackgroundPic = node.Text; 
                            break;
                        case "DataSaveIndex":
                            structInfo.DataSaveIndex = int.Parse(node.Text); 
                            break;
                        case "WillShowBeforeBegin":
                            structInfo.WillShowBeforeBegin = int.Parse(node.Text); 
                            break;
                        case "BeginTime":
                            structInfo.BeginTime = node.Text; 
                            break;
                        case "EndTime":
                            structInfo.EndTime = node.Text; 
                            break;
                        case "DataClearMode":
                            structInfo.DataClearMode = int.Parse(node.Text); 
                            break;
						case "NeedDataUpdateNotify":
                            structInfo.NeedDataUpdateNotify = int.Parse(node.Text); 
                            break;
                        case "PreCondCount":
                            // Must precede the ActPreCond elements, since the array is sized from
                            // it when the first one is read.
                            structInfo.PreCondCount = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "ActPreCond":
                            if (structInfo.ActPreCond == null)
                            {
                                nIndexFor2 = 0;
                                // With PreCondCount 2, the first ActPreCond element creates a
                                // two-slot array, and a third ActPreCond is skipped by the check
                                // below. A negative count makes this allocation throw.
                                structInfo.ActPreCond = new ResActPreCondItem[structInfo.PreCondCount];
                            }
                            if (nIndexFor2 < structInfo.PreCondCount)
                            {
                                structInfo.ActPreCond[nIndexFor2] = new ResActPreCondItem();
                                ReadResActPreCondItemDataFromXml(node, ref structInfo.ActPreCond[nIndexFor2++]);
                            }
                            break;
                        case "FinishCondCount":
                            structInfo.FinishCondCount = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "ActFinishCond":
                            if (structInfo.ActFinishCond == null)
                            {
                                nIndexFor2 = 0;
                                // Sized the same way from FinishCondCount, so FinishCondCount must
                                // come before the ActFinishCond elements.
                                structInfo.ActFinishCond = new ResActFinishCondItem[structInfo.FinishCondCount];
                            }
                            if (nIndexFor2 < structInfo.FinishCondCount)
                            {
                                structInfo.ActFinishCond[nIndexFor2] = new ResActFinishCondItem();
                                ReadResActFinishCondItemDataFromXml(node, ref structInfo.ActFinishCond[nIndexFor2++]);
                            }
                            break;
                        case "AutoSendPrize":
                            structInfo.AutoSendPrize = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "AutoSendPrizeNotify":
                            structInfo.AutoSendPrizeNotify = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "PrizeMailTitle":
                            structInfo.PrizeMailTitle = node.Text; 
                            break;
                        case "PrizeMailContent":
                            structInfo.PrizeMailContent = node.Text; 
                            break;
                        case "SendPrizeMode":
                            structInfo.SendPrizeMode = sbyte.Parse(node.Text.Trim()); 
                            break;
                        case "PrizeCount":
                            structInfo.PrizeCount = short.Parse(node.Text); 
                            break;
						// Unlike the other lists, a single element holds all prize IDs as text
						// separated by single spaces. For example, PrizeCount 3 with text "101 102
						// 103" gives {101, 102, 103}.
						case "PrizeIDArray":
							if (structInfo.PrizeIDArray == null)
							{
								nIndexFor2 = 0;
								structInfo.PrizeIDArray = new short[structInfo.PrizeCount];
							}
							// This case never advances the index, so a further PrizeIDArray
							// element parses again into the same slots.
							if (nIndexFor2 < structInfo.PrizeCount)
							{
								string prizeStr = node.Text;
		                        // Splitting on a single space means two spaces in a row produce an
		                        // empty element, which short.Parse rejects with FormatException.
		                        // Fewer than PrizeCount elements throws IndexOutOfRangeException,
		                        // and extra elements are ignored.
		                        string[] elements = Regex.Split(prizeStr, " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		                        for (int j = 0; j < structInfo.PrizeCount; j++)
		                        {
			                        structInfo.PrizeIDArray[j] = short.Parse(elements[j]);
		                        }
							}
							break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Same flow as the other loaders: clear, return -1 for a null buffer, pass through a
        /// non-zero load code, then add each TActivityCfg record.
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
                    if (node == null || !node.Tag.Equals("TActivityCfg"))
                    {
                        continue;
                    }

                    TActivityCfg structInfo = new TActivityCfg();

                    nRetCode = ReadTActivityCfgDataFromXml(node, ref structInfo);

                    if (nRetCode != 0)
                        return nRetCode;

                    DataList.Add(structInfo);
                    // A repeated ID makes Hashtable.Add throw ArgumentException after the record
                    // is already in DataList.
                    DataMap.Add(structInfo.ID, structInfo);

                }
            }

            return 0;
        }

        /// <summary>
        /// Both getters hand out the loader's own collections, which the next ReadDataFromXmlBuffer
        /// call clears.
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
