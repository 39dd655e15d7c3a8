/*
 * Reacts to the server's notice that an achievement was finished. Outside HomeScene it queues a
 * tip with the quest's configured name; inside HomeScene it dispatches NotifyAchieveDoneSignal
 * instead. A null notice only shows a toast.
 */
using UnityEngine;
using com.tencent.branevik.happy28;

internal class NotifyAchieveDoneProtocolHandler : SimpleProtocol<Pocket.CAchieveFinishNotify, Pocket.CAchieveFinishNotify>
{
	public static int id = 19711;

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel
	{
		get;
		set;
	}

	[Inject]
	public pocket.tencent.com.NotifyAchieveDoneSignal NotifyAchieveDoneSignal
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
		return NotifyAchieveDoneProtocolHandler.id;
	}

	protected override void OnRecv(Pocket.CAchieveFinishNotify respone)
	{
		Log.I(ELogTag.GALSATOR, "<====CAchieveFinishNotify", new object[0]);
		if (respone == null)
		{
			MessageManager.GetInstance().Toast("操作超时，请重新尝试！", new object[0]);
			return;
		}
		if (UnityEngine.Application.loadedLevelName != "HomeScene")
		{
			TQuestCfg config = ConfigManager.GetInstance().GetConfig<TQuestCfg>(respone.iQuestID);
			if (config != null)
			{
				MessageManager.GetInstance().TipsQueue("恭喜获得成就:" + config.Name, 2);
			}
		}
		else
		{
			this.NotifyAchieveDoneSignal.Dispatch(respone);
		}
		// Runs for every non-null notice in either scene branch, after the tip or the signal.
		this.QuestModel.UpdateFinishAchieve(respone);
	}
}
