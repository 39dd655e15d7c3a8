/*
 * Declares the strange signals used by the task and title screens. TaskSignal carries a command
 * string with an object payload, and its constants name the commands. The other signals carry
 * typed payloads, such as the task tab and scene to open, a skip target, or server responses for
 * titles, equipment and quest prizes.
 */
using UnityEngine;

namespace pocket.tencent.com
{
	public class TaskSignal : strange.extensions.signal.impl.Signal<string, object>
	{
		public const string CMD_REQ_QUEST_DATA = "CMD_REQ_QUEST_DATA";
		public const string CMD_RSP_ONE_QUEST_PRIZE = "CMD_RSP_ONE_QUEST_PRIZE";

		/// <summary>
		/// 一键领取
		/// 
		/// </summary>
		public const string CMD_RSP_ONE_KEY_GET_PARIZE = "CMD_RSP_ONE_KEY_GET_PARIZE";
	}

	public class OpenTaskSignal : strange.extensions.signal.impl.Signal<TaskTypeEnum, TaskSceneType> {}

	public class OpenAchievementSignal : strange.extensions.signal.impl.Signal{};

	public class QuesSkiptSignal : strange.extensions.signal.impl.Signal<ActivityEntryGotoType>{};

	public class BatchPlayerTitleSignal : strange.extensions.signal.impl.Signal <Pocket.CRspBatchGetTitlePara> { };

	//装备称号
	public class EquipmentChangeSignal : strange.extensions.signal.impl.Signal <Pocket.CRspUpdateEquip> { };

	//Title change Received one
	public class GotTitleSignal : strange.extensions.signal.impl.Signal <Pocket.CRspGetQuestPrizePara> { };
}
