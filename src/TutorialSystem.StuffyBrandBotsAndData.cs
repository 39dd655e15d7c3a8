/*
 * Runs the offline tutorial card table for StuffyBrand inside TutorialSystem. Scripted bot turns
 * are scheduled on GameTimer and turned into room requests: give up, call, see card, compare or
 * raise. MoveToNextPlayerStuffyBrand rotates the three seats, counts rounds, and checks for the
 * end of the game before prompting the next seat. At game end the flow either restarts, shows the
 * continue popup after game 9, or tears down after game 11. ReqGameRewardStuffyBrand reports the
 * local player's gold change. Nested StepConfig, RoundConfig and OneGameConfig hold the scripted
 * per-step results, and RobotData builds random bot profiles.
 */
using System;
using System.Collections.Generic;
using Pocket;
using UnityEngine;

public partial class TutorialSystem
{
    /// <summary>
    /// In the guide game, round 1 at seat 1 or round 3 at seat 2 gets two timer ticks. Outside the
    /// guide game, every round-1 turn gets two ticks. All other turns get one tick.
    /// </summary>
    public void ProcessOtherPlayerToXZStuffyBrand(int curBetIndexStuffyBrand)
    {
        int playerCnt = 1;

        if (IsGuideGame)
        {
            //新手引导第1轮1号玩家或第3轮2号玩家下注时，有2人要连续下注
            if (_curTableDataStuffyBrand.bRoundIdx == 1 && curBetIndexStuffyBrand == 1)
                playerCnt = 2;
            else if (_curTableDataStuffyBrand.bRoundIdx == 3 && curBetIndexStuffyBrand == 2)
                playerCnt = 2;
        }
        else
        {
            if (_curTableDataStuffyBrand.bRoundIdx == 1) //第一轮1，2号玩家下注
                playerCnt = 2;
        }
        if (playerCnt == 2)
        {
            // Ticks come 1000 ms apart. The callback reads _curBetIndexStuffyBrand when it fires,
            // not the parameter, so the second tick acts for whichever seat is current at that
            // moment. Only the first tick passes true to GetStepResultStuffyBrand.
            GameTimer.GetInstance().Register(Time_ProcessOtherPlayerToXZStuffyBrand, 1000, playerCnt, (count, ms) =>
            {
                if (count == 1)
                {
                    int tempResult = GetStepResultStuffyBrand(CurGameIdx - 1, _curBetIndexStuffyBrand, _curTableDataStuffyBrand.bRoundIdx, true);
                    OtherPlayerToXZStuffyBrand(tempResult);
                }
                else
                {
                    int tempResult = GetStepResultStuffyBrand(CurGameIdx - 1, _curBetIndexStuffyBrand, _curTableDataStuffyBrand.bRoundIdx, false);
                    OtherPlayerToXZStuffyBrand(tempResult);
                }
            });
        }
        else
        {
            GameTimer.GetInstance().Register(Time_ProcessOtherPlayerToXZStuffyBrand, 1000, playerCnt, (count, ms) =>
            {
                int tempResult = GetStepResultStuffyBrand(CurGameIdx - 1, _curBetIndexStuffyBrand, _curTableDataStuffyBrand.bRoundIdx, false);
             
                OtherPlayerToXZStuffyBrand(tempResult);
            });
        }
    }

