/*
 * StrangeIoC signal carrying a claim-reward reply, the same payload type GetLoginReward takes.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class RspGetRewardSignal : Signal<Pocket.CRspClaimRewardPara> {}
}
