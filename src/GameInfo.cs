/*
 * Holds client-wide session state in a lazily created GameInfo singleton, next to a RoomData
 * record for the current room and a GameState singleton for the home-screen mode. Login throttling
 * keeps a per-account attempt count and timestamp in GameSetting storage, keyed by Uin, so the
 * limit outlasts the process. A bit flag in GameInfo decides when the result screen and the rank
 * screen let other popups appear. GameInfo.Reset also calls GameState.Reset, so one call clears
 * both.
 */
using com.tencent.branevik.happy28;

public class GameInfo
{
    public enum EGraphicLevelEnum
    {
        LOW = 1,
        MIDDLE = 2,
        HIGH = 3,
    }

    public enum RoomPlayerMode
    {
        RoomPlayerMode_Normal = 0,
        RoomPlayerMode_ALLIN = 1,
        RoomPlayerMode_League = 2,
        RoomPlayerMode_Luck25 = 3,
    }

    public enum RoomType
    {
        RoomType8Ball = 1,
        RoomType8BallMatch = 2,
        RoomType8BallFun = 3,
        RoomTypeSnooker = 4,
        RoomTypeSnookerSimple = 5,
        RoomType8BallGrandPrix = 6,
        RoomTypeSnookerGrandPrix = 7,
        RoomType8BallFriend = 11,
        RoomTypeSnookerFriend = 15,
        RoomType8BallAllIn = 21,
        RoomTypeSnookerAllIn = 22,
        RoomTypeLuck25 = 31,
        RoomTypeLuck28Relax = 32,
        RoomTypeBlackJack = 33,
        RoomTypeHundred = 34,
        RoomTypeStuffyBrand = 35,
    }

    public enum VIPType
    {
        NONE = 0,
        QQ_VIP = 1,
        QQ_SuperVIP = 2,
    }

    /// <summary>
    /// 【完整消息需展示】位82
    /// 0x00: 不屏蔽战局信息和排名情况信息
    /// 0x01: 屏蔽战局信息
    /// 0x02: 屏蔽排名情况信息
    /// 0x03: 屏蔽战局信息和排名情况信息
    /// </summary>
    public const int SHARE_RESULT_VIEW_HIDDEN_NONE = 0x00; // 不屏蔽
    public const int SHARE_RESULT_VIEW_HIDDEN_SESSION = 0x01; // 屏蔽战局信息
    public const int SHARE_RESULT_VIEW_HIDDEN_ZONE = 0x02; // 屏蔽排名情况信息
    public const int SHARE_RESULT_VIEW_HIDDEN_ALL = 0x03; // 屏蔽战局信息和排名情况信息

    /// <summary>
    /// 5级保护
    /// </summary>
    public const int LEVEL_PROTECT_FOR_NEW_PLAYER = 5;

    /// <summary>
    /// 同一局游戏内结算展示/升级领奖排名ui展示时间片信息 - 全局唯一
    /// </summary>
    public const int RESULT_SHOW_FLAG_NONE = 0x00; //可以弹出
    public const int RESULT_SHOW_FLAG_RESULT = 0x01; //当前在游戏结算展示
    public const int RESULT_SHOW_FLAG_RANKUI = 0x02; //当前在升级领奖排名ui展示

    /// <summary>
    /// Holds one of the SHARE_RESULT_VIEW_HIDDEN values; ALL equals SESSION combined with ZONE
    /// (0x01 | 0x02 = 0x03).
    /// </summary>
    public int ShareResultHidden; // 分享时是否屏蔽 战局信息 && 排名情况信息
    public FPSCounter Fps;
    public ClientType ClinetType;
    public LoginMode LoginMode;

    public uint Uin;
    public RoomData RoomInfo;

    public int SendChatTime;
    public GameInfo.VIPType vipType;

    public EnumPlayerExtraIdentStat StartPlatform; //登录的目标平台
    public EnumPlayerExtraIdentStat StartPlatformClient; //登录时平台参数


    public bool IsShowMonthCard;
    public bool IsPrivillegeClosed;
    public bool IsShowActivityEntry;
    public uint Exp;
    public string NickName;
	public string HeadUrl;
    public string whoCreateBackpack = string.Empty;//至于backpack是谁生成，目前有三个地方生成backpack：preloader、updater、pocket3dBasicDataProvider（目前供游戏中使用）
    public bool IsAcitivityOPend;
    public bool willDayloginShow;
    public int nMaxAchieveGroupID; //玩家成就的最大组id
    public bool isGuestGuideShowed;

    //尝试连接的次数
    public readonly int MAX_TRY_CONNECT_COUNT = 3;
    public int CurTryConnCount;
    //登录大厅标志
    public bool IsLoginLobby = false;

    /// <summary>
    /// Defaults are an Android client, offline login and an empty RoomData, so RoomInfo is non-null
    /// from the start; every other field keeps its declared or type default.
    /// </summary>
    private GameInfo()
    {
        this.Fps = new FPSCounter();
        this.ClinetType = ClientType.E_CLIENT_TYPE_ANDROID;
        this.LoginMode = LoginMode.OFFLINE;
        this.RoomInfo = new RoomData();
    }

