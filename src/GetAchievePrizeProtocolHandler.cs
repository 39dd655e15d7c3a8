/*
 * Handles the reply to an achievement-prize claim. A null reply or a non-zero result shows a
 * toast; success records the claimed level in the quest model's prize flags and broadcasts the
 * reply as Event_4504.
 */
using UnityEngine;

internal class GetAchievePrizeProtocolHandler : SimpleProtocol<Pocket.CReqGetAchievePrize, Pocket.CRspGetAchievePrize>
{
	public static int id = 19710;

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.TaskSignal QuestSignal
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.GetAchievePrizeSignal GetAchievePrizeSignal
	{
		get;
		set;
	}

	protected override byte msgTargetType
	{
		get
		{
			return 197;
		}
	}

	protected override int bufferSize
	{
		get
		{
			return 1024;
		}
	}

	public override int GetID()
	{
		return GetAchievePrizeProtocolHandler.id;
	}

	protected override void OnRecv(Pocket.CRspGetAchievePrize respone)
	{
		if (respone == null)
		{
			MessageManager.GetInstance().Toast("网络故障，请稍后再试！", new object[0]);
		}
		else
		{
			Log.I(ELogTag.GALSATOR, "<====CRspGetAchievePrize,result: " + respone.iResult, new object[0]);
			if (respone.iResult == 0)
			{
				// Level n sets bit n-1 because subtraction binds tighter than the shift, so iLv 3
				// ORs in 1L << 2, which is 4. Bits already set stay set, so claiming the same
				// level twice changes nothing.
				this.QuestModel.AchievePrizeInfo.llPrizeFlag |= 1L << respone.iLv - 1;
				Messenger<Pocket.CRspGetAchievePrize>.Broadcast("Event_4504", respone);
			}
			else
			{
				MessageManager.GetInstance().Toast("领奖失败，请重新尝试！", new object[0]);
			}
		}
	}
}
