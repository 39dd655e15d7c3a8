/*
 * Holds the market catalogue and decides which entries each market tab lists. InitData fills the
 * static MarketData list once from TMarketCfg config, leaving out entries with BuyLimit 1, nonzero
 * ShowAttri or duplicates, and sorts it. It then calls GetData for all four market types. GetData
 * keeps entries whose item type is in that market's type list. Entries with a valid buy-limit
 * window stay only while JudgeTheTime is positive, and they set the market's TipsArray flag.
 * GetData returns nothing until InitData has filled the list.
 */
using System.Collections;
using System.Collections.Generic;
using com.tencent.branevik.happy28;
using UnityEngine;

namespace pocket.tencent.com
{
    public class MarketDataManager
    {
        public static MarketDataManager Instance;
        /// <summary>
        /// One flag per market type, indexed by type minus 1, so only types 1–4 fit.
        /// </summary>
        public byte[] TipsArray = new byte[4];
        public byte[] TipsReadArray = new byte[4];

        private MarketDataManager()
        {

        }

        public static List<TMarketCfg> MarketData = new List<TMarketCfg>();

        /// <summary>
        /// Creates the single instance on first call.
        /// </summary>
        public static MarketDataManager GetInstance()
        {
            if (Instance == null)
            {
                Instance = new MarketDataManager();
            }
            return Instance;
        }

        public List<TMarketCfg> GetData(MarketTypeEnum type)
        {
            List<TMarketCfg> list = new List<TMarketCfg>();
            int now = TimeHelper.GetNowDateTimeStamp();
            TMarketTypeCfg cfg = ConfigManager.GetInstance().GetConfig<TMarketTypeCfg>((int)type);
            for (int i = 0; i < MarketData.Count; i++)
            {
                int styleType = IDUtil.GetItemTypeByID(MarketData[i].ID);
                bool inType = false;
                // A market type with no config matches no items and yields an empty list.
                if (cfg != null)
                {
                    for (int j = 0; j < cfg.ItemCount; j++)
                    {
                        if (styleType == cfg.ItemList[j].TypeID)
                        {
                            inType = true;
                            break;
                        }
                    }
                }
                if (inType)
                {
                    if (TimeHelper.ValidDateStr(MarketData[i].BuyLimitStartTime, MarketData[i].BuyLimitEndTime))
                    {
                        if (TimeHelper.JudgeTheTime(MarketData[i].BuyLimitStartTime, MarketData[i].BuyLimitEndTime, now) > 0)
                        {
                            TipsArray[((int)type - 1)] = 1;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    list.Add(MarketData[i]);
                }
            }
            return list;
        }

        public void InitData()
        {
            // Loads only when the list is empty, so repeated calls reuse the sorted data but still
            // refresh the tip flags.
            if (MarketData.Count == 0)
            {
                ArrayList arrayList = ConfigManager.GetInstance().GetConfigList<TMarketCfg>();
                if (arrayList != null)
                {
                    for (int i = 0; i < arrayList.Count; ++i)
                    {
                        TMarketCfg cfg = arrayList[i] as TMarketCfg;
                        if (cfg != null && cfg.BuyLimit != 1 && cfg.ShowAttri == 0
                            && !MarketData.Contains((TMarketCfg)arrayList[i]))
                        {
                            MarketData.Add((TMarketCfg)arrayList[i]);
                        }
                    }
                }
                MarketData.Sort(SortPriority);
            }
            for (int i = 0; i < TipsArray.Length; i++)
            {
                GetData((MarketTypeEnum)(i + 1));
            }
        }

        /// <summary>
        /// Orders by Sort descending, then ID descending: Sort 5 comes before Sort 3, and with
        /// equal Sort, ID 2002 comes before 2001.
        /// </summary>
        private int SortPriority(TMarketCfg config1, TMarketCfg config2)
        {
            return config1.Sort > config2.Sort ? -1
                : config1.Sort < config2.Sort ? 1
                : config1.ID > config2.ID ? -1
                : config1.ID < config2.ID ? 1
                : 0;
        }
    }
}