    public byte ApplicationPauseFlag = 1; //Loading阶段与Login阶段Pause标记值为1

    static GameInfo instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards; unlike
    /// GameState.GetInstance, no lock is taken here.
    /// </summary>
    public static GameInfo Instance()
    {
        if (instance == null)
        {
            instance = new GameInfo();
        }
        return instance;
    }

    /// <summary>
    /// Bit mask built from RESULT_SHOW_FLAG_RESULT and RESULT_SHOW_FLAG_RANKUI, so both screens can
    /// be marked busy at once; zero means neither is showing.
    /// </summary>
    private int resultRankShowFlag = RESULT_SHOW_FLAG_NONE; //压背景事件的时间片标记

    /// <summary>
    /// 是否可以弹出
    /// </summary>
    /// <returns></returns>
    public bool CanShowAdditionMsg()
    {
        // Popups are allowed only when no bit is set; with 0x03 set and RESULT cleared, 0x02
        // remains and this still returns false.
        return this.resultRankShowFlag == RESULT_SHOW_FLAG_NONE;
    }

    /// <summary>
    /// 设置展示栈帧
    /// </summary>
    /// <param name="value"></param>
    public void SetResultShowFlag(int value)
    {
        // ORs the bits in, so setting the same flag twice changes nothing and the other bit stays
        // as it was.
        this.resultRankShowFlag |= value;
    }

    /// <summary>
    /// 清除栈帧
    /// </summary>
    /// <param name="value"></param>
    public void ClearResultShowFlag(int value)
    {
        // Clears only the given bits; for example 0x03 with value 0x01 leaves 0x02.
        this.resultRankShowFlag &= ~value;
    }

    /// <summary>
    /// Both storage keys are prefixed with the account Uin and an underscore, so each account has
    /// its own attempt count and timestamp.
    /// </summary>
    public readonly string CUR_TRY_LOGIN_COUNT = "curTryLoginCount";
    public readonly string TRY_LOGIN_TIME = "TryLoginTime";
    public readonly int MAX_TRY_LOGIN_COUNT = 3; //最大允许的失败频度
    public readonly string LOGIN_ERROR_TIP = "当前服务器繁忙，请您稍候再进行游戏";

    /// <summary>
    /// 尝试登录频率控制
    /// true: 可以登录； false: 不可以登录
    /// </summary>
    /// <returns></returns>
    public bool CheckLoginFailFreqeny()
    {
        // Stored values that are zero or negative count as zero attempts.
        int curTryLoginCount = GameSetting.LoadIntData(Instance().Uin + "_" + Instance().CUR_TRY_LOGIN_COUNT);
        curTryLoginCount = curTryLoginCount <= 0 ? 0 : curTryLoginCount;
        Log.D(ELogTag.Login, "CheckLoginFailFreqeny....curTryLoginCount:" + curTryLoginCount + " MAX_TRY_LOGIN_COUNT:" + MAX_TRY_LOGIN_COUNT);
        // Below three stored attempts the wait check is skipped entirely and the attempt is
        // allowed.
        if (curTryLoginCount >= MAX_TRY_LOGIN_COUNT)
        {
            int lastTryTime = GameSetting.LoadIntData(Instance().Uin + "_" + Instance().TRY_LOGIN_TIME);
            lastTryTime = lastTryTime > 0 ? lastTryTime : 0;
            // Elapsed time since the last recorded attempt, in the units of the stored timestamp.
            int leftTime = TimeHelper.GetNowDateTimeStamp() - lastTryTime;
            // Counts from 3 to 6 use the Ex gap and counts above 6 use the other gap; leftTime
            // becomes the remaining wait, e.g. a gap of 300 with 120 elapsed leaves 180.
            if (curTryLoginCount <= 6)
            {
                leftTime = GameConfig.PokcetTimeGap4FreqencyLoginFailEx - leftTime;
            }
            else
            {
                leftTime = GameConfig.PokcetTimeGap4FreqencyLoginFail - leftTime;
            }
            // A missing timestamp never blocks, because it is treated as zero; a wait that has run
            // out (leftTime of zero or less) lets the attempt through.
            if (leftTime > 0 && lastTryTime > 0)
            {
                string diffTime = TimeHelper.formatDiffTimeStr(leftTime);
                Log.D(ELogTag.Login, "CheckLoginFailFreqeny...." + LOGIN_ERROR_TIP + "(" + diffTime + "后重试）");
                // Blocked path: show the busy tip with the remaining time, drop the LoginOverTime
                // timer, close the loading UI and show the login button again. It returns false
                // without touching the stored count or time.
                if (LoginInTipsUI.Instance != null)
                {
                    LoginInTipsUI.Instance.Refresh(LOGIN_ERROR_TIP + "(" + diffTime + "后重试）", false);
                }
                GameTimer.GetInstance().UnRegister("LoginOverTime");
                if (LoginLoadingUI.Instance != null)
                {
                    LoginLoadingUI.Instance.Close();
                }
                pocket.tencent.com.Pocket3DProjectRoot projectRoot = UnityEngine.GameObject.Find("GlobalObject").GetComponent<pocket.tencent.com.Pocket3DProjectRoot>();
                UnityEngine.Transform loginSceneTrans = projectRoot.transform.Find("LoginSceneUI");
                if (loginSceneTrans != null)
                {
                    pocket.tencent.com.LoginSceneUI loginSceneUI = loginSceneTrans.GetComponent<pocket.tencent.com.LoginSceneUI>();
                    if (loginSceneUI != null)
                    {
                        loginSceneUI.SetLoginButtonVisible(true);
                    }
                }
                return false;
            }
        }
        // Each allowed attempt increments the count and refreshes the timestamp; the count is not
        // reset here, so once the wait passes the next attempt succeeds and pushes the count
        // toward the longer gap above 6.
        curTryLoginCount++;
        GameSetting.SaveIntData(Instance().Uin + "_" + Instance().CUR_TRY_LOGIN_COUNT, curTryLoginCount);
        GameSetting.SaveIntData(Instance().Uin + "_" + Instance().TRY_LOGIN_TIME, TimeHelper.GetNowDateTimeStamp());
        return true;
    }
	
