/*
 * Connects the gold broken view to two signals. On registration it initialises the view and
 * subscribes, and on removal it unsubscribes. A player-broken signal always shows the view. The
 * view signal shows it only for CMD_SHOW_VIEW and ignores other commands.
 */
using strange.extensions.mediation.impl;
using Pocket;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	// Mediator for GoldBrokenUI.cs View
    class GoldBrokenMediator : Mediator
    {
        public const int SHOW_HOME_ICON_OFFSET_X = 90;

		[Inject] public GoldBrokenUI View { get; set; }

        [Inject] public PlayerBrokenSignal PlayerBroken { get; set; }      //打破信号

		[Inject] public GoldBrokenViewSignal GoldBrokenViewSignal {get;set;}

		public override void OnRegister()
        {
			View.Init();
			PlayerBroken.AddListener(OnRspPlayerBrokenSignal);
			GoldBrokenViewSignal.AddListener(OnGoldBrokenViewSignal);
        }

        public override void OnRemove()
        {
			PlayerBroken.RemoveListener(OnRspPlayerBrokenSignal);
			GoldBrokenViewSignal.RemoveListener(OnGoldBrokenViewSignal);
		}

		private void OnGoldBrokenViewSignal(string cmd, object parm)
		{
			if(cmd == GoldBrokenViewSignal.CMD_SHOW_VIEW)
			{
				View.ShowView();
			}
		}

		private void OnRspPlayerBrokenSignal()
		{
			View.ShowView();
		}
	}
}
