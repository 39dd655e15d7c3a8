/*
 * Sends a hello request to the server at Init and then every 60 seconds through a named GameTimer
 * entry. Init unregisters that name first so repeated calls keep a single timer, and OnDestroy
 * removes it.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.tencent.com
{
	public class HeartBeatProcessUI:View
	{
		public HeartBeatProcessUI()
		{
		}

		public void Init()
		{
			SayHello();
			GameTimer.GetInstance().UnRegister("HeartBeatProcessUI");
			GameTimer.GetInstance().Register("HeartBeatProcessUI", 1000 * 60, 0, (count, millisecond) =>
			{
				SayHello();
			});

		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			GameTimer.GetInstance().UnRegister("HeartBeatProcessUI");
		}

		public void SayHello()
		{
			HeartBeatProtocolHandler protocol = ProtocolManager.Instance().GetProtocol<HeartBeatProtocolHandler>();
			// Nothing is sent while no handler of this type is registered.
			if (protocol != null)
			{
				Pocket.CNotifyJokerHello requestObj = protocol.GenRequestParam();
				requestObj.ullUin = GameInfo.Instance().Uin;
				GameSvrLogic.SendDefaultProtocol(protocol, null, null, null, ProtocolConfig.ProtocolType.Default);
			}
		}

	}
}
