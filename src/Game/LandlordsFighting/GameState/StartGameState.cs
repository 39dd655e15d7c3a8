/*
 * Starting state of a landlord-style match: on entry it clears the user control manager, then it
 * reacts to named broadcasts. When the start animation finishes, it switches UI windows, moves the
 * mode to a state chosen from the game index, and may send a doubling request. The other
 * broadcasts confirm the seat-based game type to the server, refresh the play style from a
 * per-seat digit, start a cross blast, or show doubling. Each handler ends by changing mode state
 * through SetModeState or by sending a network message, so this state mainly routes into the next
 * one.
 */
using Game.LandlordsFighting.UIWindow;
using LuaInterface;
using NetProtocol4Common;
using NetProtocolCommen;
using NetProtocolLandlord;

namespace Game.LandlordsFighting.GameState
{
	/// <summary>
	/// 地主游戏起始状态。
	/// </summary>
	public class StartGameState : StateBase
    {
        public override string GetStateName()
        {
            return mode_LandLordBase.STATEDEF.TF_GAME_MODE_START_GAME;
        }

        public override void EnterState(mode_LandLordBase mode, StateBaseMessage message)
        {
            MagicLogger.Info("EnterState " + GetStateName());
            base.EnterState(mode, message);
            // 清空打牌管理，牌局准备就绪, 如果中途进入游戏会进来这边重置游戏
            mode.UserControlManager.ClearAll();
        }

        public override bool LeaveState()
        {
            MagicLogger.Info("LeaveState " + GetStateName());
            base.LeaveState();
            return true;
        }

        public override void OnBroadcastMessage(string functionName, object param, int depth)
        {
            switch (functionName)
            {
                // C# compares switch strings with ordinal equality, so a broadcast name must match
                // a case exactly, including case, to reach its handler.
                case "st_OnBalanceStartAniFinish": // 开始游戏动画结束
                    OnBalanceStartAniFinish();
                    break;

                case "st_OnConfirmOpPai":
                    OnConfirmOpPai();
                    break;

                case "st_RefreshPlaySettingUI":
                    RefreshPlaySettingUI();
                    break;
                case "st_OnStartCrossBlast":
                    // The cast runs here and again inside OnStartCrossBlast; a param of any other
                    // type throws InvalidCastException before any state changes.
                    OnStartCrossBlast((CrossBlastData)param);
                    break;
                case "st_OnShowDoubling":
                    // Unboxing to bool throws if param is null or is not a boxed bool, and
                    // OnShowDoubling does not use the value.
                    OnShowDoubling((bool)param);
                    break;
                default:
                    // Unknown names are logged as a warning and otherwise ignored.
                    Cat.LogWarning("Unknown functionName=" + functionName);
                    break;
            }
        }