    #region NetStuffyBrand(空白断网操作)
    private void OtherPlayerToXZStuffyBrand(int stepResult)
    {
        //如果1号玩家在前两轮施放绝技则弃牌
        if (_curBetIndexStuffyBrand == 1 && _curTableDataStuffyBrand.bRoundIdx <= 2 && _curTableDataStuffyBrand.chLastXPSeat >= 0)
        {
            GameSvrLogic.Instance().ReqFBUserGiveUp(_roomIdStuffyBrand, (byte)_curBetIndexStuffyBrand);
            return;
        }

        //如果是第11局，且玩家弃牌了，不用特意设置，保持弃牌状态就好
        if (_curBetIndexStuffyBrand == 1 && CurGameIdx == 11 && stepResult == (int)StepOperType.OperCompare)
        {
            // The status checked is the local player's, found by Uin, not seat 1's. If it is 0 or
            // 4, seat 1 gives up instead of comparing. If the local player is missing, nothing is
            // sent.
            CFBPlayerInfo player = StuffyBrandGetPlayerInfoFromTutorialData(GameInfo.Instance().Uin);
            if (player == null)
            {
                return;
            }
            if (player.bStatus == 0 || player.bStatus == 4) //如果是弃牌或比牌输了状态
            {
                GameSvrLogic.Instance().ReqFBUserGiveUp(_roomIdStuffyBrand, (byte)_curBetIndexStuffyBrand);
                return;
            }
        }

        // StepConfig.GetResult returns 0 when no candidate ball exists or the range is inverted,
        // so no request is sent.
        if (stepResult == 0)
        {
            //不进行操作
            return;
        }

        if (stepResult == (int)StepOperType.OperGiveUp)
        {
            GameSvrLogic.Instance().ReqFBUserGiveUp(_roomIdStuffyBrand, (byte)_curBetIndexStuffyBrand);
            return;
        }

        if (stepResult == (int)StepOperType.OperCall)
        {
            int cnt = GetBetCostStuffyBrand(_curBetIndexStuffyBrand, _curTableDataStuffyBrand.chCurXZIndex, false);
            GameSvrLogic.Instance().ReqFBUserXiazhu(_roomIdStuffyBrand, cnt, false);
            return;
        }

        if (stepResult == (int)StepOperType.OperSeeCard)
        {
            GameSvrLogic.Instance().ReqFBUserSeeCard(_roomIdStuffyBrand, _curBetIndexStuffyBrand);
            return;
        }

        if (stepResult == (int)StepOperType.OperCompare)
        {
            // Compare is always requested against the local player's Uin.
            GameSvrLogic.Instance().ReqFBUserCompareCard(_roomIdStuffyBrand, GameInfo.Instance().Uin);
            return;
        }

        if (stepResult == (int)StepOperType.OperAddBetTo3 || stepResult == (int)StepOperType.OperAddBetTo5)
        {
            // The target bet index is stored in the last two digits. For example, -102 % 100 is
            // -2, giving index 2, and -104 gives index 4. The index is raised to chCurXZIndex, so
            // a raise never bets below the current level.
            int betIndex = Mathf.Abs(stepResult % 100);
            if (betIndex < _curTableDataStuffyBrand.chCurXZIndex)
            {
                betIndex = _curTableDataStuffyBrand.chCurXZIndex;
            }
            int cnt = GetBetCostStuffyBrand(_curBetIndexStuffyBrand, betIndex, false);
            GameSvrLogic.Instance().ReqFBUserXiazhu(_roomIdStuffyBrand, cnt, false);
            return;
        }
    }
    #endregion

    /// <summary>
    /// This countdown only runs on the local player's turn at seat 0 outside the guide game. When
    /// it runs out, seat 0 gives up if the room handler at _roomIdStuffyBrand + FBServerId exists.
    /// The countdown is then zeroed either way, so the give-up is sent at most once.
    /// </summary>
    void UpdateStuffyBrandPlayerBet(float millisecond)
    {
        if (_curBetIndexStuffyBrand != 0 || IsGuideGame)
            return;

        if (_xiaZhuCountdownStuffyBrand > 0)
        {
            _xiaZhuCountdownStuffyBrand -= millisecond;
            if (_xiaZhuCountdownStuffyBrand <= 0)
            {
                int roomId = _roomIdStuffyBrand + FBServerId;
                FBRoomProtocolHandler handler = ProtocolManager.Instance().GetProtocol(roomId) as FBRoomProtocolHandler;
                if (handler != null)
                {
                    GameSvrLogic.Instance().ReqFBUserGiveUp(_roomIdStuffyBrand, 0);
                }

                _xiaZhuCountdownStuffyBrand = 0;
            }
        }
    }

