/*
 * Runs scripted tutorial tables on the client for a twenty-one style card game and a second
 * three-seat betting game, answering room requests locally so a new player is led through fixed
 * hands. Enter-room responses get fixed table configs, while _gameConfigs holds per-game tables of
 * rounds and steps that GetStepResult21 and GetStepResultStuffyBrand look up by seat and round,
 * rotated by each game's StartIndex. Seat outcomes kept in _activeFlag drive the end checks, which
 * schedule the next game, a restart or the final reward through GameTimer. Requests for the second
 * game are only queued on arrival and are handled when ProcessStuffyBrandProtocol drains the
 * queue.
 */
using UnityEngine;
using DG.Tweening;
using pocket.tencent.com;

public partial class TutorialSystem
{
    //===========================================================================================

    private void ConstructEnterRoomMsg(Pocket.CRspTOUserEnterRoomMsgPara enterRoomMsg)
    {
        // Clone21TableData is given the current twenty-one table and the response's table data,
        // the time is stamped from server time converted to UTC, and the config taken from the
        // response is then set to fixed tutorial values. The multiplier arrays are written by
        // index, so they must hold at least the counts set here, 4 and 5 entries.
        Clone21TableData(_curTableData21, enterRoomMsg.stTableData);
        _curTableData21.dwTime = (uint) TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

        Pocket.CTOGameConfig tableConfig = enterRoomMsg.stGameConfig;
        tableConfig.iGameModeID = 1;
        tableConfig.iMaxGameRound = 4;
        tableConfig.iTicket = 100;
        tableConfig.dwWaitCountTime = 60;
        tableConfig.dwGameStartCountTime = 6;
        tableConfig.dwQiangZhuangCountDownTime = 15;
        tableConfig.dwXiaZhuCountDownTime = 15;
        tableConfig.dwGiveCardCountDownTime = 15;
        tableConfig.iBasicScore = 100;
        tableConfig.bQiangZhuangMultiCount = 4;
        tableConfig.QiangZhuangMultiArray[0] = 1;
        tableConfig.QiangZhuangMultiArray[1] = 2;
        tableConfig.QiangZhuangMultiArray[2] = 3;
        tableConfig.QiangZhuangMultiArray[3] = 4;
        tableConfig.bXiaZhuMultiCount = 5;
        tableConfig.XiaZhuMultiArray[0] = 5;
        tableConfig.XiaZhuMultiArray[1] = 10;
        tableConfig.XiaZhuMultiArray[2] = 15;
        tableConfig.XiaZhuMultiArray[3] = 20;
        tableConfig.XiaZhuMultiArray[4] = 25;
    }

    //============================2118游戏的开始=================================

    //二十一点游戏开始的协议等
    private int GetStepResult21(int gameIndex, int curBetIndex, int curRoundIndex)
    {
        // Bounds come first: a game index outside _gameConfigs or a seat outside 0 to 2 yields 0.
        // Past the last round, seat 0 gets 0 and the other seats get -2, so callers can tell the
        // local player's end apart from another seat that has no step.
        if (gameIndex < 0 || gameIndex >= _gameConfigs.Length)
        {
            // 超出游戏的总数
            return 0;
        }
        if (curBetIndex < 0 || curBetIndex >= 3)
        {
            // 超出玩家总数
            return 0;
        }

        OneGameConfig oneGameConfig = _gameConfigs[gameIndex];
        if (curRoundIndex < 0 || curRoundIndex >= oneGameConfig.Rounds.Length)
        {
            if (curBetIndex == 0)
            {
                // I am last player end, just return 0
                return 0;
            }

            return -2;
        }

        RoundConfig curRoundRound = oneGameConfig.Rounds[curRoundIndex];
        // Rotates the seat so that step 0 belongs to the game's starting seat; with StartIndex 1,
        // seat 1 maps to 0, seat 2 to 1 and seat 0 to (0 - 1 + 3) % 3 = 2. The chosen step then
        // reads its result from _CardList.
        int index = (curBetIndex - oneGameConfig.StartIndex + 3) % 3;
        if (index < 0 || index >= curRoundRound.Steps.Length)
        {
            if (curBetIndex == 0)
            {
                // I am last player end, just return 0
                return 0;
            }
            return -2;
        }

        StepConfig step = curRoundRound.Steps[index];
        int result = step.GetResult(_CardList);
        return result;
    }

    /// <summary>
    /// Counts seats whose status equals nType. The losing status is met by exactly two matches and
    /// every other status needs exactly three, so a count above the target also returns false.
    /// </summary>
    private bool CheckGameState21(byte nType)
    {
        int count = 0;

        for (int i = 0; i < _activeFlag.Length; i++)
        {
            if (_activeFlag[i] == nType)
            {
                count++;
            }
        }
        if (nType == (byte)BLACKJACK_CARDMODE_STATUS.CARDMODE_LOSECARD)                   // 输了的状态，当出现2个的时候处理结算
        {
            return count == 2;
        }
        return count == 3;
    }