        /// <summary>
        /// 开始游戏动画结束
        /// </summary>
        void OnBalanceStartAniFinish()
        {
            Cat.LogInfo("OnStartGameAniFinish");
            // 游戏开始后，游戏状态处于叫分阶段，隐藏游戏中菜单信息
            prepareUI.HideWindow("UIWindow_ModeUIBase");

            // The score shortcut is shown on every platform.
            prepareUI.TryShowWindow("UIWindow_GameCenterScoreShortcutShow");
            // Afterwards exactly one of the two IWan windows is visible: the shortcut on IWan
            // platforms, the full window otherwise.
            if (SystemSetting.instance.isIWanPlatform == true)
            {
                prepareUI.TryShowWindow("UIWindow_GameCenterIWanShortcutShow");
                prepareUI.HideWindow("UIWindow_GameCenterIWanShow");
            }
            else
            {
                prepareUI.HideWindow("UIWindow_GameCenterIWanShortcutShow");
                prepareUI.TryShowWindow("UIWindow_GameCenterIWanShow");
            }
            // Each game index maps to its own mode state, and RefreshPlaySettingUI repeats this
            // mapping for the classic style, so a new EnumGameIndex member needs a case in both
            // places. An index with no case, for example 0, which EnumGameIndex does not define,
            // is logged and no state is set.
            switch (mode.GetGameIndex())
            {
                case (int)EnumGameIndex.EGI_28_Force:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_FORCE);
                    break;
                case (int)EnumGameIndex.EGI_28_Warm_1:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_1);
                    break;
                case (int)EnumGameIndex.EGI_28_Warm_2:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_2);
                    break;
                case (int)EnumGameIndex.EGI_28_Warm_3:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_3);
                    break;
                case (int)EnumGameIndex.EGI_21_Warm_1: //21点普通
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_NORMAL_1);
                    break;
                case (int)EnumGameIndex.EGI_21_Warm_2: //21点普通
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_NORMAL_2);
                    break;
                case (int)EnumGameIndex.EGI_21_Force_1: //21点强制
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_FORCE_1);
                    break;
                case (int)EnumGameIndex.EGI_21_Force_2: //21点强制
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_FORCE_2);
                    break;
                case (int)EnumGameIndex.EGI_StuffyBrand_Force_1:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_FORCE_1);
                    break;
                case (int)EnumGameIndex.EGI_StuffyBrand_Warm_1:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_WARM_1);
                    break;
                case (int)EnumGameIndex.EGI_StuffyBrand_Warm_2:
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_WARM_2);
                    break;
                default:
                    Cat.LogError("EnumGameIndex未知");
                    break;
            }

            //判断是否是翻倍局然后发送选翻倍请求
            if (mode.MemPlayerMgr.GetJiabeiPlayer().Length > 0)
                GameMain.self.PlayDoubleRequest();
        }

        void OnConfirmOpPai()
        {
            MagicLogger.Info("OnConfirmOpPai");

            // Only the right seat sends the rectangle type; the left seat and every other position
            // send the square type, and the result code is always SUCC.
            if (this.mode.MemPlayerMgr.CarrySelfSeatPos() == EnumPlayerPos.EnumPlayerPos_Left)
            {
                NetManager.self.SendMsg_DZZ_PLAYER_SET_RESULT(RES_CODE.SUCC, dzz_pb.game_type.DZZ_GAME_TYPE_SQAURE);
            }
            else if (this.mode.MemPlayerMgr.CarrySelfSeatPos() == EnumPlayerPos.EnumPlayerPos_Right)
            {
                NetManager.self.SendMsg_DZZ_PLAYER_SET_RESULT(RES_CODE.SUCC, dzz_pb.game_type.DZZ_GAME_TYPE_RECTANGLE);
            }
            else
            {
                NetManager.self.SendMsg_DZZ_PLAYER_SET_RESULT(RES_CODE.SUCC, dzz_pb.game_type.DZZ_GAME_TYPE_SQAURE);
            }
        }

        /// <summary>
        /// 刷新玩家设置信息(显示跳转到对局界面时选择的游戏类型)
        /// </summary>
        public void RefreshPlaySettingUI()
        {
            // PlayerGameTypeState packs one decimal digit per seat, with seat 1 in the ones place.
            // The loop divides by 10 once for each seat before ours, then %10 keeps our digit.
            // Example: with state 213, pos 2 gives 21 and digit 1 (classic), pos 3 gives 2
            // (casual), and pos 1 gives 3, which hits the default.
            MemPlayerMgrBase mpmgr = mode.MemPlayerMgr;
            int index = 0;
            int state = mpmgr.PlayerGameTypeState;
            int pos = mpmgr.CarrySelfSeatPos();
            // For pos 1 or lower the loop does not run, and the ones digit is used.
            for (int i = 1; i < pos; i++)
            {
                state = state / 10;
            }
            UIWindow_ModeUIBase uiWin = this.prepareUI.GetComponent<UIWindow_ModeUIBase>();
            index = state % 10;
            Cat.LogWarning("RefreshPlaySettingUI index = " + index);
            // Digit 1 selects classic and digit 2 casual. Digit 0 (case -1) and digits 3 to 9 only
            // log an unknown play style and leave the window and the state untouched.
            switch (index - 1)
            {
                case 0:
                    uiWin.ShowPlayStyle(f_Player.PlayStyleType.ST_GAMECARD_CLASSIC);
                    switch (mode.GetGameIndex())
                    {
                        case (int)EnumGameIndex.EGI_28_Force: // TF_GAME_MODE state change to ai28Force
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_FORCE);
                            break;
                        case (int)EnumGameIndex.EGI_28_Warm_1:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_1);
                            break;
                        case (int)EnumGameIndex.EGI_28_Warm_2:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_2);
                            break;
                        case (int)EnumGameIndex.EGI_28_Warm_3:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI28_WARM_3);
                            break;
                        case (int)EnumGameIndex.EGI_21_Warm_1: //21点宽松
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_NORMAL_1);
                            break;
                        case (int)EnumGameIndex.EGI_21_Warm_2: //21点宽松
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_NORMAL_2);
                            break;
                        case (int)EnumGameIndex.EGI_21_Force_1: //21点强制
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_FORCE_1);
                            break;
                        case (int)EnumGameIndex.EGI_21_Force_2: //21点强制
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_AI21_FORCE_2);
                            break;
                        case (int)EnumGameIndex.EGI_StuffyBrand_Force_1:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_FORCE_1);
                            break;
                        case (int)EnumGameIndex.EGI_StuffyBrand_Warm_1:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_WARM_1);
                            break;
                        case (int)EnumGameIndex.EGI_StuffyBrand_Warm_2:
                            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_MODE_STUFFY_BRAND_WARM_2);
                            break;

                        default:
                            Cat.LogError("EnumGameIndex未知");
                            break;
                    }
                    break;
                case 1:
                    uiWin.ShowPlayStyle(f_Player.PlayStyleType.ST_GAMECARD_CASUAL);
                    // Casual ignores the game index and always goes to the single casual mode
                    // state.
                    SetModeState(mode_LandLordBase.STATEDEF.TF_GAME_MODE_CASUAL);
                    break;
                default:
                    MagicLogger.Info("PlayStyle uknown");
                    break;
            }
        }


        /// <summary>
        /// 开始交叉火拼,刷新UI
        /// </summary>
        public void OnStartCrossBlast(object param)
        {
            // The players are recorded first, so they are already set when SetModeState moves to
            // the cross-blast state.
            CrossBlastData info = (CrossBlastData)param;
            mode.MemPlayerMgr.SetCrossBlastPlayer(info);
            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_CROSSBLAST);
        }

        /// <summary>
        /// 展示翻倍效果
        /// </summary>
        /// <param name="ok"></param>
        public void OnShowDoubling(bool ok)
        {
            // ok is not checked: true and false both move to the doubling-finished state.
            SetModeState(mode_LandLordBase.STATEDEF.TF_GMAE_CROSSBLAST_GRAB_BANKER_DOUBLING_FINISH);
        }
    }
}
