/*
 * Mediator linking the injected settings view to its signals. On registration it initializes the
 * view, subscribes to GameSettingCtrSignal and normalizes the saved Agile value. On removal it
 * tears the view down and unsubscribes. Each dispatch of the control signal shows the view.
 */
using strange.extensions.mediation.impl;


namespace pocket.tencent.com
{
    public class GameSettingMediator : Mediator
    {
        [Inject] public GameSettingUI view { get; set; }

        [Inject] public GameSettingCtrSignal gameSettingCtrSignal { get; set; }

        [Inject] public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

        //初始化
        public override void OnRegister()
        {
            view.init();
            gameSettingCtrSignal.AddListener(OnGameSettingCtr);
            ApplyGameSetting();
        }

        //销毁
        public override void OnRemove()
        {
            view.unInit();
            // Removing the listener stops later dispatches from reaching the view after this
            // mediator is gone.
            gameSettingCtrSignal.RemoveListener(OnGameSettingCtr);
        }

        private void OnViewOps()
        {
               ShowUserProfileSignal.Dispatch(GameInfo.Instance().Uin); 
        }

        private void OnGameSettingCtr(string strCmd)
        {
            // The command string is ignored; every dispatch does the same thing.
            view.Show();
        }

        //应用设置
        private void ApplyGameSetting()
        {
            //敏捷操作
            int Agile = GameSetting.LoadIntData("Agile");
            // Stored values 1 to 3 are kept unchanged; any other value, for example 0 or 7, is
            // overwritten with 2 below.
            if (Agile == 1)
            {
            }
            else if (Agile == 2)
            {
            }
            else if (Agile == 3)
            {
            }
            else
            {
                GameSetting.SaveIntData("Agile", 2); //敏捷操作的初始设置
            }
        }
    }
}
