/*
 * Game state for the card-string change phase of a landlord match. Entering it resets the mode's
 * game state, marks this phase as normal and sets the lamp tip. Broadcasts are routed by function
 * name, and st_RefreshChangeCardUI is the only name handled.
 */
using Game.LandlordsFighting.UIWindow;
using UnityEngine;

namespace Game.LandlordsFighting.GameState
{
	/// <summary>
	/// 踢牌游戏状态。
	/// </summary>
	public class ChangeCardStringGameState : StateBase
    {

        public override string GetStateName()
        {
            return mode_LandLordBase.STATEDEF.TF_GAME_MODE_CHANGE_CARD_STRING;
        }

        public override void EnterState(mode_LandLordBase mode, StateBaseMessage message)
        {
            Cat.LogInfo("EnterState " + GetStateName());
            base.EnterState(mode, message);
            // This uses this.mode rather than the mode parameter, so it depends on whatever
            // base.EnterState leaves in that field.
            this.mode.ZeroGameModeState();
            this.mode.SetModeState(mode_LandLordBase.STATEDEF.TF_GAME_MODE_CHANGE_CARD_STRING, f_GameMain.TF_GAME_MODE_STATE.TF_GAME_MODE_NORMAL);
            this.SetLampTipState(MessageUI.LampType.ADD_NEW);
        }

        public override bool LeaveState()
        {
            Cat.LogInfo("LeaveState " + GetStateName());
            base.LeaveState();
            return true;
        }

        public override void OnBroadcastMessage(string functionName, object param, int depth)
        {
            switch (functionName)
            {
                case "st_RefreshChangeCardUI"://开局
                    OnRefreshChangeCardUI();
                    break;
                // param and depth are ignored, and any other name only produces a warning.
                default:
                    Cat.LogWarning("Unknown functionName=" + functionName);
                    break;
            }
        }

        public void OnRefreshChangeCardUI()
        {
            // 踢牌界面
            prepareUI.GetComponent<UIWindow_ChangeCardString>();
            Cat.LogInfo("<color=red>OnRefreshChangeCardUI</color>");
        }
    }
}
