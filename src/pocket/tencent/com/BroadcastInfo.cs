/*
 * Holds the client's scrolling broadcast messages, grouped by integer type, and hands them to
 * BroadcastUI one at a time in configured priority order. Server pushes (OnRecvBroadcastMsg) and
 * the initial parameters (InitBulletinPara) load the per-type config, build message text and push
 * it into live queues. Messages whose type is marked to roll also keep a copy in a save cache.
 * Per-type roll timers later copy that cache back into live or show queues so the messages replay.
 * PopMsg keeps returning the same current message until ClearCurBroadcastMsg is called. Messages
 * of type 0x3e9 are checked against their time windows both when queued and when popped.
 */
namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    internal class BroadcastInfo
    {
        public int broadcastMode;
        /// <summary>
        /// Both cache dictionaries drop their oldest entry only when a queue already holds more
        /// than this before a push, so each queue can reach 31 entries.
        /// </summary>
        private int cacheQueueCapacity = 30;
        /// <summary>
        /// Per-type copies kept for replay. OnMsgRoll reads them without dequeuing, so entries stay
        /// until InitSystemMsg clears type 0x3e9 or the capacity trim removes them.
        /// </summary>
        private Dictionary<int, Queue<string>> cacheQueueDictForSave = new Dictionary<int, Queue<string>>();
        /// <summary>
        /// Per-type replay queue for types other than 0x3e9. OnMsgRoll fills it, and
        /// PopCacheMsgForShow drains it only after every live queue is empty.
        /// </summary>
        private Dictionary<int, Queue<string>> cacheQueueDictForShow = new Dictionary<int, Queue<string>>();
        /// <summary>
        /// Config keyed by type id and replaced wholesale by InitBulletinCfg. A type missing here
        /// gets no roll timer, the default interval and an isMsgRoll result of 0.
        /// </summary>
        private Dictionary<int, CBroadCastCfgOne> broadcastCfgDict = new Dictionary<int, CBroadCastCfgOne>();
        /// <summary>
        /// Message currently on screen; while it is non-null, PopMsg returns it again instead of
        /// dequeuing anything.
        /// </summary>
        private string curBroadcastMsg = null;
        private int curBroadcastType = 0;
        /// <summary>
        /// Live per-type queues filled by PushBroadcastMsg; PopMsg drains these before any show
        /// queue.
        /// </summary>
        private Dictionary<int, Queue<string>> msgQueueDict = new Dictionary<int, Queue<string>>();
        private int msgQueueCapacity = 30;
        /// <summary>
        /// Same configs as broadcastCfgDict, ordered by bPriority from highest to lowest. Only
        /// types listed here are ever popped or counted by CheckMsg.
        /// </summary>
        private List<CBroadCastCfgOne> sortedCfgByPriority = new List<CBroadCastCfgOne>();
        /// <summary>
        /// Absolute start and end stamps for each 0x3e9 message text, compared with
        /// TimeHelper.GetNowDateTimeStamp. A value of 0 means no bound on that side.
        /// </summary>
        private Dictionary<string, int> sysMsgEndTime = new Dictionary<string, int>();
        private Dictionary<string, int> sysMsgStartTime = new Dictionary<string, int>();
        /// <summary>
        /// Weekly windows for each 0x3e9 message text. A text present here is checked only against
        /// these windows and never against the absolute stamps.
        /// </summary>
        private Dictionary<string, List<CBulletinTimeDetail>> sysMsgTimingInfo = new Dictionary<string, List<CBulletinTimeDetail>>();

        /// <summary>
        /// Private, so the only instance comes from Instance().
        /// </summary>
        private BroadcastInfo()
        {
        }

        /// <summary>
        /// Must be called once the UI has finished with the current message; until then PopMsg
        /// keeps returning it and the IsTF/IsTO flags keep reporting its type.
        /// </summary>
        public void ClearCurBroadcastMsg()
        {
            this.curBroadcastMsg = null;
            this.curBroadcastType = 0;
        }

        /// <summary>
        /// Decides whether a 0x3e9 message text lies inside its display window right now; null or
        /// empty text is always outside.
        /// </summary>
        private bool CheckSysMsgTime(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                if (this.sysMsgTimingInfo.ContainsKey(msg))
                {
                    // Weekly mode: returns true if any recorded detail matches the server's day of
                    // week and the server time of day lies within start..end inclusive; otherwise
                    // false.
                    int count = this.sysMsgTimingInfo[msg].Count;
                    for (int j = 0; j < count; j++)
                    {
                        CBulletinTimeDetail detail = this.sysMsgTimingInfo[msg][j];
                        // new char[1] holds a single NUL character, so Trim strips NULs from both
                        // ends of the decoded buffer.
                        string s = Encoding.UTF8.GetString(detail.szStrStartTime).Trim(new char[1]);
                        string str2 = Encoding.UTF8.GetString(detail.szStrEndTime).Trim(new char[1]);
                        DateTime time = TimeHelper.ServerTime();
                        // Convert.ToDateTime on a time-only string fills in today's date, so
                        // server time, start and end share one date and CompareTo compares only
                        // time of day. Example: with start 09:00:00 and end 12:00:00, a server
                        // time of 10:30 on the matching weekday gives true. A window whose end is
                        // before its start never matches.
                        string str3 = time.ToString("HH:mm:ss");
                        DateTime time2 = Convert.ToDateTime(str3);
                        DateTime time3 = Convert.ToDateTime(s);
                        DateTime time4 = Convert.ToDateTime(str2);
                        int bWeek = detail.bWeek;
                        if ((((int) time.DayOfWeek == bWeek) && (time3.CompareTo(time2) <= 0)) && (time4.CompareTo(time2) >= 0))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                // Absolute mode, where a missing entry counts as 0. Example: with start 100 and
                // end 200, the result is true for now 100..200 and false for 99 or 201. With start
                // 0 and end 0 it is always true.
                int num5 = 0;
                int num6 = 0;
                if (this.sysMsgStartTime.ContainsKey(msg))
                {
                    num5 = this.sysMsgStartTime[msg];
                }
                if (this.sysMsgEndTime.ContainsKey(msg))
                {
                    num6 = this.sysMsgEndTime[msg];
                }
                int nowDateTimeStamp = TimeHelper.GetNowDateTimeStamp();
                if ((num5 == 0) || (nowDateTimeStamp >= num5))
                {
                    if ((num6 != 0) && (nowDateTimeStamp > num6))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// True if any configured type has a message in its live or show queue. The loop runs from
        /// lowest priority, but the order does not affect the result. The 0x3e9 time check is not
        /// applied, so this can return true while PopMsg then yields null.
        /// </summary>
        public bool CheckMsg()
        {
            for (int i = this.sortedCfgByPriority.Count; i > 0; i--)
            {
                int iID = this.sortedCfgByPriority[i - 1].iID;
                if (this.msgQueueDict.ContainsKey(iID))
                {
                    Queue<string> queue = this.msgQueueDict[iID];
                    if (queue.Count > 0)
                    {
                        return true;
                    }
                }
                if (this.cacheQueueDictForShow.ContainsKey(iID))
                {
                    Queue<string> queue2 = this.cacheQueueDictForShow[iID];
                    if (queue2.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the display interval from the config of the current message's type, or 2 when
        /// there is no current message or its type is not configured.
        /// </summary>
        public int GetCurBroadcastMsgInterval()
        {
            if ((this.curBroadcastType > 0) && this.broadcastCfgDict.ContainsKey(this.curBroadcastType))
            {
                return this.broadcastCfgDict[this.curBroadcastType].iBroadCastInterval;
            }
            return 2;
        }

        /// <summary>
        /// Replaces the whole config set from the first iNum array entries. A repeated iID
        /// overwrites the dictionary entry but appears twice in the sorted list.
        /// </summary>
        private void InitBulletinCfg(CBroadCastCfgData cfg)
        {
            this.broadcastCfgDict.Clear();
            this.sortedCfgByPriority.Clear();
            int iNum = cfg.iNum;
            for (int i = 0; i < iNum; i++)
            {
                CBroadCastCfgOne one = cfg.astBroadCastCfgOne[i];
                this.broadcastCfgDict[one.iID] = one;
                this.sortedCfgByPriority.Add(one);
            }
            // The comparator puts larger bPriority first. List.Sort is not stable, so configs with
            // equal priority may come out in any order.
            this.sortedCfgByPriority.Sort((Comparison<CBroadCastCfgOne>) ((item1, item2) =>
            {
                if (item1.bPriority < item2.bPriority)
                {
                    return 1;
                }
                if (item1.bPriority > item2.bPriority)
                {
                    return -1;
                }
                return 0;
            }));
        }

        /// <summary>
        /// Entry point for the full parameter response. Config must load before ResetRollTimer,
        /// which only arms a timer for a configured rolling type. The one-shot show timer is
        /// unregistered first so repeated calls do not stack it.
        /// </summary>
        public void InitBulletinPara(CRspGetBulletinPara para)
        {
            this.InitBulletinCfg(para.stBroadCastCfg);
            this.InitSystemMsg(para.stBulletin);
            GameTimer.GetInstance().UnRegister("Broadcast Sys Msg Once");
            GameTimer.GetInstance().Register("Broadcast Sys Msg Once", 10000f, 1, (OnTimerDelegate) ((count, second) => this.ShowBroadcast()));
            this.ResetRollTimer(0x3e9);
        }

        /// <summary>
        /// Returns the configured bIsRoll value as is, or 0 for a non-positive or unconfigured
        /// type; callers treat only 1 as rolling.
        /// </summary>
        private int isMsgRoll(int type)
        {
            if (type <= 0)
            {
                return 0;
            }
            if (!this.broadcastCfgDict.ContainsKey(type))
            {
                return 0;
            }
            CBroadCastCfgOne one = this.broadcastCfgDict[type];
            return one.bIsRoll;
        }

        /// <summary>
        /// Timer body that replays the saved copies of one type without removing them from the save
        /// cache; it does nothing when no saved copy exists.
        /// </summary>
        private void OnMsgRoll(int type)
        {
            if (this.cacheQueueDictForSave.ContainsKey(type))
            {
                Queue<string> queue = this.cacheQueueDictForSave[type];
                if (queue.Count > 0)
                {
                    // For 0x3e9 the replay is skipped while the live queue still holds messages,
                    // which stops the same texts from piling up. Only texts inside their time
                    // window are requeued.
                    if (type == 0x3e9)
                    {
                        if (this.msgQueueDict.ContainsKey(type))
                        {
                            Queue<string> queue2 = this.msgQueueDict[type];
                            if (queue2.Count > 0)
                            {
                                return;
                            }
                        }
                        object[] objArray = queue.ToArray();
                        for (int i = 0; i < objArray.Length; i++)
                        {
                            string content = (string) objArray[i];
                            if (this.CheckSysMsgTime(content))
                            {
                                this.PushBroadcastMsg(type, content);
                            }
                        }
                    }
                    else
                    {
                        // Other types go to the show queue, which PopMsg reads only after all live
                        // queues are empty.
                        object[] objArray2 = queue.ToArray();
                        for (int j = 0; j < objArray2.Length; j++)
                        {
                            string str2 = (string) objArray2[j];
                            this.PushCacheMsgForShow(type, str2);
                        }
                    }
                    // Starts the UI label tween so the replayed text gets picked up.
                    this.ShowBroadcast();
                }
            }
        }

        private void OnSystemMsgRoll(int count, float second)
        {
            this.OnMsgRoll(0x3e9);
        }

        private void OnSlotsMsgRoll(int count, float second)
        {
            this.OnMsgRoll(0x3f4);
        }

        private void OnTFPMsgRoll(int count, float second)
        {
            this.OnMsgRoll(0x3f7);
        }

        /// <summary>
        /// Handles one server push. Types 0x3e8 and 0x3e9 are always processed; any other type is
        /// processed only when PerformanceValue exceeds 0x4b0 and is otherwise dropped entirely.
        /// </summary>
        public void OnRecvBroadcastMsg(CNotifyBroadCastPara para)
        {
            Log.D(ELogTag.Broadcast, "CNotifyBroadCastPara para iBroadCastType:" + para.iBroadCastType, new object[0]);
            if ((PlayerPerformanceReport.GetInstance().PerformanceValue > 0x4b0) || (para.iBroadCastType == 0x3e8) || (para.iBroadCastType == 0x3e9))
            {
                // 0x3e8 reloads the config and 0x3e9 replaces the whole 0x3e9 message set; each
                // other listed type adds one formatted message. An unlisted type queues nothing
                // but still reaches the timer reset and show call.
                switch (para.iBroadCastType)
                {
                    case 0x3e8:
                        this.InitBulletinCfg(para.stBroadCastData.stBroadCastCfg);
                        break;

                    case 0x3e9:
                        this.InitSystemMsg(para.stBroadCastData.stBulletin);
                        break;

                    case 0x3f4:
                        this.AddSlotsMsg(para.stBroadCastData.stSlotMachineActivity);
                        break;

                    case 0x3f6:
                        this.AddWheelBroadCast(para.stBroadCastData.stWheelWinBroadCast);
                        break;

                    case 0x3f7:
                        this.AddTFPBroadCast(para.stBroadCastData.stTFPWinBroadCast);
                        break;

                    case 0x3f8:
                        this.AddTOBroadCast(para.stBroadCastData.stTOPWinBroadCast);
                        break;
                }
                // Re-arms only this type's roll timer, so after a 0x3e8 config reload the timers
                // of other types keep their old intervals.
                this.ResetRollTimer(para.iBroadCastType);
                this.ShowBroadcast();
            }
        }

        /// <summary>
        /// Returns the held current message if there is one. Otherwise it walks types from highest
        /// priority and takes the first live message, records it as current and returns it. Returns
        /// null when nothing qualifies.
        /// </summary>
        public string PopMsg()
        {
            if (this.curBroadcastMsg == null)
            {
                int count = this.sortedCfgByPriority.Count;
                for (int j = 0; j < count; j++)
                {
                    CBroadCastCfgOne one = this.sortedCfgByPriority[j];
                    int iID = one.iID;
                    string str = this.PopMsgByType(iID);
                    if (str != null)
                    {
                        this.curBroadcastType = iID;
                        this.curBroadcastMsg = str;
                        return str;
                    }
                }
                // Reached only when every live queue yields nothing, so replayed copies never go
                // ahead of fresh messages.
                return this.PopCacheMsgForShow();
            }
            return this.curBroadcastMsg;
        }

        /// <summary>
        /// Dequeues until a usable text is found. Any 0x3e9 text outside its window is discarded
        /// from this queue along the way.
        /// </summary>
        private string PopCacheMsgByTypeForShow(int type)
        {
            if (!this.cacheQueueDictForShow.ContainsKey(type))
            {
                return null;
            }
            Queue<string> queue = this.cacheQueueDictForShow[type];
            while ((queue != null) && (queue.Count > 0))
            {
                string content = queue.Dequeue();
                if ((type == 0x3e9) && !this.CheckSysMsgTime(content))
                {
                    continue;
                }
                return content;
            }
            return null;
        }

        private string PopCacheMsgForShow()
        {
            int count = this.sortedCfgByPriority.Count;
            for (int j = 0; j < count; j++)
            {
                CBroadCastCfgOne one = this.sortedCfgByPriority[j];
                int iID = one.iID;
                string str = this.PopCacheMsgByTypeForShow(iID);
                if (str != null)
                {
                    this.curBroadcastType = iID;
                    this.curBroadcastMsg = str;
                    return str;
                }
            }
            return null;
        }

        /// <summary>
        /// Same draining rule as PopCacheMsgByTypeForShow, applied to the live queue. Discarded
        /// 0x3e9 texts still remain in the save cache for the next roll.
        /// </summary>
        private string PopMsgByType(int type)
        {
            if (!this.msgQueueDict.ContainsKey(type))
            {
                return null;
            }
            Queue<string> queue = this.msgQueueDict[type];
            while ((queue != null) && (queue.Count > 0))
            {
                string content = queue.Dequeue();
                if ((type == 0x3e9) && !this.CheckSysMsgTime(content))
                {
                    continue;
                }
                return content;
            }
            return null;
        }

        /// <summary>
        /// Creates the type's queue on first use and ignores null or empty text. The trim runs
        /// before the enqueue and only when Count already exceeds the capacity, so with capacity 30
        /// a queue holds up to 31 texts.
        /// </summary>
        public void PushBroadcastMsg(int type, string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                Queue<string> queue = null;
                if (!this.msgQueueDict.ContainsKey(type))
                {
                    queue = new Queue<string>();
                    this.msgQueueDict[type] = queue;
                }
                else
                {
                    queue = this.msgQueueDict[type];
                }
                if (queue.Count > this.msgQueueCapacity)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(content);
            }
        }

        /// <summary>
        /// Same bounded-queue rule as PushBroadcastMsg, applied to the save cache.
        /// </summary>
        private void PushCacheMsgForSave(int type, string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                Queue<string> queue = null;
                if (!this.cacheQueueDictForSave.ContainsKey(type))
                {
                    queue = new Queue<string>();
                    this.cacheQueueDictForSave[type] = queue;
                }
                else
                {
                    queue = this.cacheQueueDictForSave[type];
                }
                if (queue.Count > this.cacheQueueCapacity)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(content);
            }
        }

        /// <summary>
        /// Same bounded-queue rule as PushBroadcastMsg, applied to the show cache.
        /// </summary>
        private void PushCacheMsgForShow(int type, string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                Queue<string> queue = null;
                if (!this.cacheQueueDictForShow.ContainsKey(type))
                {
                    queue = new Queue<string>();
                    this.cacheQueueDictForShow[type] = queue;
                }
                else
                {
                    queue = this.cacheQueueDictForShow[type];
                }
                if (queue.Count > this.cacheQueueCapacity)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(content);
            }
        }

        /// <summary>
        /// Always unregisters the type's key first, so one key never holds two timers. A new timer
        /// is armed only for a configured type whose bIsRoll is 1, and only for 0x3e9, 0x3f4 or
        /// 0x3f7. Its period is iRollInterval multiplied by 0x3e8.
        /// </summary>
        private void ResetRollTimer(int type)
        {
            string key = string.Format("Broadcast Roll Type:{0}", type);
            GameTimer.GetInstance().UnRegister(key);
            if (this.broadcastCfgDict.ContainsKey(type))
            {
                if (this.isMsgRoll(type) == 1)
                {
                    CBroadCastCfgOne one = this.broadcastCfgDict[type];
                    int iRollInterval = one.iRollInterval;
                    switch (type)
                    {
                        case 0x3e9:
                            GameTimer.GetInstance().Register(key, (float) (iRollInterval * 0x3e8), 0, new OnTimerDelegate(this.OnSystemMsgRoll));
                            break;

                        case 0x3f4:
                            GameTimer.GetInstance().Register(key, (float) (iRollInterval * 0x3e8), 0, new OnTimerDelegate(this.OnSlotsMsgRoll));
                            break;

                        case 0x3f7:
                            GameTimer.GetInstance().Register(key, (float) (iRollInterval * 0x3e8), 0, new OnTimerDelegate(this.OnTFPMsgRoll));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no BroadcastUI instance exists; pushed messages then wait in the
        /// queues.
        /// </summary>
        private void ShowBroadcast()
        {
            if (BroadcastUI.instance != null)
            {
                BroadcastUI.instance.TweenLabel();
            }
        }

        /// <summary>
        /// Replaces every 0x3e9 message. Its three queues and all timing records are cleared before
        /// the new list is read, so texts from an earlier list do not survive.
        /// </summary>
        private void InitSystemMsg(CBulletinData data)
        {
            if (this.msgQueueDict.ContainsKey(0x3e9))
            {
                this.msgQueueDict[0x3e9].Clear();
            }
            if (this.cacheQueueDictForSave.ContainsKey(0x3e9))
            {
                this.cacheQueueDictForSave[0x3e9].Clear();
            }
            if (this.cacheQueueDictForShow.ContainsKey(0x3e9))
            {
                this.cacheQueueDictForShow[0x3e9].Clear();
            }
            this.sysMsgStartTime.Clear();
            this.sysMsgEndTime.Clear();
            this.sysMsgTimingInfo.Clear();
            int iNum = data.iNum;
            for (int i = 0; i < iNum; i++)
            {
                byte[] bytes = data.astDetails[i].szContent;
                // Content is decoded as UTF-8 with NUL padding trimmed; an entry whose result is
                // empty is skipped.
                string content = Encoding.UTF8.GetString(bytes).Trim(new char[1]);
                if (!string.IsNullOrEmpty(content))
                {
                    int num3 = (int) data.astDetails[i].dwStartTime;
                    int num4 = (int) data.astDetails[i].dwEndTime;
                    int bDetailCount = data.astDetails[i].bDetailCount;
                    // Both stamps 0 with at least one detail selects weekly mode. Every other
                    // combination, including 0/0 with no details, uses the absolute stamps.
                    if (((num3 == 0) && (num4 == 0)) && (bDetailCount > 0))
                    {
                        for (int k = 0; k < bDetailCount; k++)
                        {
                            CBulletinTimeDetail item = data.astDetails[i].astTimeDetail[k];
                            // Details are grouped by text, so two entries with identical text
                            // share one combined list of windows.
                            if (this.sysMsgTimingInfo.ContainsKey(content))
                            {
                                this.sysMsgTimingInfo[content].Add(item);
                            }
                            else
                            {
                                List<CBulletinTimeDetail> list = new List<CBulletinTimeDetail> {
                                    item
                                };
                                this.sysMsgTimingInfo[content] = list;
                            }
                        }
                        // The text goes live at most once, on the first detail whose weekday and
                        // time window match now; it is saved for replay either way.
                        for (int m = 0; m < bDetailCount; m++)
                        {
                            CBulletinTimeDetail detail2 = data.astDetails[i].astTimeDetail[m];
                            string str2 = Encoding.UTF8.GetString(detail2.szStrStartTime).Trim(new char[1]);
                            string str3 = Encoding.UTF8.GetString(detail2.szStrEndTime).Trim(new char[1]);
                            DateTime time = TimeHelper.ServerTime();
                            DateTime time2 = Convert.ToDateTime(str2);
                            DateTime time3 = Convert.ToDateTime(str3);
                            string str4 = time.ToString("HH:mm:ss");
                            DateTime time4 = Convert.ToDateTime(str4);
                            int bWeek = detail2.bWeek;
                            if ((((int) time.DayOfWeek == bWeek) && (time2.CompareTo(time4) <= 0)) && (time3.CompareTo(time4) >= 0))
                            {
                                this.PushBroadcastMsg(0x3e9, content);
                                break;
                            }
                        }
                        this.PushCacheMsgForSave(0x3e9, content);
                    }
                    else
                    {
                        // A message that has already ended is dropped completely. A started one
                        // goes live and into the save cache; a future one is only saved, so a
                        // later roll can requeue it once CheckSysMsgTime passes. Example: with
                        // start 500 and end 900, now 400 only saves, now 600 also queues live, and
                        // now 950 drops it.
                        int nowDateTimeStamp = TimeHelper.GetNowDateTimeStamp();
                        if ((num4 == 0) || (nowDateTimeStamp <= num4))
                        {
                            this.sysMsgStartTime[content] = num3;
                            this.sysMsgEndTime[content] = num4;
                            if ((num3 == 0) || (nowDateTimeStamp >= num3))
                            {
                                this.PushBroadcastMsg(0x3e9, content);
                                this.PushCacheMsgForSave(0x3e9, content);
                            }
                            else
                            {
                                this.PushCacheMsgForSave(0x3e9, content);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the 0x3f4 config text with the display name, iMarketItemID and iItemID in slots 0
        /// to 2, and does nothing if config or info is null. A copy is saved only when the type
        /// rolls.
        /// </summary>
        private void AddSlotsMsg(CLotteryBulletinData info)
        {
            TBroadCastCfg config = ConfigManager.GetInstance().GetConfig<TBroadCastCfg>(0x3f4);
            if ((config != null) && (info != null))
            {
                string str = PlayerDataUtil.GetPlayerName(info.szNick, true, false);
                string content = string.Format(config.Content, str, info.iMarketItemID.ToString(), info.iItemID.ToString());
                int type = 0x3f4;
                this.PushBroadcastMsg(type, content);
                if (this.isMsgRoll(type) == 1)
                {
                    this.PushCacheMsgForSave(type, content);
                }
            }
        }

        /// <summary>
        /// Takes the first TPVPMatchCfg whose SceneId equals iRoomID and formats its Name into the
        /// 0x3f7 text, together with the player name and the coin count string. No match, an empty
        /// room name or an empty format queues nothing.
        /// </summary>
        private void AddTFPBroadCast(CTFPWinBroadCast info)
        {
            ConfigManager instance = ConfigManager.GetInstance();
            int type = 0x3f7;
            TBroadCastCfg config = instance.GetConfig<TBroadCastCfg>(type);
            if (config != null)
            {
                string format = config.Content;
                if (!string.IsNullOrEmpty(format))
                {
                    TPVPMatchCfg cfg2 = null;
                    System.Collections.ArrayList configList = instance.GetConfigList<TPVPMatchCfg>();
                    for (int i = 0; i < configList.Count; i++)
                    {
                        TPVPMatchCfg cfg3 = configList[i] as TPVPMatchCfg;
                        if ((cfg3 != null) && (cfg3.SceneId == info.iRoomID))
                        {
                            cfg2 = cfg3;
                            break;
                        }
                    }
                    if (cfg2 != null)
                    {
                        string roomName = cfg2.Name;
                        if (!string.IsNullOrEmpty(roomName))
                        {
                            string playerName = PlayerDataUtil.GetPlayerName(info.szNick, true, false);
                            string content = string.Format(format, playerName, roomName, PlayerDataUtil.GetItemCountString(info.iGoldCoin, false));
                            this.PushBroadcastMsg(type, content);
                            if (this.isMsgRoll(type) == 1)
                            {
                                this.PushCacheMsgForSave(type, content);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same construction as AddTFPBroadCast for type 0x3f8, and also tolerates a null config
        /// list.
        /// </summary>
        private void AddTOBroadCast(CTFPWinBroadCast info)
        {
            ConfigManager instance = ConfigManager.GetInstance();
            int type = 0x3f8;
            TBroadCastCfg config = instance.GetConfig<TBroadCastCfg>(type);
            if (config != null)
            {
                string format = config.Content;
                if (!string.IsNullOrEmpty(format))
                {
                    TPVPMatchCfg cfg2 = null;
                    System.Collections.ArrayList configList = instance.GetConfigList<TPVPMatchCfg>();
                    if (configList != null)
                    {
                        for (int i = 0; i < configList.Count; i++)
                        {
                            TPVPMatchCfg cfg3 = configList[i] as TPVPMatchCfg;
                            if ((cfg3 != null) && (cfg3.SceneId == info.iRoomID))
                            {
                                cfg2 = cfg3;
                                break;
                            }
                        }
                    }
                    if (cfg2 != null)
                    {
                        string roomName = cfg2.Name;
                        if (!string.IsNullOrEmpty(roomName))
                        {
                            string playerName = PlayerDataUtil.GetPlayerName(info.szNick, true, false);
                            string content = string.Format(format, playerName, roomName, PlayerDataUtil.GetItemCountString(info.iGoldCoin, false));
                            this.PushBroadcastMsg(type, content);
                            if (this.isMsgRoll(type) == 1)
                            {
                                this.PushCacheMsgForSave(type, content);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the slots with the display name, ullRoundID and coin string. The text plays at
        /// once on WheelBroadCast when it exists and is also queued for the ticker like the other
        /// types.
        /// </summary>
        private void AddWheelBroadCast(CWheelWinBroadCast info)
        {
            string str = PlayerDataUtil.GetPlayerName(info.szNick, true, false);
            ConfigManager instance = ConfigManager.GetInstance();
            int type = 0x3f6;
            TBroadCastCfg config = instance.GetConfig<TBroadCastCfg>(type);
            if (config != null)
            {
                string content = config.Content;
                if (!string.IsNullOrEmpty(content))
                {
                    content = string.Format(content, str, info.ullRoundID, PlayerDataUtil.GetItemCountString(info.iGoldCoin, false));
                    if (WheelBroadCast.Instance != null)
                    {
                        WheelBroadCast.Instance.PlayBroadCast(content);
                    }
                    this.PushBroadcastMsg(type, content);
                    if (this.isMsgRoll(type) == 1)
                    {
                        this.PushCacheMsgForSave(type, content);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the single instance lazily on the first call; with the private constructor this
        /// is the only way to get one.
        /// </summary>
        public static BroadcastInfo Instance()
        {
            if (instance == null)
            {
                instance = new BroadcastInfo();
            }
            return instance;
        }

        /// <summary>
        /// Both flags reflect the type of the held current message and turn false after
        /// ClearCurBroadcastMsg.
        /// </summary>
        public bool IsTFBroadcast
        {
            get
            {
                return (this.curBroadcastType == 0x3f7);
            }
        }

        public bool IsTOBroadcast
        {
            get
            {
                return (this.curBroadcastType == 0x3f8);
            }
        }

        private static BroadcastInfo instance = null;
    }
}
