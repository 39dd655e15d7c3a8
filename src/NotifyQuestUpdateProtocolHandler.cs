/*
 * Handles a server push of changed quests. It logs the quest IDs, then hands each entry in the
 * list to the quest model to sync. For every entry whose state equals the finish value, it
 * dispatches CMD_REQ_QUEST_DATA on the task signal so listeners reload quest data.
 */
using pocket.tencent.com;

internal class NotifyQuestUpdateProtocolHandler : SimpleProtocol<Pocket.CNotifyUpdateQuest, Pocket.CNotifyUpdateQuest> {

	public static int id = 19702;

	#region dependence

	[Inject]
	public pocket.tencent.com.IQuestModel QuestModel { get; set; }

	[Inject]
	public pocket.tencent.com.TaskSignal QuestSignal { get; set; }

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

	protected override void OnRecv(Pocket.CNotifyUpdateQuest respone) {

		Log.I(ELogTag.GALSATOR, "<====CNotifyUpdateQuest");

		if (respone == null) {
			return;
		}

		string ids = string.Empty;
		for (int i = 0; i < respone.nCount; i++) {
			ids = ids + respone.astQuestInfoList[i].iQuestID + "  ";
		}
		Log.D(ELogTag.Title, "NotifyQuestUpdateProtocolHandler->OnRecv() questInfo updated ids={0}", ids);

		for (int i = 0; i < respone.nCount; i++) {

			Pocket.CQuestInfoDetail info = new Pocket.CQuestInfoDetail();

			info = respone.astQuestInfoList[i];
			QuestModel.SyncQuestInfo(info);

			// The dispatch happens once per finished entry, so a push with two finished quests
			// raises the signal twice.
			if (respone.astQuestInfoList[i].bQuestState == (int)TaskStateEnum.Finish) {
				QuestSignal.Dispatch("CMD_REQ_QUEST_DATA", null);
			}
		}

	}

}