    void UpdateStuffyBrandGameStart(float millisecond)
    {
        // The countdown is in milliseconds and is zeroed after it fires, so
        // NotifyGameStartMsgStuffyBrand runs once per countdown.
        if (_startCountDown > 0)
        {
            _startCountDown -= millisecond;
            if (_startCountDown <= 0)
            {
                NotifyGameStartMsgStuffyBrand();
                _startCountDown = 0;
            }
        }
    }

    bool CheckAndHandleGameEndStuffyBrand()
    {
        if (CheckGameEndStuffyBrand())
        {
            DoNextGameStuffyBrand();
            return true;
        }

        return false;
    }

    /// <summary>
    /// The game ends when the round index passes iMaxGameRound, or when at least two players are
    /// out. Players in EPS_COMPARE_LOS always count as out. Players in EPS_WAIT_CARD also count,
    /// but only at the end of a round and only if any seat is in that status. For example, with one
    /// WAIT_CARD seat and one COMPARE_LOS seat, the game ends at round end (count 2) but not
    /// mid-round (count 1).
    /// </summary>
    bool CheckGameEndStuffyBrand()
    {
        if (_curTableDataStuffyBrand.bRoundIdx > _curGameConfigStuffyBrand.iMaxGameRound)
        {
            return true;
        }
        else
        {
            bool hasZcPlayer = false;
            for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
            {
                if (_curTableDataStuffyBrand.astPlayer[i].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_WAIT_CARD)
                {
                    hasZcPlayer = true;
                    break;
                }
            }
            if (hasZcPlayer && _RoundEnd)
            {
                int tempCount = 0;
                for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
                {
                    if (_curTableDataStuffyBrand.astPlayer[i].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_COMPARE_LOS
                        || _curTableDataStuffyBrand.astPlayer[i].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_WAIT_CARD)
                    {
                        tempCount++;
                    }
                }
                return tempCount >= 2 ? true : false;
            }
            else
            {
                int tempCount = 0;
                for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
                {
                    if (_curTableDataStuffyBrand.astPlayer[i].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_COMPARE_LOS)
                    {
                        tempCount++;
                    }
                }
                return tempCount >= 2 ? true : false;
            }
        }
    }

    void DoNextGameStuffyBrand()
    {
        // After game 11, the system is destroyed and Event_4427 is broadcast 9 s later. After game
        // 9, the skill view is cleared and, 11 s later, the system is destroyed, the step-39
        // reward is requested and the TutorialUI popup is opened. Any other game restarts.
        NotifyGameEndStuffyBrand();
        if (CurGameIdx == 11)
        {
            GameTimer.GetInstance().Register(Time_GameOverStuffyBrand, 9 * 1000, 1, (count, ms) =>
            {
                Destroy();
                Messenger.Broadcast("Event_4427");
            });
        }
    
        else if (CurGameIdx == 9)
        {
            SkillViewTrigger.Instance.ClearSkillView();
            GameTimer.GetInstance().Register(Time_GameOverStuffyBrand, 11 * 1000, 1, (count, ms) =>
                {
                    Destroy();
                    pocket.tencent.com.TutorialManager.GetInstance().ReqGameReward(pocket.tencent.com.TutorialNewStep.TutorialNewStep_39);
               
                    //弹出加载继续提示界面
                    GameObject root = GameObject.Find("UI Root");
                    Asset abp = AssetManager.GetInstance().LoadAsset("TutorialUI", eAssetType.UIPrefab);
                    // If the prefab fails to load, no popup appears, but Destroy and the reward
                    // request have already run.
                    if (abp == null || abp.Value == null)
                    {
                        return;
                    }
                    GameObject view = abp.Instantiate() as GameObject;
                    view.transform.parent = root.transform;
                    view.transform.localPosition = Vector3.zero;
                    view.transform.localScale = Vector3.one;

                    PopUpManager.GetInstance().AddPopUp(view, true);
                });
        }
        else
        {
            RestartStuffyBrand();            
        }
    }

