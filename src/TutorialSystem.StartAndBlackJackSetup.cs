/*
 * Runs an offline tutorial that stands in for the game server across a sequence of games, where
 * CurGameIdx picks the game type: 1–4 use the 28 table, 5–8 the 21 table and 9 and up the
 * StuffyBrand table. Start does a one-time setup: it registers a repeating timer and message
 * listeners, builds the robot opponents, and initialises each game's table data. Client requests
 * for the 21 game are queued by OnRecv21Protocol and drained on the next timer tick. Each queued
 * request is routed by message id to a handler that updates _curTableData21, plays the scripted
 * card from the per-game config, and answers through OnRecvForTutorial. Destroy undoes the
 * listeners and every timer id, and clears _instance.
 */
using Ionic.Zlib;
using System;
using pocket.tencent.com;
using UnityEngine;
using Pocket;
using DG.Tweening;
using com.tencent.branevik.happy28;

public partial class TutorialSystem
{
    //从xml中加载DataReader并不会自动加载Robot，这里直接执行创建
    private void InitRobotData()
    {
        // Builds two robots per set and stores each set under game indices 1 to 11. One array
        // instance is shared by several keys (2–4, 5–6, 7–9, 10–11), so a RefreshCoin made through
        // one game index also changes what the other keys in that group return. Games 1–4 give the
        // second robot index 2, and the later sets give it index 4.
        RobotData[] rankData = new RobotData[2];
        rankData[0] = new RobotData(1, "大师姐", "tutorial_sisterHeadImage");
        rankData[0].GenRobotData();
        rankData[1] = new RobotData(2, "小师弟", "avatar70x70");
        rankData[1].GenRobotData();
        // Init21TableData reads robotDataMap[5] for robot seat numbers, so this map must be filled
        // before the 21 table is initialised.
        robotDataMap[1] = rankData;

        rankData = new RobotData[2];
        rankData[0] = new RobotData(1, "Angleぜ涙水", "tutorial_yu_100x100");
        rankData[0].GenRobotData();
        rankData[1] = new RobotData(2, "Penny", "tutorial_penny_100x100");
        rankData[1].GenRobotData();
        robotDataMap[2] = rankData;
        robotDataMap[3] = rankData;
        robotDataMap[4] = rankData;

        rankData = new RobotData[2];
        rankData[0] = new RobotData(1, "Angleぜ涙水", "tutorial_yu_100x100");
        rankData[0].GenRobotData();
        rankData[1] = new RobotData(4, "Penny", "tutorial_penny_100x100");
        rankData[1].GenRobotData();
        robotDataMap[5] = rankData;
        robotDataMap[6] = rankData;

        rankData = new RobotData[2];
        rankData[0] = new RobotData(1, "大师姐", "tutorial_sisterHeadImage");
        rankData[0].GenRobotData();
        rankData[1] = new RobotData(4, "小师弟", "avatar70x70");
        rankData[1].GenRobotData();
        robotDataMap[7] = rankData;
        robotDataMap[8] = rankData;
        robotDataMap[9] = rankData;

        rankData = new RobotData[2];
        rankData[0] = new RobotData(1, "Angleぜ涙水", "tutorial_yu_100x100");
        rankData[0].GenRobotData();
        rankData[1] = new RobotData(4, "Penny", "tutorial_penny_100x100");
        rankData[1].GenRobotData();
        robotDataMap[10] = rankData;
        robotDataMap[11] = rankData;
    }