	//是否强踢下线（仅用于ZoneSvr上报，目前只踢下线服）
	public bool IsForceLogout = false;

    public bool HasTutorial = false;

    public bool ShowTutorial = false;
    public ulong tutorState = (ulong)1;

	public bool IsNewRegisterPlayer = false;

    /// <summary>
    /// 判断某个模式是否是全押模式
    /// </summary>
    /// <returns></returns>
    public bool IsAllInMode()
    {
        // True only when the match config for RoomInfo.sceneId exists and its GameMode equals
        // ALLIN (1); a null RoomInfo or missing config gives false.
        if (this.RoomInfo != null)
        {
            TPVPMatchCfg itemMatchCfg = ConfigManager.GetInstance().GetMatchInfoByRoomId(this.RoomInfo.sceneId);
            if (itemMatchCfg != null && itemMatchCfg.GameMode == (int)RoomPlayerMode.RoomPlayerMode_ALLIN)
            {
                return true;
            }
        }
        return false;
    }

    public GameInfo.EGraphicLevelEnum GraphicLevel = GameInfo.EGraphicLevelEnum.HIGH;

    /// <summary>
    /// 是否可以截屏分享
    /// 反作弊需要，反外挂需要根据房间状态禁用截屏分享
    /// </summary>
    public bool ShareActionEnabled = true;

    /// <summary>
    /// 是否可以截屏分享
    /// 反作弊需要，反外挂需要根据房间状态禁用截屏分享
    /// </summary>
    public bool ShareUIEnable = true;

    /// <summary>
    /// Clears only the activity flag and the connection retry count, then resets the GameState
    /// mode; other fields are kept.
    /// </summary>
    public void Reset()
    {
        this.IsAcitivityOPend = false;
        this.CurTryConnCount = 0;
        GameState.GetInstance().Reset();
    }
}

/// <summary>
/// Ids use -1 to mean not set until a room is joined.
/// </summary>
public class RoomData
{
    public int leftScore = 0;  // 记录玩家离开房间时的score
    public int rightScore = 0;  // 记录玩家离开房间时的score
    public int sceneId = -1;  //完整ID，如: 25
    /// <summary>
    /// Can differ from sceneId when the requested room is chosen at random.
    /// </summary>
    public int requestSceneId = -1;  //请求的room ID，可能有随机情况
    public short svrId = -1;
    public short roomId = -1;
    public short tableId = -1;

    public const int REAL_ROOM_MIN = 0; //台球房真正的房间Id最小值
    public const int REAL_ROOM_MAX = 79; //台球房真正的房间Id最大值

    public RoomData()
    {
    }
}

public class GameState
{
    private GameState()
    {
    }

    private static GameState m_instance = null;
    private static object m_lockHelper = new System.Object();
    /// <summary>
    /// Double-checked locking: the outer test skips the lock once the instance exists, and the
    /// inner test stops two threads that passed the first check from both creating one.
    /// </summary>
    public static GameState GetInstance()
    {
        if (m_instance == null)
        {
            lock (m_lockHelper)
            {
                if (m_instance == null)
                {
                    m_instance = new GameState();
                }
            }
        }
        return m_instance;
    }

    public pocket.tencent.com.HOME_GAME_MODE CurGameMode { get; set; }

    /// <summary>
    /// 处于选房界面为true
    /// </summary>
    public bool IsSelectRoomView { get; set; }  //是否是选房界面

    public void Reset()
    {
        // Only the mode returns to HOMEMODE_NONE; IsSelectRoomView keeps its value.
        this.CurGameMode = pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_NONE;
        Log.D(ELogTag.Test, "GameState Reset CurGameMode:{0}", CurGameMode);
    }
}
