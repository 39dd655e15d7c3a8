/*
 * Runs an offline tutorial table for a three-seat ball game by building server-style notify
 * messages locally and handing them to the room's TFRoomProtocolHandler through OnRecvForTutorial
 * instead of a network. _curTableData holds the shared table state: Init28TableData seeds it,
 * Reset28TableData clears it between games, and each notify carries a copy in which the other
 * seats' first ball is masked. Scripted draws come from _gameConfigs, which Init28GameConfig fills
 * and GetStepResult28 reads. Per-frame updates count down the start timer and the local player's
 * bet timer. When the start timer expires, NotifyGameStartMsg28 runs and then NotifyPlayerToBet.
 * When the bet timer expires, the code gives up on the local player's behalf. Guide games also
 * broadcast Event_3000 with step numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class TutorialSystem
{
    /// <summary>
    /// Matches the 11 slots of _gameConfigs.
    /// </summary>
    private const int MaxGameCount = 11;

    private const int GameIdx_28LastGameIndex = 4;

    private const int GameIdx_21WarnLastGameIndex = 6;

    private const int GameIdx_21ForceLastGameIndex = 8;

    private const int GameIdx_StruffyBrandForceLastGameIndex = 9;

    private const int GameIdx_StruffyBrandWarnLastGameIndex = 11;

    private const string Time_PlayTutorialAudio = "PlayTutorialAudio";

    private const string Time_GameReady28 = "Time_GameReady28";

    private const string Time_GameOver28 = "GameOver28";

    private const string Time_Restart28 = "Restart28";

    private const string Time_ProcessOtherPlayerToBet = "ProcessOtherPlayerToBet";

    private const string Time_TutorialSystem = "TutorialSystem";

    private const string Time_NotifyPlayChatInfo = "NotifyPlayChatInfo";

    /// <summary>
    /// Lazily created singleton, guarded by LockHelper in GetInstance.
    /// </summary>
    private static TutorialSystem _instance;

    private static readonly object LockHelper = new object();

    /// <summary>
    /// Scripted game configs, looked up at CurGameIdx - 1. Init28GameConfig fills slots 0 to 3.
    /// </summary>
    private readonly TutorialSystem.OneGameConfig[] _gameConfigs = new TutorialSystem.OneGameConfig[11];

    private pocket.tencent.com.ILuck25Model _luck25Model;

    /// <summary>
    /// Milliseconds left for seat 0 to act. Update28PlayerBet subtracts the frame delta and gives
    /// up for the player when this reaches zero.
    /// </summary>
    private float _betCountdown;

    /// <summary>
    /// Seat whose turn it is, 0 to 2. Seat 0 is the local player, whose uin is _myUin and whose
    /// coins are read from the pocket info.
    /// </summary>
    private int _curBetIndex;

    private int _curRoundBetCount;

    private bool _inited;

    private int _playerWantedCount = 1;

    private readonly System.Collections.Generic.List<int> _tutorialEvents = new System.Collections.Generic.List<int>();

    private readonly System.Collections.Generic.List<JokerProtocol> _jokerProtocols = new System.Collections.Generic.List<JokerProtocol>();

    /// <summary>
    /// Live table state for the tutorial. Notifies carry copies of it made by Clone28TableData or
    /// Clone28PlayerInfo.
    /// </summary>
    private readonly Pocket.CTFTableData _curTableData = new Pocket.CTFTableData();

    private pocket.tencent.com.Pocket3DContext _context;

    /// <summary>
    /// Added to 28100 to look up the TFRoomProtocolHandler, so room 1 gives protocol id 28101.
    /// </summary>
    private int _roomId28 = 1;

    /// <summary>
    /// Scratch list that GetStepResult28 clears and refills from the table's first bBallCount balls
    /// on every call.
    /// </summary>
    private readonly System.Collections.Generic.List<byte> _ballList = new System.Collections.Generic.List<byte>();

    /// <summary>
    /// 1-based game number. Configs are read at CurGameIdx - 1, and IsGuideGame tests this value.
    /// </summary>
    public int CurGameIdx;

    private pocket.tencent.com.IPlayerModel _playerModel;

    private uint _myUin;

    public bool IsTutorial;

    private int _CoinBak;

    /// <summary>
    /// Milliseconds until Update28GameStart fires the game start. NotifyStartCountDown28 sets it.
    /// </summary>
    private float _startCountDown;

    private bool _gameStarted;

    private int MaxRound = 6;

    public System.Collections.Generic.Dictionary<int, TutorialSystem.RobotData[]> robotDataMap = new System.Collections.Generic.Dictionary<int, TutorialSystem.RobotData[]>();

    /// <summary>
    /// Per-seat flag. NotifyGameEnd28 reveals a seat's hidden first ball only when that seat's
    /// entry is 0.
    /// </summary>
    private readonly byte[] _activeFlag = new byte[3];

    private static readonly int[] BetLevel = new int[]
	{
		100,
		300,
		500
	};

    /// <summary>
    /// Same value as the 28100 literal that is added to _roomId28 to get the protocol id.
    /// </summary>
    private const int TFServerId = 28100;

    private const int GameBombPoint = 28;

    private readonly System.Collections.Generic.List<JokerProtocol> _jokerProtocols21 = new System.Collections.Generic.List<JokerProtocol>();

    private pocket.tencent.com.IBJackModel _luck21Model;

    private float _qiangZhuangCountdown;

    private float _xiaZhuCountdown;

    private float _needCardCountdown;

    private readonly Pocket.CTOTableData _curTableData21 = new Pocket.CTOTableData();

    private int _roomId21 = 13;

    private readonly System.Collections.Generic.List<byte> _CardList = new System.Collections.Generic.List<byte>();

    private int _dwBankerSeat;

    private byte[] _roundIdx = new byte[3];

    private const string Time_GrabBanker21 = "GrabBanker21";

    private const string Time_ShowGrabBanker21 = "ShowGrabBanker21";

    private const string Time_ShowXiaZhu21 = "ShowXiaZhu21";

    private const string Time_NotifyGameQiangZhuangMsg21 = "NotifyGameQiangZhuangMsg21";

    private const string Time_NotifyGameQiangZhuangMsg21_2 = "NotifyGameQiangZhuangMsg21_2";

    private const string Time_NotifyGameQiangZhuangEndMsg21 = "NotifyGameQiangZhuangEndMsg21";

    private const string Time_NotifyGameShowFullPointEnd21 = "NotifyGameShowFullPointEnd21";

    private const string Time_NotifyGameFisrtCard21 = "NotifyGameFisrtCard21";

    private const string Time_NotifyGameXiaZhuMsg21 = "NotifyGameXiaZhuMsg21";

    private const string Time_ProcessOtherPlayerToNeedCard1 = "ProcessOtherPlayerToNeedCard1";

    private const string Time_ProcessOtherPlayerToNeedCard2 = "ProcessOtherPlayerToNeedCard2";

    private const string Time_Restart21 = "Restart21";

    private const string Time_GameOver21 = "GameOver21";

    private const string Time_DoNextGame21 = "DoNextGame21";

    private const string Time_CheckXiaZhuEnd = "CheckXiaZhuEnd";

    private const int TOServerId = 29100;

    private const int FBServerId = 27100;

    private readonly Pocket.CFBTableData _curTableDataStuffyBrand = new Pocket.CFBTableData();

    private int _roomIdStuffyBrand = 1;

    private readonly System.Collections.Generic.List<JokerProtocol> _jokerProtocolsStuffyBrand = new System.Collections.Generic.List<JokerProtocol>();

    private pocket.tencent.com.IStuffyBrandModel _StuffyBrandModel;

    private Pocket.CFBGameConfig _curGameConfigStuffyBrand;

    private int _curBetIndexStuffyBrand;

    private int _curRoundBetCountStuffyBrand;

    private bool _RoundEnd;

    private float _xiaZhuCountdownStuffyBrand;

    private int _lastXpRound = -1;

    private int MaxRoundStuffyBrand = 6;

    private const string Time_GameOverStuffyBrand = "GameOverStuffyBrand";

    private const string Time_RestartStuffyBrand = "RestartStuffyBrand";

    private const string Time_ProcessOtherPlayerToXZStuffyBrand = "ProcessOtherPlayerToXZStuffyBrand";

    private const string Time_OtherPlayerWaitGiveCardFinish = "Time_OtherPlayerWaitGiveCardFinish";

    private const string Time_SeeCardSoundStuffyBrand = "Time_SeeCardSoundStuffyBrand";

    private const string Time_SeeCardStuffyBrand = "Time_SeeCardStuffyBrand";

    private const string Time_CompareCardSoundStuffyBrand = "Time_CompareCardSoundStuffyBrand";

    private const string Time_CompareCardStuffyBrand = "Time_CompareCardStuffyBrand";

    private const string Time_AddSoundStuffyBrand = "Time_AddSoundStuffyBrand";

    private const string Time_AddStuffyBrand = "Time_AddStuffyBrand";

    private const string Time_XuepingSoundStuffyBrand = "Time_XuepingSoundStuffyBrand";

    private const string Time_XuepingStuffyBrand = "Time_XuepingStuffyBrand";

    private const string Time_GameEndStuffyBrand = "Time_GameEndStuffyBrand";

    private UnityEngine.AudioSource _source;

    /// <summary>
    /// True only in tutorial mode and only for CurGameIdx 1, 7, 8 or 9. Guide games skip the
    /// automatic give-up and the bot turn flow in NotifyPlayerToBet's start path. They broadcast
    /// Event_3000 steps instead.
    /// </summary>
    public bool IsGuideGame
	{
		get
		{
			if (this.IsTutorial)
			{
				if (this.CurGameIdx == 1 || this.CurGameIdx == 7 || this.CurGameIdx == 8 || this.CurGameIdx == 9)
				{
					return true;
				}
			}
			return false;
		}
	}

    /// <summary>
    /// Double-checked locking. The outer null test avoids taking the lock once the instance exists.
    /// The inner test stops two threads that both passed the outer test from each constructing an
    /// instance.
    /// </summary>
    public static TutorialSystem GetInstance()
	{
		if (TutorialSystem._instance == null)
		{
			object lockHelper = TutorialSystem.LockHelper;
			lock (lockHelper)
			{
				if (TutorialSystem._instance == null)
				{
					TutorialSystem._instance = new TutorialSystem();
				}
			}
		}
		return TutorialSystem._instance;
	}

    /// <summary>
    /// Builds the scripted configs, then seeds the table. Init28TableData reads
    /// _playerModel.PlayerPocketInfo, so _playerModel must be set before this runs.
    /// </summary>
    private void Init28Internal()
	{
		this.Init28GameConfig();
		this.Init28TableData();
	}

    /// <summary>
    /// Each config is a list of rounds. Each round has three steps, one per seat in turn order
    /// counted from StartIndex, so step 0 belongs to the seat that opens the game. InitStep
    /// receives the step slot, two numbers and the operation that seat performs.
    /// </summary>
    private void Init28GameConfig()
	{
		// Slot 0 (CurGameIdx 1, a guide game) opens at seat 0 and uses equal number pairs for
		// every step.
		TutorialSystem.OneGameConfig oneGameConfig = new TutorialSystem.OneGameConfig();
		oneGameConfig.StartIndex = 0;
		this._gameConfigs[0] = oneGameConfig;
		int num = 0;
		TutorialSystem.RoundConfig roundConfig = oneGameConfig.Rounds[num];
		int num2 = 0;
		roundConfig.InitStep(num2++, 10, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 8, 8, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 1, 1, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 6, 6, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 11, 11, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 15, 15, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 12, 12, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 7, 7, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 14, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		// Final round of slot 0: the first two seats to act decline a ball and the third takes
		// one.
		roundConfig.InitStep(num2++, 0, 0, TutorialSystem.StepOperType.OperDontWantBall);
		roundConfig.InitStep(num2++, 0, 0, TutorialSystem.StepOperType.OperDontWantBall);
		roundConfig.InitStep(num2++, 0, 0, TutorialSystem.StepOperType.OperWantBall);
		// Slot 1 (CurGameIdx 2) mixes wider pairs such as 1 and 10 with equal pairs.
		oneGameConfig = new TutorialSystem.OneGameConfig();
		oneGameConfig.StartIndex = 0;
		this._gameConfigs[1] = oneGameConfig;
		num = 0;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 1, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 6, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 6, 10, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 6, 7, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 11, 13, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 15, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 1, 5, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 11, 13, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 15, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 1, 5, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 9, 9, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 15, TutorialSystem.StepOperType.OperWantBall);
		// Filled before slot 2. The array slot decides which game uses it, so this is CurGameIdx
		// 4, opening at seat 1.
		oneGameConfig = new TutorialSystem.OneGameConfig();
		oneGameConfig.StartIndex = 1;
		this._gameConfigs[3] = oneGameConfig;
		num = 0;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 7, 7, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 8, 8, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 10, 10, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 10, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 11, 11, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 6, 6, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 8, 8, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 7, 7, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 12, 12, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 1, 5, TutorialSystem.StepOperType.OperDontWantBall);
		roundConfig.InitStep(num2++, 14, 15, TutorialSystem.StepOperType.OperDontWantBall);
		roundConfig.InitStep(num2++, 1, 15, TutorialSystem.StepOperType.OperWantBall);
		// Slot 2 (CurGameIdx 3) opens at seat 2 and is the only config here given a fifth round.
		oneGameConfig = new TutorialSystem.OneGameConfig();
		oneGameConfig.StartIndex = 2;
		this._gameConfigs[2] = oneGameConfig;
		num = 0;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 6, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 1, 3, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 10, 10, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 15, 15, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 8, 8, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 12, 12, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 11, 11, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 5, 5, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 6, 6, TutorialSystem.StepOperType.OperWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		// Rounds 4 and 5 of slot 2 start with OperGiveUp for the first seat to act.
		roundConfig.InitStep(num2++, 1, 5, TutorialSystem.StepOperType.OperGiveUp);
		roundConfig.InitStep(num2++, 10, 10, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 15, TutorialSystem.StepOperType.OperDontWantBall);
		num++;
		roundConfig = oneGameConfig.Rounds[num];
		num2 = 0;
		roundConfig.InitStep(num2++, 1, 5, TutorialSystem.StepOperType.OperGiveUp);
		roundConfig.InitStep(num2++, 2, 2, TutorialSystem.StepOperType.OperWantBall);
		roundConfig.InitStep(num2++, 14, 14, TutorialSystem.StepOperType.OperWantBall);
	}

    /// <summary>
    /// Returns the ball to deal to seat curBetIndex in the given round. It returns 0 for a bad game
    /// index or seat. It returns -2 when no scripted step exists and the seat is not 0. Seat 0 gets
    /// a random remaining ball in that case instead.
    /// </summary>
    private int GetStepResult28(int gameIndex, int curBetIndex, int curRoundIndex)
	{
		if (gameIndex < 0 || gameIndex >= this._gameConfigs.Length)
		{
			return 0;
		}
		if (curBetIndex < 0 || curBetIndex >= 3)
		{
			return 0;
		}
		// The step result is chosen from the balls still on the table, so the list is rebuilt from
		// _curTableData on each call.
		this._ballList.Clear();
		for (int i = 0; i < this._curTableData.bBallCount; i++)
		{
			this._ballList.Add(this._curTableData.szBall[i]);
		}
		TutorialSystem.OneGameConfig oneGameConfig = this._gameConfigs[gameIndex];
		// A round beyond the script: the local seat still gets a random ball, while other seats
		// get the -2 marker.
		if (curRoundIndex < 0 || curRoundIndex >= oneGameConfig.Rounds.Length)
		{
			if (curBetIndex == 0)
			{
				return this.GetRandomBall(this._ballList);
			}
			return -2;
		}
		else
		{
			TutorialSystem.RoundConfig roundConfig = oneGameConfig.Rounds[curRoundIndex];
			// Rotates the seat into step order. For example, with StartIndex 2, seat 2 maps to
			// step 0, seat 0 to step 1 and seat 1 to step 2. Adding 3 keeps the operand
			// non-negative before the modulo.
			int num = (curBetIndex - oneGameConfig.StartIndex + 3) % 3;
			if (num < 0 || num >= roundConfig.Steps.Length)
			{
				if (curBetIndex == 0)
				{
					return this.GetRandomBall(this._ballList);
				}
				return -2;
			}
			else
			{
				TutorialSystem.StepConfig stepConfig = roundConfig.Steps[num];
				int ball = stepConfig.GetResult(this._ballList);
				// The fallback depends on the field _curBetIndex, the seat whose turn it is. When
				// that is seat 0, any non-positive result is replaced by a random ball. Otherwise
				// only 0 is replaced, so negative step results pass through.
				if (this._curBetIndex == 0)
				{
					if (ball <= 0)
					{
						ball = this.GetRandomBall(this._ballList);
					}
				}
				else if (ball == 0)
				{
					ball = this.GetRandomBall(this._ballList);
				}
				return ball;
			}
		}
	}

    /// <summary>
    /// Returns 0 for an empty list. Otherwise it returns one element, picked directly when there is
    /// only one.
    /// </summary>
    private int GetRandomBall(System.Collections.Generic.List<byte> list)
	{
		if (list.Count == 0)
		{
			return 0;
		}
		if (list.Count == 1)
		{
			return (int)list[0];
		}
		// The int overload of Random.Range excludes the maximum, so the index stays in 0 to Count
		// - 1.
		int index = UnityEngine.Random.Range(0, list.Count);
		return (int)list[index];
	}

    /// <summary>
    /// Seeds the full table: room, 15 balls and three players. Unlike Reset28TableData, it also
    /// sets uins, seats and coin counts.
    /// </summary>
    private void Init28TableData()
	{
		if (this._luck25Model == null)
		{
			// The model is fetched once and cached. If it stays null, the room id keeps its
			// current value.
			this._luck25Model = DataReader.GetInstance().GetLuck25Model();
		}
		if (this._luck25Model != null)
		{
			this._roomId28 = this._luck25Model.RoomId;
		}
		// Only negatives are corrected. A room id of 0 from the model is kept.
		if (this._roomId28 < 0)
		{
			this._roomId28 = 1;
		}
		this._curTableData.iGameModeID = 1;
		this._curTableData.iRoomID = this._roomId28;
		this._curTableData.iTableID = 1;
		this._curTableData.bTableStatus = 0;
		this._curTableData.bNeedNotBetFlag = 0;
		this._curTableData.bRoundIdx = 1;
		this._curTableData.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
		this._curTableData.chCurBetIndex = 0;
		this._curTableData.PrizePoolInfo[0] = 0;
		this._curTableData.PrizePoolInfo[1] = 0;
		// Only the first 15 balls count, but the loop numbers every szBall slot i as i + 1, so
		// ball numbers run 1, 2, 3 and so on.
		this._curTableData.bBallCount = 15;
		for (int i = 0; i < this._curTableData.szBall.Length; i++)
		{
			this._curTableData.szBall[i] = (byte)(i + 1);
		}
		this._curTableData.bPlayerCount = 3;
		for (int j = 0; j < this._curTableData.bPlayerCount; j++)
		{
			Pocket.CTFPlayerInfo cTFPlayerInfo = this._curTableData.astPlayer[j];
			cTFPlayerInfo.nPlatID = 1;
			// Seats get consecutive uins starting at _myUin. Seat 0 is the local player.
			cTFPlayerInfo.dwUin = (uint)(this._myUin + j);
			cTFPlayerInfo.bStatus = 0;
			cTFPlayerInfo.bSeatNum = (byte)j;
			if (j == 0)
			{
				cTFPlayerInfo.llCoinNum = this._playerModel.PlayerPocketInfo.llCoin64;
			}
			else
			{
				// Bot coins are random in the range 40000 to 59999, since the int overload
				// excludes the maximum.
				cTFPlayerInfo.llCoinNum = (long)UnityEngine.Random.Range(40000, 60000);
			}
			cTFPlayerInfo.iLastBetNum = 0;
			cTFPlayerInfo.iCurBetNum = 0;
			cTFPlayerInfo.bPassBallNum = 0;
			cTFPlayerInfo.bBallCount = 0;
		}
		this._curTableData.chFirstMaxBetRound = 0;
		// -1 marks that no seat has set the first max bet yet.
		this._curTableData.chFirstMaxBetSeat = -1;
	}

    /// <summary>
    /// Clears per-game state between games. It keeps room, uins, seats, player count and coin
    /// balances, so bot coins carry over.
    /// </summary>
    private void Reset28TableData()
	{
		this._curTableData.bRoundIdx = 1;
		this._curTableData.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
		this._curTableData.chCurBetIndex = 0;
		this._curTableData.PrizePoolInfo[0] = 0;
		this._curTableData.PrizePoolInfo[1] = 0;
		this._curTableData.bBallCount = 15;
		for (int i = 0; i < this._curTableData.szBall.Length; i++)
		{
			this._curTableData.szBall[i] = (byte)(i + 1);
		}
		for (int j = 0; j < this._curTableData.bPlayerCount; j++)
		{
			Pocket.CTFPlayerInfo cTFPlayerInfo = this._curTableData.astPlayer[j];
			cTFPlayerInfo.bStatus = 0;
			cTFPlayerInfo.iLastBetNum = 0;
			cTFPlayerInfo.iCurBetNum = 0;
			cTFPlayerInfo.bPassBallNum = 0;
			cTFPlayerInfo.bBallCount = 0;
		}
	}

    /// <summary>
    /// Copies only the first src.bBallCount balls. Later entries in dest.szBall keep whatever they
    /// held before.
    /// </summary>
    private void Clone28PlayerInfo(Pocket.CTFPlayerInfo src, Pocket.CTFPlayerInfo dest)
	{
		dest.nPlatID = src.nPlatID;
		dest.dwUin = src.dwUin;
		dest.bStatus = src.bStatus;
		dest.bSeatNum = src.bSeatNum;
		dest.llCoinNum = src.llCoinNum;
		dest.iLastBetNum = src.iLastBetNum;
		dest.iCurBetNum = src.iCurBetNum;
		dest.bPassBallNum = src.bPassBallNum;
		dest.bBallCount = src.bBallCount;
		for (int i = 0; i < (int)src.bBallCount; i++)
		{
			dest.szBall[i] = src.szBall[i];
		}
	}

    /// <summary>
    /// Copies table state field by field into dest's own arrays. The caller can then mask balls in
    /// the copy without changing the source. Players beyond src.bPlayerCount are left untouched in
    /// dest.
    /// </summary>
    private void Clone28TableData(Pocket.CTFTableData src, Pocket.CTFTableData dest)
	{
		dest.iGameModeID = src.iGameModeID;
		dest.iRoomID = src.iRoomID;
		dest.iTableID = src.iTableID;
		dest.bTableStatus = src.bTableStatus;
		dest.bNeedNotBetFlag = src.bNeedNotBetFlag;
		dest.bRoundIdx = src.bRoundIdx;
		dest.dwTime = src.dwTime;
		dest.chCurBetIndex = src.chCurBetIndex;
		dest.PrizePoolInfo[0] = src.PrizePoolInfo[0];
		dest.PrizePoolInfo[1] = src.PrizePoolInfo[1];
		dest.bBallCount = src.bBallCount;
		for (int i = 0; i < src.szBall.Length; i++)
		{
			dest.szBall[i] = src.szBall[i];
		}
		dest.bPlayerCount = src.bPlayerCount;
		for (int j = 0; j < (int)src.bPlayerCount; j++)
		{
			Pocket.CTFPlayerInfo cTFPlayerInfo = dest.astPlayer[j];
			Pocket.CTFPlayerInfo cTFPlayerInfo2 = src.astPlayer[j];
			cTFPlayerInfo.nPlatID = cTFPlayerInfo2.nPlatID;
			cTFPlayerInfo.dwUin = cTFPlayerInfo2.dwUin;
			cTFPlayerInfo.bStatus = cTFPlayerInfo2.bStatus;
			cTFPlayerInfo.bSeatNum = cTFPlayerInfo2.bSeatNum;
			cTFPlayerInfo.llCoinNum = cTFPlayerInfo2.llCoinNum;
			cTFPlayerInfo.iLastBetNum = cTFPlayerInfo2.iLastBetNum;
			cTFPlayerInfo.iCurBetNum = cTFPlayerInfo2.iCurBetNum;
			cTFPlayerInfo.bPassBallNum = cTFPlayerInfo2.bPassBallNum;
			cTFPlayerInfo.bBallCount = cTFPlayerInfo2.bBallCount;
			for (int k = 0; k < (int)cTFPlayerInfo2.bBallCount; k++)
			{
				cTFPlayerInfo.szBall[k] = cTFPlayerInfo2.szBall[k];
			}
		}
		dest.chFirstMaxBetRound = src.chFirstMaxBetRound;
		dest.chFirstMaxBetSeat = src.chFirstMaxBetSeat;
	}

    /// <summary>
    /// Counts down only while it is seat 0's turn in a non-guide game. When the time runs out, it
    /// requests a give-up for the player. The countdown is then zeroed so the give-up is sent once.
    /// </summary>
    private void Update28PlayerBet(float millisecond)
	{
		if (this._curBetIndex != 0 || this.IsGuideGame)
		{
			return;
		}
		if (this._betCountdown > 0f)
		{
			this._betCountdown -= millisecond;
			if (this._betCountdown <= 0f)
			{
				int protocolId = this._roomId28 + 28100;
				TFRoomProtocolHandler tFRoomProtocolHandler = ProtocolManager.Instance().GetProtocol(protocolId) as TFRoomProtocolHandler;
				if (tFRoomProtocolHandler != null)
				{
					this.OnReqUserGiveup(tFRoomProtocolHandler, null);
				}
				this._betCountdown = 0f;
			}
		}
	}

    /// <summary>
    /// millisecond is the elapsed frame time in the same unit as _startCountDown.
    /// </summary>
    private void Update28GameStart(float millisecond)
	{
		if (this._startCountDown > 0f)
		{
			this._startCountDown -= millisecond;
			if (this._startCountDown <= 0f)
			{
				// NotifyGameStartMsg28 must run first, because it sets _curBetIndex to the
				// config's StartIndex that NotifyPlayerToBet then uses.
				this.NotifyGameStartMsg28();
				if (this.IsGuideGame)
				{
					Messenger<int>.Broadcast("Event_3000", 2);
				}
				else
				{
					this.NotifyPlayerToBet(this._curBetIndex);
				}
				this._startCountDown = 0f;
			}
		}
	}

    /// <summary>
    /// Tells the handler that seat index is to bet, with a snapshot of the table. It then either
    /// starts seat 0's bet timer or hands the turn to the bot flow. Indexes outside 0 to 2 are
    /// ignored.
    /// </summary>
    private void NotifyPlayerToBet(int index)
	{
		if (index < 0 || index >= 3)
		{
			return;
		}
		Pocket.CTFPlayerInfo cTFPlayerInfo = this._curTableData.astPlayer[index];
		int protocolId = this._roomId28 + 28100;
		TFRoomProtocolHandler tFRoomProtocolHandler = ProtocolManager.Instance().GetProtocol(protocolId) as TFRoomProtocolHandler;
		if (tFRoomProtocolHandler == null)
		{
			return;
		}
		Pocket.CRspTFRoomProtocol cRspTFRoomProtocol = new Pocket.CRspTFRoomProtocol();
		cRspTFRoomProtocol.iResult = 0;
		cRspTFRoomProtocol.nMsgID = 105;
		Pocket.CNotifyTFGameNotify cNotifyTFGameNotify = new Pocket.CNotifyTFGameNotify();
		cRspTFRoomProtocol.stTFRoomRspMsg.stCNotifyTFGameNotify = cNotifyTFGameNotify;
		cNotifyTFGameNotify.bNotifyType = 4;
		Pocket.CTFPlayerToBetNotify cTFPlayerToBetNotify = new Pocket.CTFPlayerToBetNotify();
		cNotifyTFGameNotify.stDetail.stPlayerToBet = cTFPlayerToBetNotify;
		cTFPlayerToBetNotify.dwUin = cTFPlayerInfo.dwUin;
		// Refreshed before cloning so the snapshot carries the current server time.
		this._curTableData.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
		this.Clone28TableData(this._curTableData, cTFPlayerToBetNotify.stTableData);
		// Hides the first ball of seats 1 and 2 in the copy so the local player sees only their
		// own.
		for (int i = 0; i < (int)cTFPlayerToBetNotify.stTableData.bPlayerCount; i++)
		{
			Pocket.CTFPlayerInfo cTFPlayerInfo2 = cTFPlayerToBetNotify.stTableData.astPlayer[i];
			if (i != 0)
			{
				cTFPlayerInfo2.szBall[0] = 0;
			}
		}
		tFRoomProtocolHandler.OnRecvForTutorial(cRspTFRoomProtocol);
		// Scripted extras for game 2 when seat 1 is to act: a chat message in round 1 and a magic
		// expression in round 2.
		if (this.CurGameIdx == 2 && this._curTableData.bRoundIdx == 2 && index == 1)
		{
			this.PlayMagicExpression();
		}
		if (this.CurGameIdx == 2 && this._curTableData.bRoundIdx == 1 && index == 1)
		{
			this.NotifyPlayChatInfo();
		}
		// Guide games report tutorial steps 4, 6 and 9 for rounds 1, 2 and 3.
		if (this.IsGuideGame)
		{
			if (this._curTableData.bRoundIdx == 1)
			{
				Messenger<int>.Broadcast("Event_3000", 4);
			}
			else if (this._curTableData.bRoundIdx == 2)
			{
				Messenger<int>.Broadcast("Event_3000", 6);
			}
			else if (this._curTableData.bRoundIdx == 3)
			{
				Messenger<int>.Broadcast("Event_3000", 9);
			}
		}
		// The branch reads _curBetIndex, not index. Any seat other than 0 is driven by
		// ProcessOtherPlayerToBet with no timer.
		if (this._curBetIndex != 0)
		{
			this._betCountdown = 0f;
			this.ProcessOtherPlayerToBet();
		}
		else
		{
			// The config time is in seconds and the countdown in milliseconds. For example, a
			// config value of 15 gives 15000.
			this._betCountdown = (float)(this._luck25Model.GetTFGameConfigData().dwGameBetCountDownTime * 1000u);
		}
	}

    /// <summary>
    /// Records the player's coins, sends a start-countdown notify stamped with the current UTC
    /// time, and arms _startCountDown.
    /// </summary>
    private void NotifyStartCountDown28()
	{
		// Narrowed from a 64-bit balance to int. The value is stored even when the handler lookup
		// then fails.
		this._CoinBak = (int)this._playerModel.PlayerPocketInfo.llCoin64;
		int protocolId = this._roomId28 + 28100;
		TFRoomProtocolHandler tFRoomProtocolHandler = ProtocolManager.Instance().GetProtocol(protocolId) as TFRoomProtocolHandler;
		if (tFRoomProtocolHandler == null)
		{
			return;
		}
		Pocket.CRspTFRoomProtocol cRspTFRoomProtocol = new Pocket.CRspTFRoomProtocol();
		cRspTFRoomProtocol.iResult = 0;
		cRspTFRoomProtocol.nMsgID = 105;
		Pocket.CNotifyTFGameNotify cNotifyTFGameNotify = new Pocket.CNotifyTFGameNotify();
		cRspTFRoomProtocol.stTFRoomRspMsg.stCNotifyTFGameNotify = cNotifyTFGameNotify;
		cNotifyTFGameNotify.bNotifyType = 1;
		cNotifyTFGameNotify.stDetail.stGameStartCountDown = new Pocket.CTFCountDownNotify();
		cNotifyTFGameNotify.stDetail.stGameStartCountDown.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
		tFRoomProtocolHandler.OnRecvForTutorial(cRspTFRoomProtocol);
		if (this.IsGuideGame)
		{
			// Guide games start after 100 ms instead of the configured wait.
			this._startCountDown = 100f;
		}
		else
		{
			this._startCountDown = (float)this._luck25Model.GetTFGameConfigData().dwGameStartCountTime * 1000f;
		}
	}

    /// <summary>
    /// Starts a game. It resets state, picks the config for CurGameIdx and charges each seat a
    /// 100-coin ante. It deals each seat a first ball from round 0 of the script and sends the
    /// start notify.
    /// </summary>
    private void NotifyGameStartMsg28()
	{
		this.Reset28();
		int num = this.CurGameIdx - 1;
		// An out-of-range game number is logged, and CurGameIdx falls back to 2, which selects
		// config slot 1.
		if (num < 0 || num > 11)
		{
			Log.E(ELogTag.AI, "NotifyGameStartMsg28 CurGameIdx error CurGameIdx = {0}", new object[]
			{
				this.CurGameIdx
			});
			this.CurGameIdx = 2;
		}
		TutorialSystem.OneGameConfig oneGameConfig = this._gameConfigs[this.CurGameIdx - 1];
		// The config's StartIndex decides which seat acts first. That seat gets status 2 and the
		// others status 1.
		this._curBetIndex = oneGameConfig.StartIndex;
		int protocolId = this._roomId28 + 28100;
		TFRoomProtocolHandler tFRoomProtocolHandler = ProtocolManager.Instance().GetProtocol(protocolId) as TFRoomProtocolHandler;
		if (tFRoomProtocolHandler == null)
		{
			return;
		}
		Pocket.CRspTFRoomProtocol cRspTFRoomProtocol = new Pocket.CRspTFRoomProtocol();
		cRspTFRoomProtocol.iResult = 0;
		cRspTFRoomProtocol.nMsgID = 105;
		Pocket.CNotifyTFGameNotify cNotifyTFGameNotify = new Pocket.CNotifyTFGameNotify();
		cRspTFRoomProtocol.stTFRoomRspMsg.stCNotifyTFGameNotify = cNotifyTFGameNotify;
		cNotifyTFGameNotify.bNotifyType = 2;
		Pocket.CTFGameStartNotify cTFGameStartNotify = new Pocket.CTFGameStartNotify();
		cNotifyTFGameNotify.stDetail.stGameStart = cTFGameStartNotify;
		// Each of the three seats antes 100, which gives the pool of 300.
		cTFGameStartNotify.wTicket = 100;
		cTFGameStartNotify.iFirstBet = 100;
		cTFGameStartNotify.PrizePoolInfo[0] = 300;
		cTFGameStartNotify.PrizePoolInfo[1] = 0;
		cTFGameStartNotify.bPlayerCount = 3;
		for (int i = 0; i < (int)cTFGameStartNotify.bPlayerCount; i++)
		{
			Pocket.CTFPlayerInfo cTFPlayerInfo = this._curTableData.astPlayer[i];
			cTFPlayerInfo.nPlatID = 1;
			cTFPlayerInfo.dwUin = (uint)(this._myUin + i);
			if (i == 0)
			{
				// Seat 0's balance is refreshed from the pocket before the ante is taken. Bot
				// balances carry over from earlier games.
				cTFPlayerInfo.llCoinNum = this._playerModel.PlayerPocketInfo.llCoin64;
			}
			cTFPlayerInfo.llCoinNum -= 100L;
			cTFPlayerInfo.iCurBetNum = 100;
			cTFPlayerInfo.iLastBetNum = 0;
			if (i == this._curBetIndex)
			{
				cTFPlayerInfo.bStatus = 2;
			}
			else
			{
				cTFPlayerInfo.bStatus = 1;
			}
			cTFPlayerInfo.bBallCount = 1;
			// Draws from round 0. Only a positive result is written, so 0 or -2 leaves the ball
			// that was already in szBall[0].
			int stepResult = this.GetStepResult28(this.CurGameIdx - 1, i, 0);
			if (stepResult > 0)
			{
				cTFPlayerInfo.szBall[0] = (byte)stepResult;
			}
			this.Clone28PlayerInfo(cTFPlayerInfo, cTFGameStartNotify.astPlayer[i]);
			if (i != 0)
			{
				// Masks the other seats' ball in the outgoing copy only. _curTableData keeps the
				// real value.
				cTFGameStartNotify.astPlayer[i].szBall[0] = 0;
			}
		}
		tFRoomProtocolHandler.OnRecvForTutorial(cRspTFRoomProtocol);
		// Set only after the notify is sent. An early return on a missing handler leaves the flag
		// unchanged.
		this._gameStarted = true;
	}

    /// <summary>
    /// Sends the end-of-game result. The winner, matched by uin, gets 10 exp and the whole of
    /// PrizePoolInfo[0]. Every other seat gets 5 exp and 0 coins.
    /// </summary>
    private void NotifyGameEnd28(uint dwWinUin)
	{
		int protocolId = this._roomId28 + 28100;
		TFRoomProtocolHandler tFRoomProtocolHandler = ProtocolManager.Instance().GetProtocol(protocolId) as TFRoomProtocolHandler;
		if (tFRoomProtocolHandler == null)
		{
			return;
		}
		Pocket.CRspTFRoomProtocol cRspTFRoomProtocol = new Pocket.CRspTFRoomProtocol();
		cRspTFRoomProtocol.iResult = 0;
		cRspTFRoomProtocol.nMsgID = 105;
		Pocket.CNotifyTFGameNotify cNotifyTFGameNotify = new Pocket.CNotifyTFGameNotify();
		cRspTFRoomProtocol.stTFRoomRspMsg.stCNotifyTFGameNotify = cNotifyTFGameNotify;
		cNotifyTFGameNotify.bNotifyType = 7;
		Pocket.CTFGameEndNotify cTFGameEndNotify = new Pocket.CTFGameEndNotify();
		cNotifyTFGameNotify.stDetail.stGameEnd = cTFGameEndNotify;
		// The count comes from the astPlayer array length, not from bPlayerCount.
		cTFGameEndNotify.bCount = (byte)this._curTableData.astPlayer.Length;
		for (int i = 0; i < (int)cTFGameEndNotify.bCount; i++)
		{
			Pocket.CTFPlayerResInfo cTFPlayerResInfo = cTFGameEndNotify.astGameRes[i];
			Pocket.CTFPlayerInfo cTFPlayerInfo = this._curTableData.astPlayer[i];
			cTFPlayerResInfo.iExp = 0;
			if (cTFPlayerInfo.dwUin == dwWinUin)
			{
				cTFPlayerResInfo.iExp = 10;
				cTFPlayerResInfo.iCoinNum = this._curTableData.PrizePoolInfo[0];
			}
			else
			{
				cTFPlayerResInfo.iExp = 5;
				cTFPlayerResInfo.iCoinNum = 0;
			}
			cTFPlayerResInfo.dwUin = cTFPlayerInfo.dwUin;
			// A hidden first ball is revealed only for seats whose _activeFlag entry is 0.
			if (this._activeFlag[i] == 0)
			{
				cTFPlayerResInfo.bHiddenBall = cTFPlayerInfo.szBall[0];
			}
		}
		tFRoomProtocolHandler.OnRecvForTutorial(cRspTFRoomProtocol);
		// Guide games report tutorial step 10. Only non-guide games request the game reward.
		if (this.IsGuideGame)
		{
			Messenger<int>.Broadcast("Event_3000", 10);
		}
		if (!this.IsGuideGame)
		{
			this.ReqGameReward28(dwWinUin);
		}
	}
}