    /// <summary>
    /// Maps a robot uin to its RobotData for the current game, first refreshing that robot's coins
    /// from the matching table's player slot. The early null check is on the 28 table even when a
    /// 21 or StuffyBrand game is active. The method also returns null when CurGameIdx has no entry
    /// in robotDataMap.
    /// </summary>
    public RobotData GetRobotDatas(uint uin)
    {
        if (_curTableData == null)
        {
            return null;
        }

        RobotData[] robotDatas = null;
        // Robot uins are _myUin + 1 and _myUin + 2 (Init21TableData assigns _myUin + i), so
        // matching the first one is enough. Any other uin, including the player's own, falls
        // through to the second robot.
        if (robotDataMap.TryGetValue(CurGameIdx, out robotDatas))
        {
            // Games 5 to 8 take coins from the 21 table and games 9 to 11 from the StuffyBrand
            // table. Every other mapped game takes them from the 28 table. Player slots 1 and 2 on
            // each table are the robots.
            if (CurGameIdx >= 5 && CurGameIdx <= 8)
            {
                if (uin == _myUin + 1)
                {
                    robotDatas[0].RefreshCoin(_curTableData21.astPlayer[1].llCoinNum);
                    return robotDatas[0];
                }
                else
                {
                    robotDatas[1].RefreshCoin(_curTableData21.astPlayer[2].llCoinNum);
                    return robotDatas[1];
                }
            }
            else if (CurGameIdx >= 9 && CurGameIdx <= 11)
            {
                if (uin == _myUin + 1)
                {
                    robotDatas[0].RefreshCoin(_curTableDataStuffyBrand.astPlayer[1].llCoinNum);
                    return robotDatas[0];
                }
                else
                {
                    robotDatas[1].RefreshCoin(_curTableDataStuffyBrand.astPlayer[2].llCoinNum);
                    return robotDatas[1];
                }
            }
            else
            {
                if (uin == _myUin + 1)
                {
                    robotDatas[0].RefreshCoin(_curTableData.astPlayer[1].llCoinNum);
                    return robotDatas[0];
                }
                else
                {
                    robotDatas[1].RefreshCoin(_curTableData.astPlayer[2].llCoinNum);
                    return robotDatas[1];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Sets up the tutorial once; later calls return at once because of _inited. The default mode
    /// is the Luck25 home mode, and that mode is copied into both the Luck25 model and the global
    /// GameState.
    /// </summary>
    public void Start(pocket.tencent.com.HOME_GAME_MODE GameMode = pocket.tencent.com.HOME_GAME_MODE.HOMEMODE_LUCK25)
    {
        if (_inited)
        {
            return;
        }

        // Reuses the AudioSource on GlobalObject or adds one, and turns looping off so tutorial
        // clips play once. This assumes a GameObject named GlobalObject exists.
        _source = GameObject.Find("GlobalObject").GetComponent<AudioSource>();
        if (_source == null)
        {
            _source = GameObject.Find("GlobalObject").AddComponent<AudioSource>();
        }
        _source.loop = false;

        IsTutorial = true;

        _luck25Model = DataReader.GetInstance().GetLuck25Model();
        if (_luck25Model != null)
        {
            _luck25Model.GameMode = GameMode;
        }
        GameState.GetInstance().CurGameMode = GameMode;

        // The periodic driver of the whole tutorial: OnTimerUpdate runs on this timer, and every
        // queued protocol is processed there. Destroy and OnReqLeaveRoom unregister it.
        GameTimer.GetInstance().Register(Time_TutorialSystem, 20, 0, OnTimerUpdate);

        _playerModel = DataReader.GetInstance().GetPlayerModel();
        if (_playerModel != null && _playerModel.PlayerPocketInfo != null)
        {
            // The 64-bit uin is narrowed to uint. Robot uins and the player's table uin are
            // derived from this value.
            _myUin = (uint)_playerModel.PlayerPocketInfo.ullUin;
        }

        Messenger<int>.AddListener("Event_3001", OnTutorialResponse);
        Messenger.AddListener("Event_4026", OnQZAnimEnd);

        Messenger<AudioClip, float>.AddListener("Event_3002", PlayTutorialAudio);

        // Robot data has to exist before the per-game setup below, because Init21TableData reads
        // robot seat indices from robotDataMap.
        InitRobotData();
        InitRobotProfile();

        // 28
        Init28Internal();

        //21
        Init21Internal();

        //空爆21
        InitStuffyBrandInternal();

        // _inited is set before SaveTutorialState, so a second Start call returns early even if
        // saving the state does more work.
        _inited = true;
        SaveTutorialState();

        GameSound.Instance.ProcessTutorialMusicsVolume();
    }

    /// <summary>
    /// Tears the tutorial down. It removes every listener Start added, unregisters each timer id
    /// used by the 28, 21 and StuffyBrand flows, clears robot profiles, and drops the singleton
    /// reference. The Luck25 game mode is reset only when leaving from game 1.
    /// </summary>
    public void Destroy()
    {
        if (CurGameIdx == 1)
        {
            _luck25Model.GameMode = HOME_GAME_MODE.HOMEMODE_NONE;
        }
        Messenger<int>.RemoveListener("Event_3001", OnTutorialResponse);
        Messenger<AudioClip, float>.RemoveListener("Event_3002", PlayTutorialAudio);

        GameTimer.GetInstance().UnRegister(Time_PlayTutorialAudio);

        GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToBet);
        GameTimer.GetInstance().UnRegister(Time_GameOver28);
        GameTimer.GetInstance().UnRegister(Time_GameReady28);
        GameTimer.GetInstance().UnRegister(Time_Restart28);
        GameTimer.GetInstance().UnRegister(Time_TutorialSystem);

        GameTimer.GetInstance().UnRegister(Time_NotifyGameQiangZhuangMsg21);
        GameTimer.GetInstance().UnRegister(Time_ShowGrabBanker21);
        GameTimer.GetInstance().UnRegister(Time_GrabBanker21);
        GameTimer.GetInstance().UnRegister(Time_ShowXiaZhu21);
        GameTimer.GetInstance().UnRegister(Time_NotifyGameQiangZhuangMsg21_2);
        GameTimer.GetInstance().UnRegister(Time_NotifyGameQiangZhuangEndMsg21);
        GameTimer.GetInstance().UnRegister(Time_NotifyGameShowFullPointEnd21);
        GameTimer.GetInstance().UnRegister(Time_NotifyGameFisrtCard21);
        GameTimer.GetInstance().UnRegister(Time_NotifyGameXiaZhuMsg21);
        GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard1);
        GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard2);
        GameTimer.GetInstance().UnRegister(Time_Restart21);
        GameTimer.GetInstance().UnRegister(Time_GameOver21);
        GameTimer.GetInstance().UnRegister(Time_DoNextGame21);
        GameTimer.GetInstance().UnRegister(Time_CheckXiaZhuEnd);

        //空爆21
        GameTimer.GetInstance().UnRegister(Time_GameOverStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_RestartStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToXZStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_OtherPlayerWaitGiveCardFinish);
        GameTimer.GetInstance().UnRegister(Time_SeeCardSoundStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_SeeCardStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_CompareCardSoundStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_CompareCardStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_GameEndStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_AddSoundStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_AddStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_XuepingSoundStuffyBrand);
        GameTimer.GetInstance().UnRegister(Time_XuepingStuffyBrand);

        ClearRobotProfile();

        Messenger.RemoveListener("Event_4026", OnQZAnimEnd);

        // After this, the singleton instance is gone, so callers must not keep using this object.
        _instance = null;

        // Runs after the singleton is cleared, so the volume logic can see that the tutorial has
        // ended.
        GameSound.Instance.ProcessTutorialMusicsVolume();
    }

    //真正和GameState.Timer对应的更新计数，可以考虑在这个方法中处理可能未处理的协议
    public void OnTimerUpdate(int currCount, float millisecond)
    {
        // Picks one game's pipeline per tick from CurGameIdx: above 8 is StuffyBrand, 5–8 is 21,
        // and anything lower is 28. The 21 and StuffyBrand branches handle queued requests before
        // events, while the 28 branch handles events first.
        if (CurGameIdx > 8)
        {
            ProcessStuffyBrandProtocol();
            ProcessEvent();
            UpdateStuffyBrandGameStart(millisecond);
            // In guide games the robot betting phase is not advanced by the timer.
            if (!IsGuideGame)
            {
                UpdateStuffyBrandPlayerBet(millisecond);
            }
        }
        else if (CurGameIdx > 4)
        {
            Process21Protocol();
            ProcessEvent();
            Update21GameStart(millisecond);
            // In guide games the grab-banker, betting and card-request phases are not advanced
            // automatically; the guide steps drive them instead.
            if (!IsGuideGame)
            {
                Update21QiangZhuang(millisecond);
                Update21XiaZhu(millisecond);
                Update21NeedCard(millisecond);
            }
        }
        else
        {
            ProcessEvent();
            Process28Protocol();
            Update28GameStart(millisecond);
            Update28PlayerBet(millisecond);
        }
    }

    /// <summary>
    /// Only stores the index. The switch of game type takes effect on the next OnTimerUpdate and
    /// GetRobotDatas call.
    /// </summary>
    public void SetGameIdx(int gameIdx)
    {
        Log.D(ELogTag.Tutorial, "SetGameIdx gameIdx:{0}", gameIdx);
        CurGameIdx = gameIdx;
    }

    /// <summary>
    /// Plays a chat expression from the first robot (_myUin + 1) to the second (_myUin + 2), using
    /// their head-picture positions on the main view. It does nothing if the config entry or either
    /// view singleton is missing.
    /// </summary>
    private void PlayMagicExpression()
    {
        TChatCfg tChatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(302);
        if (tChatCfg == null || ExpressionManager.Instance == null || Luck25GameMainView.Instance == null)
        {
            return;
        }
        Vector2 pos1 = (Vector2)Luck25GameMainView.Instance.GetHeadPicPos(1);
        Vector2 pos2 = (Vector2)Luck25GameMainView.Instance.GetHeadPicPos(2);
        ExpressionManager.Instance.PlayExpression(tChatCfg, _myUin + 1, pos1, _myUin + 2, pos2, false, true);
    }

#region 21数据

    /// <summary>
    /// Fills the deck list with card codes 1 through 52, which matches the 52 left cards set in the
    /// table data. It then builds the scripted 21 games and the table.
    /// </summary>
    private void Init21Internal()
    {
        for (int i = 0; i < 52; i++)
        {
            _CardList.Add((byte)(i + 1));
        }

        Init21GameConfig();
        Init21TableData();
    }

    /// <summary>
    /// Scripts each 21 game round by round. Each round has three InitStep calls, one per player in
    /// order, giving the card value and whether that player takes a card. Configs are stored under
    /// keys 4–7, one below the 21 game indices 5–8. OnReqRequestCard matches this by passing
    /// CurGameIdx - 1 to GetStepResult21. The first and third games have six rounds, and the second
    /// and fourth have five.
    /// </summary>
    private void Init21GameConfig()
    {
        OneGameConfig oneGameConfig = null;
        RoundConfig roundConfig = null;
        int stepIdx = 0;
        int roundIdx = 0;

        //第4局
        oneGameConfig = new OneGameConfig();
        oneGameConfig.StartIndex = 0;
        _gameConfigs[4] = oneGameConfig;

        //第1轮 [3 19 7]
        roundIdx = 0;
        // stepIdx++ passes the current slot and then advances it, so the three calls fill steps 0,
        // 1 and 2.
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 3, 3, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 19, 19, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 7, 7, StepOperType.OperWantBall);

        //第2轮  [0 3 2]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 3, 3, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 2, 2, StepOperType.OperWantBall);

        //第3轮 [0 5 5]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);

        //第4轮 [36 21 50]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 36, 36, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 21, 21, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 50, 50, StepOperType.OperWantBall);

        //第5轮 [20 13 0:NoNeed 第三个人够21点的]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 20, 20, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 13, 13, StepOperType.OperWantBall);
        // The third player passes in round five. The next round makes all three players pass,
        // which ends the scripted game.
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);

