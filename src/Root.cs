/*
 * A string-keyed event bus: listeners are stored as multicast delegates in one dictionary that
 * Messenger and its generic variants of one to four arguments all read, and Broadcast looks up a
 * key and invokes whatever delegate is stored there. AddListener hands the key and handler to
 * MessengerInternal.OnListenerAdding before combining, and RemoveListener calls
 * MessengerInternal.OnListenerRemoved after subtracting, so checks and key bookkeeping sit in that
 * helper. Because the table is shared, one key can usefully carry only one delegate signature.
 * MessagerID gathers the string constants used as keys.
 */
using UnityEngine;
using System; 
using System.Collections.Generic;
/// <summary>
/// Zero-argument variant whose handlers are Callback delegates; the generic classes below repeat
/// the same three operations for one to four arguments.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// Holds the dictionary object that MessengerInternal.eventTable referred to when this class
    /// was initialised; every variant takes its table from the same field, so a key means the same
    /// entry whatever the argument count.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    /// <summary>
    /// Order matters here: OnListenerAdding runs first, and the indexer read on the next line
    /// throws KeyNotFoundException for an absent key, so adding relies on that call having created
    /// the entry. Adding the same handler twice puts it in the invocation list twice, and one
    /// broadcast then runs it twice.
    /// </summary>
    public static void AddListener(string eventType, Callback handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // The cast passes for a null entry or a stored Callback and throws InvalidCastException if
        // the key holds a delegate of another type; combining with a null left side yields just
        // the handler, so the first listener on a key is stored as itself.
        eventTable[eventType] = (Callback)eventTable[eventType] + handler;
    }

    /// <summary>
    /// With a missing key nothing is subtracted, yet OnListenerRemoved is still called.
    /// </summary>
    public static void RemoveListener(string eventType, Callback handler)
    {

        // Remove listeners for this event type
        if (eventTable.ContainsKey(eventType))
        {
            // Delegate subtraction removes the last occurrence of handler from the invocation
            // list; a handler that was never added leaves the list unchanged, and removing the
            // only handler stores null under the key rather than deleting it.
            eventTable[eventType] = (Callback)eventTable[eventType] - handler;
        }

        // Runs after the subtraction, so it sees the updated entry, including a null one.
        MessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Shorthand that forwards MessengerInternal.DEFAULT_MODE to the overload below.
    /// </summary>
    public static void Broadcast(string eventType)
    {
        Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// TryGetValue makes an unknown key a silent no-op, so broadcasting with no listeners ever
    /// registered does not throw.
    /// </summary>
    public static void Broadcast(string eventType, MessengerMode mode)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // The as conversion yields null both when the stored delegate has another signature
            // and when the entry is null because every handler was removed; either case reaches
            // the exception below.
            Callback callback = d as Callback;

            if (callback != null)
            {
                // Invokes every handler in the order they were combined, on the caller's thread;
                // an exception from one handler propagates out of Broadcast and the handlers after
                // it in the list do not run.
                callback();
            }
            else
            {
                // The exception object comes from MessengerInternal and is thrown here, so it
                // surfaces in whoever called Broadcast.
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// One-argument variant. Each closed type such as Messenger&lt;int&gt; has its own static field,
/// but all are set from the same MessengerInternal.eventTable, so Messenger&lt;int&gt; and
/// Messenger&lt;string&gt; listeners on one key collide: Callback&lt;int&gt; and
/// Callback&lt;string&gt; are distinct delegate types.
/// </summary>
public static class Messenger<T>
{
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    /// <summary>
    /// Same flow as the zero-argument AddListener: OnListenerAdding first, then read, cast and
    /// combine.
    /// </summary>
    public static void AddListener(string eventType, Callback<T> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Casting to Callback<T> throws InvalidCastException if the key already holds a Callback,
        // a Callback<T, U> or a Callback of another T.
        eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
    }

    /// <summary>
    /// A handler registered through a different variant is not removed by this one, since the cast
    /// below fails first for a mismatched stored type.
    /// </summary>
    public static void RemoveListener(string eventType, Callback<T> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
        }

        // Called even when the key was absent, matching the zero-argument variant.
        MessengerInternal.OnListenerRemoved(eventType);
    }

    /// <summary>
    /// Forwards MessengerInternal.DEFAULT_MODE with the same argument.
    /// </summary>
    public static void Broadcast(string eventType, T arg1)
    {
        Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Example: after Messenger&lt;int&gt;.AddListener(k, f), Messenger&lt;int&gt;.Broadcast(k, 5)
    /// calls f(5), while Messenger.Broadcast(k) finds the Callback&lt;int&gt; entry, gets null from
    /// as and throws.
    /// </summary>
    public static void Broadcast(string eventType, T arg1, MessengerMode mode)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            Callback<T> callback = d as Callback<T>;

            if (callback != null)
            {
                // arg1 is passed unchanged to each handler in the list, so a mutable reference
                // argument changed by one handler is seen changed by the next.
                callback(arg1);
            }
            else
            {
                // Reached for a null entry or a signature mismatch, never for an unknown key.
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }

}

/// <summary>
/// Two-argument variant; arguments are positional, so arg1 goes to the T parameter and arg2 to the
/// U parameter of every handler, and Messenger&lt;int, string&gt; and Messenger&lt;string, int&gt;
/// use different delegate types.
/// </summary>
public static class Messenger<T, U>
{
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    public static void AddListener(string eventType, Callback<T, U> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Throws InvalidCastException if the key already holds a delegate with a different
        // argument count or different type arguments.
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
    }

    public static void RemoveListener(string eventType, Callback<T, U> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            // Subtraction removes the last matching occurrence; removing the last handler leaves
            // null, which a later broadcast on this key turns into the signature exception unless
            // the entry is dropped elsewhere.
            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
        }

        // Runs whether or not the key existed.
        MessengerInternal.OnListenerRemoved(eventType);
    }

    public static void Broadcast(string eventType, T arg1, U arg2)
    {
        Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Same lookup as the other variants: unknown key returns quietly, mismatched or null entry
    /// throws.
    /// </summary>
    public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            Callback<T, U> callback = d as Callback<T, U>;

            if (callback != null)
            {
                // Handlers run in registration order; a throwing handler stops the rest.
                callback(arg1, arg2);
            }
            else
            {
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Three-argument variant with the same shared table and the same add, remove and broadcast rules.
/// </summary>
public static class Messenger<T, U, V>
{
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    public static void AddListener(string eventType, Callback<T, U, V> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Cast failure here means another variant or other type arguments already registered on
        // this key.
        eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
    }

    public static void RemoveListener(string eventType, Callback<T, U, V> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            // A handler added twice needs two removals before it stops being called.
            eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
        }

        MessengerInternal.OnListenerRemoved(eventType);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        // Forwards MessengerInternal.DEFAULT_MODE.
        Broadcast(eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // Null from as covers both a mismatched signature and an emptied entry.
            Callback<T, U, V> callback = d as Callback<T, U, V>;

            if (callback != null)
            {
                callback(arg1, arg2, arg3);
            }
            else
            {
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}

/// <summary>
/// Four-argument variant, the widest shown; events needing more values have to pack them into one
/// argument of these types.
/// </summary>
public static class Messenger<T, U, V, W>
{
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    public static void AddListener(string eventType, Callback<T, U, V, W> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Same ordering requirement: OnListenerAdding must run before the indexer read, or an
        // absent key throws KeyNotFoundException.
        eventTable[eventType] = (Callback<T, U, V, W>)eventTable[eventType] + handler;
    }

    public static void RemoveListener(string eventType, Callback<T, U, V, W> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            // Leaves null under the key when the last handler is removed.
            eventTable[eventType] = (Callback<T, U, V, W>)eventTable[eventType] - handler;
        }

        // Called after the subtraction regardless of whether the key existed.
        MessengerInternal.OnListenerRemoved(eventType);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4)
    {
        Broadcast(eventType, arg1, arg2, arg3, arg4, MessengerInternal.DEFAULT_MODE);
    }

    /// <summary>
    /// Unknown key returns without invoking anything.
    /// </summary>
    public static void Broadcast(string eventType, T arg1, U arg2, V arg3, W arg4, MessengerMode mode)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            Callback<T, U, V, W> callback = d as Callback<T, U, V, W>;

            if (callback != null)
            {
                // All four arguments go to each handler in the invocation list, in registration
                // order.
                callback(arg1, arg2, arg3, arg4);
            }
            else
            {
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}
/// <summary>
/// Only the string values matter to Messenger: each value is a dictionary key, so two constants
/// with equal values would share one listener list and one required signature. Values follow no
/// single scheme; some equal the constant name, others are numbered Event tags.
/// </summary>
public class MessagerID
{

    /// <summary>
    /// The value is the constant's own name.
    /// </summary>
    public const string EnterRoomResult = "EnterRoomResult";

    //Special Pocket
    public const string SpecialPocket_OtherSet = "OtherSetPocket1";
    /// <summary>
    /// SpecialPocket_OtherSet and this constant differ only in the trailing digit of their values,
    /// which keeps them separate keys.
    /// </summary>
    public const string SpecialPocket_OtherSeted = "OtherSetPocket2";
    public const string SpecialPocket_HidCue = "SpecialHidCue";
    public const string SpecialPocket_ShowCue = "SpecialShowCue";
    public const string OffLineSpecialShow = "offlineSpecialShow";//断线重连特殊球重绘
    public const string SpecialPocket_TimeOut = "specialPocketTimeOut";

    /// <summary>
    /// The value repeats the name with a lowercase first letter; the dictionary compares
    /// case-sensitively, so the exact casing must be used.
    /// </summary>
    public const string ShowBallTraceSwitch = "showBallTraceSwitch";



    //测试
    public const string SetSimulateInPock = "Evemt1";
    /// <summary>
    /// Evemt1 to Evemt3 and Event3 are separate keys: EnterRoomFaild ("Evemt3") and MatchingReady
    /// ("Event3") differ by one character, so neither receives the other's broadcasts.
    /// </summary>
    public const string SnookerTrainingRuler = "Evemt2";
    public const string EnterRoomFaild = "Evemt3";
    public const string MatchingReady = "Event3";


    /// <summary>
    /// Event3_1 is a key of its own, not a sub-event of Event3; lookup matches whole strings only.
    /// </summary>
    public const string GamePlayerReadyMsg = "Event3_1";


    public const string ClickEffectShowHide = "ClickEffectShowHide";

    /// <summary>
    /// 请求回调（不带参数）
    /// </summary>
    public const string ItemRspGetItemStore = "ItemRspGetItemStore";
    #region 球杆
    /// <summary>
    /// 打开培养球杆界面事件
    /// </summary>
    public const string OpenCueFosterEvent = "Event4"; //Event 4-------------------------------------------//打开培养球杆界面事件
    /// <summary>
    /// 培养球杆操作成功事件
    /// </summary>
    public const string CueFosterOperSuccess = "Event5"; //Event 5-------------------------------------------//培养球杆操作成功事件
    /// <summary>
    /// 培养球杆操作,钻石余额发生变化
    /// </summary>
    public const string CueFosterMoneyChange = "Event6"; //Event 6-------------------------------------------//培养球杆操作,钻石余额发生变化
    /// <summary>
    /// 培养球杆界面找到的碎片事件
    /// </summary>
    public const string CueFosterFragmentFind = "Event7"; //Event 7-------------------------------------------//培养球杆界面找到的碎片事件
    /// <summary>
    /// 球杆分解界面操作成功事件
    /// </summary>
    public const string CueDecomposOperSuccess = "Event8";//Event 8-------------------------------------------//球杆分解界面操作成功事件
    /// <summary>
    /// 关闭培养球杆界面
    /// </summary>
    public const string CloseCueFosterEvent = "Event9"; //Event 9-------------------------------------------//关闭培养球杆界面
    /// <summary>
    /// Event9_1 is distinct from the Event9 key of CloseCueFosterEvent.
    /// </summary>
    public const string RefreshFosterPanel = "Event9_1";
    /// <summary>
    /// 播放分解动画
    /// </summary>
    public const string CueDecoPlayAnimation = "Event10";//Event 10------------------------------------------//播放分解动画
    /// <summary>
    /// 分解动画结束
    /// </summary>
    public const string CueDecoAnimationEnd = "Event11";//Event 11------------------------------------------//分解动画结束
    /// <summary>
    /// 打开球杆界面余额购买事件
    /// </summary>
    public const string CueOpenBuyMoneyEvent = "Event12"; //Event 12------------------------------------------//打开球杆界面余额购买事件
    #endregion

    /// <summary>
    /// 更新大厅左右菜单的Visible状态
    /// </summary>
    public const string ShowHomeSceneUI = "Event13";//Event 13------------------------------------------//更新大厅左右菜单的Visible状态

    /// <summary>
    /// 关闭抽奖界面
    /// </summary>
    public const string ActLotteryCloseEvent = "Event14";//Event 14------------------------------------------//关闭抽奖界面

    /// <summary>
    /// 等级经验升级或进度条变化事件
    /// </summary>
    public const string ProficiencySucUpdate = "Event15";

    /// <summary>
    /// 使用通用余额购买面板
    /// </summary>
    public const string CommonBuyMoneyEvent = "Event16";

    /// <summary>
    /// 打开赠送面板
    /// </summary>
    public const string OpenGift = "Event17";

    /// <summary>
    /// 积分赛，此事件只通知关闭整个比赛时间面板，结束时通知服务器可能会造成时序冲突，无法正常关闭
    /// 通知时服务器到下一阶段清理数据的倒计时会被当做总倒计时匹配
    /// </summary>
    public const string CloseMatchSysTotalTime = "Even18";

    /// <summary>
    /// 连接成功后启动进入恢复
    /// </summary>
    public const string MatchSysReconectToEnrool = "Event19";

    /// <summary>
    /// 显示比赛结果分享按钮
    /// </summary>
    public const string GameResultEnableClick = "Event20";

    public const string SelectRoomEnterGame = "Event21";//Event 21------------------------------------------//请求进入选择房间比赛
    /// <summary>
    /// 事件22显示隐藏大厅左右的按钮UI
    /// </summary>
    public const string HomeScene_LRMenuVisble = "Event22";


    public const string OpenMarketUIEvent = "Event23";//Event 23------------------------------------------//请求进入市场界面

    public const string SecondDayEvent = "Event24";//Event 24------------------------------------------//第二天事件

    public const string GamePlayFingerGestureEvent = "Event25";//Event 25------------------------------------------//指引事件

    /// <summary>
    /// Uses its name as the value instead of a numbered tag.
    /// </summary>
    public const string OpenAllInRulePanel = "OpenAllInRulePanel";

    #region AllIn
    /// <summary>
    /// 请求被踢局倒计时
    /// </summary>
    public const string OpenAllInCountDown = "OpenAllInCountDown";
    #endregion

    /// <summary>
    /// 设置轮转活动上次免费
    /// </summary>
    public const string SetWheelActivityLastFreeTime = "SetWheelActivityLastFreeTime";

    /// <summary>
    /// 显示强击提示
    /// </summary>
    public const string ForceTip = "ForceTipShowEvent";
    /// <summary>
    /// The value differs from the name: RulerTip is keyed by RulerTipShowEvent, so any code using a
    /// literal instead of this constant must use the value.
    /// </summary>
    public const string RulerTip = "RulerTipShowEvent";
    public const string CueAdjustTip = "CueAdjustTipShowEvent";
    /// <summary>
    /// 对局表示到UI层 摆球数据
    /// </summary>
    public const string GameModeToUI_SetBallPos = "Event_110";

    /// <summary>
    /// Numbering jumps from Event_113 to Event_120; gaps have no effect, since only exact strings
    /// are matched.
    /// </summary>
    public const string GameModeToUI_SetRelive = "Event_111";
    public const string GameModeToUI_ForceAdjShot = "Event_112";
    public const string GameModeToUI_AdjustEffect = "Event_113";
    public const string GameModeToUI_SetCueAnimation = "Event_120";//Event 120------------------------------------------对局表示到UI层设置球杆动画参数

    public const string GameModeToUI_SetTouchPosData = "Event_121";//Event 121------------------------------------------对局表示到UI层 本机瞄准事件，在服务器有响应后播放瞄准动画

    public const string GameModeToUI_BallSignVisible = "Event_122";//Event 122------------------------------------------对局表示到UI层 显示隐藏P点T点M点动画

    public const string GameModeToUI_CueVisible = "Event_123";//Event 123------------------------------------------对局表示到UI层 设置隐藏球杆

    public const string GameModeToUI_SetRenderSetableArea = "Event_124";//Event 124------------------------------------------对局表示到UI层 可摆球区域数据（自由球的可用区域）

    public const string GameModeToUI_ShowFreeBall = "Event_125";//Event 125------------------------------------------对局表示到UI层 主动创建可摆球

    public const string GameModeToUI_AimTouchPos = "Event_126";//Event 126------------------------------------------对局表示到UI层 瞄准线路，高亮球目标

    public const string GameModeToUI_AdjustBall = "Event_127";//Event 127------------------------------------------对局表示到UI层 摆球

    public const string GameModeToUI_SetBallHandEnabled = "Event_128";//Event 128------------------------------------------对局表示到UI层 是否允许操作球杆

    public const string GameModeToUI_SetOtherShotForce = "Event_129";//Event 129------------------------------------------对局表示到UI层 其他玩家Shot的力量设置

    public const string GameModeToUI_SetSpinAndAngle = "Event_131";
    /// <summary>
    /// Declared among the Event_1xx keys but keyed by its own name.
    /// </summary>
    public const string GameSnooker_GiveUp = "GameSnooker_GiveUp";

    public const string GameModeToUI_ShowSpinAndAngleForLookon = "Event_132";

    public const string GameModeToUI_CloseSpinAndAngleUI = "Event_133";

    /// <summary>
    /// Event_136 is declared before Event_134 and Event_135; declaration order has no bearing on
    /// lookup.
    /// </summary>
    public const string GameModeToUI_RefreshLeagueSysOpen = "Event_136";

    public const string MainSvr_EnterRoomFaild = "Event_134";

    public const string MainSvr_SitDownFaild = "Event_135";

    #region 联赛
    /// <summary>
    /// 打开联赛中心
    /// </summary>
    public const string OpenLeagueMainView = "Event_201";
    /// <summary>
    /// 刷新联赛界面
    /// </summary>
    public const string RefreshLeagueMainView = "Event_202";
    /// <summary>
    /// Each league constant below carries its own Event_2xx string; equal numbers would merge two
    /// events into one listener list.
    /// </summary>
    public const string RefreshLeagueNumber = "Event_203";
    public const string RefreshPlayerInfo = "Event_204";
    public const string RefreshPromotMainView = "Event_205";
    public const string OpenLeaguePromotMainView = "Event_206";
    public const string DespatchGameReady = "Event_207";
    public const string DispatchPromotGameEndData = "Event_208";
    public const string GameEndReqPromotInfo = "Event_209";
    public const string ShowSorceGameView = "Event_210";
    public const string GameEndRefreshPlayerInfo = "Event_211";
    public const string LeagueRankedRefresh = "Event_212";
    public const string GameEndNowEtnerGame = "Event_213";
    public const string GameEndBackToHome = "Event_214";
    public const string DispatchPromotGameEndNotify = "Event_215";
    public const string LeagueEnrollSucEvent = "Event_216";
    public const string RefreshPromotResultPlayerInfo = "Event_217";
    public const string RefreshNormalResultPlayerInfo = "Event_218";
    public const string RefreshSorceGamePlayerInfo = "Event_219";
    public const string LeaguePromotTimeOutWaitEnd = "Event_220";
    public const string LeagueEnollQuickBuySuc = "Event_221";
    public const string RefreshAllInNormalResultPlayerInfo = "Event_222";
    public const string RefreshLeagueTypelistEvent = "Event_223";
    public const string ChoiceLeagueTypeItem = "Event_224";

    /// <summary>
    /// 下注相关事件
    /// </summary>
    public const string ShowBettingListUI = "Event_300";
    /// <summary>
    /// Betting keys continue the Event_3xx range started by ShowBettingListUI.
    /// </summary>
    public const string RefreshBettingCount = "Event_301";
    public const string RefreshAllBettingUI = "Event_302";
    public const string DispatchPromotGameEndDataNull = "Event_303";
    public const string LeaguePromotGameStartEvent = "Event_304";
    public const string NowOpenLeagueMainViewByType = "Event_305";
    public const string LeagueLookonNodeInfo = "Event_306";
    public const string LeagueLookonNodeStateChange = "Event_307";
    public const string ShowBettingBubble = "Event_308";
    public const string OpenGuessCenter = "Event_309";
    public const string ShowBettingResultTips = "Event_310";
    public const string ShowLeagueTips = "Event_311";
    public const string LeagueMainViewClickHead = "Event_312";
    public const string LeagueResultShareEvent = "Event_313";
    public const string LeagueLookonScoreChange = "Event_314";
    /// <summary>
    /// 请求 打开下注详情界面 -- 已弃用
    /// </summary>
    public const string OpenBettingDetailUI = "Event_315";
    /// <summary>
    /// 请求下注详情界面刷新 -- 已弃用
    /// </summary>
    public const string RefreshBettingDetailUI = "Event_316";
    /// <summary>
    /// Event_317 to Event_320 follow the two constants marked as no longer used, whose keys stay
    /// reserved by their declarations.
    /// </summary>
    public const string HideBettingListUI = "Event_317";
    public const string RefreshBettingListUI = "Event_318";
    public const string RequestPromotInfoFailed = "Event_319";
    public const string LeagueStateChange = "Event_320";
    #endregion

    #region Luck25
    /// <summary>
    /// Luck25 keys are Event_401 to Event_416 and BlackJack keys start at Event_4001; as strings
    /// Event_401 and Event_4001 differ, so the blocks do not clash.
    /// </summary>
    public const string Luck25ChangeTableEvent = "Event_401"; //换桌
    public const string Luck25LeaveRoomEvent = "Event_402"; //离开房间
    public const string Luck25FetchRoomEvent = "Event_403";//请求进入房间
    public const string Luck25NotifyToBet = "Event_404"; //开始下注
    public const string Luck25PlayerBet = "Event_405"; // 玩家下注
    public const string Luck25GameCountDown = "Event_406";// 游戏开奖倒计时
    public const string Luck25GameStart = "Event_407";// 游戏开奖开始
    public const string Luck25GameEnd = "Event_408";// 游戏开奖结束
    public const string Luck25PlayerEnter = "Event_409";// 玩家进入
    public const string Luck25PlayerLeave = "Event_410";// 玩家离开
    public const string Luck25GameGiveUp = "Event_411";// 放弃游戏
    public const string Luck25RetrunBet = "Event_412";// 玩家资产变化
    public const string Luck25WaitCountDown = "Event_413";// 等待倒计时
    public const string Luck25PlayerOut = "Event_414";// 玩家出局
    public const string Luck25NotifyDataPush = "Event_415"; //玩家上下桌、离开房间数据推送
    public const string Luck25_LockRoom = "Event_416";
    #endregion

    #region //Chat
    /// <summary>
    /// 请求显示聊天面板
    /// </summary>
    public const string ChatShowPanel = "Event_501";
    /// <summary>
    /// 更新聊天记录
    /// </summary>
    public const string ChatUpdateItem = "Event_502";
    /// <summary>
    /// 聊天通知
    /// </summary>
    public const string ChatNotify = "Event_503";
    /// <summary>
    /// 聊天消息单击
    /// </summary>
    public const string ChatClick = "Event_504";
    /// <summary>
    /// 聊天应答
    /// </summary>
    public const string ChatRsp = "Event_505";
    /// <summary>
    /// 请求显示表情界面
    /// </summary>
    public const string ExpressionClick = "Event_506";
    /// <summary>
    /// 打开确认退出比赛界面
    /// </summary>
    public const string HeGuanModule = "Event_507";
    #endregion

    /// <summary>
    /// 关闭比赛等快捷键提示ITEM
    /// </summary>
    public const string CloseCountPropUi = "Event_1000";

    #region ShopMain
    /// <summary>
    /// 刷新碎片
    /// </summary>
    public const string AS_FragmentUpdate_CB = "Event_2001";
    #endregion

    #region 新手引导
    public const string TutorialRequest = "Event_3000"; //开始引导
    public const string TutorialResponse = "Event_3001"; //引导回复
    public const string TutorialAudio = "Event_3002"; //引导音效
    #endregion 新手引导

    #region 黑杰克
    /// <summary>
    /// BlackJackWaitCountDown (Event_4013) and BlackJackWaitCoundown (Event_4017) differ in
    /// spelling and carry different keys, so a listener on one does not hear broadcasts on the
    /// other.
    /// </summary>
    public const string BlackJackChangeTableEvent = "Event_4001"; //换桌
    public const string BlackJackLeaveRoomEvent = "Event_4002"; //离开房间
    public const string BlackJackFetchRoomEvent = "Event_4003";//请求进入房间
    public const string BlackJackNotifyToBet = "Event_4004"; //开始下注
    public const string BlackJackPlayerBet = "Event_4005"; // 玩家下注
    public const string BlackJackGameCountDown = "Event_4006";// 游戏开奖倒计时
    public const string BlackJackGameStart = "Event_4007";// 游戏开奖开始
    public const string BlackJackGameEnd = "Event_4008";// 游戏开奖结束
    public const string BlackJackPlayerEnter = "Event_4009";// 玩家进入
    public const string BlackJackPlayerLeave = "Event_4010";// 玩家离开
    public const string BlackJackGameGiveUp = "Event_4011";// 放弃游戏
    public const string BlackJackRetrunBet = "Event_4012";// 玩家资产变化
    public const string BlackJackWaitCountDown = "Event_4013";// 等待倒计时
    public const string BlackJackPlayerOut = "Event_4014";// 玩家出局
    public const string BlackJackNotifyDataPush = "Event_4015"; //登桌
    public const string BlackJack_LockRoom = "Event_4016";
    public const string BlackJackWaitCoundown = "Event_4017";
    public const string BlackJackQiangNotify = "Event_4018"; //抢庄
    public const string BlackJackQiangEndNotify = "Event_4019"; //抢庄结束
    public const string BlackJackXiazhuNotify = "Event_4021"; //下注
    public const string BlackJackXiazhuEndNotify = "Event_4022"; //下注结束
    public const string BlackJackNeedReqCardNotify = "Event_4023";//要求发牌
    public const string BlackJackGiveCardNotify = "Event_4024";//开始发牌
    public const string BlackJackChatNotify = "Event_4025";// 聊天
    public const string BlackJackQiangAnimEndNotify = "Event_4026";//抢庄动画结束
    public const string BlackJackRobotGameEnd = "Event_4027";//机器人模式下游戏结束
    public const string BlackJackRobotPlayerInfoRefresh = "Event_4028";//机器人模式下玩家信息刷新
    /// <summary>
    /// Event_4050 follows Event_4028 with no keys declared in between.
    /// </summary>
    public const string BlackJackHeartBeat = "Event_4050"; //发送一个心跳包
    #endregion 

    #region 百人牛牛
    /// <summary>
    /// Hundred keys run Event_4101 to Event_4119, then Event_4210 to Event_4215 and Event_4301 to
    /// Event_4308, clear of the StuffyBrand Event_44xx block.
    /// </summary>
    public const string HundredChangeTableEvent = "Event_4101"; //换桌
    public const string HundredLeaveRoomEvent = "Event_4102"; //离开房间
    public const string HundredFetchRoomEvent = "Event_4103";//请求进入房间

    public const string HundredWaitCountDown = "Event_4104";// 等待倒计时
    public const string HundredGameCountDown = "Event_4105";//下注倒计时
    public const string HundredGameStart = "Event_4106";// 游戏开奖开始
    public const string HundredGameEnd = "Event_4107";// 游戏开奖结束
    public const string HundredPlayerEnter = "Event_4108";// 玩家进入
    public const string HundredPlayerLeave = "Event_4109";// 玩家离开
    public const string HundredNotifyDataPush = "Event_4110"; //登桌, 离开房间
    public const string Hundred_LockRoom = "Event_4111";
    public const string HundredXiazhuNotify = "Event_4112"; //下注
    public const string HundredXiazhuEndNotify = "Event_4113"; //下注结束
    public const string HundredChatNotify = "Event_4114";// 聊天
    public const string HundredRobotGameEnd = "Event_4115";//机器人模式下游戏结束
    public const string HundredHeartBeat = "Event_4116"; //发送一个心跳包

    public const string HundredHeartGetXiaZhuInfo = "Event_4117";//发送一个心跳包, 获取下注信息 --  已过期
    public const string HundredNotifyXiaZhu = "Event_4118";//下注通知

    public const string HundredNotifyTrend = "Event_4119";//走势通知
    /// <summary>
    /// Event_4210 continues the Hundred block after Event_4119.
    /// </summary>
    public const string HundredPrizeHit = "Event_4210";//单界面开始总结算
    public const string HundredContinueOpen = "Event_4211";//请求继续开奖
    public const string RefreshPlayerHead_HundredJackPotInfoView = "Event_4212";//刷新玩家头像 -- 奖池信息界面
    public const string RefreshPlayerHead_HunredJackPotOpenView = "Event_4213";//刷新玩家头像 -- 奖池开奖界面
    public const string RefreshPlayerHead_HunredResultView = "Event_4214";//刷新玩家头像 -- 结算界面
    public const string RefreshPlayerHead_HundredJackPotResult = "Event_4215";//刷新玩家头像 -- 结算结果界面

    public const string HundredShowSimpleProfile = "Event_4301";//显示输赢统计
    public const string HundredAutoBet = "Event_4302";//开启自动押注
    public const string HundredAutoBetNotify = "Event_4303";//开启自动押注通知
    public const string HundredRank = "Event_4304";//押注排行
    public const string HundredRankNotify = "Event_4305";//押注排行通知
    public const string HundredXiaZhuRsp = "Event_4306";//下注返回
    public const string HundredXiaZhuView = "Event_4307";//打开下注界面
    public const string HundredShowChatInfo = "Event_4308";//显示聊天内容

    /// <summary>
    /// These three keys use names or a fixed tag instead of numbers; HundredAutoBetUpdate is keyed
    /// by Event_UpdateAutoBet.
    /// </summary>
    public const string HundredNeedCloseOtherPanel = "HundredNeedCloseOtherPanel"; //需要关掉额外界面
    public const string HundredPlayerDataChanged = "HundredPlayerDataChanged"; //玩家数据变化通知
    public const string HundredAutoBetUpdate = "Event_UpdateAutoBet";
    #endregion

    #region StuffyBrand //烧烤屋
    /// <summary>
    /// Several StuffyBrand keys mirror the BlackJack ones with 44 in place of 40, for example
    /// Event_4407 against Event_4007; as full strings they never collide.
    /// </summary>
    public const string StuffyBrandChangeTableEvent = "Event_4401"; //换桌
    public const string StuffyBrandLeaveRoomEvent = "Event_4402"; //离开房间
    public const string StuffyBrandFetchRoomEvent = "Event_4403";//请求进入房间
    public const string StuffyBrandGameCountDown = "Event_4406";// 请求下注倒计时
    public const string StuffyBrandGameStart = "Event_4407";// 游戏开奖开始
    public const string StuffyBrandGameEnd = "Event_4408";// 游戏开奖结束
    public const string StuffyBrandPlayerEnter = "Event_4409";// 玩家进入
    public const string StuffyBrandPlayerLeave = "Event_4410";// 玩家离开
    public const string StuffyBrandPlayerOut = "Event_4414";// 玩家出局
    public const string StuffyBrandNotifyDataPush = "Event_4415"; //登桌, 离开房间
    public const string StuffyBrandWaitCoundown = "Event_4417"; //服务器点击可选择按钮
    public const string StuffyBrandXiazhuNotify = "Event_4421"; //下注 
    public const string StuffyBrandMySelfSeeCardNotify = "Event_4422"; //通知看牌
    public const string StuffyBrandOtherSeeCardNotify = "Event_4423"; //其他玩家看牌通知
    public const string StuffyBrandChatNotify = "Event_4425";// 聊天
    public const string StuffyBrandRobotGameEnd = "Event_4427";// 机器人结束
    public const string StuffyBrandUserControlBtnClick = "Event_4428"; //响应
    public const string StuffyBrandToXiazhuNotify = "Event_4429"; //本轮开始
    public const string StuffyBrandCompareCardChoosePlayer = "Event_4430"; //进入看牌状态
    public const string StuffyBrandSeeCardStateChanged = "Event_4431"; //看牌状态改变
    public const string StuffyBrandNeedRefreshPrizePoolsView = "Event_4432"; //需要刷新开奖台面板
    public const string StuffyBrandCompareCardResultNotify = "Event_4433"; //看牌结果通知
    public const string StuffyBrandSitTableNeedUpdateViewInfo = "Event_4434"; //登桌callback需要刷新一次
    public const string StuffyBrandShowCard = "Event_4435"; // 展示牌
    public const string StuffyBrandBuyXP = "Event_4436"; //发送购买小玩法请求
    public const string StuffyBrandRefreshXP = "Event_4437"; //小玩法购买成功回调
    /// <summary>
    /// Event_4450 is declared before Event_4438 and Event_4439; only the string value matters to
    /// Messenger.
    /// </summary>
    public const string StuffyBrandHeartBeat = "Event_4450"; //发送一个心跳包
    public const string StuffyBrandUserControlBtnShowAddBetGroup = "Event_4438"; //设置UserControlBtn加界面加注组件局部刷新
    public const string StuffyBrandRobotPlayerInfoRefresh = "Event_4439";//机器人模式下玩家信息刷新
    #endregion


    #region 成就大厅 Achieve
    /// <summary>
    /// Achievement keys occupy Event_4501 to Event_4506.
    /// </summary>
    public const string GoToGetTitle = "Event_4501";//去领取头衔
    public const string RefreshTitle = "Event_4502";//刷新头衔
    public const string RefreshAchieveGetReward = "Event_4503";//领取成就奖励后，刷新相关界面
    public const string RefreshAchieveLevelReward = "Event_4504";//领取成就等级奖励后，刷新相关界面
    public const string EquipTitleResponse = "Event_4505";//佩戴头衔回包
    public const string RespGetOtherPlayerAchievement = "Event_4506";//获取玩家成就消息回包
    #endregion

    //全局预加载
    public const string GlobalPreload = "Event_10000";//显示全局预加载界面

    /// <summary>
    /// Keyed by its own name rather than an Event_ number.
    /// </summary>
    public const string RspPlayerGoldLock = "RspPlayerGoldLock"; //服务器通知加锁解锁
}