    /// <summary>
    /// Schedules DoNextGame21 through GameTimer only when every seat has finished with a win or
    /// five cards. The delay is 500 ms, or 9000 ms (10 * 1000 - 1000) in the guide game at index 7;
    /// if the check fails nothing is scheduled.
    /// </summary>
    private void HandleGameEnd21()
    {
        if (CheckGameEnd21())
        {
            int time = 500;
            if (IsGuideGame && CurGameIdx == 7)
            {
                time = 10 * 1000 - 1000;
            }
            GameTimer.GetInstance().Register(Time_DoNextGame21, time, 1, (count, ms) => { DoNextGame21(); });
        }
    }

    /// <summary>
    /// True only when exactly three entries of _activeFlag hold the win or five-card status; any
    /// other status on a seat keeps the game running.
    /// </summary>
    private bool CheckGameEnd21()
    {
        int count = 0;

        for (int i = 0; i < _activeFlag.Length; i++)
        {
            if (_activeFlag[i] == (int) BLACKJACK_CARDMODE_STATUS.CARDMODE_WINCARD ||
                _activeFlag[i] == (int)BLACKJACK_CARDMODE_STATUS.CARDMODE_FIVECARD)
            {
                count++;
            }
        }
        return count == 3;

    }

    /// <summary>
    /// Sends the end notice first, then branches on the game index: game 6 tears down and
    /// broadcasts after 9 s, game 8 clears the skill view, then tears down, requests the tutorial
    /// reward and opens the tutorial UI after 11 s, and every other index restarts.
    /// </summary>
    private void DoNextGame21()
    {
        NotifyGameEnd21();            // 通知游戏结束

        if (CurGameIdx == 6)
        {
            GameTimer.GetInstance().Register(Time_GameOver21, 9000, 1, (count, ms) =>
            {
                Destroy();
                Messenger.Broadcast("Event_4027");
            });
        }
        else if (CurGameIdx == 8)
        {
            SkillViewTrigger.Instance.ClearSkillView();
            GameTimer.GetInstance().Register(Time_GameOver21, 11000, 1, (count, ms) =>
            {
                Destroy();
                pocket.tencent.com.TutorialManager.GetInstance().ReqGameReward(pocket.tencent.com.TutorialNewStep.TutorialNewStep_38);

                GameObject uiRoot = GameObject.Find("UI Root");

                Asset uiAsset = AssetManager.GetInstance().LoadAsset("TutorialUI", eAssetType.UIPrefab);
                // If the prefab is missing, the callback stops here after Destroy and the reward
                // request have already run.
                if (uiAsset == null || uiAsset.Value == null)
                {
                    return;
                }

                GameObject uiObject = uiAsset.Instantiate() as GameObject;
                // Placed under the object named UI Root with zero local position and unit scale so
                // it lays out in that root's space before being pushed as a popup.
                uiObject.transform.parent = uiRoot.transform;
                uiObject.transform.localPosition = Vector3.zero;
                uiObject.transform.localScale = Vector3.one;

                PopUpManager.GetInstance().AddPopUp(uiObject, true);
            });
        }
        else
        {
            Restart21();
        }
    }