    /// <summary>
    /// Every third move ends a round, whether or not the seat acted. It sets _RoundEnd, increments
    /// bRoundIdx and resets the counter. The end-of-game check runs before the next seat is chosen.
    /// </summary>
    void MoveToNextPlayerStuffyBrand()
    {
        _curBetIndexStuffyBrand++;
        // Seats wrap across three positions. For example, seat 2 becomes 3 % 3 = 0.
        _curBetIndexStuffyBrand = _curBetIndexStuffyBrand % 3;

        _curRoundBetCountStuffyBrand++;
        if (_curRoundBetCountStuffyBrand >= 3)
        {
            _RoundEnd = true;
            _curTableDataStuffyBrand.bRoundIdx++;
            _curRoundBetCountStuffyBrand = 0;
        }
        else
        {
            _RoundEnd = false;
        }

        if (CheckAndHandleGameEndStuffyBrand())
        {
            return;
        }
        // Seats that are out are skipped by recursing. Each skip also counts toward the three
        // moves of a round.
        if (_curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_COMPARE_LOS
            || _curTableDataStuffyBrand.astPlayer[_curBetIndexStuffyBrand].bStatus == (byte)CFBPlayerInfo.enmStatus.EPS_WAIT_CARD)
        {
            MoveToNextPlayerStuffyBrand();
        }
        else
        {
            NotifyPlayerToXiaZhu(_curBetIndexStuffyBrand);
        }
    }

    /// <summary>
    /// The table is reset immediately. CurGameIdx only advances when the 9-second timer fires, just
    /// before the next start countdown.
    /// </summary>
    void RestartStuffyBrand()
    {        
        ResetStuffyBrand();
        GameTimer.GetInstance().Register(Time_RestartStuffyBrand, 9 * 1000, 1, (count, ms) =>
            {
                CurGameIdx++;
                NotifyStartCountDownStuffyBrand();
            });        
    }

    /// <summary>
    /// Reports the gold change of the seat-0 player, measured against _CoinBak. On a win, the
    /// amount is prize pool 0 plus coins minus the backup. For example, 300 + 700 - 1000 = 0, which
    /// is sent as 1. A negative amount is made positive and switched to operation type 1. On a
    /// loss, operation type 1 is sent with the absolute coin change, and a zero change is sent as
    /// 1.
    /// </summary>
    void ReqGameRewardStuffyBrand(uint dwWinUin)
    {
        CFBPlayerInfo curOpPlayer = _curTableDataStuffyBrand.astPlayer[0];

        ClientOperItemProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<ClientOperItemProtocolHandler>();
        if (protocol != null)
        {
            CReqClientOperItem reqMsg = protocol.GenRequestParam();
            reqMsg.iItemID = IDUtil.ID_POCKET_GOLD;

            if (curOpPlayer.dwUin == dwWinUin)
            {
                reqMsg.chOperType = 2;
                reqMsg.iItemCnt = (int)(_curTableDataStuffyBrand.PrizePoolInfo[0] + curOpPlayer.llCoinNum - _CoinBak);
                if (reqMsg.iItemCnt == 0)
                {
                    reqMsg.iItemCnt = 1;
                }
                else if (reqMsg.iItemCnt < 0)
                {
                    reqMsg.iItemCnt = Mathf.Abs(reqMsg.iItemCnt);
                    reqMsg.chOperType = 1;
                }
            }
            else
            {
                reqMsg.chOperType = 1;
                reqMsg.iItemCnt = Mathf.Abs((int)(curOpPlayer.llCoinNum - _CoinBak));
                if (reqMsg.iItemCnt == 0)
                {
                    reqMsg.iItemCnt = 1;
                }
            }
            // The backup is refreshed from the pocket coins before the game check. Games other
            // than 10 and 11 therefore update _CoinBak but send nothing and leave _gameStarted
            // unchanged.
            _CoinBak = (int)_playerModel.PlayerPocketInfo.llCoin64;

            reqMsg.chOperReason = (byte)CReqClientOperItem.enmReason.EOITR_TUTORIAL_TF_RESULT;
            if (CurGameIdx == 10)
            {
                reqMsg.chSetFreshManFlag = (int)CReqClientOperItem.enmNewbieTask.EOINT_TUTORIAL_F;
            }
            else if (CurGameIdx == 11)
            {
                reqMsg.chSetFreshManFlag = (int)CReqClientOperItem.enmNewbieTask.EOINT_TUTORIAL_S;
            }
            else
            {
                return;
            }
            Log.D(ELogTag.Tutorial, "ReqGameRewardStuffyBrand CurGameIdx:{0} chOperType:{1} iItemCnt:{2}", CurGameIdx, reqMsg.chOperType, reqMsg.iItemCnt);
            ProtocolChannelManager proto = ProtocolChannelManager.Instance();
            proto.SendProtocol(protocol, protocol.GetCallback(), ProtocolConfig.ProtocolType.Default);
            _gameStarted = false;
        }
    }
   

