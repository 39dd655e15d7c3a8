/*
 * Declares the ID, route byte 197 and a 128-byte encode buffer for the quest hello exchange.
 * OnRecv returns without touching any state.
 */
using pocket.tencent.com;
using UnityEngine;

internal class QuestSayHelloProtocolHandler : SimpleProtocol<Pocket.CReqQuestHelloFromClient, Pocket.CRspQuestHelloFromClient> {

	public static int id = 19708;

	#region implement TemplateProtocol

	protected override byte msgTargetType {
		get { return 197; }
	}

	protected override int bufferSize {
		get { return Protocols.BUFFER_SIZE_128; }
	}

	public override int GetID() {
		return id;
	}

	#endregion

	protected override void OnRecv(Pocket.CRspQuestHelloFromClient respone) {

		if (respone == null) {
			return;
		}
	}
}