    /// <summary>
    /// Resets table state at once but defers the next step by 9 s. When CantBrokenAndGetMoreMoney
    /// is true the player is sent to HomeScene, unless already there, and CurGameIdx is left as it
    /// is; otherwise the index advances by one and the start countdown begins.
    /// </summary>
    private void Restart21()
    {
        Reset21();
        GameTimer.GetInstance().Register(Time_Restart21, 9000, 1, (count, ms) =>
        {
            if (DataReader.GetInstance().CantBrokenAndGetMoreMoney())
            {
                if (Application.loadedLevelName != "HomeScene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene");
                }
            }
            else
            {
                ++CurGameIdx;
                NotifyStartCountDown21();
            }
        });
    }

    /// <summary>
    /// Tests bits 41 and 54 of the tutorial state mask. Only when both are clear does it select
    /// game 5 and return true; with either bit set it returns false and leaves the game index
    /// unchanged.
    /// </summary>
    public bool CheckTutorialFlag21()
    {
        ulong mask1 = 1UL << 41;
        bool bStep26Done = (GameInfo.Instance().tutorState & mask1) != 0;

        ulong mask2 = 1UL << 54;
        bool bStep27Done = (GameInfo.Instance().tutorState & mask2) != 0;

        if (!bStep26Done && !bStep27Done)
        {
            SetGameIdx(5);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sends an item operation for the gold change since the last call, where the delta is the
    /// current coin count minus _CoinBak. With a non-negative iItemCnt a positive delta goes out as
    /// type 2 and a negative one as its absolute value with type 1; with a negative iItemCnt the
    /// absolute delta goes out with type 1. A zero delta is sent as 1. Example: 1200 coins against
    /// a baseline of 1000 gives count 200 and type 2, while 800 coins gives 200 and type 1.
    /// </summary>
    private void ReqGameReward21(int iItemCnt)
    {
        Pocket.CTOPlayerInfo player = _curTableData21.astPlayer[0];

        ClientOperItemProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<ClientOperItemProtocolHandler>();
        if (protocol == null) return;
        Pocket.CReqClientOperItem msgPara = protocol.GenRequestParam();
        msgPara.iItemID = IDUtil.ID_POCKET_GOLD;
        if (iItemCnt >= 0)
        {
            msgPara.chOperType = 2;                                                               // 吃道具减1
            msgPara.iItemCnt = (int)(player.llCoinNum - _CoinBak);
            if (msgPara.iItemCnt == 0)
            {
                msgPara.iItemCnt = 1;
            }
            else if (msgPara.iItemCnt < 0)                                             // 比initCnt小的数，要吐出，chOperType = 1
            {
                msgPara.iItemCnt = Mathf.Abs(msgPara.iItemCnt);
                msgPara.chOperType = 1;
            }
        }
        else
        {
            msgPara.chOperType = 1;                                                               // 吃道具减1
            msgPara.iItemCnt = Mathf.Abs((int)(player.llCoinNum - _CoinBak));
            if (msgPara.iItemCnt == 0)
            {
                msgPara.iItemCnt = 1;
            }
        }

        // The baseline moves to the current balance before the game index check, so even when
        // nothing is sent the next call measures from here.
        _CoinBak = (int)player.llCoinNum;

        msgPara.chOperReason = 1;
        // Only games 5 and 6 get a flag value and send the request; any other index returns
        // without sending and leaves _gameStarted and the pocket coin value untouched.
        if (CurGameIdx == 5)
        {
            msgPara.chSetFreshManFlag = 54;
        }
        else if (CurGameIdx == 6)
        {
            msgPara.chSetFreshManFlag = 55;
        }
        else
        {
            return;
        }

        Log.D(ELogTag.Tutorial, "ReqGameReward21 iItemCnt:{0}, iItemCnt:{1} chOperType:{2} CurGameIdx{3}", iItemCnt,msgPara.iItemCnt, msgPara.chOperType, CurGameIdx);

        ProtocolChannelManager pcm = ProtocolChannelManager.Instance();
        pcm.SendProtocol(protocol, protocol.GetCallback());

        // After sending, the game is marked stopped and the player model's coin count takes the
        // table balance.
        _gameStarted = false;
        _playerModel.PlayerPocketInfo.llCoin64 = player.llCoinNum;
    }



    /// <summary>
    /// Indexes _activeFlag directly, so curBetIndex must be a valid seat; true for the raw status
    /// codes 4 and 5.
    /// </summary>
    private bool IsPlayerWeedout(int curBetIndex)
    {
        return _activeFlag[curBetIndex] == 5 || _activeFlag[curBetIndex] == 4;
    }

    private bool IsExplosion(int point)
    {
        return point > 21;
    }

    //根据玩家的牌来计算牌的点数
    private int GetCardSetPoint(byte[] rstCards, ref bool pIsBlackJack)
    {
        // Zero bytes are empty slots and are skipped. An ace counts 11 at first, cards of value 10
        // and above count 10, and the rest count their face value. Aces then drop to 1 one at a
        // time while the total is over 21, and a total still over 21 becomes 0. Example: A, A, 9
        // gives 31, one ace brings it to 21 and the loop stops; K, Q, 5 gives 25 with no ace to
        // drop, so the result is 0.
        int iNum = 0;
        int iNumber1 = 0;
        var cardBaseInfo = new BlackJackCardBase();
        for (int i = 0; i < rstCards.Length; i++)
        {
            if (rstCards[i] > 0)
            {
                cardBaseInfo.SetCardValue(rstCards[i]);
                if (cardBaseInfo.CardNum == 1)         //如果是A，特殊处理
                {
                    iNumber1++;
                    iNum += 11;
                }
                else if (cardBaseInfo.CardNum >= 10)
                {
                    iNum += 10;
                }
                else
                {
                    iNum += cardBaseInfo.CardNum;
                }
            }
        }

        for (int i = 0; i < iNumber1; i++)
        {
            // 如果爆了、且还有A可以当1用
            if (IsExplosion(iNum))
            {
                iNum -= 10;           //转换
            }
            else
            {
                break;
            }
        }

        // 如果到最后还是爆的，那么按0处理
        if (IsExplosion(iNum))
        {
            iNum = 0;
        }

        // pIsBlackJack works in and out: it is only worked out when the caller passes true, and
        // then ends true only for exactly two cards totalling 21, such as A and K. A caller
        // passing false always gets false back.
        if (pIsBlackJack)
        {
            pIsBlackJack = false;
            // 是否黑杰克，牌数量为2张，点数为21
            if (CardCount(rstCards) == 2 && iNum == 21)
            {
                pIsBlackJack = true;
            }
        }

        return iNum;
    }

    // The card arrays are fixed-size (unused slots 0), so the cards held are the non-zero ones.
    private static int CardCount(byte[] rstCards)
    {
        int count = 0;
        for (int i = 0; i < rstCards.Length; i++)
        {
            if (rstCards[i] > 0)
            {
                count++;
            }
        }
        return count;
    }

    //计算庄家的赢多少
    private enmTypeCompareWithBankerResult CompareWithBanker(byte[] rstBankerCards, byte[] rstOtherCards,
        ref int iPointMulti)
    {
        // Both hands are scored by GetCardSetPoint, which reports a bust as 0. Both blackjack
        // flags start false, so they stay false and blackjack plays no part in this comparison.
        // iPointMulti defaults to 1 and only changes when the points differ.
        iPointMulti = 1;
        bool bBankerIsBlackJack = false;
        var iBankerPoint = GetCardSetPoint(rstBankerCards, ref bBankerIsBlackJack);
        bool bOtherPlayerIsBlackJack = false;
        var iOtherPlayerPoint = GetCardSetPoint(rstOtherCards, ref bOtherPlayerIsBlackJack);

        // On equal points a double bust (both 0) goes to the banker; otherwise the other player
        // wins only by holding more cards, and equal card counts also go to the banker.
        if (iBankerPoint == iOtherPlayerPoint)
        {
            if (iBankerPoint == 0)
            {
                return enmTypeCompareWithBankerResult.ETCWBR_BANKER_WIN;
            }

            // 牌数量相同，比较牌数量
            if (CardCount(rstOtherCards) > CardCount(rstBankerCards))
            {
                return enmTypeCompareWithBankerResult.ETCWBR_OTHER_WIN;
            }

            return enmTypeCompareWithBankerResult.ETCWBR_BANKER_WIN;
        }
        else
        {
            // With different points the higher total wins, and that total sets the multiplier: 21
            // gives 3, 20 gives 2 and anything else stays 1. Example: banker 18 against player 21
            // gives OTHER_WIN with 3, and a busted banker (0) against 15 gives OTHER_WIN with 1.
            int gun = 1;
            if (iBankerPoint > iOtherPlayerPoint)
            {
                gun = iBankerPoint;
            } else
            {
                gun = iOtherPlayerPoint;
            }

            if (gun == 21) 
            {
                iPointMulti = 3;
            }else if(gun == 20)
            {
                iPointMulti = 2;
            }

            return (iBankerPoint > iOtherPlayerPoint) ? enmTypeCompareWithBankerResult.ETCWBR_BANKER_WIN : enmTypeCompareWithBankerResult.ETCWBR_OTHER_WIN;
        }
    }

    //重置21点游戏
    private void Reset21()
    {
        // Returns the twenty-one table to its starting state: table data, countdowns, the banker
        // seat, every seat status and the queued protocols are cleared, and _playerWantedCount
        // goes back to 1.
        Reset21TableData();
        _startCountDown = 0;
        _gameStarted = false;

        _qiangZhuangCountdown = 0;
        _xiaZhuCountdown = 0;
        _needCardCountdown = 0;
        _dwBankerSeat = 0;

        for (int i = 0; i < _activeFlag.Length; i++)
        {
            _activeFlag[i] = 0;
        }

        _jokerProtocols21.Clear();
        _playerWantedCount = 1;
    }

    //==========================21点游戏的结束================================

    public bool CheckTutorialFlagStuffyBrand()
    {
        // Tests bit 44 of the tutorial state mask. While it is clear, game 10 is selected and true
        // is returned; otherwise it returns false and leaves the index unchanged.
        ulong mask5 = 1UL << 44;
        bool bStep5Done = (GameInfo.Instance().tutorState & mask5) != 0;

        if (!bStep5Done)
        {
            SetGameIdx(10);
            return true;
        }
        else
        {
            return false;
        }
    }

    //==================================闷宝


    //以下是闷宝协商的方法
    private void InitStuffyBrandInternal()
    {
        // Config comes first, then table data with bReset false, so the robot seats get freshly
        // rolled coin balances.
        InitStuffyBrandGameConfig();
        InitStuffyBrandTableData(false);
    }

    /// <summary>
    /// Fills _gameConfigs slots 8, 9 and 10 with scripted games. Each round holds three steps in
    /// seat order counted from StartIndex, and RoundsAppend holds a second set for the same round
    /// that GetStepResultStuffyBrand reads when bAppendData is true. In round 0 every seat gets a
    /// card-wanting step with a pair of equal values, and later rounds script each seat's action:
    /// calling, seeing cards, giving up, comparing or raising.
    /// </summary>
    private void InitStuffyBrandGameConfig()
    {
        var cardset = new OneGameConfig();
        cardset.StartIndex = 0;
        _gameConfigs[8] = cardset;

        int index = 0;
        RoundConfig cardSetItem = cardset.Rounds[index];
        int stepIndex = 0;
        // stepIndex++ hands out 0, 1 and 2 in turn, so these three calls fill the steps for the
        // first, second and third seat counted from StartIndex.
        cardSetItem.InitStep(stepIndex++, 26, 26, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 22, 22, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 32, 32, StepOperType.OperWantBall);

        stepIndex = 0;
        // The same round index in RoundsAppend gets its own three steps, and here one of them
        // passes GameBombPoint where the others pass fixed values.
        cardSetItem = cardset.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 36, 36, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, GameBombPoint, GameBombPoint, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 37, 37, StepOperType.OperWantBall);

        index++;
        cardSetItem = cardset.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        stepIndex = 0;
        cardSetItem = cardset.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);

        index++;
        cardSetItem = cardset.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        // In round 3 the second seat gives up; in rounds 4 and 5 the second and third seats give
        // up and only the first seat calls.
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        stepIndex = 0;
        cardSetItem = cardset.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);

        index++;
        cardSetItem = cardset.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);

        index++;
        cardSetItem = cardset.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);

        var cardset2 = new OneGameConfig();
        // Game 9 also starts at seat 0. Its appended first round passes only fixed values, and in
        // rounds 3 to 5 the second seat gives up each time while the other two call.
        cardset2.StartIndex = 0;
        _gameConfigs[9] = cardset2;

        index = 0;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 32, 32, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 4, 4, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 33, 33, StepOperType.OperWantBall);
        //--加牌
        stepIndex = 0;
        cardSetItem = cardset2.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 5, 5, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 16, 16, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 34, 34, StepOperType.OperWantBall);

        index++;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        stepIndex = 0;
        cardSetItem = cardset2.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);

        index++;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset2.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);




        var cardset3 = new OneGameConfig();
        // Game 10 starts at seat 1, so through the (curBetIndex - StartIndex + 3) % 3 rotation
        // step 0 is seat 1, step 1 is seat 2 and step 2 is seat 0.
        cardset3.StartIndex = 1;
        _gameConfigs[10] = cardset3;

        index = 0;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 34, 34, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 30, 30, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 26, 26, StepOperType.OperWantBall);

        stepIndex = 0;
        cardSetItem = cardset3.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 35, 35, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, GameBombPoint, GameBombPoint, StepOperType.OperWantBall);
        cardSetItem.InitStep(stepIndex++, 6, 6, StepOperType.OperWantBall);


        index++;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        stepIndex = 0;
        cardSetItem = cardset3.RoundsAppend[index];
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperSeeCard);

        index++;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        // Step order is counted from StartIndex, so this raise belongs to seat 2.
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperAddBetTo3);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        // Step 0 here is seat 1, which compares cards while the other two seats call.
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCompare);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        stepIndex = 0;

        index++;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        // In the last two rounds seat 1 gives up, and in the final round seat 2 raises.
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);

        index++;
        cardSetItem = cardset3.Rounds[index];
        stepIndex = 0;
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperGiveUp);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperAddBetTo5);
        cardSetItem.InitStep(stepIndex++, 0, 0, StepOperType.OperCall);
    }

    /// <summary>
    /// Builds the three-seat table from scratch. The model is fetched once and then kept; its room
    /// id is used unless it is negative, in which case room 1 is used. bReset only matters for the
    /// robot seats: on first set-up they get a random balance, and on reset they keep the one they
    /// already had.
    /// </summary>
    void InitStuffyBrandTableData(bool bReset = false)
    {
        if (_StuffyBrandModel == null)
        {
            _StuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
        }
        if (_StuffyBrandModel != null)
        {
            _roomIdStuffyBrand = _StuffyBrandModel.RoomId;
        }
        if (_roomIdStuffyBrand < 0)
        {
            _roomIdStuffyBrand = 1;
        }
        _curTableDataStuffyBrand.iGameModeID = 1;
        _curTableDataStuffyBrand.iRoomID = _roomIdStuffyBrand;
        _curTableDataStuffyBrand.iTableID = 1;
        _curTableDataStuffyBrand.bTableStatus = 0;
        _curTableDataStuffyBrand.bLeftCardCount = 40;
        _curTableDataStuffyBrand.bRoundIdx = 0;
        _curTableDataStuffyBrand.dwTime = (uint) TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        _curTableDataStuffyBrand.bFirstNeedCardSeat = 0;
        _curTableDataStuffyBrand.bCurXZSeat = 0;
        _curTableDataStuffyBrand.chLastXPSeat = -1;
        _curTableDataStuffyBrand.chCurXZIndex = 0;          //和客户端约定设置当前轮数
        _curTableDataStuffyBrand.chCurXPIndex = -1;
        _curTableDataStuffyBrand.bNeedNotXZFlag = 0;
        _curTableDataStuffyBrand.bPrizePoolCount = 1;
        _curTableDataStuffyBrand.PrizePoolInfo[0] = 300;
        _curTableDataStuffyBrand.bPlayerCount = 3;
        // Players are filled only when the array exists. Seat i gets uin _myUin + i, so the three
        // seats have consecutive ids.
        if (_curTableDataStuffyBrand.astPlayer != null)
        {
            for (int i = 0; i < _curTableDataStuffyBrand.bPlayerCount; i++)
            {
                Pocket.CFBPlayerInfo info = _curTableDataStuffyBrand.astPlayer[i];
                info.nPlatID = (int)Pocket.EPLAT.EPLAT_QQ_POCKET;
                info.dwUin = (uint)(_myUin + i);
                info.bStatus = 0;
                if (i == 0)
                {
                    info.bSeatNum = 0;
                }
                else
                {
                    // Robot seats 1 and 2 take their seat numbers from entries 0 and 1 of
                    // robotDataMap[9], which must hold at least two entries.
                    var robotData = robotDataMap[9];
                    info.bSeatNum = (byte)robotData[i - 1].Index;
                }

                // 玩家下注信息
                info.iLastXZNum = 0;
                // 玩家是否提前查牌
                info.bHasSeeCard = 0;
                // 玩家当前轮下注金额
                info.llAlreadyXZNum = 0;
                // 玩家当前金币数量
                if (i == 0)
                {
                    // Seat 0 is the local player and mirrors the real coin balance. Its ticket
                    // count comes from the store item and is 0 when the item is missing.
                    info.llCoinNum = _playerModel.PlayerPocketInfo.llCoin64;

                    // 雪拼
                    Pocket.CItemStoreElement item = DataReader.GetInstance().GetStoreItemByID(Pocket.PocketMacros.SPEC_ITEM_ID_XUEPIN_TICKET);
                    info.iXuePinTicket = (item == null ? 0 : item.iCount);
                }
                else
                {
                    if (bReset == false)
                    {
                        // UnityEngine.Random.Range with ints excludes the upper bound, so robots
                        // get 90000 to 119999 coins. Their tickets are re-rolled to 100 to 299 on
                        // every call, reset or not.
                        info.llCoinNum = UnityEngine.Random.Range(90000, 120000);
                    }

                    info.iXuePinTicket = UnityEngine.Random.Range(100, 300);
                }

                // 玩家的牌
                for (int cardIdx = 0; cardIdx < 2; cardIdx++)
                {
                    // Only two card slots are cleared per seat.
                    info.szCardCharArray[cardIdx] = 0;
                }

                // 玩家下注金额类型
                info.bXZCoinTypeCount = 0;

                // 玩家的下注金额信息
                info.astXZInfoList[0].iXZCoin = 0;
                // Only the first bet entry is zeroed. With bXZCoinTypeCount at 0,
                // CloneStuffyBrandPlayerInfo reads none of them.
                info.astXZInfoList[0].iXZCount = 0;

                // 玩家出牌状态
                info.bOutType = 0;
            }
        }
    }

    /// <summary>
    /// Copies table fields from src into dest. Prize pool entries and players are copied only up to
    /// their counts, so dest's arrays must be at least that long, and dest entries past the counts
    /// keep their earlier values.
    /// </summary>
    void CloneStuffyBrandTableData(Pocket.CFBTableData src, Pocket.CFBTableData dest)
    {
        dest.iGameModeID = src.iGameModeID;
        dest.iRoomID = src.iRoomID;
        dest.iTableID = src.iTableID;
        dest.bTableStatus = src.bTableStatus;
        dest.bRoundIdx = src.bRoundIdx;
        dest.dwTime = src.dwTime;
        dest.bLeftCardCount = src.bLeftCardCount;
        dest.bFirstNeedCardSeat = src.bFirstNeedCardSeat;
        dest.bCurXZSeat = src.bCurXZSeat;
        dest.chLastXPSeat = src.chLastXPSeat;
        dest.chCurXZIndex = src.chCurXZIndex;
        dest.chCurXPIndex = src.chCurXPIndex;
        dest.bNeedNotXZFlag = src.bNeedNotXZFlag;
        dest.chCurXZIndex = src.chCurXZIndex;

        // 奖池金额
        dest.bPrizePoolCount = src.bPrizePoolCount;
        for (int i = 0; i < dest.bPrizePoolCount; i++)
        {
            dest.PrizePoolInfo[i] = src.PrizePoolInfo[i];
        }

        // 玩家信息
        dest.bPlayerCount = src.bPlayerCount;
        for (int i = 0; i < src.bPlayerCount; i++)
        {
            Pocket.CFBPlayerInfo playerInfo = dest.astPlayer[i];
            Pocket.CFBPlayerInfo srcPlayerInfo = src.astPlayer[i];
            CloneStuffyBrandPlayerInfo(srcPlayerInfo, playerInfo);
        }
    }

    /// <summary>
    /// Cards are copied only when the seat is the logged-in user and has already seen its cards;
    /// otherwise playerInfo keeps its existing card bytes. Bet entries are copied up to
    /// bXZCoinTypeCount, which is assigned just before that loop.
    /// </summary>
    void CloneStuffyBrandPlayerInfo(Pocket.CFBPlayerInfo srcPlayerInfo, Pocket.CFBPlayerInfo playerInfo)
    {
        playerInfo.nPlatID = srcPlayerInfo.nPlatID;
        playerInfo.dwUin = srcPlayerInfo.dwUin;
        playerInfo.bStatus = srcPlayerInfo.bStatus;
        playerInfo.bSeatNum = srcPlayerInfo.bSeatNum;
        playerInfo.iLastXZNum = srcPlayerInfo.iLastXZNum;
        playerInfo.bHasSeeCard = srcPlayerInfo.bHasSeeCard;
        playerInfo.llAlreadyXZNum = srcPlayerInfo.llAlreadyXZNum;
        playerInfo.llCoinNum = srcPlayerInfo.llCoinNum;

        if (srcPlayerInfo.dwUin == GameInfo.Instance().Uin && srcPlayerInfo.bHasSeeCard != 0)
        {
            for (int i = 0; i < 2; i++)
            {
                playerInfo.szCardCharArray[i] = srcPlayerInfo.szCardCharArray[i];
            }
        }

        playerInfo.iXuePinTicket = srcPlayerInfo.iXuePinTicket;

        playerInfo.bXZCoinTypeCount = srcPlayerInfo.bXZCoinTypeCount;

        for (int i = 0; i < playerInfo.bXZCoinTypeCount; i++)
        {
            playerInfo.astXZInfoList[i].iXZCoin = srcPlayerInfo.astXZInfoList[i].iXZCoin;
            playerInfo.astXZInfoList[i].iXZCount = srcPlayerInfo.astXZInfoList[i].iXZCount;
        }

        playerInfo.bOutType = srcPlayerInfo.bOutType;
    }

    /// <summary>
    /// Re-runs set-up with bReset true, so robot coin balances carry over while everything else is
    /// rebuilt.
    /// </summary>
    void ResetStuffyBrandTableData()
    {
        InitStuffyBrandTableData(true);
    }

    /// <summary>
    /// Resets the second game's table and turn state: the bet seat and the per-round bet count go
    /// to 0, _lastXpRound to -1, the flags and countdowns are cleared, and queued requests are
    /// dropped.
    /// </summary>
    void ResetStuffyBrand()
    {
        ResetStuffyBrandTableData();
        _curBetIndexStuffyBrand = 0;
        _curRoundBetCountStuffyBrand = 0;
        _lastXpRound = -1;

        _RoundEnd = false;
        _startCountDown = 0;
        _gameStarted = false;

        _xiaZhuCountdownStuffyBrand = 0;
        _jokerProtocolsStuffyBrand.Clear();
    }

    /// <summary>
    /// Requests are only queued here; none is handled until ProcessStuffyBrandProtocol runs.
    /// </summary>
    public void OnRecvStuffyBrandProtocol(JokerProtocol protocol)
    {
        _jokerProtocolsStuffyBrand.Add(protocol);
    }

    /// <summary>
    /// Handles queued requests in arrival order, then empties the queue. Count is read again on
    /// each pass, so a request queued during handling is processed in the same call before the
    /// clear.
    /// </summary>
    void ProcessStuffyBrandProtocol()
    {
        for (int i = 0; i < _jokerProtocolsStuffyBrand.Count; ++i)
        {
            ProcessStuffyBrandProtocol(_jokerProtocolsStuffyBrand[i]);
        }
        _jokerProtocolsStuffyBrand.Clear();
    }

    /// <summary>
    /// Skips anything that is not an FBRoomProtocolHandler or has no CReqFBRoomProtocol request,
    /// then dispatches on the message id; ids without a case are dropped.
    /// </summary>
    void ProcessStuffyBrandProtocol(JokerProtocol protocol)
    {
        var handler = protocol as FBRoomProtocolHandler;
        if (handler == null)
        {
            return;
        }

        var reqFbRoomProtocol = handler.OBReqPara as Pocket.CReqFBRoomProtocol;
        if (reqFbRoomProtocol == null)
        {
            return;
        }

        var msgId = (Pocket.FB_INTER_MSGID) reqFbRoomProtocol.nMsgID;
        switch (msgId)
        {
            //用户进入游戏
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_ENTER_ROOM:
            {
                OnReqEnterRoom(handler, reqFbRoomProtocol);
                break;
            }
            //退出房间
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_LEAVE_ROOM:
            {
                OnReqLeaveRoom(handler, reqFbRoomProtocol);
                break;
            }

            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_COMPARECARD:
            {
                OnReqUserCompareCard(handler, reqFbRoomProtocol);
                break;
            }
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_SEECARD:
            {
                OnReqSeeCard(handler, reqFbRoomProtocol);
                break;
            }

            //下注
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_XIAZHU:
            {
                OnReqXiaZhu(handler, reqFbRoomProtocol);
                break;
            }
            //放弃，弃牌
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_GIVEUP:
            {
                OnReqUserGiveup(handler, reqFbRoomProtocol);
                break;
            }
            // 聊天
            case Pocket.FB_INTER_MSGID.FB_MSGID_FBSVR_TALK:
            {
                OnReqTalk(handler, reqFbRoomProtocol);
                break;
            }
        }
    }

    /// <summary>
    /// Works like GetStepResult21, except that bAppendData picks RoundsAppend instead of Rounds for
    /// both the bounds check and the lookup. Example: in game 10 (StartIndex 1), seat 0 in round 0
    /// with bAppendData true maps to step 2 of the appended round.
    /// </summary>
    private int GetStepResultStuffyBrand(int gameIndex, int curBetIndex, int curRoundIndex, bool bAppendData = false)
    {
        if (gameIndex < 0 || gameIndex >= _gameConfigs.Length)
        {
            // 超出游戏的总数
            return 0;
        }
        if (curBetIndex < 0 || curBetIndex >= 3)
        {
            // 超出玩家总数
            return 0;
        }

        OneGameConfig oneGameConfig = _gameConfigs[gameIndex];
        if (bAppendData == false)
        {
            if (curRoundIndex < 0 || curRoundIndex >= oneGameConfig.Rounds.Length)
            {
                if (curBetIndex == 0)
                {
                    // I am last player end, just return 0
                    return 0;
                }

                return -2;
            }
        }
        else
        {
            if (curRoundIndex < 0 || curRoundIndex >= oneGameConfig.RoundsAppend.Length)
            {
                if (curBetIndex == 0)
                {
                    // I am last player end, just return 0
                    return 0;
                }

                return -2;
            }
        }

        RoundConfig curRoundRound;
        if (bAppendData == false)
        {
            curRoundRound = oneGameConfig.Rounds[curRoundIndex];
        }
        else
        {
            curRoundRound = oneGameConfig.RoundsAppend[curRoundIndex];
        }

        int index = (curBetIndex - oneGameConfig.StartIndex + 3) % 3;
        if (index < 0 || index >= curRoundRound.Steps.Length)
        {
            if (curBetIndex == 0)
            {
                // I am last player end, just return 0
                return 0;
            }
            return -2;
        }

        StepConfig step = curRoundRound.Steps[index];
        int result = step.GetResult(_CardList);
        return result;
    }

    /// <summary>
    /// Builds the local enter-room response for the second game. The current table is copied into
    /// the response, and the config taken from it is set to five rounds, a 20 s betting countdown
    /// and three bet lists, with comparing allowed from round 2.
    /// </summary>
    private void ConstructEnterRoomMsg(Pocket.CRspFBUserEnterRoomMsgPara enterRoomMsg)
    {
        /*玩家进入房间服务器返回： 1. 截止下注倒计时间， 2. 下注额度列表  */
        CloneStuffyBrandTableData(_curTableDataStuffyBrand, enterRoomMsg.stTableData);
        _curTableData21.dwTime = (uint) TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        Pocket.CFBGameConfig tableConfig = enterRoomMsg.stGameConfig;
        tableConfig.iGameModeID = 1;
        tableConfig.iMaxGameRound = 5;
        tableConfig.iTicket = 100;
        tableConfig.dwWaitCountTime = 60;
        tableConfig.dwGameStartCountTime = 6;
        tableConfig.dwXiaZhuCountDownTime = 20;
        tableConfig.bBetListTypeNum = 3;
        Pocket.CMultiList betList = tableConfig.astBetListArray[0];
        betList.bMultiCount = 6;
        betList.MultiArray[0] = 100;
        betList.MultiArray[1] = 200;
        betList.MultiArray[2] = 300;
        betList.MultiArray[3] = 400;
        betList.MultiArray[4] = 600;
        betList.MultiArray[5] = 1000;

        Pocket.CMultiList betList1 = tableConfig.astBetListArray[1];
        betList1.bMultiCount = 5;
        // In the guide game the second list runs 1000, 2000, 3000, 5000 and 10000; otherwise it
        // runs 2000 to 6000 in steps of 1000.
        if (IsGuideGame)
        {
            betList1.MultiArray[0] = 1000;
            betList1.MultiArray[1] = 2000;
            betList1.MultiArray[2] = 3000;
            betList1.MultiArray[3] = 5000;
            betList1.MultiArray[4] = 10000;
        }
        else
        {
            betList1.MultiArray[0] = 2000;
            betList1.MultiArray[1] = 3000;
            betList1.MultiArray[2] = 4000;
            betList1.MultiArray[3] = 5000;
            betList1.MultiArray[4] = 6000;
        }

        Pocket.CMultiList betList2 = tableConfig.astBetListArray[2];
        betList2.bMultiCount = 5;
        betList2.MultiArray[0] = 1;
        betList2.MultiArray[1] = 2;
        betList2.MultiArray[2] = 3;
        betList2.MultiArray[3] = 4;
        betList2.MultiArray[4] = 5;
        tableConfig.iMinCanCompareRound = 2;
    }
}
