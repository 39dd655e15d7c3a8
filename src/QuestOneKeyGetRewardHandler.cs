/*
 * Handles the reply to a one-key claim of quest rewards. On a zero result it marks each listed
 * finished quest as done in the quest model, appends each newly granted quest to the shared quest
 * list, and dispatches the whole response on the task signal. A null response or a nonzero result
 * only shows a toast.
 */
using pocket.tencent.com;



/// <summary>
/// 一键领取
/// </summary>
internal class QuestOneKeyGetRewardHandler : SimpleProtocol<Pocket.CReqOneKeyGetQuestPrizePara, Pocket.CRspOneKeyGetQuestPrizePara> {

	public static int id = 19709;

	#region dependence

	[Inject]
	public IQuestModel QuestModel { get; set; }

	[Inject]
	public TaskSignal QuestSignal { get; set; }

	#endregion dependence

	#region implement TemplateProtocol

	protected override byte msgTargetType {
		get { return 197; }
	}

	protected override int bufferSize {
		get { return Protocols.BUFFER_SIZE_1K; }
	}

	public override int GetID() {
		return id;
	}

	#endregion

	protected override void OnRecv(Pocket.CRspOneKeyGetQuestPrizePara respone) {

		if (respone == null) {
			MessageManager.GetInstance().Toast("网络故障，请稍后再试！");
			return;
		}

		Log.I(ELogTag.GALSATOR, "<====CRspOneKeyGetQuestPrizePara,result: " + respone.iResult);

		if (respone.iResult == 0) {

			//update the state of finish quest list
			for (int i = 0; i < respone.nFinishQuestCnt; i++) {
				QuestModel.UpdateQuestStateDone(respone.FinishQuestIDList[i]);
			}

			//loop insert to quest shared info list
			for (int i = 0; i < respone.nNewQuestCnt; i++) {
				// Appends with no duplicate check. QuestInfoList must already be non-null here;
				// the fetch handler assigns it.
				QuestModel.QuestInfoList.Add(respone.astNewQuestList[i]);
			}

			QuestSignal.Dispatch("CMD_RSP_ONE_KEY_GET_PARIZE", respone);
		} else {
			MessageManager.GetInstance().Toast("一键领取操作失败，请重新尝试！");
		}


	}

}