    #region UtilApi
    /// <summary>
    /// This is a linear search over the first bPlayerCount seats that skips null entries. It
    /// returns null if there is no table or no match.
    /// </summary>
    CFBPlayerInfo StuffyBrandGetPlayerInfoFromTutorialData(uint uin)
    {
        if (_curTableDataStuffyBrand == null)
        {
            return null;
        }
        for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
        {
            if (_curTableDataStuffyBrand.astPlayer[i] != null)
            {
                if (_curTableDataStuffyBrand.astPlayer[i].dwUin == uin)
                {
                    return _curTableDataStuffyBrand.astPlayer[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Works like the lookup above but returns the seat index, or -1 if there is no table or no
    /// match.
    /// </summary>
    int StuffyBrandGetPlayerIndexFromTutorialData(uint uin)
    {
        if (_curTableDataStuffyBrand == null)
        {
            return -1;
        }
        for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
        {
            if (_curTableDataStuffyBrand.astPlayer[i] != null)
            {
                if (_curTableDataStuffyBrand.astPlayer[i].dwUin == uin)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Converts an actual bet amount into its index in the first bet list. A seen-card bet is
    /// halved with integer division first, so 200 looks up 100. If the value appears more than
    /// once, the last match wins. An unmatched value falls back to chCurXZIndex. The method returns
    /// -1 only when the config is missing.
    /// </summary>
    sbyte GetBetIndexStruffyBrand(int realityBetNum,bool isSeeCard)
    {
        sbyte betIndex = -1;
        if (null == _curGameConfigStuffyBrand)
        {
            Log.E(ELogTag.StuffyBrand,"TutorialSystem.cs ->GetBetIndexStruffyBrand() _curGameConfigStuffyBrand is null");
            return betIndex;
        }
        //如果玩家看牌，在比较当前下注值基础数乘以2
        int realityNum = isSeeCard ? realityBetNum/2 : realityBetNum;

        CMultiList bet = _curGameConfigStuffyBrand.astBetListArray[0];
        for (sbyte i = 0; i < bet.bMultiCount; i++)
        {
            if (bet.MultiArray[i] == realityNum)
            {
                betIndex = i;
            }
        }
        //如果服务器房间设置的筹码配置中，没有教学局的下注值，则取当前下注值所在的下注索引
        if(betIndex == -1)
        {
            //取当前下注值所在的下注索引
            betIndex = _curTableDataStuffyBrand.chCurXZIndex;
        }

        return betIndex;
    }

    private void PlayTutorialAudio(AudioClip clip, float delayTime)
    {
        // A delay of 0 stops any playing clip and plays the new one at once. Otherwise the same
        // swap happens after the delay, converted to milliseconds.
        if (delayTime == 0)
        {
            if (_source.isPlaying)
            {
                _source.Stop();
            }
            _source.clip = clip;
            _source.Play();
        }
        else
        {
            GameTimer.GetInstance().Register(Time_PlayTutorialAudio, (int)(delayTime * 1000), 1, (count, ms) =>
                {
                    if (_source.isPlaying)
                    {
                        _source.Stop();
                    }
                    _source.clip = clip;
                    _source.Play();
                });
        }
    }
    #endregion

    #region RobotData
    /// <summary>
    /// Builds a fake opponent whose stats are random on every construction. The second SubGameInfos
    /// entry is left as an empty record.
    /// </summary>
    public class RobotData
    {
        public int Index;
        public string Nick = string.Empty;
        public string HeadImage = string.Empty;
        public CPocketPlayerInfo PlayerInfo = new CPocketPlayerInfo();
        public CTFSubGameInfo[] SubGameInfos = new CTFSubGameInfo[2];
        public CTOSubGameInfo[] SubToGameInfos = new CTOSubGameInfo[1];
        public CHPSubGameInfo[] SubHpGameInfos = new CHPSubGameInfo[1];
        public CFBSubGameInfo[] SubFbGameInfos = new CFBSubGameInfo[1];
        public RobotData(int idx, string name, string headImg)
        {
            Index = idx;
            Nick = name;
            HeadImage = headImg;
            GenRobotData();
        }
        public void RefreshCoin(long coin)
        {
            PlayerInfo.llCoin64 = coin;
        }

        public void GenRobotData()
        {            
            PlayerInfo.iExp = UnityEngine.Random.Range(100, 300);
            // The integer Random.Range excludes its maximum, so the level is 1 or 2 and experience
            // is 100 to 299.
            PlayerInfo.iLvl = UnityEngine.Random.Range(1, 3);
            //TFGame
            CTFSubGameInfo tempInfo = new CTFSubGameInfo();
            tempInfo.llTotWinGold = UnityEngine.Random.Range(90000, 120000);
            tempInfo.iTotRound = UnityEngine.Random.Range(10, 50);
            // Won rounds fall between 5 and iTotRound - 1, and lost rounds are the remainder, so
            // the two always add up to iTotRound.
            tempInfo.iTotWinRound = UnityEngine.Random.Range(5, tempInfo.iTotRound);
            tempInfo.iTotLostRound = tempInfo.iTotRound - tempInfo.iTotWinRound;
            tempInfo.iMaxWinGold = UnityEngine.Random.Range(3000, 10000);
            tempInfo.i28PRound = UnityEngine.Random.Range(1, 7);
            SubGameInfos[0] = tempInfo;

            tempInfo = new CTFSubGameInfo();
            SubGameInfos[1] = tempInfo;

            //ToGame
            CTOSubGameInfo tempTo = new CTOSubGameInfo();
            tempTo.llTotWinGold = UnityEngine.Random.Range(20000, 50000);
            tempTo.iTotRound = UnityEngine.Random.Range(10, 50);
            tempTo.iTotWinRound = UnityEngine.Random.Range(5, tempTo.iTotRound);
            tempTo.iTotLostRound = tempTo.iTotRound - tempTo.iTotWinRound;
            tempTo.iMaxWinGold = UnityEngine.Random.Range(3000, 10000);
            tempTo.i21PRound = UnityEngine.Random.Range(1, 7);
            SubToGameInfos[0] = tempTo;

            //HPGame
            CHPSubGameInfo tempHp = new CHPSubGameInfo();
            tempHp.llTotWinGold = UnityEngine.Random.Range(20000, 50000);
            tempHp.iTotRound = UnityEngine.Random.Range(10, 50);
            tempHp.iTotWinRound = UnityEngine.Random.Range(5, tempHp.iTotRound);
            SubHpGameInfos[0] = tempHp;

            //FBGame
            CFBSubGameInfo tempFb = new CFBSubGameInfo();
            tempFb.llTotWinGold = UnityEngine.Random.Range(20000, 50000);
            tempFb.iTotRound = UnityEngine.Random.Range(10, 50);
            tempFb.iTotWinRound = UnityEngine.Random.Range(5, tempHp.iTotRound);
            SubFbGameInfos[0] = tempFb;
        }
    }
    #endregion

    #region GameConfig
    /// <summary>
    /// Describes one scripted action. Fixed action types return their negative enum value.
    /// OperWantBall draws a random value between RanMin and RanMax that is still in the pool. A
    /// newly built StepConfig defaults to OperDontWantBall, so it returns -2.
    /// </summary>
    public class StepConfig
    {
        public int RanMin = 0;
        public int RanMax = 0;
        public StepOperType OpType = StepOperType.OperDontWantBall;
        public StepConfig()
        { }
         /// <summary>
         /// This scratch list is static, so all StepConfig instances share it. It is cleared at the
         /// start of each draw.
         /// </summary>
         static readonly List<byte> _tempBallList = new List<byte>();
        public int GetResult(List<byte> pooList)
        {
            if (OpType == StepOperType.OperGiveUp
                || OpType == StepOperType.OperDontWantBall
                || OpType == StepOperType.OperSeeCard
                || OpType == StepOperType.OperCall
                || OpType == StepOperType.OperCompare
                || OpType == StepOperType.OperAddBetTo3
                || OpType == StepOperType.OperAddBetTo5)
            {
                return (int)OpType;
            }
            // An inverted range or an empty set of candidates returns 0, which the turn handler
            // treats as no action.
            if (RanMin > RanMax)
            {
                return 0;
            }
            if(RanMin == RanMax)
            {
                // A single-value range returns that value only if it is still in the pool.
                if (pooList.Contains((byte)RanMax))
                {
                    return RanMax;
                }
                else 
                {
                    return 0;
                }
                
            }
            _tempBallList.Clear();
            for (byte i = (byte)RanMin; i <= RanMax; i++)
            {
                if (pooList.Contains(i))
                {
                    _tempBallList.Add(i);
                }
            }
            if (_tempBallList.Count == 0)
            {
                return 0;
            }
            // Each candidate still in the pool has an equal chance of being picked.
            int tempRan = UnityEngine.Random.Range(0, _tempBallList.Count);

            return _tempBallList[tempRan];
        }
    }
    public enum StepOperType
    {
        OperWantBall = -6,
        OperDontWantBall = -2,
        OperGiveUp = -1,
        OperSeeCard = -3,
        OperCall = -4,
        OperCompare = -5,
        /// <summary>
        /// The last two digits of these two values encode the target bet index that
        /// OtherPlayerToXZStuffyBrand extracts.
        /// </summary>
        OperAddBetTo3 = -102,
        OperAddBetTo5 = -104,
    }
    /// <summary>
    /// All three steps are created up front, so InitStep only overwrites fields. stepIndex must be
    /// 0 to 2, and op defaults to OperWantBall.
    /// </summary>
    public class RoundConfig
    {
        public StepConfig[] Steps = new StepConfig[3];

        public RoundConfig()
        {
            for (int i = 0; i < Steps.Length; i++)
            {
                Steps[i] = new StepConfig();
            }
        }

        public void InitStep(int stepIndex, int ranMin, int ranMax, StepOperType op = StepOperType.OperWantBall)
        {
            Steps[stepIndex].RanMin = ranMin;
            Steps[stepIndex].RanMax = ranMax;
            Steps[stepIndex].OpType = op;

        }
    }

    /// <summary>
    /// Both arrays hold 11 pre-created RoundConfig entries, so indexes 0 to 10 are never null.
    /// </summary>
    public class OneGameConfig
    {
        public int StartIndex;
        public RoundConfig[] Rounds = new RoundConfig[11];
        public RoundConfig[] RoundsAppend = new RoundConfig[11];

        public OneGameConfig()
        {
            for (int i = 0; i < Rounds.Length; i++)
            {
                Rounds[i] = new RoundConfig();
                RoundsAppend[i] = new RoundConfig();
            }
        }
    }

    private enum enmTypeCompareWithBankerResult
    {
        ETCWBR_BANKER_WIN = 1,
        ETCWBR_OTHER_WIN = 2,
    }

    #endregion
}
