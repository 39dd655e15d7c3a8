/*
 * StrangeIoC signal carrying the server's player auxiliary-info reply payload.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com{
		public class RspDaySignInSignal : Signal<Pocket.CRspFetchPlayerAuxInfoPara> {}
	}
