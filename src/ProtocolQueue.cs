/*
 * Sends one channel's protocol messages one at a time and waits for each reply before it sends the
 * next. NotQueue messages go out at once and are matched to replies by sequence id. Send adds a
 * ProInfo at the front of a linked list. The oldest entry, at the Last end, is the one
 * StartSendEncode encodes and guards with a single-shot timer. A matching reply in OnRecv or a
 * timeout in OnSendTimeOut ends that attempt and starts the next. Nothing queued is sent until
 * SetConnectState(true) has been called and _sender is set.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 协议队列类，
///     在储存协议队列的基础上，考虑超时3次，主动断开连接并尝试重新连接
/// </summary>
public class ProtocolQueue
{ 
    /// <summary>
    /// Number of timeouts of the in-flight request after which OnSendTimeOut stops resending it:
    /// the first two timeouts resend it, and the third gives up on it.
    /// </summary>
    private const int AUTO_RETRY_NUM = 3;                       // 自动重试次数

    public ProtocolHandler.SendMessageDelegate _sender;         // 发送管道
    public ProtocolChannelManager _manager;                     // 管道管理器引用

    /// <summary>
    /// Counts timeouts of the current head request. It is reset to 0 on a matching reply, on a
    /// cancel, in StopSendEncode and when the retry limit is reached.
    /// </summary>
    private int _sendTimeoutCount;                              // 当前协议超时次数
    /// <summary>
    /// Head entry taken by the last StartSendEncode; OnSendTimeOut reports this entry and may drop
    /// it.
    /// </summary>
    private ProInfo _curProInfo;                                // 当前发送中的协议
    /// <summary>
    /// Each StartSendEncode registers its timer under a fresh Guid stored here, so every UnRegister
    /// call in the class cancels only the latest timer.
    /// </summary>
    private string sendMsgTimerID = string.Empty;               // 发送超时定时器ID

    public ProtocolQueue(ChannelEnum channelType)
    {
        _channelType = channelType;
    }

    /// <summary>
    /// 队列中如果有好友关系协议，说明需要锁定的协议，将其数量存储起来
    /// </summary>
    private int _lockMsgCount;
    /// <summary>
    /// Number of LockNick entries now in _sendProtocolQueue, kept in step by ProEnqueue,
    /// ProDequeue, CancelCallback and ClearAll. Every assignment, including a clamped one, asks
    /// ProtocolChannelManager to re-check the lock screen.
    /// </summary>
    public int LockMsgCount
    {
        get { return _lockMsgCount; }
        private set
        {
            //异常保护
            if (value < 0)
            {
                // A negative value means more LockNick removals than additions were counted; it is
                // logged and stored as 0.
                Log.W(ELogTag.ProtocolQueue, "LockMsgCount less than zero");
                value = 0;
            }

            //赋值
            _lockMsgCount = value;

            //不为零，通知显示锁定界面
            ProtocolChannelManager.Instance().CheckLockLoading();
        }
    }

    /// <summary>
    /// 时间队列 是否正在发送
    /// </summary>
    private bool _isSending;
    /// <summary>
    /// True from a successful encode in StartSendEncode until a matching reply, a timeout, a cancel
    /// of the head entry or StopSendEncode. While it is true, StartSendEncode does nothing.
    /// </summary>
    public bool IsSending
    {
        get { return _isSending; }
    }

    /// <summary>
    /// 连接状态变量
    /// </summary>
    private bool _isConnected;
    /// <summary>
    /// Changed only through SetConnectState; StartSendEncode sends nothing while it is false, so
    /// queued messages wait until the connection is marked up.
    /// </summary>
    public bool IsConnected
    {
        get { return _isConnected; }
    }

    /// <summary>
    /// 管道类型
    /// </summary>
    private ChannelEnum _channelType;
    public ChannelEnum ChannelType
    {
        get { return _channelType; }
    }

    /// <summary>
    /// 连接状态设置
    /// </summary>
    /// <param name="isConnected"></param>
    public void SetConnectState(bool isConnected)
    {
        _isConnected = isConnected;
        Log.D(ELogTag.ProtocolQueue, "SetConnectState() isConnected=" + IsConnected + "  channel=" + ChannelType);
    }

    /// <summary>
    /// 发送协议队列 
    /// </summary>
    private LinkedList<ProInfo> _sendProtocolQueue = new LinkedList<ProInfo>();

    /// <summary>
    /// 不加入队列直接发送、等待回包的协议
    /// </summary>
    private List<ProInfo> _sendProtocolNotQueue = new List<ProInfo>();

    /// <summary>
    /// New entries go to the front and ProPeek/ProDequeue work on the Last end, so the list is
    /// first-in first-out. Example: enqueue A then B gives [B, A], and A is sent first.
    /// </summary>
    private void ProEnqueue(ProInfo info)
    {
        _sendProtocolQueue.AddFirst(info);
        //考虑好友关系绑定问题 需要统计队列中锁定协议的数量
        if (info.ProType == (int)ProtocolConfig.ProtocolType.LockNick)
            ++LockMsgCount;
    }
    /// <summary>
    /// Removes the in-flight (Last) entry and lowers LockMsgCount when it is a LockNick entry; it
    /// does nothing on an empty list.
    /// </summary>
    private void ProDequeue()
    {
        if (_sendProtocolQueue.Count <= 0)
            return;

        ProInfo last = _sendProtocolQueue.Last.Value;
        _sendProtocolQueue.RemoveLast();

        //考虑好友关系绑定问题
        if (last.ProType == (int)ProtocolConfig.ProtocolType.LockNick)
            --LockMsgCount;
    }
    /// <summary>
    /// Returns the oldest entry, which is the one being sent or next to send, or null when the
    /// queue is empty.
    /// </summary>
    private ProInfo ProPeek()
    {
        if (_sendProtocolQueue.Count <= 0)
            return null;
        return _sendProtocolQueue.Last.Value;
    }

    /// <summary>
    /// 发送协议到proInfo队列中 (队列发送 OR 不加入队发送)
    /// </summary>
    /// <returns>成功：0；失败：小于0 </returns>
    public int Send(JokerProtocol pro,                                      // 协议体
                              System.Delegate callback,                     // 回调函数
                              ProtocolConfig.ProtocolType forceProType,     // 强制覆盖配表中的proType属性，不需要强制传递Default
                              Delegate preCallback = null,                  // 预回调
                              Delegate postCallback = null)                 // 后回调
                            
    {
        //合法判断
        if (pro == null || callback == null)
            return -1;
        // Return codes: -1 for a null protocol or callback, -2 with no sender, -3 with no loaded
        // config, -4 for an id not in the config. A QueueSole duplicate is skipped and still
        // returns 0.
        if (_sender == null)
            return -2;

        ProtocolConfig protocolConfig = ProtocolManager.Instance().GetConfig();
        if (protocolConfig == null)
        {
            Log.W(ELogTag.ProtocolQueue, "msgconfig is null");
            return -3;
        }
        // The config entry supplies the default proType; a forceProType other than Default
        // overrides it in the checks below.
        ProtocolInfo protocolInfo = protocolConfig.GetProInfo(pro.GetID());
        if (protocolInfo == null)
        {
            Log.W(ELogTag.ProtocolQueue, "SendProtocol() can not find msgid:" + pro.GetID());
            return -4;
        }
        //如果协议为唯一队列协议，倘若队列中已有协议，则丢掉
        if ((forceProType == ProtocolConfig.ProtocolType.QueueSole)
            || (forceProType == ProtocolConfig.ProtocolType.Default && protocolInfo.proType == (int)ProtocolConfig.ProtocolType.QueueSole))
        {
            // A QueueSole request is skipped when any queued entry, in flight or waiting, has the
            // same message id and an equal callback delegate. The same id with a different
            // callback is still queued.
            LinkedList<ProInfo>.Enumerator enumerator = _sendProtocolQueue.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ProInfo info = enumerator.Current;
                if (info != null && info.Protocol.GetID() == protocolInfo.id && info.CallBack == callback)
                {
                    Log.D(ELogTag.ProtocolQueue, "Send repeat proType is queueSole ,ID:" + pro.GetID());
                    return 0;
                }
            }            
        }

        //支持乱序收包，构建的ProInfo没有入队直接发
        if ((forceProType == ProtocolConfig.ProtocolType.NotQueue)
            || (forceProType == ProtocolConfig.ProtocolType.Default && protocolInfo.proType == (int)ProtocolConfig.ProtocolType.NotQueue))
        {
            // NotQueue messages are encoded at once and are not timed or retried; they stay in
            // _sendProtocolNotQueue until a reply with the same SeqID arrives; a failed encode
            // returns its error and adds no entry.
            ProInfo info = new ProInfo(pro, callback, protocolInfo, forceProType, preCallback, postCallback);        //使用尽量少的参数，避免出错
            int ret = info.Protocol.Encode(_sender, info.SeqID);
            Log.D(ELogTag.ProtocolQueue, "Send  Encode ret=" + ret + "  msgid=" + info.Protocol.GetID() + "  seqID=" + info.SeqID + "  channel=" + this.ChannelType);
            if (ret < 0)
                return ret;
            _sendProtocolNotQueue.Add(info);                                                                         //入队等待回包
        }
        else
        {
            //构建待发送队列信息，构建的info中的信息已经拷贝出来，可以防止外面修改原始信息
            ProInfo info = new ProInfo(pro, callback, protocolInfo, forceProType, preCallback, postCallback);
            ProEnqueue(info);

            //如果是时间队列第一个请求，发送
            if (_sendProtocolQueue.Count == 1)
            {
                // Count is 1 only when the queue was empty before this call, so only then does
                // Send start sending. Otherwise the reply or timeout of the in-flight request
                // starts the next one.
                StartSendEncode();
            }
        }
        return 0;
    }

    /// <summary>
    /// 取消当前发送队列协议回调协议
    /// 防止终极社区同一协议产生两次的大量请求，回调同一方法出现的问题
    /// </summary>
    public void CancelCallback(JokerProtocol pro, System.Delegate callback)
    {
        //查找
        List<ProInfo> tempList = new List<ProInfo>();
        // Matches are collected first and removed afterwards, because removing from the LinkedList
        // while enumerating it would break the enumerator.
        LinkedList<ProInfo>.Enumerator enumerator = _sendProtocolQueue.GetEnumerator();
        while (enumerator.MoveNext())
        {
            ProInfo info = enumerator.Current;
            // Matching uses == on the stored Protocol and on the delegate, so only entries holding
            // this same protocol object with an equal callback are cancelled.
            if (info != null && info.Protocol == pro && info.CallBack == callback)
            {
                tempList.Add(info);
            }
        }

        //记录是否是正在发送的包
        bool nextStartSend = false;
        // The Last entry is the one in flight; if it is cancelled, its pending reply and timer no
        // longer belong to any queued request.
        ProInfo lastsendinfo = _sendProtocolQueue.Count > 0 ? _sendProtocolQueue.Last.Value : null;

        //从队中移除
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i] == lastsendinfo)
                nextStartSend = true;
            if (tempList[i].ProType == (int)ProtocolConfig.ProtocolType.LockNick)
                --LockMsgCount;
            _sendProtocolQueue.Remove(tempList[i]);
        }

        //重置环境
        _sendTimeoutCount = 0;

        //将下一个协议发送出去
        if (nextStartSend && IsSending)
        {
            _isSending = false;
            // The cancelled request's timer is dropped and the next entry, if any, is sent at once
            // instead of waiting for the old reply.
            GameTimer.GetInstance().UnRegister(sendMsgTimerID);
            if (_sendProtocolQueue.Count > 0)
            {
                StartSendEncode();
            }
        }
    }

    /// <summary>
    /// 清空已缓存的协议队列
    /// </summary>
    public void ClearAll()
    {
        // 重置队列内容
        Log.D(ELogTag.ProtocolQueue, "ClearAll() channel=" + ChannelType);
        // Only the queued list is cleared; entries in _sendProtocolNotQueue still wait for their
        // replies.
        _sendProtocolQueue.Clear();
        // Assigning 0 also triggers the lock-screen re-check in the LockMsgCount setter.
        LockMsgCount = 0;

        //重置队列发送变量
        StopSendEncode();
    }

    /// <summary>
    /// 停止发送协议队列
    /// </summary>
    public void StopSendEncode()
    {
        Log.D(ELogTag.ProtocolQueue, "StopSendEncode() channel=" + ChannelType);
        //初始化状态
        _isSending = false;
        _sendTimeoutCount = 0;

        //去除定时器
        GameTimer.GetInstance().UnRegister(sendMsgTimerID);
    }

    /// <summary>
    /// Sends the oldest queued entry, or the first one that encodes without error. An entry whose
    /// Encode returns a negative value is dropped and the next one is tried. Only a return of
    /// exactly 0 sets IsSending and arms the timer.
    /// </summary>
    public void StartSendEncode()
    {
        //异常状况保护
        if (_sendProtocolQueue.Count <= 0 || _sender == null || IsConnected == false)     // 此处不能判断 IsSending 变量 ，否则队列协议临时跳出的情况会取消这个协议
            return;

        if (IsSending)
        {
            Log.D(ELogTag.ProtocolQueue, "StartSendEncode already startSend isSending is true  channel=" + ChannelType);
            return;
        }

        //发送协议，将队列中记录的协议都发送出去，当前倘若队列中已经清空了，循环结束
        int ret = -1;
        _curProInfo = ProPeek();
        while (ret < 0 && _sendProtocolQueue.Count > 0)
        {
            _curProInfo = ProPeek();
            if (_curProInfo == null) continue;
            //自发自收时，需要将发送中的回调参数拷贝到收的回调当中
            _curProInfo.Protocol.OBReqPara = _curProInfo.ProtocolReqPara;
            // SendTime is stamped on every attempt, so the round-trip time reported in OnRecv is
            // measured from the last resend.
            _curProInfo.SendTime = TimeHelper.GetNowDateTimeStamp();
            // A resend after a timeout encodes the same entry with the same SeqID, so a late reply
            // to an earlier attempt still matches.
            ret = _curProInfo.Protocol.Encode(_sender, _curProInfo.SeqID);
            if (ret < 0)
            {
                ProDequeue();
            }
        }

        //开启定时器
        if (ret == 0)
        {
            //修改发送状态信息
            _isSending = true;

            sendMsgTimerID = Guid.NewGuid().ToString();
            // The timer length comes from the entry's ProtocolResInfo.timeout, and its expiry
            // calls OnSendTimeOut.
            GameTimer.GetInstance().Register(sendMsgTimerID,
                                                                        _curProInfo.ProtocolResInfo.timeout,
                                                                        1,
                                                                        OnSendTimeOut);
            Log.D(ELogTag.ProtocolQueue, "send msg success,msgid=" + _curProInfo.Protocol.GetID() + "  seqID=" + _curProInfo.SeqID + "  channel=" + this.ChannelType);
        }

        //刷新协议锁定状态，如果有好友绑定协议，将会出现锁屏状态
        ProtocolChannelManager.Instance().CheckLockLoading();
    }

    /// <summary>
    /// 发送自动重试机制
    /// </summary>
    /// <param name="count"></param>
    /// <param name="millisecond"></param>
    private void OnSendTimeOut(int count, float millisecond)
    {
        //统计协议上报
        if (_curProInfo != null)
            ReportProtocol.ReportProtocolTime(_curProInfo.Protocol.GetID(), 99999);
        
        //超过3次，断开连接 重试
        _sendTimeoutCount++;
        // Each expiry reports the request with 99999 where OnRecv passes a measured time, counts
        // the timeout and clears IsSending so that StartSendEncode can run again.
        Log.D(ELogTag.ProtocolQueue, "OnSendTimeOut() timeout count=" + _sendTimeoutCount + " channel=" + this.ChannelType);
        _isSending = false;

        //超时3次
        if (_sendTimeoutCount >= AUTO_RETRY_NUM)
        {
            // Example: timeouts 1 and 2 take the else branch and resend the same entry, while
            // timeout 3 reaches here. A Queue entry is dropped; any other type stays at the head
            // and the queue is handed to ProtocolChannelManager.SendQueueTimeout.
            _sendTimeoutCount = 0;
            
            //如果是短线会自动重连的Lua协议，直接抛弃，并再次检测连接状态
            if(_curProInfo != null && _curProInfo.ProType == (int)ProtocolConfig.ProtocolType.Queue)
            {
                // The dropped entry's protocol gets OnTimeout with its callback and request
                // parameters, then the entry is removed and the next one is sent.
                _curProInfo.Protocol.OnTimeout(_curProInfo.CallBack, _curProInfo.ProtocolReqPara, _curProInfo.ProtocolExtraPara);
                ProDequeue();
                Log.D(ELogTag.ProtocolQueue, "OnSendTimeOut() timeout 3 times and give up it  ProType:" + _curProInfo.ProType + ",SeqID:" + _curProInfo.SeqID);
                if (_sendProtocolQueue.Count > 0)
                {
                    StartSendEncode();
                }

                //临时测试 如果是Lotus离线，断开连接，重连下看是否能够解决问题
                if(this.ChannelType == ChannelEnum.CHANNEL_LOTUS)
                {
                    // On the Lotus channel, dropping an entry also reports the channel as
                    // disconnected to ProtocolChannelManager.
                    ProtocolChannelManager.Instance().OnCannelDisConnected(ChannelEnum.CHANNEL_LOTUS);
                }
            }
            else
            {
                //C++ 原断开连接
                //通知协议管理器，判定队列超时 
                ProtocolChannelManager.Instance().SendQueueTimeout(this);
            }
        }
        //超时重试
        else
            StartSendEncode();
    }

    /// <summary>
    /// 回包处理函数 (队列发送 OR 不加入队发送)
    /// </summary>
    public int OnRecv(ProtocolHandler.Head head, JokerProtocol pro, ref byte[] buffer, int size)
    {
        //如果pro为空，可用在错误包收到后如果检查发送中的队列出问题时 检测队列状态是否恢复正常使用
        if (pro == null)
            return -1;

        // Return codes: -1 for a null protocol, -2 with no config, -3 for an unknown id. Later
        // checks return -4 when nothing is in flight and -100 for an inconsistent send state.
        ProtocolConfig protocolConfig = ProtocolManager.Instance().GetConfig();
        if (protocolConfig == null)
            return -2;
        ProtocolInfo protocol = protocolConfig.GetProInfo(pro.GetID());
        if (protocol == null)
        {
            Log.W(ELogTag.ProtocolQueue, "OnRecv() can not find msgid:" + pro.GetID());
            return -3;
        }

        //自发自收时 回调可直接作为参数传入协议
        if (head.msgSeq == 0)
        {
            // A sequence of 0 ties the packet to no request, so it goes straight to the manager's
            // no-handler path without stored request parameters.
            return _manager.OnRecvNoHandler(pro, ref buffer, size, null, null );
        }

        Log.D(ELogTag.ProtocolQueue, "OnRecv() _sendProtocolNotQueue.count is :{0}, size:{1}", _sendProtocolNotQueue.Count, size);
        //查找是否有乱序无需回调的协议包,收到该协议包
        for (int i = 0; i < _sendProtocolNotQueue.Count; i++)
        {
            // NotQueue entries are matched first, by SeqID alone. A match is delivered and
            // removed, and the queued in-flight request is left untouched.
            if (_sendProtocolNotQueue[i].SeqID == head.msgSeq)
            {
                if (_sendProtocolNotQueue[i].CallBack == null)
                {
                    _manager.OnRecvNoHandler(pro, ref buffer, size, _sendProtocolNotQueue[i].ProtocolReqPara, _sendProtocolNotQueue[i].ProtocolExtraPara);
                }
                else
                {
                    pro.Decode(ref buffer, size,
                        _sendProtocolNotQueue[i].CallBack, _sendProtocolNotQueue[i].ProtocolReqPara,
                        _sendProtocolNotQueue[i].ProtocolExtraPara, _sendProtocolNotQueue[i].PreCallBack,
                        _sendProtocolNotQueue[i].PostCallBack);

                }
                Log.D(ELogTag.ProtocolQueue, "OnRecv() _sendProtocolNotQueue head.msgSeq is :" + head.msgSeq);
                // Removing inside the loop is harmless because the method returns right after.
                _sendProtocolNotQueue.RemoveAt(i);
                return 0;
            }
        }

        //异常保护 队列没有发送，可任意处理协议 主要防止队列中有发送，proQueue中也有多个协议，用户主动触发相同协议 造成msgid已经发送完成回包丢弃
        if (!IsSending)
        {
            // With no request in flight a reply cannot be matched to the queue, so it is dropped
            // with -4.
            return -4;
        }

        //异常保护，当前队列中没有需要发送的协议却处于发送状态的情况，取消队列阻塞状态
        if (_sendProtocolQueue.Count == 0)
        {
            // When IsSending is set but the queue is empty, the send state, timer and lock count
            // are reset so that a later Send can start again.
            Log.W(ELogTag.ProtocolQueue, "OnRecv() exception isSending and proQueue.count is 0 :" + pro.GetID() + "  seqID=" + head.msgSeq);
            _isSending = false;
            this._sendTimeoutCount = 0;
            GameTimer.GetInstance().UnRegister(sendMsgTimerID);
            this.LockMsgCount = 0;
            return -100;
        }

        //获取当前正在发送的协议信息
        ProInfo temp = ProPeek();
        if (temp == null)
            return -100;
        
        //处理当前回包，当sendqueue.head中的协议与回包一致时，此时有两种情况，主动请求协议时导致队列中出现多个相同ID的协议，此处只处理第一个
        //处理回包
        if (ChannelType != ChannelEnum.CHANNEL_TSS)
        {
            Log.D(ELogTag.ProtocolQueue, "recv msg success,msgid=" + pro.GetID()+ "  seqID=" + head.msgSeq + "  lastSendInfo.SeqID=" + temp.SeqID);
            // On channels other than TSS, every reply checked against the queue counts as a
            // heartbeat, even when its sequence id does not match.
            NetworkWeakManager.Instance().OnUserHeartBeat(0);
        }
        // A reply whose sequence id differs from the head's is ignored and still returns 0,
        // leaving the in-flight request and its timer running.
        if (temp.SeqID == head.msgSeq)
        {
            ReportProtocol.ReportProtocolTime(temp.Protocol.GetID(), TimeHelper.GetNowDateTimeStamp() - temp.SendTime);
            
            _isSending = false;
            this._sendTimeoutCount = 0;
            GameTimer.GetInstance().UnRegister(sendMsgTimerID);
            // The entry is removed and the next request sent before this reply is decoded, so the
            // callback runs with the next request already in flight. temp keeps the removed entry
            // for the decode below.
            ProDequeue();
            //如果队列中还有需要发送的东西，循环发送，直到空
            if (_sendProtocolQueue.Count > 0)
                StartSendEncode();


            // Entries with no callback go to the manager's no-handler path with their stored
            // parameters; otherwise Decode gets the callback plus the pre- and post-callbacks.
            if (temp.CallBack == null)
            {
                _manager.OnRecvNoHandler(pro, ref buffer, size, temp.ProtocolReqPara, temp.ProtocolExtraPara);
            }
            else
            {
                pro.Decode(ref buffer, size,
                    temp.CallBack, temp.ProtocolReqPara,
                    temp.ProtocolExtraPara, temp.PreCallBack,
                    temp.PostCallBack);
            }
        }
    
        return 0;
    }
}
