/*
 * Holds the local player's server records in memory: own pocket info, other players' pocket info,
 * per-game info, match info, extra ident info, four per-mode aggregates, a cached online-count
 * reply, a lobby bankruptcy-claim counter and two flags. Almost every member is a plain get/set
 * pair with no checks. PlayerPocketInfo is the exception: its setter also copies the experience
 * value into the GameInfo singleton. GetOtherPocketInfo searches other players' pocket info by uin
 * in an array that the constructor creates with four slots.
 */
using Pocket;

namespace pocket.tencent.com
{
public class PlayerModel : IPlayerModel
{
    public string data { get; set; }

    /// <summary>
    /// Other players' pocket info. It starts as four null slots, and OtherPocketInfo can replace it
    /// with an array of any length, including null.
    /// </summary>
    Pocket.CPocketPlayerInfo[]          _gamePocketInfos;
    Pocket.CPocketPlayerInfo            _playerPocketInfo;
	Pocket.CPlayerGameInfo[]            _playerNormalGameInfo;
    Pocket.CPlayerMatchInfo[] _playerMatchInfoList;

    Pocket.CPlayerExtraIdentInfo        _PlayerExtraIdentInfo;

    Pocket.CTFAllGameInfo _Player28Info;
    Pocket.CTOAllGameInfo _Player21Info;
    Pocket.CHPAllGameInfo _PlayerHpInfo;
    Pocket.CFBAllGameInfo _PlayerMpInfo;

    Pocket.CRspGetSceneOnlinePara _lastRoomOnlineNumCache;


    // 大厅领取破产金的次数
    int _brokenLeft = 0;
    // 大厅的破产领取过程是否展示完毕
    bool _isFirstBroken = false;
    // 锁金变量：true为使用完所有锁金后的活动金
    bool _isGoldLock;

	public Pocket.CPlayerExtraIdentInfo PlayerExtraIdentInfo
	{
		get { return _PlayerExtraIdentInfo;}
		set { _PlayerExtraIdentInfo = value; }
	}


    public Pocket.CTFAllGameInfo Player28Info
    {
        get { return _Player28Info; }
        set { _Player28Info = value; }
    }
    public Pocket.CTOAllGameInfo Player21Info
    {
        get { return _Player21Info; }
        set { _Player21Info = value; }
    }
    public Pocket.CHPAllGameInfo PlayerHpInfo
    {
        get { return _PlayerHpInfo; }
        set { _PlayerHpInfo = value; }
    }
    public Pocket.CFBAllGameInfo PlayerMpInfo
    {
        get { return _PlayerMpInfo; }
        set { _PlayerMpInfo = value; }
    }
    public Pocket.CPlayerGameInfo[ ] PlayerNormalGameInfo
    {
        get{ return _playerNormalGameInfo;}

        set{ _playerNormalGameInfo = value;}
    }

    public Pocket.CPocketPlayerInfo[ ] OtherPocketInfo
    {
        get { return _gamePocketInfos; }
        set { _gamePocketInfos = value; }
    }

    public Pocket.CPlayerMatchInfo[] PlayerMatchInfo
    {
        get { return _playerMatchInfoList; }
        set { _playerMatchInfoList = value; }
    }

    public Pocket.CRspGetSceneOnlinePara LastRoomOnlineNumCache
    {
        get { return _lastRoomOnlineNumCache; }
        set { _lastRoomOnlineNumCache = value; }
    }

    public int BrokenLeft
    {
        get { return _brokenLeft; }
        set { _brokenLeft = value; }
    }
    public bool IsFirstBroken
    {
        get { return _isFirstBroken; }
        set { _isFirstBroken = value; }
    }
    public bool IsGoldLock
    {
        get{ return _isGoldLock;}
        set{ _isGoldLock = value;}
    }

    /// <summary>
    /// Scans in index order and returns the first non-null slot whose ullUin equals uin. It returns
    /// null when the array is null or empty or when no slot matches, so callers must handle a null
    /// result.
    /// </summary>
    public Pocket.CPocketPlayerInfo GetOtherPocketInfo( uint uin )
    {
        if ( _gamePocketInfos != null && _gamePocketInfos.Length > 0 )
        {
            for ( int i = 0; i < _gamePocketInfos.Length; i++ )
            {
                if ( _gamePocketInfos[i] != null && _gamePocketInfos[i].ullUin == uin )
                {
                    return _gamePocketInfos[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Only the other-players array is pre-sized. All other records stay null until a setter runs,
    /// so readers such as TitleUI need PlayerPocketInfo assigned first.
    /// </summary>
    public PlayerModel()
    {
        _gamePocketInfos = new CPocketPlayerInfo[4];
    }
    public Pocket.CPocketPlayerInfo PlayerPocketInfo 
    { 
        get
        {
            return _playerPocketInfo;
        }
        // The value must be non-null. The field is stored first and iExp is then read from it, so
        // the GameInfo experience always follows the last assigned record.
        set
        {
            _playerPocketInfo = value;
            GameInfo.Instance().Exp = ( uint )_playerPocketInfo.iExp; 
        }
    }
}
    
}
