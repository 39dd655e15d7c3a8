/*
 * Polls player info after a purchase until the diamond count differs from the value read when the
 * command ran, retrying through a named timer.
 */
using strange.extensions.command.impl;
using pocket.tencent.com;
using Pocket;

namespace pocket.tencent.com
{
	public class UpdateDiamondInfoCommand: Command
	{
        private const int MAX_REPEAT_COUNT = 5;
        private const int REPEAT_INTERVAL = 1000;
        private static string REQUIRE_DIAMOND_INFO = "RequireDiamondInfo";
        private int _preDidmond = 0;
        private int _repeatCount = 0;

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        /// <summary>
        /// Cancels any retry still registered under the shared timer name before starting a new
        /// round.
        /// </summary>
        public override void Execute()
        {
            GameTimer.GetInstance().UnRegister(REQUIRE_DIAMOND_INFO);
            OnUpdateDiamondInfo();
        }

        private void OnUpdateDiamondInfo()
        {
            // Baseline diamond count; polling stops once a response shows a different value.
            _preDidmond = DataReader.GetInstance().GetPocketPlayerInfo().iDiamond;
            _repeatCount = 0;
            requestDiamondInfo();
        }

        private void requestDiamondInfo()
        {
            Log.D(ELogTag.Apollo, "requestDiamondInfo");
            GameSvrLogic.Instance().GetPlayerInfo(PlayerModel.PlayerPocketInfo.ullUin, true, false, false, OnUpdateDiamondInfoCallback, false, true);
        }

        private void OnUpdateDiamondInfoCallback(CRspGetPlayerInfoPara resp)
        {
            if (resp == null)
            {
                return;
            }

            // Retries while the count is unchanged, up to MAX_REPEAT_COUNT times, so at most six
            // requests are made: the first and five retries, each scheduled REPEAT_INTERVAL later.
            // A null response also stops polling.
            if (_preDidmond == DataReader.GetInstance().GetPocketPlayerInfo().iDiamond && _repeatCount < MAX_REPEAT_COUNT)
            {
                _repeatCount++;
                GameTimer.GetInstance().Register(REQUIRE_DIAMOND_INFO, REPEAT_INTERVAL, 1, (count, millisecond) =>
                {
                    requestDiamondInfo();
                });
            }

        }
	}


}
