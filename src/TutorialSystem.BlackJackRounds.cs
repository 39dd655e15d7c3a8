/*
 * Runs a scripted three-seat round of the 21 game entirely on the client for the tutorial. Each
 * step builds a room notify message itself and passes it to the room's TORoomProtocolHandler
 * through OnRecvForTutorial. The round moves through start countdown, grab-banker, betting, card
 * requests and game end. The Update21 methods take elapsed milliseconds, drain countdowns and act
 * for the local player in seat 0 when one runs out. GameTimer callbacks act for robot seats 1 and
 * 2, using values from GetStepResult21 keyed by tutorial game index, seat and round. The steps
 * share _curTableData21 (players, banker, round), _activeFlag per seat (2 after grabbing, 3 after
 * betting, 4 after passing) and _roundIdx, each seat's position in its card script.
 */
using UnityEngine;
using Pocket;
using pocket.tencent.com;
using DG.Tweening;

public partial class TutorialSystem
{
    /// <summary>
    /// Saves the player's coin total into _CoinBak as an int. Then it sends a fabricated
    /// NT_GAME_STARTING notify stamped with the current server time, so the client shows the start
    /// countdown. The matching local timer is armed in _startCountDown, which Update21GameStart
    /// drains.
    /// </summary>
    private void NotifyStartCountDown21() {
        _CoinBak = (int) _playerModel.PlayerPocketInfo.llCoin64;
        // The room's handler is looked up by room id plus TOServerId, the same key every sender
        // below uses. When no handler is registered, nothing is sent and no countdown is armed.
        var nCmd = this._roomId21 + TOServerId;
        var protocolHandler = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (protocolHandler == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notifyMatchEnd = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notifyMatchEnd;

        notifyMatchEnd.bNotifyType = (byte)EnmTONotifyType.NT_GAME_STARTING;
        notifyMatchEnd.stDetail.stGameStartCountDown = new CTOCountDownNotify();
        notifyMatchEnd.stDetail.stGameStartCountDown.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        protocolHandler.OnRecvForTutorial(response);

        // Guide game 8 uses a fixed 2000 ms wait and broadcasts Event_3000 with GameBombPoint.
        // Otherwise the configured value is in seconds, so a setting of 5 becomes 5000 ms.
        if (IsGuideGame && CurGameIdx == 8)
        {
            _startCountDown = 2000;
            Messenger<int>.Broadcast("Event_3000", GameBombPoint);
        }
        else
        {
            _startCountDown = _luck21Model.GetGameConfigData().dwGameStartCountTime * 1000;
        }
    }

    /// <summary>
    /// Counts _startCountDown down by the elapsed milliseconds, and a value of 0 or less means
    /// idle. On the call that crosses zero it starts the round and, outside the guide game,
    /// schedules the robots' grab-banker choices. It then clamps the countdown to 0 so this fires
    /// once. Example: 2000 ms drained in 16 ms steps fires on the 125th call.
    /// </summary>
    private void Update21GameStart(float millisecond) {
        if (_startCountDown > 0) {
            _startCountDown -= millisecond;
            if (_startCountDown <= 0) {
                NotifyGameStartMsg21();
                if (!IsGuideGame) {
                    NotifyGameOtherPlayerQiangZhuangMsg21();
                }
              
                _startCountDown = 0;
            }
        }
    }

    /// <summary>
    /// Same once-only countdown pattern: when grab-banker time runs out, the local player's choice
    /// is submitted automatically.
    /// </summary>
    private void Update21QiangZhuang(float millisecond) {
        if (_qiangZhuangCountdown > 0) {
            _qiangZhuangCountdown -= millisecond;
            if (_qiangZhuangCountdown <= 0) {
                OnTimeNotifyGameMySelfQiangZhuangMsg21();
                _qiangZhuangCountdown = 0;
            }
        }
    }

    /// <summary>
    /// When betting time runs out, the local player's bet is placed automatically with a multiplier
    /// of 5.
    /// </summary>
    private void Update21XiaZhu(float millisecond) {
        if (_xiaZhuCountdown > 0) {
            _xiaZhuCountdown -= millisecond;
            if (_xiaZhuCountdown <= 0) {
                OnTimeNotifyGameMySelfXiaZhuMsg21();
                _xiaZhuCountdown = 0;
            }
        }
    }

    /// <summary>
    /// When card-request time runs out, a card request is sent through GameSvrLogic for this room
    /// with a second argument of 0.
    /// </summary>
    private void Update21NeedCard(float millisecond) {
        if (_needCardCountdown > 0) {
            _needCardCountdown -= millisecond;
            if (_needCardCountdown <= 0) {
                GameSvrLogic.Instance().ReqTOUserRequestCard(_roomId21, 0);
                _needCardCountdown = 0;
            }
        }
    }

    /// <summary>
    /// Sends the NT_GAME_START notify that deals each seat its first card from the script. It then
    /// arms the grab-banker countdown and moves the table to round 1.
    /// </summary>
    private void NotifyGameStartMsg21() {
        Reset21();

        if (_playerModel == null) {
            _playerModel = DataReader.GetInstance().GetPlayerModel();
        }

        var curIdx = CurGameIdx - 1;

        // Only tutorial games 5 to 12 (curIdx 4 to 11) are accepted here. Any other index is
        // logged and forced to 5, so the round falls back to game 5's script and config.
        if (curIdx < 4 || curIdx > 11) {
            Log.E(ELogTag.AI,"NotifyGameStartMsg21 CurGameIdx error CurGameIdx = {0}",CurGameIdx);
            CurGameIdx = 5;
        }

        // The config's StartIndex chooses which seat is asked for cards first; without a config,
        // seat 0 starts.
        OneGameConfig gameConfig = _gameConfigs[CurGameIdx - 1];

        if (gameConfig != null) {
            _curTableData21.bFirstNeedCardSeat = (byte) gameConfig.StartIndex;
        }
        else {
            _curTableData21.bFirstNeedCardSeat = 0;
        } 
       
        var nCmd = this._roomId21 + TOServerId;
        var protocolHandler = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (protocolHandler == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_GAME_START;

        var gameStartNotify = new CTOGameStartNotify();
        notify.stDetail.stGameStart = gameStartNotify;
        // The ticket of 100 matches the 100 taken from each seat's coins in the loop below.
        gameStartNotify.wTicket = 100;
        gameStartNotify.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

        // Table data is copied before the per-seat updates. Each updated player is therefore
        // copied again into the notify with Clone21PlayerInfo at the end of its iteration.
        Clone21TableData(_curTableData21, gameStartNotify.stTableData);
        // The tutorial table has three seats, and seat i gets uin _myUin + i. Seat 0 is the local
        // player and seats 1 and 2 are robots.
        gameStartNotify.stTableData.bPlayerCount = 3; 
        for (var i = 0; i < gameStartNotify.stTableData.bPlayerCount; i++)
        {
            if (_curTableData21.astPlayer == null) continue;
            var player = _curTableData21.astPlayer[i];
            if (player == null) continue;
            player.nPlatID = (short) EnmPlat.ePlat_ios;
            player.dwUin =  (uint)(_myUin+i);
            // Only seat 0 takes its coin total from the live pocket info. Robot seats keep
            // whatever llCoinNum the table data already holds before the ticket is taken.
            if (i == 0 && _playerModel != null && _playerModel.PlayerPocketInfo != null) {
                player.llCoinNum = _playerModel.PlayerPocketInfo.llCoin64;
            }
            player.llCoinNum -= 100;

            player.bNoNeedCard = 0;
            player.nQZMulti = 0;
            player.nXZMulti = 0;
            player.bStatus = (byte) EnmTORoomPlayerState.RPS_TOROOM_PLAYER_STAT_PLAYING;
            player.bCardCount = 1;
            // The first card comes from the script for this game, seat and current bRoundIdx. A
            // result of 0 or less leaves the card slot unchanged.
            var stepResult = GetStepResult21(CurGameIdx - 1, i, _curTableData21.bRoundIdx);
            if (stepResult > 0) {
                player.szCardCharArray[0] = (byte) stepResult;
            }

            Clone21PlayerInfo(player, gameStartNotify.stTableData.astPlayer[i]);
            // Robots' first cards are blanked only in the outgoing copy. The client sees just its
            // own card, while _curTableData21 keeps the real values for the end-of-game
            // comparison.
            if (i != 0) {
                gameStartNotify.stTableData.astPlayer[i].szCardCharArray[0] = 0;
            }
        }
        
        protocolHandler.OnRecvForTutorial(response);

        // State advances only after a send. If the handler lookup above fails, _gameStarted is not
        // set here and no grab countdown starts.
        _gameStarted = true;
        _qiangZhuangCountdown = (float)(_luck21Model.GetGameConfigData().dwQiangZhuangCountDownTime * 1000);
        _curTableData21.bRoundIdx = 1;
        
        // Games 7 and 8 schedule prompts after the deal. Game 7 broadcasts Event_3000 with 23 at 4
        // s; game 8 broadcasts 20 at 4 s and 23 at 5 s.
        if (CurGameIdx == 7) {
            GameTimer.GetInstance().Register(Time_ShowGrabBanker21, 4000, 1, (count, ms) => {
                Messenger<int>.Broadcast("Event_3000", 23);
            });
        }else if (CurGameIdx == 8) {
            GameTimer.GetInstance().Register(Time_GrabBanker21, 4000, 1, (count, ms) => {
                Messenger<int>.Broadcast("Event_3000", 20);
            });

            GameTimer.GetInstance().Register(Time_ShowGrabBanker21, 5000, 1, (count, ms) => {
                Messenger<int>.Broadcast("Event_3000", 23);
            });
        }
    }
    
    
    /// <summary>
    /// Schedules the two robots' grab-banker choices as one-shot timers. Seat 1 fires at 5000 ms
    /// and seat 2 at 6000 ms, or at 500 and 1000 ms in the guide game.
    /// </summary>
    private void NotifyGameOtherPlayerQiangZhuangMsg21() {
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_PLAYER_QIANGZHUANGMULTI;

        // Both callbacks share one response and one notify body. Each rewrites dwUin and iQZMulti
        // before sending, so the second send carries seat 2's values in the same object.
        var qiangZhuangNotify = new CTOPlayerQiangZhuangNotify();

        notify.stDetail.stPlayerQiangZhuang = qiangZhuangNotify;
      
        var time1 = 5000;
        var time2 = 6000;
        
        if (IsGuideGame) {
            time1 = 500;
            time2 = 1000;
        }

        GameTimer.GetInstance().Register(Time_NotifyGameQiangZhuangMsg21, time1, 1, (count, ms) => {
            qiangZhuangNotify.dwUin = _myUin + 1;
            // The robot's multiplier is the script value for its seat and the current round. It is
            // stored on the table so the grab-end step can pick the banker from it.
            qiangZhuangNotify.iQZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
            _curTableData21.astPlayer[1].nQZMulti = (short) qiangZhuangNotify.iQZMulti;
            roomProtocol.OnRecvForTutorial(response);
            
            // Flag 2 marks the seat as having grabbed; CheckGameState21(2) reads these flags.
            _activeFlag[1] = 2;
        });

        GameTimer.GetInstance().Register(Time_NotifyGameQiangZhuangMsg21_2, time2, 1, (count, ms) => {
            qiangZhuangNotify.dwUin = _myUin + 2;
            qiangZhuangNotify.iQZMulti = GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx);
            _curTableData21.astPlayer[2].nQZMulti = (short) qiangZhuangNotify.iQZMulti;
            roomProtocol.OnRecvForTutorial(response);
            
            _activeFlag[2] = 2;

            // Only the later robot callback checks for the end of grabbing. The local player's
            // handler also checks, so the end step runs from whichever of the two sees the check
            // pass.
            if (CheckGameState21(2)) {
                NotifyGameQiangZhuangEndMsg21();
            }
        });
    }

    /// <summary>
    /// Submits the local player's grab-banker choice with a multiplier of 0 when their countdown
    /// runs out. It marks seat 0 with flag 2 and ends the phase if CheckGameState21(2) passes.
    /// </summary>
    private void OnTimeNotifyGameMySelfQiangZhuangMsg21() {
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_PLAYER_QIANGZHUANGMULTI;

        var qiangZhuangNotify = new CTOPlayerQiangZhuangNotify();

        notify.stDetail.stPlayerQiangZhuang = qiangZhuangNotify;

        qiangZhuangNotify.dwUin = _myUin;
        qiangZhuangNotify.iQZMulti = 0;

        _curTableData21.astPlayer[0].nQZMulti = (short) qiangZhuangNotify.iQZMulti;
        roomProtocol.OnRecvForTutorial(response);

        _activeFlag[0] = 2;
        
        if (CheckGameState21(2)) {
            NotifyGameQiangZhuangEndMsg21();
        }
    }
    
    /// <summary>
    /// Sends the grab-banker result 500 ms later. The banker and candidate list are chosen per
    /// tutorial game, and the table's banker uin, banker multiplier and _dwBankerSeat are updated
    /// together. The round then moves to 2 and the betting countdown starts. For game indexes other
    /// than 5 to 8, no banker is set here.
    /// </summary>
    private void NotifyGameQiangZhuangEndMsg21() {
        GameTimer.GetInstance().Register(Time_NotifyGameQiangZhuangEndMsg21, 500, 1, (Timecount, ms) => {
            // Zeroing the countdown stops Update21QiangZhuang from auto-submitting the player's
            // choice after the phase has ended.
            _qiangZhuangCountdown = 0;
            var nCmd = this._roomId21 + TOServerId;
            var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
            if (roomProtocol == null) return;
        
            var response = new CRspTORoomProtocol();
            response.iResult = 0;
            response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

            var notify = new CNotifyTOGameNotify();
            response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
            notify.bNotifyType = (byte) EnmTONotifyType.NT_QIANGZHUANG_ENDING;

            var qiangZhuangNewNotify = new CTOQiangZhuangEndNotify();

            notify.stDetail.stQiangZhuangEnd = qiangZhuangNewNotify;
            qiangZhuangNewNotify.dwStartCountDownTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());

            // Game 5 picks the banker from the actual multipliers. It finds the highest, then
            // walks seats from last to first, adding each tied seat as a candidate and overwriting
            // the banker. The lowest tied seat therefore ends up as banker. Example: multipliers
            // 0, 2, 2 give maximum 2, candidates _myUin+2 then _myUin+1, count 2, banker seat 1.
            if (CurGameIdx == 5) {
                int maxNum = _curTableData21.astPlayer[0].nQZMulti;
                for (var i = 1; i < _curTableData21.astPlayer.Length; i++) {
                    if (_curTableData21.astPlayer[i].nQZMulti > maxNum) {
                        maxNum = _curTableData21.astPlayer[i].nQZMulti;
                    }
                }

                var index = 0;
                for (var i = _curTableData21.astPlayer.Length - 1; i >= 0; i--) {
                    if (_curTableData21.astPlayer[i].nQZMulti == maxNum) {
                        qiangZhuangNewNotify.CandidateArray[index] = _curTableData21.astPlayer[i].dwUin;
                        qiangZhuangNewNotify.dwBankerUin = _curTableData21.astPlayer[i].dwUin;
                        qiangZhuangNewNotify.bBankerMulti = (byte) _curTableData21.astPlayer[i].nQZMulti;
                        _dwBankerSeat = _curTableData21.astPlayer[i].bSeatNum;
                        _curTableData21.dwBankerUin = qiangZhuangNewNotify.dwBankerUin;
                        _curTableData21.bBankerMulti = qiangZhuangNewNotify.bBankerMulti;
                        index++;
                    }
                }

                qiangZhuangNewNotify.bCandidateCount = (byte) index;
            }
            else if (CurGameIdx == 6) {
                // Game 6 makes the local player banker at their own multiplier. When robot 2's
                // scripted multiplier equals it, all three seats are reported as candidates;
                // otherwise only one.
                qiangZhuangNewNotify.dwBankerUin = _myUin;
                qiangZhuangNewNotify.bBankerMulti = (byte)_curTableData21.astPlayer[0].nQZMulti;
                _dwBankerSeat = 0;
                _curTableData21.dwBankerUin = qiangZhuangNewNotify.dwBankerUin;
                _curTableData21.bBankerMulti = qiangZhuangNewNotify.bBankerMulti;

                if ((byte) GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx) == qiangZhuangNewNotify.bBankerMulti) 
                {
                    qiangZhuangNewNotify.bCandidateCount = 3;
                    qiangZhuangNewNotify.CandidateArray[0] = _myUin + 2;
                    qiangZhuangNewNotify.CandidateArray[1] = _myUin + 1;
                    qiangZhuangNewNotify.CandidateArray[2] = _myUin;
                }
                else {
                    qiangZhuangNewNotify.bCandidateCount = 1;
                }
            }
            else if (CurGameIdx == 7) {
                // Game 7 also makes the local player banker, but the banker multiplier comes from
                // seat 0's script rather than the submitted value.
                qiangZhuangNewNotify.dwBankerUin = _myUin;
                qiangZhuangNewNotify.bBankerMulti = (byte) GetStepResult21(CurGameIdx - 1, 0, _curTableData21.bRoundIdx);
                _dwBankerSeat = 0;
                _curTableData21.dwBankerUin = qiangZhuangNewNotify.dwBankerUin;
                _curTableData21.bBankerMulti = qiangZhuangNewNotify.bBankerMulti;
                qiangZhuangNewNotify.bCandidateCount = 1;
            }
            else if (CurGameIdx == 8) {
                // Game 8 makes robot seat 2 banker with seat 0's scripted multiplier, and lists
                // seat 2 and the local player as the two candidates.
                qiangZhuangNewNotify.dwBankerUin = _myUin + 2;
                qiangZhuangNewNotify.bBankerMulti = (byte) GetStepResult21(CurGameIdx - 1, 0, _curTableData21.bRoundIdx);
                _dwBankerSeat = 2;
                _curTableData21.dwBankerUin = qiangZhuangNewNotify.dwBankerUin;
                _curTableData21.bBankerMulti = qiangZhuangNewNotify.bBankerMulti;
                qiangZhuangNewNotify.bCandidateCount = 2;
                qiangZhuangNewNotify.CandidateArray[0] = _myUin + 2;
                qiangZhuangNewNotify.CandidateArray[1] = _myUin;
            }

            roomProtocol.OnRecvForTutorial(response);
            // Round 2 is the betting round used by the robots' script lookups. The bet countdown
            // is in config seconds, scaled to milliseconds.
            _curTableData21.bRoundIdx = 2;
            _xiaZhuCountdown = (float)(_luck21Model.GetGameConfigData().dwXiaZhuCountDownTime * 1000);
        });
    }

    /// <summary>
    /// Schedules the robots' bets for the current game. Each callback writes the robot's scripted
    /// multiplier onto its seat, sends the shared notify, marks the seat with flag 3 and calls
    /// CheckXiaZhuEnd. No robot banker bets: in game 5 only non-banker robots are scheduled, and in
    /// game 8, where seat 2 is banker, only seat 1 bets.
    /// </summary>
    private void NotifyGameOtherPlayerXiaZhuMsg21() {
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_PLAYER_XIAZHUMULTI;

        var xiaZhuNotify = new CTOPlayerXiaZhuNotify();

        notify.stDetail.stPlayerXiaZhu = xiaZhuNotify;
        // time1 is used only by game 7, which bets after 500 ms instead of 1000 ms in the guide
        // game.
        var time1 = 1000;
        if (IsGuideGame) {
            time1 = 500;
        }

        if (CurGameIdx == 5) {
            if (_curTableData21.dwBankerUin == _myUin) {
                // This is a two-shot timer. The first tick (count 1) bets for seat 1 and the
                // second for seat 2, so count doubles as the seat index for _activeFlag.
                GameTimer.GetInstance().Register(Time_NotifyGameXiaZhuMsg21, 1000, 2, (count, ms) => {
                    if (count == 1) {
                        xiaZhuNotify.dwUin = _myUin + 1;
                        xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                        _curTableData21.astPlayer[1].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                    }
                    else {
                        xiaZhuNotify.dwUin = _myUin + 2;
                        xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx);
                        _curTableData21.astPlayer[2].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                    }

                    roomProtocol.OnRecvForTutorial(response);
                    _activeFlag[count] = 3;
                    CheckXiaZhuEnd();
                });
            }
            else {
                // With a robot as banker, only the other robot bets. Its values are written now
                // and sent after 1000 ms, and its seat index is recovered as dwUin minus _myUin.
                if (_curTableData21.dwBankerUin == _myUin + 2) {
                    xiaZhuNotify.dwUin = _myUin + 1;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[1].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }
                else {
                    xiaZhuNotify.dwUin = _myUin + 2;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[2].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }

                GameTimer.GetInstance().Register(Time_NotifyGameXiaZhuMsg21, 1000, 1, (count, ms) => {
                    roomProtocol.OnRecvForTutorial(response);
                    _activeFlag[(int)(xiaZhuNotify.dwUin - _myUin)] = 3;
                    CheckXiaZhuEnd();
                });
            }
        }
        else if (CurGameIdx == 6) {
            GameTimer.GetInstance().Register(Time_NotifyGameXiaZhuMsg21, 1000, 2, (count, ms) => {
                if (count == 1) {
                    xiaZhuNotify.dwUin = _myUin + 1;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[1].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }
                else {
                    xiaZhuNotify.dwUin = _myUin + 2;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[2].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }

                roomProtocol.OnRecvForTutorial(response);
                _activeFlag[count] = 3;
                CheckXiaZhuEnd();
            });
        }
        else if (CurGameIdx == 7) {
            GameTimer.GetInstance().Register(Time_NotifyGameXiaZhuMsg21, time1, 2, (count, ms) => {
                if (count == 1) {
                    xiaZhuNotify.dwUin = _myUin + 1;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[1].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }
                else {
                    xiaZhuNotify.dwUin = _myUin + 2;
                    xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 2, _curTableData21.bRoundIdx);
                    _curTableData21.astPlayer[2].nXZMulti = (short) xiaZhuNotify.iXZMulti;
                }

                roomProtocol.OnRecvForTutorial(response);
                _activeFlag[count] = 3;
                CheckXiaZhuEnd();
            });
        }
        else if (CurGameIdx == 8) {
            // Seat 2 is banker in game 8, so only seat 1 bets. The single tick has count 1, which
            // is seat 1's flag index.
            GameTimer.GetInstance().Register(Time_NotifyGameXiaZhuMsg21, 1000, 1, (count, ms) => {
                xiaZhuNotify.dwUin = _myUin + 1;
                xiaZhuNotify.iXZMulti = GetStepResult21(CurGameIdx - 1, 1, _curTableData21.bRoundIdx);
                _curTableData21.astPlayer[1].nXZMulti = (short) xiaZhuNotify.iXZMulti;

                roomProtocol.OnRecvForTutorial(response);
                _activeFlag[count] = 3;
                CheckXiaZhuEnd();
            });
        }
    }

    /// <summary>
    /// Places the local player's bet with a fixed multiplier of 5 when the bet countdown runs out.
    /// It marks seat 0 with flag 3 and checks whether betting has ended.
    /// </summary>
    private void OnTimeNotifyGameMySelfXiaZhuMsg21() {
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_PLAYER_XIAZHUMULTI;

        var xiaZhuNotify = new CTOPlayerXiaZhuNotify();

        notify.stDetail.stPlayerXiaZhu = xiaZhuNotify;

        xiaZhuNotify.dwUin = _myUin;
        xiaZhuNotify.iXZMulti = 5;

        _curTableData21.astPlayer[0].nXZMulti = (short) xiaZhuNotify.iXZMulti;
        roomProtocol.OnRecvForTutorial(response);

        _activeFlag[0] = 3;
        CheckXiaZhuEnd();
    }

    /// <summary>
    /// Ends betting by dealing each seat a second card from the round-3 script. It sends
    /// NT_XIAZHU_ENDING with robots' first cards blanked, and points each seat's card script at
    /// round 4.
    /// </summary>
    private void NotifyGameXiaZhuEndMsg21() {
        _xiaZhuCountdown = 0;
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_XIAZHU_ENDING;

        var xiaZhuEndNotify = new CTOXiaZhuEndNotify();

        notify.stDetail.stXiaZhuEnd = xiaZhuEndNotify;

        // The table is copied before bRoundIdx becomes 3 and before the second cards are set. Each
        // player is copied again after its update, so the players in the notify hold both cards.
        Clone21TableData(_curTableData21, xiaZhuEndNotify.stTableData);
        _curTableData21.bRoundIdx = 3;
        for (var i = 0; i < xiaZhuEndNotify.stTableData.bPlayerCount; i++) {
            var player = _curTableData21.astPlayer[i];
            player.bCardCount = 2;
            var stepResult = GetStepResult21(CurGameIdx - 1, i, _curTableData21.bRoundIdx);
            if (stepResult > 0) {
                player.szCardCharArray[1] = (byte) stepResult;
            }

            Clone21PlayerInfo(player, xiaZhuEndNotify.stTableData.astPlayer[i]);
            if (i != 0) {
                xiaZhuEndNotify.stTableData.astPlayer[i].szCardCharArray[0] = 0;
            }
        }

        roomProtocol.OnRecvForTutorial(response);
        // _roundIdx is each seat's position in the card script for the request stage. Every robot
        // card or pass then increments its seat's entry, starting from 4.
        for (var i = 0; i < 3; i++) {
            _roundIdx[i] = 4;
        }
    }

    /// <summary>
    /// Announces whose turn it is to request cards, copying the table with the turn seat and
    /// current server time. It then starts the local card-request countdown and both robot card
    /// loops. Indexes outside 0 to 2 are ignored.
    /// </summary>
    private void NotifyPlayerToNeedCardMsg21(int curIndex) {
        if (curIndex < 0 || curIndex >= 3) return;

        var curPlayer = _curTableData21.astPlayer[curIndex];

        var CMD = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(CMD) as TORoomProtocolHandler;
        if (roomProtocol == null) return;

        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_PLAYER_TO_NEEDCARD;

        var needCardNotify = new CTOPlayerNeedReqCardNotify();

        notify.stDetail.stPlayerNeedReqCard = needCardNotify;
        needCardNotify.dwUin = curPlayer.dwUin;
        
        _curTableData21.dwTime = (uint)TimeHelper.ConvertDateTimeToUtc(TimeHelper.ServerTime());
        _curTableData21.bCurNeedCardSeat = (byte) curIndex;
        Clone21TableData(_curTableData21, needCardNotify.stTableData);
        for (var i = 0; i < needCardNotify.stTableData.bPlayerCount; i++) {
            if (i != 0) {
                needCardNotify.stTableData.astPlayer[i].szCardCharArray[0] = 0;
            }
        }
        
        roomProtocol.OnRecvForTutorial(response);

        // The robot loops start whatever curIndex is. They run on their own timers and stop when
        // their script returns 0 or -2.
        _needCardCountdown = (float)(_luck21Model.GetGameConfigData().dwGiveCardCountDownTime * 1000);

        ProcessRobot1ToNeedCard();
        ProcessRobot2ToNeedCard();
    }

    /// <summary>
    /// Settles the round: each non-banker seat wins or loses against the banker's cards, and the
    /// banker takes the opposite of the total. Coins and experience are sent in NT_GAME_END, and
    /// the local player's result is requested as a reward.
    /// </summary>
    private void NotifyGameEnd21() {
        TutorialManager.GetInstance().CloseMainView();
        var nCmd = this._roomId21 + TOServerId;
        var roomProtocol = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        if (roomProtocol == null) return;
        
        int[] allCoins = new int[_curTableData21.bPlayerCount];
        int bankerCoins = 0;

        // A banker multiplier of 0 is raised to 1 so the payouts below are not all zero.
        if (_curTableData21.bBankerMulti == 0) {
            _curTableData21.bBankerMulti = 1;
        }
        
        for (var i = 0; i < _curTableData21.bPlayerCount; i++)
        {
            var player = _curTableData21.astPlayer[i];
       

            // The banker is skipped by uin here but addressed by _dwBankerSeat below; the grab-end
            // step sets both together.
            if (player.dwUin == _curTableData21.dwBankerUin) continue;
            var pointAdd = 1;
            // pointAdd starts at 1, and CompareWithBanker may change it through ref. Any result
            // other than ETCWBR_OTHER_WIN counts as a loss, so the payout is ±50 × bet multiplier
            // × banker multiplier × pointAdd. Example: bet 5, banker multiplier 2 and pointAdd 1
            // give a win of +500 and −500 for the banker.
            var result = CompareWithBanker(_curTableData21.astPlayer[_dwBankerSeat].szCardCharArray, player.szCardCharArray, ref pointAdd);
            var resultValue = result == enmTypeCompareWithBankerResult.ETCWBR_OTHER_WIN ? 1 : -1;
            allCoins[i] = resultValue * 50 * player.nXZMulti * (_curTableData21.bBankerMulti) * pointAdd;
            bankerCoins -= allCoins[i];
        }

        CRspTORoomProtocol response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;
        CNotifyTOGameNotify notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte)EnmTONotifyType.NT_GAME_END;
        CTOGameEndNotify gameEndNotify = new CTOGameEndNotify();
        notify.stDetail.stGameEnd = gameEndNotify;
        gameEndNotify.bCount = (byte)_curTableData.astPlayer.Length;
        for (var i = 0; i < gameEndNotify.bCount; i++)
        {
            var endResult = gameEndNotify.astGameRes[i];
            var player = _curTableData21.astPlayer[i];

            endResult.dwUin =  player.dwUin;
            // The real first card is sent unblanked here, so the end notify carries every seat's
            // hidden card.
            endResult.bHiddenCardChar = player.szCardCharArray[0];
            Log.D(ELogTag.AI,"NotifyGameEnd21 CurGameIdx CurGameIdx = {0} dwUin = {1} bHiddenCardChar = {2} allCoins= {3}", 
                CurGameIdx,endResult.dwUin,endResult.bHiddenCardChar,allCoins);
            if (_dwBankerSeat != i) {
                endResult.iCoinNum = allCoins[i];
                player.llCoinNum += allCoins[i];

                // A winning seat gets 10 experience; a loss or a zero result gets 5.
                if (endResult.iCoinNum > 0) {
                    endResult.iExp = 10;
                }
                else {
                    endResult.iExp = 5;
                }
            }
        }

        var bankerPlayer = _curTableData21.astPlayer[_dwBankerSeat];
        bankerPlayer.llCoinNum += bankerCoins;
        gameEndNotify.astGameRes[_dwBankerSeat].iCoinNum = bankerCoins;
        // The banker's experience counts a zero balance as a win, unlike the non-banker seats
        // above.
        if (bankerCoins >= 0) {
            gameEndNotify.astGameRes[_dwBankerSeat].iExp = 10;
        }
        else {
            gameEndNotify.astGameRes[_dwBankerSeat].iExp = 5;
        }

        roomProtocol.OnRecvForTutorial(response);
        // Seat 0 is the local player, so its coin result is what ReqGameReward21 receives. The
        // card-request countdown is then cleared so no request fires after the end.
        ReqGameReward21(gameEndNotify.astGameRes[0].iCoinNum);
        _needCardCountdown = 0;
    }

    /// <summary>
    /// Once CheckGameState21(3) passes, the betting end is sent at once. A second later, the
    /// first-request seat chosen at game start is prompted for cards.
    /// </summary>
    private void CheckXiaZhuEnd() {
        if (CheckGameState21(3)) {
            NotifyGameXiaZhuEndMsg21();
            GameTimer.GetInstance().Register(Time_CheckXiaZhuEnd, 1000, 1, ((count, ms) => {
                NotifyPlayerToNeedCardMsg21(_curTableData21.bFirstNeedCardSeat);
            }));
        }
    }

    /// <summary>
    /// Applies one robot card action. A non-zero iReqType appends szCardChar at position bCardCount
    /// and grows the count, while 0 marks the seat with flag 4 as done taking cards. Either way the
    /// seat's _roundIdx moves on, the NT_GIVE_CARD_CHAR notify is sent, and HandleGameEnd21 is
    /// called.
    /// </summary>
    private void ProcessRobotToNeedCard(int seadIdex, int iReqType, byte szCardChar) {
        var needCardPlayer = _curTableData21.astPlayer[seadIdex];
    
        if (iReqType != 0) {
            needCardPlayer.szCardCharArray[needCardPlayer.bCardCount] = szCardChar;
            needCardPlayer.bCardCount++;
        }
        else {
            _activeFlag[seadIdex] = 4;
        }
        
        var response = new CRspTORoomProtocol();
        response.iResult = 0;
        response.nMsgID = PDUID.CMD_S2C_GAME_NOTIFY;

        var notify = new CNotifyTOGameNotify();
        response.stTORoomRspMsg.stCNotifyTOGameNotify = notify;
        notify.bNotifyType = (byte) EnmTONotifyType.NT_GIVE_CARD_CHAR;

        var giveCardNotify = new CTOGameGiveCardNotify();

        notify.stDetail.stGameGiveCard = giveCardNotify;
        giveCardNotify.dwUin = needCardPlayer.dwUin;
        giveCardNotify.bIsGiveCard = (byte) iReqType;
        giveCardNotify.bNewCardChar = szCardChar;
        _roundIdx[seadIdex]++;

        var nCmd = this._roomId21 + TOServerId;
        var protocolHandler = ProtocolManager.Instance().GetProtocol(nCmd) as TORoomProtocolHandler;
        protocolHandler.OnRecvForTutorial(response);
        HandleGameEnd21();
    }

    /// <summary>
    /// Robot 1's card loop ticks every 3000 ms until it unregisters itself. Each tick reads the
    /// script at _roundIdx[1]: 0 stops silently, -2 stops and sends a pass, and any other value is
    /// dealt as a card. Example: after betting _roundIdx[1] is 4, so the first tick reads round 4;
    /// a card moves it to 5 for the next tick.
    /// </summary>
    private void ProcessRobot1ToNeedCard() {
        GameTimer.GetInstance().Register(Time_ProcessOtherPlayerToNeedCard1, 3000, 0, (count, ms) => {
            var cardResult = GetStepResult21(CurGameIdx - 1, 1, _roundIdx[1]);
            if (cardResult == 0) {
                GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard1);
            }
            else if (cardResult == -2) {
                GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard1);
                ProcessRobotToNeedCard(1, 0, 0);
            }
            else {
                ProcessRobotToNeedCard(1, 1, (byte) cardResult);
            }
        });
    }

    /// <summary>
    /// Robot 2's loop works the same way on a 2300 ms period, so its first tick comes before robot
    /// 1's.
    /// </summary>
    private void ProcessRobot2ToNeedCard() {
        GameTimer.GetInstance().Register(Time_ProcessOtherPlayerToNeedCard2, 2300, 0, (count, ms) => {
            var cardResult = GetStepResult21(CurGameIdx - 1, 2, _roundIdx[2]);
            if (cardResult == 0) {
                GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard2);
            }
            else if (cardResult == -2) {
                GameTimer.GetInstance().UnRegister(Time_ProcessOtherPlayerToNeedCard2);
                ProcessRobotToNeedCard(2, 0, 0);
            }
            else {
                ProcessRobotToNeedCard(2, 1, (byte) cardResult);
                // In the guide game, each card dealt to robot 2 broadcasts Event_3000 with 26.
                if (IsGuideGame) {
                    Messenger<int>.Broadcast("Event_3000", 26);
                }
            }
        });

        // The guide game also broadcasts Event_3000 with 21 once, 3000 ms after the loops start.
        if (IsGuideGame) {
            GameTimer.GetInstance().Register(Time_NotifyGameFisrtCard21, 3000, 1, (count, ms) => {
                Messenger<int>.Broadcast("Event_3000", 21);
            });
        }
    }
}
