using System;
using pocket.tencent.com;

/// <summary>
/// Keeps a room's link alive and watches it: while a room heartbeat is registered it sends the
/// heartbeat of the current game (TF, TO, HP or FB) on a timer, and every answer from the server
/// (OnUserHeartBeat) records the ping. A link that stays silent for several intervals is weak.
/// </summary>
public class NetworkWeakManager
{
    /// <summary>
    /// Heartbeat intervals in milliseconds; ChangeReqTime switches between them (debug key F7).
    /// </summary>
    private const float REQ_TIME_NORMAL = 5000f;
    private const float REQ_TIME_FAST = 1000f;

    /// <summary>
    /// Heartbeats in a row without any answer before the link counts as weak.
    /// </summary>
    private const int WEAK_MISS_COUNT = 3;

    private const string HEART_BEAT_TIMER_KEY = "NetworkWeakManager.HeartBeat";

    private static NetworkWeakManager _instance;

    private float _reqTime = REQ_TIME_NORMAL;
    private int _roomId = -1;
    private int _lastPing;
    private int _missCount;

    public bool IsWeak { get; private set; }

    public int LastPing
    {
        get { return _lastPing; }
    }

    private NetworkWeakManager()
    {
    }

    public static NetworkWeakManager Instance()
    {
        if (_instance == null)
        {
            _instance = new NetworkWeakManager();
        }
        return _instance;
    }

    /// <summary>
    /// Entering a game scene starts the watch afresh.
    /// </summary>
    public void Init()
    {
        _lastPing = 0;
        _missCount = 0;
        IsWeak = false;
    }

    /// <summary>
    /// Leaving a game scene stops the heartbeat.
    /// </summary>
    public void Destroy()
    {
        UnRegisterUserHeartBeat();
        _missCount = 0;
        IsWeak = false;
    }

    public void ChangeReqTime()
    {
        _reqTime = _reqTime == REQ_TIME_NORMAL ? REQ_TIME_FAST : REQ_TIME_NORMAL;
        Log.D(ELogTag.NetSys, "NetworkWeakManager heartbeat interval:{0}ms", _reqTime);
        if (_roomId >= 0)
        {
            StartTimer();
        }
    }

    /// <summary>
    /// One registration for all games: a new room replaces the one before.
    /// </summary>
    public void RegisterUserHeartBeat(int nRoomId)
    {
        _roomId = nRoomId;
        _missCount = 0;
        StartTimer();
    }

    public void UnRegisterUserHeartBeat()
    {
        _roomId = -1;
        GameTimer.GetInstance().UnRegister(HEART_BEAT_TIMER_KEY);
    }

    /// <summary>
    /// Any answer from the server proves the link; ping is the round trip of a room heartbeat, 0
    /// for other answers.
    /// </summary>
    public void OnUserHeartBeat(int ping)
    {
        if (ping > 0)
        {
            _lastPing = ping;
        }
        _missCount = 0;
        if (IsWeak)
        {
            IsWeak = false;
            Log.I(ELogTag.NetSys, "NetworkWeakManager link recovered, ping:{0}", _lastPing);
        }
    }

    private void StartTimer()
    {
        GameTimer.GetInstance().UnRegister(HEART_BEAT_TIMER_KEY);
        GameTimer.GetInstance().Register(HEART_BEAT_TIMER_KEY, _reqTime, 0, OnHeartBeatTimer);
    }

    private void OnHeartBeatTimer(int currCount, float millisecond)
    {
        if (_roomId < 0 || !NetworkManager.Instance().IsConnected)
        {
            return;
        }

        _missCount++;
        if (_missCount > WEAK_MISS_COUNT && !IsWeak)
        {
            IsWeak = true;
            Log.W(ELogTag.NetSys, "NetworkWeakManager weak link, no answer for {0} heartbeats", _missCount - 1);
        }

        switch (GameState.GetInstance().CurGameMode)
        {
            case HOME_GAME_MODE.HOMEMODE_LUCK25:
            case HOME_GAME_MODE.HOMEMODE_LUCK28_RELAX:
                GameSvrLogic.Instance().ReqTFUserHeartBeat(_roomId);
                break;
            case HOME_GAME_MODE.HOMEMODE_BLACKJACK:
                GameSvrLogic.Instance().ReqTOUserHeartBeat(_roomId);
                break;
            case HOME_GAME_MODE.HOMEMODE_HUNDREN:
                GameSvrLogic.Instance().ReqHPUserHeartBeat(_roomId);
                break;
            case HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND:
                GameSvrLogic.Instance().ReqFBUserHeartBeat(_roomId);
                break;
            default:
                break;
        }
    }
}
