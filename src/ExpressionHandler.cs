/*
 * Drives magic-expression chat at the Luck25 table. A click on an expression must pass coin checks
 * before a chat request goes to the game server. The server's notifications then animate the
 * expression between player head positions and deduct its gold cost locally. Start registers three
 * Messenger listeners and OnDestroy removes them, with _initEvent keeping the two steps paired.
 * OnExpressionClick stores the chosen config id and target, and ShowMyChatInfo reads them when the
 * Event_505 result reports success, so a click must come before that result. Every frame, effects
 * of players who are no longer in the model are ended.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using com.tencent.branevik.happy28;


public class ExpressionHandler : MonoBehaviour
{
    /// <summary>
    /// Config id of the last expression request this client sent. A value of 0 or less means none
    /// is pending, and ShowMyChatInfo resets it to 0 after playing it.
    /// </summary>
    private int _chatCfgId;
    /// <summary>
    /// Target uin of that request. ShowMyChatInfo treats 0 as every other seated player.
    /// </summary>
    private uint _destUin;
    /// <summary>
    /// Ensures the listeners are added at most once and removed only if they were added.
    /// </summary>
    private bool _initEvent = false;

    // Use this for initialization
    void Start()
    {
        InitEvnetListener();
    }

    void Update()
    {
        CheckUinActive();
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// Runs every frame from Update. It walks the manager's map from uin to effect keys and calls
    /// SetEnd on each effect whose uin no longer resolves to a player in the Luck25 model, such as
    /// a player who left mid-animation. Effects of players who are still present are left running.
    /// </summary>
    private void CheckUinActive()
    {
        pocket.tencent.com.Luck25Model model = DataReader.GetInstance().GetLuck25Model();
        if (model == null || ExpressionManager.Instance == null)
        {
            return;
        }
        Dictionary<uint, List<uint>> effects = ExpressionManager.Instance.GetEffects();
        if (effects == null)
        {
            return;
        }
        Dictionary<uint, List<uint>>.Enumerator eft = effects.GetEnumerator();
        while (eft.MoveNext())
        {
            uint uin = eft.Current.Key;
            CTFPlayerInfo player = model.GetPlayerByUin(uin);
            if (player == null)
            {
                List<uint> keyList = eft.Current.Value;
                for (int i = 0; i < keyList.Count; ++i)
                {
                    ExpressionEffect exp = ExpressionManager.Instance.GetEffect(keyList[i]);
                    if (exp != null)
                    {
                        exp.SetEnd();
                    }
                }
            }
        }
    }

    //注册监听
    private void InitEvnetListener()
    {
        if (!_initEvent)
        {
            Messenger<ChatNotifyData, GameObject, Vector3>.AddListener("Event_503", ShowExpressionInfo);
            Messenger<int, uint>.AddListener("Event_506", OnExpressionClick);
            Messenger<int>.AddListener("Event_505", OnChat);
            _initEvent = true;
        }
    }

    //移除消息监听
    private void RemoveEventListener()
    {
        if (_initEvent)
        {
            Messenger<ChatNotifyData, GameObject, Vector3>.RemoveListener("Event_503", ShowExpressionInfo);
            Messenger<int, uint>.RemoveListener("Event_506", OnExpressionClick);
            Messenger<int>.RemoveListener("Event_505", OnChat);
            _initEvent = false;
        }
    }

    /// <summary>
    /// Handler for Event_506. It ignores clicks that target oneself, then checks the sender's
    /// coins. Below ExpressionGoldCost it shows a toast and stops. In the tutorial the floor is a
    /// fixed 2000; otherwise it is five times the room's TaxGold, so TaxGold 100 needs at least 500
    /// coins. No coins are deducted here.
    /// </summary>
    internal void OnExpressionClick(int cfgIndex, uint dstUin)
    {
        if (dstUin == GameInfo.Instance().Uin)
        {
            return;
        }

        pocket.tencent.com.Luck25Model model = DataReader.GetInstance().GetLuck25Model();
        if (model == null || model.RoomCfg == null)
        {
            return;
        }

        uint selfUin = GameInfo.Instance().Uin;
        CTFPlayerInfo player = model.GetPlayerByUin(selfUin);
        if (player == null)
        {
            return;
        }
        TPVPMatchCfg mcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(model.RoomCfg.ID);
        if (mcfg == null)
        {
			return;
		}


        if (player.llCoinNum < mcfg.ExpressionGoldCost)
		{
            MessageManager.GetInstance().Toast("你的金币不足，不能使用魔法表情了哦");
			return;
        }
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            if (player.llCoinNum < 2000)
            {
                MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
                return;
            }
        }
        else if (player.llCoinNum < mcfg.TaxGold * 5)
        {
            MessageManager.GetInstance().Toast("再发魔法表情，就不够在本局中玩了哦");
            return;
        }

        // Saved so ShowMyChatInfo can play this request once the server's Event_505 result
        // arrives.
        _chatCfgId = cfgIndex;
        _destUin = dstUin;
        GameSvrLogic.Instance().ReqTfUserChat(model.RoomId, (byte)TChatCfgEnum.CHAT_CFG_TYPE_LOCALFACE, _chatCfgId, _destUin);
    }


    /// <summary>
    /// Converts a uin to the screen position of its head picture, using the model's mapping from
    /// seat number to view index. Returns Vector2.zero when the model or the player is missing, so
    /// the animation then starts or ends at the origin.
    /// </summary>
    Vector2 GetPlayerPos(uint uin)
    {
        pocket.tencent.com.Luck25Model model = DataReader.GetInstance().GetLuck25Model();
        if (model == null)
        {
            return Vector2.zero;
        }
        CTFPlayerInfo player = model.GetPlayerByUin(uin);
        if (player == null)
        {
            Log.E(ELogTag.Luck25, "DoPlayExpression srcUin not found! {0}", uin);
            return Vector2.zero;
        }
        int seatIndx = DataReader.GetInstance().GetLuck25Model().GetPlayerPosIndx(player.bSeatNum);
        return (Vector2)Luck25GameMainView.Instance.GetHeadPicPos(seatIndx);
    }


    private void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin)
    {
        Vector2 startPos = GetPlayerPos(srcUin);
        Vector2 endPos = GetPlayerPos(dstUin);
        // The lucky porpoise chat key is passed to PlayExpression as the dragon flag; every other
        // key passes false.
        bool dragon = chatCfg.Key == (int)TChatVoiceEnum.CHAT_TYPE_LUCKY_PORPOISE;
        ExpressionManager.Instance.PlayExpression(chatCfg, srcUin, startPos, dstUin, endPos, dragon, true);
    }

    //显示返回消息表情
    internal void ShowExpressionInfo(ChatNotifyData para, GameObject rootObj, Vector3 location)
    {
        // Handler for Event_503. Talk ids outside the range 0 to FACE_COUNT_STAMP (exclusive) are
        // rejected before the config lookup, and only configs with TalkType 3 are played.
        if (para.nTalkID < 0 || para.nTalkID >= (int)AccountLimitEnum.FACE_COUNT_STAMP)
        {
            return;
        }

        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>((int)para.nTalkID);
        if (chatCfg == null || chatCfg.TalkType != 3)
        {
            return;
        }

        // Both the animation and the gold deduction use the uins from the notification, so each
        // client lowers the sender's displayed coins locally.
        DoPlayExpression(chatCfg, (uint)para.iSrcUin, (uint)para.iDstUin);

        CostExpressionGold((uint)para.iSrcUin, (uint)para.iDstUin);
    }


    //显示自己界面消息
    internal void ShowMyChatInfo()
    {
        // Plays the expression this client sent once the server confirms it. A _chatCfgId of 0 or
        // less means nothing is pending.
        if (_chatCfgId <= 0)
        {
            return;
        }

        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(_chatCfgId);
        if (chatCfg == null || chatCfg.TalkType != 3)
        {
            return;
        }

        if (Luck25GameMainView.Instance == null)
        {
            return;
        }

        // A target of 0 means broadcast: one animation for each active head view with a nonzero
        // uin other than the local player's. For example, four occupied seats including self give
        // three animations.
        if (_destUin == 0)
        {
            for (int i = 0; i < Luck25GameMainView.Instance.playerHeadView.Length; ++i)
            { 
                if (!Luck25GameMainView.Instance.playerHeadView[i].gameObject.activeSelf || Luck25GameMainView.Instance.playerHeadView[i]._playerUin == 0 ||
                    Luck25GameMainView.Instance.playerHeadView[i]._playerUin == GameInfo.Instance().Uin)
                {
                    continue;
                }
                DoPlayExpression(chatCfg, GameInfo.Instance().Uin, Luck25GameMainView.Instance.playerHeadView[i]._playerUin);
            }
        }
        else
        {
            DoPlayExpression(chatCfg, GameInfo.Instance().Uin, _destUin);
        }

        // Gold is deducted once per request, even when broadcasting. Clearing _chatCfgId
        // afterwards stops a repeated success result from playing the expression again.
        CostExpressionGold(GameInfo.Instance().Uin, _destUin);
        _chatCfgId = 0;
    }

    /// <summary>
    /// Subtracts ExpressionGoldCost from the sender's cached coin count, clamping at 0. With a cost
    /// of 500, 300 coins become 0 and 800 coins become 300. It then resyncs that seat's head view
    /// and, when the sender is the local player still playing, refreshes the action buttons.
    /// </summary>
    private void CostExpressionGold(uint srcUin, uint dstUin)
    {
        pocket.tencent.com.Luck25Model model = DataReader.GetInstance().GetLuck25Model();
        if (model == null || model.RoomCfg == null)
        {
            return;
        }

        if (Luck25GameMainView.Instance == null)
        {
			return;
        }

		//扣除表情消费
		CTFPlayerInfo player = model.GetPlayerByUin(srcUin);
		if (player == null)
		{
			return;
		}
		TPVPMatchCfg mcfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(model.RoomCfg.ID);
        if (mcfg == null)
        {
			return;
		}

		if (player.llCoinNum > mcfg.ExpressionGoldCost)
        {
            player.llCoinNum -= mcfg.ExpressionGoldCost;
        }
        else
        {
            player.llCoinNum = 0;
        }

		int seatIndex = model.GetPlayerPosIndx(player.bSeatNum);
		Luck25GameMainView.Instance.playerHeadView[seatIndex].SyncPlayerInfo(player);
		Luck25GameMainView.Instance.playerHeadView[seatIndex].RefreshPlayerInfo();

        if (player.bStatus == (byte)PVPPLAYERSTATUS.PVPPLAYERSTATUS_PLAYING && player.dwUin == GameInfo.Instance().Uin)
        {
            // The buttons go to the full state only in Luck25 mode when no bet position has been
            // chosen yet; otherwise they use the bet-limited state.
            if(model.GameMode == HOME_GAME_MODE.HOMEMODE_LUCK25 && model.GetCTFTableData().chCurBetIndex == (int)FBChipPosidEnumLuck25.NONE)
            {
                Luck25GameMainView.Instance.RefreshOptBtnStatus((int)BtnOperType.BTN_ALl);
            }
            else
            {
                Luck25GameMainView.Instance.RefreshOptBtnStatus((int)BtnOperType.BTN_BET_LIMIT);
            }
        }
    }

    /// <summary>
    /// Event_505 carries the result of the chat request, and only a result of 0 leads on to playing
    /// the pending expression.
    /// </summary>
    private void OnChat(int result)
    {
        if (result != 0)
        {
            return;
        }

        ShowMyChatInfo();
    }
}

/// <summary>
/// Flat holder for a table talk notification. It can be filled from any of four message types, so
/// handlers such as ShowExpressionInfo see one shape.
/// </summary>
public class ChatNotifyData
{
    public short nTableID;          //桌子id
    public short nRoomID;           //房间号
    public int iSrcUin;             //发起者uin
    public short nType;             //0:默认文本    1:语言消息内容    2:表情
    public short nTalkID;           //消息编号
    public short nMsgLength;        //消息数据长度
    public sbyte[] szMsg;           //消息内容
    public int iDstUin;             //接收者uin

    public ChatNotifyData()
    {
    }

    public void InitFrom(CTONotifyTableTalkPara talkPara)
    {
        this.nTableID = talkPara.nTableID;
        this.nRoomID = talkPara.nRoomID;
        this.iSrcUin = talkPara.iSrcUin;
        this.nType = talkPara.nType;
        this.nTalkID = talkPara.nTalkID;
        this.nMsgLength = talkPara.nMsgLength;
        // szMsg is reused when it is large enough and reallocated only when it is shorter than
        // nMsgLength. After a shorter message it can hold old bytes past nMsgLength, so only the
        // first nMsgLength entries apply. A length of zero leaves szMsg untouched.
        if (this.nMsgLength > 0)
        {
            if (this.szMsg == null || this.szMsg.Length < this.nMsgLength)
            {
                this.szMsg = new sbyte[this.nMsgLength];
            }
            Array.Copy(talkPara.szMsg, this.szMsg, this.nMsgLength);
        }
        this.iDstUin = talkPara.iDstUin;
    }

    public void InitFrom(CFBNotifyTableTalkPara talkPara)
    {
        this.nTableID = talkPara.nTableID;
        this.nRoomID = talkPara.nRoomID;
        this.iSrcUin = talkPara.iSrcUin;
        this.nType = talkPara.nType;
        this.nTalkID = talkPara.nTalkID;
        this.nMsgLength = talkPara.nMsgLength;
        if (this.nMsgLength > 0)
        {
            if (this.szMsg == null || this.szMsg.Length < this.nMsgLength)
            {
                this.szMsg = new sbyte[this.nMsgLength];
            }
            Array.Copy(talkPara.szMsg, this.szMsg, this.nMsgLength);
        }
        this.iDstUin = talkPara.iDstUin;
    }

    public void InitFrom(CNotifyTableTalkPara talkPara)
    {
        this.nTableID = talkPara.nTableID;
        this.nRoomID = talkPara.nRoomID;
        this.iSrcUin = talkPara.iSrcUin;
        this.nType = talkPara.nType;
        this.nTalkID = talkPara.nTalkID;
        this.nMsgLength = talkPara.nMsgLength;
        if (this.nMsgLength > 0)
        {
            if (this.szMsg == null || this.szMsg.Length < this.nMsgLength)
            {
                this.szMsg = new sbyte[this.nMsgLength];
            }
            Array.Copy(talkPara.szMsg, this.szMsg, this.nMsgLength);
        }
        this.iDstUin = talkPara.iDstUin;
    }

    /// <summary>
    /// This overload leaves nRoomID, nMsgLength and szMsg as any earlier fill left them, and casts
    /// the unsigned uins to int.
    /// </summary>
    public void InitFrom(CTalkOnTableUnit talkPara)
    {
        this.nTableID = talkPara.nTableID;
        this.iSrcUin = (int)talkPara.dwSrcUin;
        this.nType = talkPara.nType;
        this.nTalkID = talkPara.nTalkID;
        this.iDstUin = (int)talkPara.dwDstUin;
    }
}
