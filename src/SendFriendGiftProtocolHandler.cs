/*
 * Handles the reply to sending a friend a gift. On success it records the sent item in the friend
 * model. If the caller asked for popups, the receiver is in the care list and sharing is enabled,
 * it shows a confirm dialog whose first button leads to an SNS share, with an extra named confirm
 * on one platform type. On failure with popups it shows a top-left tip, then asks the rank list UI
 * to refresh.
 */
using pocket.tencent.com;
using UnityEngine;

internal class SendFriendGiftProtocolHandler : SimpleProtocolWithPara<Pocket.CReqSendFriendGfitPara, Pocket.CRspSendFriendGfitPara> {

	public static int id = 19945;

	#region dependence

	[Inject]
	public IFriendModel FriendModel { get; set; }

	[Inject]
    public SnsInfoShareSignal SnsInfoShareSignal { get; set; }

    [Inject]
    public pocket.tencent.com.UpdateListUISignal UpdateListUiSignal { get; set; }

	#endregion

	#region implement TemplateProtocol

	protected override byte msgTargetType {
		get { return 199; }
	}

	protected override int bufferSize {
		get { return Protocols.BUFFER_SIZE_1K; }
	}

	public override int GetID() {
		return id;
	}

	#endregion

	protected override void OnRecv(Pocket.CRspSendFriendGfitPara respone, Pocket.CReqSendFriendGfitPara reqPara, object reqExtraClientPara) {

		if (respone == null) {
			return;
		}

		Log.I(ELogTag.GALSATOR, "<====CRspSendFriendGfitPara,result: " + respone.iResult);

		ConfigManager manager = ConfigManager.GetInstance();
		// The extra client parameter must be a boxed bool set by the sender. A null here throws
		// NullReferenceException and another type throws InvalidCastException, both before the
		// result is checked.
		bool winTipPop = (bool)reqExtraClientPara;

		if (respone.iResult == (int)TCoinCode.kCoinSuccess) {

			// Passes a count of 1 with a one-element array that holds the item the server
			// confirmed.
			FriendModel.SetSendOutList(1, new Pocket.CFriendInteractSendOutItem[] { respone.stSendItem });

			Pocket.CCareList careList = FriendModel.FriendList;
			// With no cached care list the method returns early, so the rank list refresh at the
			// end is skipped on this path.
			if (careList == null) {
				return;
			}
			Pocket.CReqSendFriendGfitPara reqMsg = reqPara;

			// isIn stays true when no request was passed in, so the dialog is not blocked only
			// because the receiver can't be checked. With a request, it becomes true only if the
			// receiver's UIN is among the first iCount entries.
			bool isIn = true;
			string friendName = string.Empty;
			if (reqMsg != null) {
				isIn = false;
				int count = careList.iCount;
				long uin = (long)reqMsg.ullFriendUin;
				for (int index = 0; index < count; index++) {
					if (careList.UinList[index] == uin) {
						isIn = true;
						break;
					}
				}
				friendName = InfoCache.Instance().GetCacheNickName(reqMsg.ullFriendUin);
			}

			if (winTipPop && isIn && GameInfo.Instance().ShareUIEnable) {

				string msg = manager.GetLanguage("#1518500");
				DialogMessage msgDialog = new DialogMessage();
				msgDialog.Content = msg;
				msgDialog.ButtonText1 = manager.GetLanguage("#1518502");
				msgDialog.ButtonText2 = manager.GetLanguage("#1518501");
				msgDialog.CallBack2 = delegate () {

				};

				msgDialog.CallBack1 = delegate () {

					Apollo.ApolloPlatform platform = LoginHelper.GetInstance().GetPlatformType();
					if (platform == Apollo.ApolloPlatform.Wechat) {

						DialogMessage msgDialog1 = new DialogMessage();
						msgDialog1.Content = manager.GetLanguage("#00812", friendName);
						msgDialog1.ButtonText1 = manager.GetLanguage("#1518502");
						msgDialog1.ButtonText2 = manager.GetLanguage("#1518501");
						msgDialog1.CallBack2 = delegate () {

						};
						msgDialog1.CallBack1 = delegate () {

							doShareAction(respone, manager);
						};
						MessageManager.GetInstance().Dialog(msgDialog1);
					} else {
						doShareAction(respone, manager);
					}
				};
				MessageManager.GetInstance().Dialog(msgDialog);
			}
		} else {
			if (winTipPop) {
				string sendFail = manager.GetLanguage("赠送失败");
				DialogMessage msgDialog1 = new DialogMessage();
				msgDialog1.Content = sendFail;
				msgDialog1.CallBack1 = delegate () {

				};
				MessageManager.GetInstance().Dialog(msgDialog1, CLIENT_TIPS_TYPE.LEFT_TOP_TIPS);
			}

		}

        UpdateListUiSignal.Dispatch(pocket.tencent.com.ListType.RankList, -1);
    }

	private void doShareAction(Pocket.CRspSendFriendGfitPara respone, ConfigManager manager) {
		// The prize count is fixed at 100 and feeds both language templates.
		int prizeCount = 100;
		string title = manager.GetLanguage("#1518505", prizeCount);
		string content = manager.GetLanguage("#1518506", prizeCount);
		SnsInfo snsInfo = new SnsInfo();
		snsInfo.Title = title;
		snsInfo.Summary = content;
		snsInfo.Fopenid = InfoCache.Instance().GetCacheOpenId(respone.stSendItem.ullUin);
		this.SnsInfoShareSignal.Dispatch(snsInfo);
	}

}