        //第6轮 [0 0 0 三个人够21点的]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);

        //---------------------------------------------------------------------------------------
        //第5局
        oneGameConfig = new OneGameConfig();
        oneGameConfig.StartIndex = 1;
        _gameConfigs[5] = oneGameConfig;

        //第1轮 [15 1 24]
        roundIdx = 0;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 15, 15, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 1, 1, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 24, 24, StepOperType.OperWantBall);

        //第2轮  [0 0 3]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 3, 3, StepOperType.OperWantBall);

        //第3轮 [5 5 5]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);

        //第4轮 [9 33 40]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 9, 9, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 33, 33, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 40, 40, StepOperType.OperWantBall);

        //第5轮 [21  0 0:第二个人够21点的]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 21, 21, StepOperType.OperWantBall);
        // This game has only five rounds, so after round five both the second and third players
        // pass.
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);

        //---------------------------------------------------------------------------------------
        //第6局
        oneGameConfig = new OneGameConfig();
        oneGameConfig.StartIndex = 0;
        _gameConfigs[6] = oneGameConfig;

        //第1轮 [9 23 25]
        roundIdx = 0;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 9, 9, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 23, 23, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 25, 25, StepOperType.OperWantBall);

        //第2轮  [2 0 0]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 2, 2, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);

        //第3轮 [0 5 5]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);

        //第4轮 [31 21 45]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 31, 31, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 21, 21, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 45, 45, StepOperType.OperWantBall);

        //第5轮 [46 0:HaveNeed 20 不够的]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 46, 46, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 20, 20, StepOperType.OperWantBall);

        //第6轮 [0 0 0:三个人不够的]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);

        //---------------------------------------------------------------------------------------
        //第7局
        oneGameConfig = new OneGameConfig();
        oneGameConfig.StartIndex = 1;
        _gameConfigs[7] = oneGameConfig;

        //第1轮 [46 7 1]
        roundIdx = 0;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 46, 46, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 7, 7, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 1, 1, StepOperType.OperWantBall);

        //第2轮  [1 4 4]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 1, 1, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 4, 4, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 4, 4, StepOperType.OperWantBall);

        //第3轮 [5 5 5]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 5, 5, StepOperType.OperWantBall);

        //第4轮 [34 10 18]
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        roundConfig.InitStep(stepIdx++, 34, 34, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 10, 10, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 18, 18, StepOperType.OperWantBall);

        //第5轮 [0:HaveNeed 23 0]位置变为第二个人需要牌
        roundIdx++;
        roundConfig = oneGameConfig.Rounds[roundIdx];
        stepIdx = 0;
        // The last scripted game also has five rounds. In its final round, only the second player
        // takes a card.
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
        roundConfig.InitStep(stepIdx++, 23, 23, StepOperType.OperWantBall);
        roundConfig.InitStep(stepIdx++, 0, 0, StepOperType.OperDontWantBall);
    }

    /// <summary>
    /// Resets the 21 table to a waiting, three-player state with a full 52-card deck, no banker and
    /// every hand empty. The room id comes from the BlackJack model when one exists; a negative id
    /// falls back to 1. With bReset true, the robots keep their current coins.
    /// </summary>
    private void Init21TableData(bool bReset = false)
    {
        if (_luck21Model == null)
        {
            _luck21Model = DataReader.GetInstance().GetBJackModel();
        }
        if (_luck21Model != null)
        {
            _roomId21 = _luck21Model.RoomId;
        }
        if (_roomId21 < 0)
        {
            _roomId21 = 1;
        }

        _curTableData21.iGameModeID = 1;
        _curTableData21.iRoomID = _roomId21;
        _curTableData21.iTableID = 1;
        _curTableData21.bTableStatus = TableStatus.WAITTING;
        _curTableData21.bLeftCardCount = 52;
        _curTableData21.bRoundIdx = 0;
        // The table timestamp is the current server time in UTC, cast to uint.
        _curTableData21.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        _curTableData21.bFirstNeedCardSeat = 0;
        _curTableData21.bCurNeedCardSeat = 0;
        _curTableData21.dwBankerUin = 0;
        _curTableData21.bBankerMulti = 1;
        _curTableData21.bPlayerCount = 3;

        if (_curTableData21.astPlayer != null)
        {
            for (int i = 0; i < _curTableData21.bPlayerCount; ++i)
            {
                CTOPlayerInfo playerInfo = _curTableData21.astPlayer[i];
                playerInfo.nPlatID = 1;
                // The seat uins are _myUin, _myUin + 1 and _myUin + 2. GetRobotDatas and
                // PlayMagicExpression rely on these offsets.
                playerInfo.dwUin = (uint)(_myUin + i);
                playerInfo.bStatus = PlayerStatus.INTABLE;
                if (i == 0)
                {
                    playerInfo.bSeatNum = 0;
                }
                else
                {
                    // Robot seat numbers come from the robot set stored for game 5 (indices 1 and
                    // 4), while the player always sits at seat 0.
                    RobotData[] rankData = robotDataMap[5];
                    playerInfo.bSeatNum = (byte)rankData[i - 1].Index;
                }
                if (i == 0)
                {
                    // The player's table coins are re-read from the pocket info on every init and
                    // reset, so coins spent at the table are not carried over.
                    playerInfo.llCoinNum = _playerModel.PlayerPocketInfo.llCoin64;
                }
                else if (!bReset)
                {
                    // This runs only on first init. Unity's integer Random.Range excludes the
                    // upper bound, so robots start with 40000 to 59999 coins.
                    playerInfo.llCoinNum = UnityEngine.Random.Range(40000, 60000);
                }
                playerInfo.bNoNeedCard = 0;
                playerInfo.nQZMulti = 0;
                playerInfo.nXZMulti = 0;
                playerInfo.bCardCount = 0;
                // Clears the whole card array, not just the first bCardCount entries.
                for (int j = 0; j < playerInfo.szCardCharArray.Length; j++)
                {
                    playerInfo.szCardCharArray[j] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Copies table fields and then each player from src into dest's existing player objects. Only
    /// the first src.bPlayerCount slots are copied, and dest must already have at least that many
    /// player objects.
    /// </summary>
    private void Clone21TableData(Pocket.CTOTableData src, Pocket.CTOTableData dest)
    {
        dest.iGameModeID = src.iGameModeID;
        dest.iRoomID = src.iRoomID;
        dest.iTableID = src.iTableID;
        dest.bTableStatus = src.bTableStatus;
        dest.bRoundIdx = src.bRoundIdx;
        dest.dwTime = src.dwTime;
        dest.bLeftCardCount = src.bLeftCardCount;
        dest.bFirstNeedCardSeat = src.bFirstNeedCardSeat;
        dest.bCurNeedCardSeat = src.bCurNeedCardSeat;
        dest.dwBankerUin = src.dwBankerUin;
        dest.bBankerMulti = src.bBankerMulti;
        dest.bPlayerCount = src.bPlayerCount;
        for (int i = 0; i < src.bPlayerCount; ++i)
        {
            Pocket.CTOPlayerInfo playerInfo = dest.astPlayer[i];
            Pocket.CTOPlayerInfo srcPlayerInfo = src.astPlayer[i];
            Clone21PlayerInfo(srcPlayerInfo, playerInfo);
        }
    }

    /// <summary>
    /// Copies one player field by field into an existing object. Only the first bCardCount card
    /// bytes are copied, so any later bytes in the destination keep their old values.
    /// </summary>
    private void Clone21PlayerInfo(Pocket.CTOPlayerInfo srcPlayerInfo, Pocket.CTOPlayerInfo playerInfo)
    {
        playerInfo.nPlatID = srcPlayerInfo.nPlatID;
        playerInfo.dwUin = srcPlayerInfo.dwUin;
        playerInfo.bStatus = srcPlayerInfo.bStatus;
        playerInfo.bSeatNum = srcPlayerInfo.bSeatNum;
        playerInfo.bNoNeedCard = srcPlayerInfo.bNoNeedCard;
        playerInfo.llCoinNum = srcPlayerInfo.llCoinNum;
        playerInfo.nQZMulti = srcPlayerInfo.nQZMulti;
        playerInfo.nXZMulti = srcPlayerInfo.nXZMulti;
        playerInfo.bCardCount = srcPlayerInfo.bCardCount;
        //接下来复制的肯定是正确的，直接复制
        for (int j = 0; j < srcPlayerInfo.bCardCount; j++)
        {
            playerInfo.szCardCharArray[j] = srcPlayerInfo.szCardCharArray[j];
        }
    }

    /// <summary>
    /// Resets the table without rerolling robot coins; see the bReset branch in Init21TableData.
    /// </summary>
    private void Reset21TableData()
    {
        Init21TableData(true);
    }

    /// <summary>
    /// Only queues the request. It is handled later on the timer tick, not on the caller's stack.
    /// </summary>
    public void OnRecv21Protocol(JokerProtocol protocol)
    {
        _jokerProtocols21.Add(protocol);
    }

    /// <summary>
    /// Handles the queued requests in arrival order, then empties the queue.
    /// </summary>
    private void Process21Protocol()
    {
        for (int i = 0; i < _jokerProtocols21.Count; ++i)
        {
            Process21Protocol(_jokerProtocols21[i]);
        }
        _jokerProtocols21.Clear();
    }

    /// <summary>
    /// Routes one queued request by its message id. Requests that are not room protocols, that have
    /// no request parameters, or that carry an unlisted id are dropped without a reply.
    /// </summary>
    private void Process21Protocol(JokerProtocol protocol)
    {
        TORoomProtocolHandler roomProtocol = protocol as TORoomProtocolHandler;
        if (roomProtocol == null)
        {
            return;
        }
        Pocket.CReqTORoomProtocol reqParam = roomProtocol.OBReqPara as Pocket.CReqTORoomProtocol;
        if (reqParam == null)
        {
            return;
        }
        Pocket.TO_INTER_MSGID inter = (Pocket.TO_INTER_MSGID)reqParam.nMsgID;
        switch (inter)
        {
            case TO_INTER_MSGID.TO_MSGID_TOSVR_ENTER_ROOM:
                {
                    OnReqEnterRoom(roomProtocol, reqParam);
                }
                break;
            case TO_INTER_MSGID.TO_MSGID_TOSVR_LEAVE_ROOM:
                {
                    OnReqLeaveRoom(roomProtocol, reqParam);
                }
                break;
            case TO_INTER_MSGID.TO_MSGID_TOSVR_QIANGZHUANG:
                {
                    OnReqQiangZhuang(roomProtocol, reqParam);
                }
                break;
            case TO_INTER_MSGID.TO_MSGID_TOSVR_XIAZHU:
                {
                    OnReqXiaZhu(roomProtocol, reqParam);
                }
                break;
            case TO_INTER_MSGID.TO_MSGID_TOSVR_REQUESTCARD:
                {
                    OnReqRequestCard(roomProtocol, reqParam);
                }
                break;
            case TO_INTER_MSGID.TO_MSGID_TOSVR_TALK:
                {
                    OnReqTalk(roomProtocol, reqParam);
                }
                break;
        }
    }

    /// <summary>
    /// The tutorial timer is unregistered first, so no further ticks run. The leave reply is then
    /// sent before Destroy tears down listeners and timers.
    /// </summary>
    private void OnReqLeaveRoom(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        GameTimer.GetInstance().UnRegister(Time_TutorialSystem);
        ReqGameReward21(0);
        Pocket.CRspTORoomProtocol rspParam = new Pocket.CRspTORoomProtocol();
        rspParam.iResult = 0;
        rspParam.nMsgID = (int)INTER_MSGID.MSGID_TOCLI_LEAVE_ROOM_RSP;
        rspParam.stTORoomRspMsg.stCRspTOUserLeaveRoomMsgPara = new Pocket.CRspTOUserLeaveRoomMsgPara();
        roomProtocol.OnRecvForTutorial(rspParam);
        Destroy();
    }

    /// <summary>
    /// Resets the 21 game, then answers with an enter-room reply filled by ConstructEnterRoomMsg.
    /// After the reply it broadcasts Event_4028 and starts the round countdown, so the client has
    /// its room state before the countdown begins.
    /// </summary>
    private void OnReqEnterRoom(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        Reset21();
        if (_luck21Model == null)
        {
            _luck21Model = DataReader.GetInstance().GetBJackModel();
        }
        if (_luck21Model != null)
        {
            _roomId21 = _luck21Model.RoomId;
        }
        if (_roomId21 < 0)
        {
            _roomId21 = 1;
        }

        Pocket.CRspTORoomProtocol rspParam = new Pocket.CRspTORoomProtocol();
        rspParam.iResult = 0;
        rspParam.nMsgID = (int)INTER_MSGID.MSGID_TOCLI_ENTER_ROOM_RSP;
        Pocket.CRspTOUserEnterRoomMsgPara para = new Pocket.CRspTOUserEnterRoomMsgPara();
        rspParam.stTORoomRspMsg.stCRspTOUserEnterRoomMsgPara = para;
        ConstructEnterRoomMsg(para);
        roomProtocol.OnRecvForTutorial(rspParam);

        Messenger.Broadcast("Event_4028");

        NotifyStartCountDown21();
    }

    /// <summary>
    /// Records the player's grab-banker multiplier on seat 0 and sets the player's activity flag to
    /// 2. The grab phase is closed right away only if the table is still in the QIANGZHUANG state;
    /// otherwise the multiplier is just stored.
    /// </summary>
    private void OnReqQiangZhuang(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        _activeFlag[0] = 2;

        pocket.tencent.com.TutorialManager.GetInstance().CloseMainView();

        Pocket.CReqTOUserQiangZhuangMsgPara para = reqParam.stTORoomReqMsg.stCReqTOUserQiangZhuangMsgPara;
        _curTableData21.astPlayer[0].nQZMulti = (short)para.iQZMulti;
        if (CheckGameState21(TableStatus.QIANGZHUANG))
        {
            NotifyGameQiangZhuangEndMsg21();
        }
    }

    /// <summary>
    /// Stores the player's bet multiplier on seat 0, sets the activity flag to 3, and lets
    /// CheckXiaZhuEnd decide whether betting is finished.
    /// </summary>
    private void OnReqXiaZhu(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        pocket.tencent.com.TutorialManager.GetInstance().CloseMainView();

        _activeFlag[0] = 3;
        Pocket.CReqTOUserXiaZhuMsgPara para = reqParam.stTORoomReqMsg.stCReqTOUserXiaZhuMsgPara;
        _curTableData21.astPlayer[0].nXZMulti = (short)para.iXZMulti;
        CheckXiaZhuEnd();
    }

    /// <summary>
    /// Answers a card request from the player with the scripted card for the current round, taken
    /// from the config key CurGameIdx - 1 and step 0. The round counter advances whether or not a
    /// card was taken. The activity flag becomes 4 when the player passes, when their total reaches
    /// 21 or more, or after a taken card in guide game 7. HandleGameEnd21 runs after every request.
    /// </summary>
    private void OnReqRequestCard(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        pocket.tencent.com.TutorialManager.GetInstance().CloseMainView();

        Pocket.CTOPlayerInfo playerInfo = _curTableData21.astPlayer[0];
        Pocket.CReqTOUserRequestCardMsgPara para = reqParam.stTORoomReqMsg.stCReqTOUserRequestCardMsgPara;
        if (para.iReqType != 0) //1拿牌的情况0不拿牌
        {
            // The card is looked up before _roundIdx[0] is incremented, and the notify uses the
            // same index. Both therefore carry the same card.
            playerInfo.szCardCharArray[playerInfo.bCardCount] = (byte)GetStepResult21(CurGameIdx - 1, 0, _roundIdx[0]);
            playerInfo.bCardCount++;
            if (IsGuideGame && CurGameIdx == 7)
            {
                _activeFlag[0] = 4;
            }
        }
        else
        {
            _activeFlag[0] = 4;
        }

        Pocket.CRspTORoomProtocol rspParam = new Pocket.CRspTORoomProtocol();
        rspParam.iResult = 0;
        rspParam.nMsgID = (int)INTER_MSGID.MSGID_TOCLI_SENDCARD_TOUSER_NTF;
        Pocket.CNotifyTOGameNotify notify = new Pocket.CNotifyTOGameNotify();
        rspParam.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte)TOGAMENOTIFY_TYPE.TO_GAMENTF_TYPE_GIVECARD;
        Pocket.CTOGameGiveCardNotify gameGiveCardNotify = new Pocket.CTOGameGiveCardNotify();
        notify.stDetail.stGameGiveCard = gameGiveCardNotify;
        gameGiveCardNotify.dwUin = playerInfo.dwUin;
        gameGiveCardNotify.bIsGiveCard = (byte)para.iReqType;
        gameGiveCardNotify.bNewCardChar = (byte)GetStepResult21(CurGameIdx - 1, 0, _roundIdx[0]);
        _roundIdx[0]++;
        roomProtocol.OnRecvForTutorial(rspParam);
        if (gameGiveCardNotify.bIsGiveCard == 1)
        {
            // The point total is read after the reply has been delivered. Example: with a total of
            // 22, the flag is set to 4 and the player takes no more turns.
            int totalPoint = _luck21Model.GetTotalPointByUin(gameGiveCardNotify.dwUin, false);
            if (totalPoint >= 21)
            {
                _activeFlag[0] = 4;
            }
        }

        if (IsGuideGame && CurGameIdx == 7)
        {
            // One-shot timer: three seconds after the card, the guide moves to step 25.
            GameTimer.GetInstance().Register(Time_NotifyGameShowFullPointEnd21, 3000, 1, (int count, float ms) =>
            {
                Messenger<int>.Broadcast("Event_3000", 25);
            });
        }
        HandleGameEnd21();
    }

    /// <summary>
    /// Acknowledges a table chat first, then charges the expression cost from the room's match
    /// config. While a game runs, the cost comes from seat 0's table coins; otherwise it comes from
    /// the pocket coins. The balance is clamped at zero. For example, 500 coins and a cost of 300
    /// leave 200, while 100 coins and a cost of 300 leave 0. The reply is already sent when any of
    /// the early returns hit, so nothing is charged in those cases.
    /// </summary>
    private void OnReqTalk(TORoomProtocolHandler roomProtocol, Pocket.CReqTORoomProtocol reqParam)
    {
        Pocket.CRspTORoomProtocol rspParam = new Pocket.CRspTORoomProtocol();
        rspParam.iResult = 0;
        rspParam.nMsgID = (int)INTER_MSGID.MSGID_TOSVR_TALK_RSP;
        rspParam.stTORoomRspMsg.stCResponseTOTalkOnTable = new Pocket.CResponseTOTalkOnTable();
        roomProtocol.OnRecvForTutorial(rspParam);

        Luck25Model luck25Model = DataReader.GetInstance().GetLuck25Model();
        if (_luck21Model == null || _luck21Model.RoomCfg == null)
        {
            return;
        }
        Pocket.CTOPlayerInfo playerInfo = _curTableData21.astPlayer[0];
        if (playerInfo == null)
        {
            return;
        }
        TPVPMatchCfg cfg = ConfigManager.GetInstance().GetConfig<TPVPMatchCfg>(_luck21Model.RoomCfg.ID);
        if (cfg == null)
        {
            return;
        }
        if (_gameStarted)
        {
            if (playerInfo.llCoinNum > cfg.ExpressionGoldCost)
            {
                playerInfo.llCoinNum -= cfg.ExpressionGoldCost;
            }
            else
            {
                playerInfo.llCoinNum = 0;
            }
        }
        else
        {
            if (_playerModel.PlayerPocketInfo.llCoin64 > cfg.ExpressionGoldCost)
            {
                _playerModel.PlayerPocketInfo.llCoin64 -= cfg.ExpressionGoldCost;
            }
            else
            {
                _playerModel.PlayerPocketInfo.llCoin64 = 0;
            }
        }
    }

    //事件
    private void OnQZAnimEnd()
    {
        if (IsGuideGame && CurGameIdx == 8)
        {
            Messenger<int>.Broadcast("Event_3000", 22);
            GameTimer.GetInstance().Register(Time_ShowXiaZhu21, 1000, 1, (int count, float ms) =>
            {
                Messenger<int>.Broadcast("Event_3000", 27);
            });
        }
        if (IsGuideGame && CurGameIdx == 7)
        {
            Messenger<int>.Broadcast("Event_3000", 24);
        }
        NotifyGameOtherPlayerXiaZhuMsg21();
    }

#endregion 21数据

}
