/*
 * Holds a union of message payloads: 51 reference fields, one per selector value, and each call
 * works on the one field that matches the long selector it is given. construct, unpack and load
 * create the chosen field's object when it is missing and then delegate to that object's own
 * method. pack and visualize need that object to exist already and return TDR_ERR_ARG_IS_NULL if
 * it does not. The byte-array overloads of pack, unpack and load check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf and forward to the buffer overloads, which clamp cutVer to CURRVERSION
 * before dispatching. No method here writes or reads the selector itself, so both sides must agree
 * on it separately, and a selector with no field makes every method return TDR_NO_ERROR without
 * touching any field.
 */
using tsf4g_tdr_csharp;
namespace LorneDor{
	/// <summary>
	/// Each call touches only the arm that matches its selector, and no method here clears an arm
	/// once it is set. A reused instance can therefore still hold objects decoded for earlier
	/// messages next to the current one, so readers must go by the selector they decoded with, not
	/// by which fields are non-null.
	/// </summary>
	public class CPacketMsg{
		/// <summary>
		/// Arm for selector 1, typed CPacketTurnLimittime. It stays null until construct, unpack or
		/// load runs with selector 1 or a caller assigns it, and pack or visualize with selector 1
		/// fails while it is null.
		/// </summary>
		public CPacketTurnLimittime stPacketTurnLimittime;
		/// <summary>
		/// Arm for selector 2. Only calls that pass 2 read, allocate or write this field.
		/// </summary>
		public CPacketLastFreeBallPos stPacketLastFreeBallPos;
		/// <summary>
		/// Arm for selector 3. Once an object is created here it is kept and reused by later calls
		/// with 3, because nothing in this class sets the field back to null after the constructor.
		/// </summary>
		public CPacketTimeOutHint stPacketTimeOutHint;
		/// <summary>
		/// Arm for selector 4. A caller sending a CPacketShoot must fill this field, or call
		/// construct(4), before pack(4, ...).
		/// </summary>
		public CPacketShoot stPacketShoot;
		/// <summary>
		/// Arm for selector 5. When decoding, unpack or load with 5 allocates it on first use and
		/// decodes into the same object on later calls.
		/// </summary>
		public CPacketGameEndResult stPacketGameEndResult;
		/// <summary>
		/// Arm for selector 6. It is independent of the selector 4 arm, so both can be non-null at
		/// once on a reused instance.
		/// </summary>
		public CPacketSimulationResult stPacketSimulationResult;
		/// <summary>
		/// Arm for selector 7, typed CPacketCueAndMousePos. Every method here treats it only
		/// through its construct, pack, unpack, load and visualize calls.
		/// </summary>
		public CPacketCueAndMousePos stPacketCueAndMousePos;
		/// <summary>
		/// Arm for selector 8. Its printed label in visualize is the field name in square brackets.
		/// </summary>
		public CPacketOneSpotClearInvalid stPacketOneSpotClearInvalid;
		/// <summary>
		/// Arm for selector 9, the last value before the numbering skips 10 and 11.
		/// </summary>
		public CPacketViewerGetFirstState stPacketViewerGetFirstState;
		/// <summary>
		/// Arm for selector 12, the first value after the gap; no field answers to selector 10 or
		/// 11.
		/// </summary>
		public CPacketExchangeCue stPacketExchangeCue;
		/// <summary>
		/// Arm for selector 13, typed CPacketLoose.
		/// </summary>
		public CPacketLoose stPacketLoose;
		/// <summary>
		/// Arm for selector 14. Like every arm, it is created lazily by the reading paths and never
		/// by pack.
		/// </summary>
		public CPacketStartPocketBallPos stPacketStartPocketBallPos;
		/// <summary>
		/// Arm for selector 15, typed CPacketOffLineNotify. It is separate from the selector 38
		/// arm, which has the type CPacketNoticeOffline.
		/// </summary>
		public CPacketOffLineNotify stPacketOffLineNotify;
		/// <summary>
		/// Arm for selector 16, typed CPacketOffLineReplay. It is separate from the selector 37
		/// arm, which has the type CPacketReplayInfo.
		/// </summary>
		public CPacketOffLineReplay stPacketOffLineReplay;
		/// <summary>
		/// Arm for selector 17, typed CPacketSnookerPreState.
		/// </summary>
		public CPacketSnookerPreState stPacketSnookerPreState;
		/// <summary>
		/// Arm for selector 18. It must be non-null before it is packed or printed with selector
		/// 18.
		/// </summary>
		public CPacketSpecifyBall stPacketSpecifyBall;
		/// <summary>
		/// Arm for selector 19, typed CPacketUpdateWatcher.
		/// </summary>
		public CPacketUpdateWatcher stPacketUpdateWatcher;
		/// <summary>
		/// Arm for selector 20. It pairs by name with the selector 21 arm, but the two are packed
		/// and decoded independently.
		/// </summary>
		public CPacketNotifyGameRecord stPacketNotifyGameRecord;
		/// <summary>
		/// Arm for selector 21, typed CPacketReqGameRecord.
		/// </summary>
		public CPacketReqGameRecord stPacketReqGameRecord;
		/// <summary>
		/// Arm for selector 22, typed CPacketNotifyFarShoot.
		/// </summary>
		public CPacketNotifyFarShoot stPacketNotifyFarShoot;
		/// <summary>
		/// Arm for selector 23, typed CPacketNotifyViewIdentity.
		/// </summary>
		public CPacketNotifyViewIdentity stPacketNotifyViewIdentity;
		/// <summary>
		/// Arm for selector 24, typed CPacketNotifyViewSNKScore.
		/// </summary>
		public CPacketNotifyViewSNKScore stPacketNotifyViewSNKScore;
		/// <summary>
		/// Arm for selector 25, typed CPacketRecommendJumpInfo.
		/// </summary>
		public CPacketRecommendJumpInfo stPacketRecommendJumpInfo;
		/// <summary>
		/// Arm for selector 26, typed CPacketStart. It is distinct from the selector 14 arm, whose
		/// type is CPacketStartPocketBallPos.
		/// </summary>
		public CPacketStart stPacketStart;
		/// <summary>
		/// Arm for selector 27, typed CPacketStartAnswer.
		/// </summary>
		public CPacketStartAnswer stPacketStartAnswer;
		/// <summary>
		/// Arm for selector 28. It is the request half of the two change-cue arms; the response is
		/// the selector 30 arm.
		/// </summary>
		public CPacketReqChangeCue stPacketReqChangeCue;
		/// <summary>
		/// Arm for selector 29, typed CPacketNotifyCueSetting.
		/// </summary>
		public CPacketNotifyCueSetting stPacketNotifyCueSetting;
		/// <summary>
		/// Arm for selector 30, typed CPacketRspChangeCue.
		/// </summary>
		public CPacketRspChangeCue stPacketRspChangeCue;
		/// <summary>
		/// Arm for selector 31, typed CPacketNotifyChat.
		/// </summary>
		public CPacketNotifyChat stPacketNotifyChat;
		/// <summary>
		/// Arm for selector 32, typed CPacketSetTargetPocket.
		/// </summary>
		public CPacketSetTargetPocket stPacketSetTargetPocket;
		/// <summary>
		/// Arm for selector 33. It is declared as CPacketTurnLimittimeForHappyTypeV1 although the
		/// field name has no V1 suffix, and every allocation in this class uses that V1 type.
		/// </summary>
		public CPacketTurnLimittimeForHappyTypeV1 stPacketTurnLimittimeForHappyType;
		/// <summary>
		/// Arm for selector 34, typed CPacketSimulationResultForHappyType. It is separate from the
		/// plain selector 6 simulation-result arm.
		/// </summary>
		public CPacketSimulationResultForHappyType stPacketSimulationResultForHappyType;
		/// <summary>
		/// Arm for selector 35, typed CPacketBaseInfo.
		/// </summary>
		public CPacketBaseInfo stPacketBaseInfo;
		/// <summary>
		/// Arm for selector 36, typed CEmptyMessage rather than a dedicated packet class. It is
		/// still allocated, constructed, packed, read and printed exactly like the other arms.
		/// </summary>
		public CEmptyMessage stPacketMatchPlayerReady;
		/// <summary>
		/// Arm for selector 37, typed CPacketReplayInfo.
		/// </summary>
		public CPacketReplayInfo stPacketReplayInfo;
		/// <summary>
		/// Arm for selector 38, typed CPacketNoticeOffline.
		/// </summary>
		public CPacketNoticeOffline stPacketNoticeOffline;
		/// <summary>
		/// Arm for selector 39, typed CPacketSubTicketFailed.
		/// </summary>
		public CPacketSubTicketFailed stPacketSubTicketFailed;
		/// <summary>
		/// Arm for selector 40, typed CPacketShootFailed. It is a different arm from the selector 4
		/// shoot payload.
		/// </summary>
		public CPacketShootFailed stPacketShootFailed;
		/// <summary>
		/// Arm for selector 41, typed CPacketSimulationTick.
		/// </summary>
		public CPacketSimulationTick stPacketSimulationTick;
		/// <summary>
		/// Arm for selector 42, typed CPacketNotifyKick.
		/// </summary>
		public CPacketNotifyKick stPacketNotifyKick;
		/// <summary>
		/// Arm for selector 43, typed CPacketLastIndexBallPos. It is separate from the selector 2
		/// arm.
		/// </summary>
		public CPacketLastIndexBallPos stPacketLastIndexBallPos;
		/// <summary>
		/// Arm for selector 44, typed CPacketHeartBeat.
		/// </summary>
		public CPacketHeartBeat stPacketHeartBeat;
		/// <summary>
		/// Arm for selector 45, typed CPacketProcBGNotice.
		/// </summary>
		public CPacketProcBGNotice stPacketProcBGNotice;
		/// <summary>
		/// Arm for selector 46, typed CPacketNewGameEndResult. It sits alongside the selector 5
		/// arm, and either may be set independently.
		/// </summary>
		public CPacketNewGameEndResult stPacketNewGameEndResult;
		/// <summary>
		/// Arm for selector 47, typed CPacketGiveUp.
		/// </summary>
		public CPacketGiveUp stPacketGiveUp;
		/// <summary>
		/// Arm for selector 48. The type is CPacketGetAllINStatus but the field is named
		/// stPacketGetAllStatus, and visualize labels it by the field name.
		/// </summary>
		public CPacketGetAllINStatus stPacketGetAllStatus;
		/// <summary>
		/// Arm for selector 49. The type is CPacketAllINStatus while the field name drops the IN.
		/// </summary>
		public CPacketAllINStatus stPacketAllStatus;
		/// <summary>
		/// Arm for selector 50. It is one of two fields spelled with the stPocket prefix, and that
		/// spelling appears in its visualize label.
		/// </summary>
		public CPocketAllInRoundResult stPocketAllInRoundResult;
		/// <summary>
		/// Arm for selector 51, the top of the contiguous range 12 to 51.
		/// </summary>
		public CPocketCueEnergyStatus stPocketCueEnergyStatus;
		/// <summary>
		/// Arm for selector 100. Selectors 52 through 99 have no field at all.
		/// </summary>
		public CPacketResetBallTool stPacketResetBallTool;
		/// <summary>
		/// Arm for selector 101, the highest selector any method here handles.
		/// </summary>
		public CPacketResetCard stPacketResetCard;
		/// <summary>
		/// Starts with every arm empty, so nothing is allocated until a selector is chosen. A fresh
		/// instance passed to pack or visualize before construct, unpack, load or a direct
		/// assignment returns TDR_ERR_ARG_IS_NULL for any handled selector.
		/// </summary>
		public CPacketMsg( ) {
			// These assignments give the same value that C# already gives uninitialised reference
			// fields, so the constructor has no effect beyond making that starting state explicit.
			stPacketTurnLimittime = null;
			stPacketLastFreeBallPos = null;
			stPacketTimeOutHint = null;
			stPacketShoot = null;
			stPacketGameEndResult = null;
			stPacketSimulationResult = null;
			stPacketCueAndMousePos = null;
			stPacketOneSpotClearInvalid = null;
			stPacketViewerGetFirstState = null;
			stPacketExchangeCue = null;
			stPacketLoose = null;
			stPacketStartPocketBallPos = null;
			stPacketOffLineNotify = null;
			stPacketOffLineReplay = null;
			stPacketSnookerPreState = null;
			stPacketSpecifyBall = null;
			stPacketUpdateWatcher = null;
			stPacketNotifyGameRecord = null;
			stPacketReqGameRecord = null;
			stPacketNotifyFarShoot = null;
			stPacketNotifyViewIdentity = null;
			stPacketNotifyViewSNKScore = null;
			stPacketRecommendJumpInfo = null;
			stPacketStart = null;
			stPacketStartAnswer = null;
			stPacketReqChangeCue = null;
			stPacketNotifyCueSetting = null;
			stPacketRspChangeCue = null;
			stPacketNotifyChat = null;
			stPacketSetTargetPocket = null;
			stPacketTurnLimittimeForHappyType = null;
			stPacketSimulationResultForHappyType = null;
			stPacketBaseInfo = null;
			stPacketMatchPlayerReady = null;
			stPacketReplayInfo = null;
			stPacketNoticeOffline = null;
			stPacketSubTicketFailed = null;
			stPacketShootFailed = null;
			stPacketSimulationTick = null;
			stPacketNotifyKick = null;
			stPacketLastIndexBallPos = null;
			stPacketHeartBeat = null;
			stPacketProcBGNotice = null;
			stPacketNewGameEndResult = null;
			stPacketGiveUp = null;
			stPacketGetAllStatus = null;
			stPacketAllStatus = null;
			stPocketAllInRoundResult = null;
			stPocketCueEnergyStatus = null;
			stPacketResetBallTool = null;
			stPacketResetCard = null;
		}
		/// <summary>
		/// This is the lowest cut version the buffer overloads accept. pack, unpack and load
		/// compare the normalised cutVer against it and return TDR_ERR_CUTVER_TOO_SMALL before
		/// touching any arm.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)(1);
		/// <summary>
		/// A caller's cutVer is replaced by this value when it is 0 or larger than it. With both
		/// constants at 1, an input of 0, 1 or 7 is forwarded to the arm as 1.
		/// </summary>
		public static readonly uint CURRVERSION = (uint)(1);
		/// <summary>
		/// Gets the arm named by selector ready to be filled in. It allocates the arm if null,
		/// otherwise keeps the existing object, then calls the arm's construct and returns that
		/// result. For example, construct(4) on an instance that already holds a stPacketShoot
		/// allocates nothing and only re-runs stPacketShoot.construct. Selectors such as 0, 10 or
		/// 52 match no test and return TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct (long selector) { 
			// Stays TDR_NO_ERROR when no branch matches, which is why an unhandled selector
			// reports success.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Each test is a separate if rather than else-if, but a selector equals at most one
			// constant, so at most one block runs per call. The same shape repeats for every arm
			// below.
			if (1 == selector) {
				// Allocation happens only when the arm is empty, so calling construct twice with
				// the same selector keeps a single object.
				if (null == this.stPacketTurnLimittime) {
					this.stPacketTurnLimittime = new CPacketTurnLimittime();
				}
				// The arm's own construct sets its starting values; this class only forwards the
				// return code.
				ret = this.stPacketTurnLimittime.construct();
				// Returning here gives the same result as falling through, because no later branch
				// can match the same selector.
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (2 == selector) {
				if (null == this.stPacketLastFreeBallPos) {
					this.stPacketLastFreeBallPos = new CPacketLastFreeBallPos();
				}
				ret = this.stPacketLastFreeBallPos.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (3 == selector) {
				if (null == this.stPacketTimeOutHint) {
					this.stPacketTimeOutHint = new CPacketTimeOutHint();
				}
				ret = this.stPacketTimeOutHint.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (4 == selector) {
				if (null == this.stPacketShoot) {
					this.stPacketShoot = new CPacketShoot();
				}
				ret = this.stPacketShoot.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (5 == selector) {
				if (null == this.stPacketGameEndResult) {
					this.stPacketGameEndResult = new CPacketGameEndResult();
				}
				ret = this.stPacketGameEndResult.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (6 == selector) {
				if (null == this.stPacketSimulationResult) {
					this.stPacketSimulationResult = new CPacketSimulationResult();
				}
				ret = this.stPacketSimulationResult.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (7 == selector) {
				if (null == this.stPacketCueAndMousePos) {
					this.stPacketCueAndMousePos = new CPacketCueAndMousePos();
				}
				ret = this.stPacketCueAndMousePos.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (8 == selector) {
				if (null == this.stPacketOneSpotClearInvalid) {
					this.stPacketOneSpotClearInvalid = new CPacketOneSpotClearInvalid();
				}
				ret = this.stPacketOneSpotClearInvalid.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (9 == selector) {
				if (null == this.stPacketViewerGetFirstState) {
					this.stPacketViewerGetFirstState = new CPacketViewerGetFirstState();
				}
				ret = this.stPacketViewerGetFirstState.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// There is no block for selectors 10 and 11 in this or any other method here, so
			// construct(10) allocates nothing and reports success.
			if (12 == selector) {
				if (null == this.stPacketExchangeCue) {
					this.stPacketExchangeCue = new CPacketExchangeCue();
				}
				ret = this.stPacketExchangeCue.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (13 == selector) {
				if (null == this.stPacketLoose) {
					this.stPacketLoose = new CPacketLoose();
				}
				ret = this.stPacketLoose.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (14 == selector) {
				if (null == this.stPacketStartPocketBallPos) {
					this.stPacketStartPocketBallPos = new CPacketStartPocketBallPos();
				}
				ret = this.stPacketStartPocketBallPos.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (15 == selector) {
				if (null == this.stPacketOffLineNotify) {
					this.stPacketOffLineNotify = new CPacketOffLineNotify();
				}
				ret = this.stPacketOffLineNotify.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (16 == selector) {
				if (null == this.stPacketOffLineReplay) {
					this.stPacketOffLineReplay = new CPacketOffLineReplay();
				}
				ret = this.stPacketOffLineReplay.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (17 == selector) {
				if (null == this.stPacketSnookerPreState) {
					this.stPacketSnookerPreState = new CPacketSnookerPreState();
				}
				ret = this.stPacketSnookerPreState.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (18 == selector) {
				if (null == this.stPacketSpecifyBall) {
					this.stPacketSpecifyBall = new CPacketSpecifyBall();
				}
				ret = this.stPacketSpecifyBall.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (19 == selector) {
				if (null == this.stPacketUpdateWatcher) {
					this.stPacketUpdateWatcher = new CPacketUpdateWatcher();
				}
				ret = this.stPacketUpdateWatcher.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (20 == selector) {
				if (null == this.stPacketNotifyGameRecord) {
					this.stPacketNotifyGameRecord = new CPacketNotifyGameRecord();
				}
				ret = this.stPacketNotifyGameRecord.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (21 == selector) {
				if (null == this.stPacketReqGameRecord) {
					this.stPacketReqGameRecord = new CPacketReqGameRecord();
				}
				ret = this.stPacketReqGameRecord.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (22 == selector) {
				if (null == this.stPacketNotifyFarShoot) {
					this.stPacketNotifyFarShoot = new CPacketNotifyFarShoot();
				}
				ret = this.stPacketNotifyFarShoot.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (23 == selector) {
				if (null == this.stPacketNotifyViewIdentity) {
					this.stPacketNotifyViewIdentity = new CPacketNotifyViewIdentity();
				}
				ret = this.stPacketNotifyViewIdentity.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (24 == selector) {
				if (null == this.stPacketNotifyViewSNKScore) {
					this.stPacketNotifyViewSNKScore = new CPacketNotifyViewSNKScore();
				}
				ret = this.stPacketNotifyViewSNKScore.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (25 == selector) {
				if (null == this.stPacketRecommendJumpInfo) {
					this.stPacketRecommendJumpInfo = new CPacketRecommendJumpInfo();
				}
				ret = this.stPacketRecommendJumpInfo.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (26 == selector) {
				if (null == this.stPacketStart) {
					this.stPacketStart = new CPacketStart();
				}
				ret = this.stPacketStart.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (27 == selector) {
				if (null == this.stPacketStartAnswer) {
					this.stPacketStartAnswer = new CPacketStartAnswer();
				}
				ret = this.stPacketStartAnswer.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (28 == selector) {
				if (null == this.stPacketReqChangeCue) {
					this.stPacketReqChangeCue = new CPacketReqChangeCue();
				}
				ret = this.stPacketReqChangeCue.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (29 == selector) {
				if (null == this.stPacketNotifyCueSetting) {
					this.stPacketNotifyCueSetting = new CPacketNotifyCueSetting();
				}
				ret = this.stPacketNotifyCueSetting.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (30 == selector) {
				if (null == this.stPacketRspChangeCue) {
					this.stPacketRspChangeCue = new CPacketRspChangeCue();
				}
				ret = this.stPacketRspChangeCue.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (31 == selector) {
				if (null == this.stPacketNotifyChat) {
					this.stPacketNotifyChat = new CPacketNotifyChat();
				}
				ret = this.stPacketNotifyChat.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (32 == selector) {
				if (null == this.stPacketSetTargetPocket) {
					this.stPacketSetTargetPocket = new CPacketSetTargetPocket();
				}
				ret = this.stPacketSetTargetPocket.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// The object created for selector 33 is a CPacketTurnLimittimeForHappyTypeV1, matching
			// the declared field type.
			if (33 == selector) {
				if (null == this.stPacketTurnLimittimeForHappyType) {
					this.stPacketTurnLimittimeForHappyType = new CPacketTurnLimittimeForHappyTypeV1();
				}
				ret = this.stPacketTurnLimittimeForHappyType.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (34 == selector) {
				if (null == this.stPacketSimulationResultForHappyType) {
					this.stPacketSimulationResultForHappyType = new CPacketSimulationResultForHappyType();
				}
				ret = this.stPacketSimulationResultForHappyType.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (35 == selector) {
				if (null == this.stPacketBaseInfo) {
					this.stPacketBaseInfo = new CPacketBaseInfo();
				}
				ret = this.stPacketBaseInfo.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 36 creates a CEmptyMessage and still calls its construct, keeping the path
			// the same as for every other arm.
			if (36 == selector) {
				if (null == this.stPacketMatchPlayerReady) {
					this.stPacketMatchPlayerReady = new CEmptyMessage();
				}
				ret = this.stPacketMatchPlayerReady.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (37 == selector) {
				if (null == this.stPacketReplayInfo) {
					this.stPacketReplayInfo = new CPacketReplayInfo();
				}
				ret = this.stPacketReplayInfo.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (38 == selector) {
				if (null == this.stPacketNoticeOffline) {
					this.stPacketNoticeOffline = new CPacketNoticeOffline();
				}
				ret = this.stPacketNoticeOffline.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (39 == selector) {
				if (null == this.stPacketSubTicketFailed) {
					this.stPacketSubTicketFailed = new CPacketSubTicketFailed();
				}
				ret = this.stPacketSubTicketFailed.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (40 == selector) {
				if (null == this.stPacketShootFailed) {
					this.stPacketShootFailed = new CPacketShootFailed();
				}
				ret = this.stPacketShootFailed.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (41 == selector) {
				if (null == this.stPacketSimulationTick) {
					this.stPacketSimulationTick = new CPacketSimulationTick();
				}
				ret = this.stPacketSimulationTick.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (42 == selector) {
				if (null == this.stPacketNotifyKick) {
					this.stPacketNotifyKick = new CPacketNotifyKick();
				}
				ret = this.stPacketNotifyKick.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (43 == selector) {
				if (null == this.stPacketLastIndexBallPos) {
					this.stPacketLastIndexBallPos = new CPacketLastIndexBallPos();
				}
				ret = this.stPacketLastIndexBallPos.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (44 == selector) {
				if (null == this.stPacketHeartBeat) {
					this.stPacketHeartBeat = new CPacketHeartBeat();
				}
				ret = this.stPacketHeartBeat.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (45 == selector) {
				if (null == this.stPacketProcBGNotice) {
					this.stPacketProcBGNotice = new CPacketProcBGNotice();
				}
				ret = this.stPacketProcBGNotice.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (46 == selector) {
				if (null == this.stPacketNewGameEndResult) {
					this.stPacketNewGameEndResult = new CPacketNewGameEndResult();
				}
				ret = this.stPacketNewGameEndResult.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (47 == selector) {
				if (null == this.stPacketGiveUp) {
					this.stPacketGiveUp = new CPacketGiveUp();
				}
				ret = this.stPacketGiveUp.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 48 fills stPacketGetAllStatus with a CPacketGetAllINStatus object.
			if (48 == selector) {
				if (null == this.stPacketGetAllStatus) {
					this.stPacketGetAllStatus = new CPacketGetAllINStatus();
				}
				ret = this.stPacketGetAllStatus.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (49 == selector) {
				if (null == this.stPacketAllStatus) {
					this.stPacketAllStatus = new CPacketAllINStatus();
				}
				ret = this.stPacketAllStatus.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (50 == selector) {
				if (null == this.stPocketAllInRoundResult) {
					this.stPocketAllInRoundResult = new CPocketAllInRoundResult();
				}
				ret = this.stPocketAllInRoundResult.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 51 is the last arm in the run that starts at 12.
			if (51 == selector) {
				if (null == this.stPocketCueEnergyStatus) {
					this.stPocketCueEnergyStatus = new CPocketCueEnergyStatus();
				}
				ret = this.stPocketCueEnergyStatus.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Values 52 through 99 match nothing, so the next handled selector after 51 is 100.
			if (100 == selector) {
				if (null == this.stPacketResetBallTool) {
					this.stPacketResetBallTool = new CPacketResetBallTool();
				}
				ret = this.stPacketResetBallTool.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// 101 is the largest selector with an arm; any higher value reaches the final return
			// with TDR_NO_ERROR.
			if (101 == selector) {
				if (null == this.stPacketResetCard) {
					this.stPacketResetCard = new CPacketResetCard();
				}
				ret = this.stPacketResetCard.construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Failures return early, so this line always yields TDR_NO_ERROR, whether the matching
			// arm succeeded or no arm matched.
			return ret;
		}
		/// <summary>
		/// Packs the selected arm into a caller-supplied byte array. It validates the array against
		/// size, builds a TdrWriteBuf from the array and size, and forwards to the TdrWriteBuf
		/// overload. On success, buffer and usedSize are replaced with values read back from the
		/// write buffer; on any error, both keep the values the caller passed in.
		/// </summary>
		public TdrError.ErrorType pack (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) { 
			// Rejects an empty array, or a size larger than the array (for example a 64-byte array
			// with size 128), before any buffer object is built. A size smaller than the array is
			// accepted.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// buffer is passed by ref into the TdrWriteBuf constructor, and the array that ends up
			// in use is read back through getBeginPtr below.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			// The selector and cutVer are forwarded unchanged; the inner overload does the version
			// clamp and the dispatch.
			TdrError.ErrorType ret = this.pack(selector,ref destBuf,cutVer);
			// Outputs are copied back only on success, so after a failed pack usedSize still holds
			// the caller's old value and means nothing.
			if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
				// The buffer reference is reassigned to whatever getBeginPtr returns. Callers
				// should use the array left in buffer after the call, not a copy of the reference
				// taken before it.
				buffer = destBuf.getBeginPtr();
				// usedSize becomes the byte count the write buffer reports after the arm's pack.
				usedSize = destBuf.getUsedSize();
				}
			// Returns the inner result as it is, including TDR_ERR_ARG_IS_NULL when the selected
			// arm is empty.
			return ret;
		}
		/// <summary>
		/// Writes the encoding of the selected arm, and only that arm, to destBuf. No selector or
		/// other header is written here, so the reader must learn the selector some other way and
		/// pass the same number to unpack or load. The arm must already be non-null, because unlike
		/// construct and unpack this method never allocates.
		/// </summary>
		public TdrError.ErrorType pack (long selector, ref TdrWriteBuf destBuf, uint cutVer) { 
			// Normalises cutVer: 0 means the current version, and any value above CURRVERSION is
			// lowered to it. With CURRVERSION at 1, cutVer 0 becomes 1, cutVer 3 becomes 1, and
			// cutVer 1 stays 1.
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			// This check runs after normalisation, so it compares the adjusted value. While
			// BASEVERSION and CURRVERSION are both 1, every input passes.
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// This default is the result for a selector without an arm; nothing is written and the
			// call succeeds.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Branch for selector 1. Each later branch repeats the same null check, delegated pack
			// and early return, changing only the constant and the field.
			if (1 == selector) {
				// An empty arm is reported as TDR_ERR_ARG_IS_NULL before any byte is written, for
				// example pack(1, ...) on a fresh CPacketMsg. Call construct(1) or assign the
				// field first.
				if (null == this.stPacketTurnLimittime) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The arm receives the normalised cutVer, not the value the caller originally
				// passed.
				ret = this.stPacketTurnLimittime.pack( ref destBuf, cutVer);
				// The arm's error code goes straight back to the caller; the byte-array wrapper
				// then leaves buffer and usedSize unchanged.
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (2 == selector) {
				if (null == this.stPacketLastFreeBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketLastFreeBallPos.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (3 == selector) {
				if (null == this.stPacketTimeOutHint) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketTimeOutHint.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (4 == selector) {
				if (null == this.stPacketShoot) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketShoot.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (5 == selector) {
				if (null == this.stPacketGameEndResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketGameEndResult.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (6 == selector) {
				if (null == this.stPacketSimulationResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSimulationResult.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (7 == selector) {
				if (null == this.stPacketCueAndMousePos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketCueAndMousePos.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (8 == selector) {
				if (null == this.stPacketOneSpotClearInvalid) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketOneSpotClearInvalid.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (9 == selector) {
				if (null == this.stPacketViewerGetFirstState) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketViewerGetFirstState.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// pack with selector 10 or 11 matches nothing, writes nothing and still returns
			// TDR_NO_ERROR, so the result does not tell those selectors apart from a successful
			// write.
			if (12 == selector) {
				if (null == this.stPacketExchangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketExchangeCue.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (13 == selector) {
				if (null == this.stPacketLoose) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketLoose.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (14 == selector) {
				if (null == this.stPacketStartPocketBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketStartPocketBallPos.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (15 == selector) {
				if (null == this.stPacketOffLineNotify) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketOffLineNotify.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (16 == selector) {
				if (null == this.stPacketOffLineReplay) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketOffLineReplay.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (17 == selector) {
				if (null == this.stPacketSnookerPreState) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSnookerPreState.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (18 == selector) {
				if (null == this.stPacketSpecifyBall) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSpecifyBall.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (19 == selector) {
				if (null == this.stPacketUpdateWatcher) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketUpdateWatcher.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (20 == selector) {
				if (null == this.stPacketNotifyGameRecord) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyGameRecord.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (21 == selector) {
				if (null == this.stPacketReqGameRecord) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketReqGameRecord.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (22 == selector) {
				if (null == this.stPacketNotifyFarShoot) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyFarShoot.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (23 == selector) {
				if (null == this.stPacketNotifyViewIdentity) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyViewIdentity.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (24 == selector) {
				if (null == this.stPacketNotifyViewSNKScore) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyViewSNKScore.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (25 == selector) {
				if (null == this.stPacketRecommendJumpInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketRecommendJumpInfo.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (26 == selector) {
				if (null == this.stPacketStart) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketStart.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (27 == selector) {
				if (null == this.stPacketStartAnswer) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketStartAnswer.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (28 == selector) {
				if (null == this.stPacketReqChangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketReqChangeCue.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (29 == selector) {
				if (null == this.stPacketNotifyCueSetting) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyCueSetting.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (30 == selector) {
				if (null == this.stPacketRspChangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketRspChangeCue.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (31 == selector) {
				if (null == this.stPacketNotifyChat) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyChat.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (32 == selector) {
				if (null == this.stPacketSetTargetPocket) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSetTargetPocket.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 33 packs the CPacketTurnLimittimeForHappyTypeV1 object held in
			// stPacketTurnLimittimeForHappyType.
			if (33 == selector) {
				if (null == this.stPacketTurnLimittimeForHappyType) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketTurnLimittimeForHappyType.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (34 == selector) {
				if (null == this.stPacketSimulationResultForHappyType) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSimulationResultForHappyType.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (35 == selector) {
				if (null == this.stPacketBaseInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketBaseInfo.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Even the CEmptyMessage arm must be non-null for pack(36) to succeed;
			// CEmptyMessage.pack decides what, if anything, it writes.
			if (36 == selector) {
				if (null == this.stPacketMatchPlayerReady) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketMatchPlayerReady.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (37 == selector) {
				if (null == this.stPacketReplayInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketReplayInfo.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (38 == selector) {
				if (null == this.stPacketNoticeOffline) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNoticeOffline.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (39 == selector) {
				if (null == this.stPacketSubTicketFailed) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSubTicketFailed.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (40 == selector) {
				if (null == this.stPacketShootFailed) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketShootFailed.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (41 == selector) {
				if (null == this.stPacketSimulationTick) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketSimulationTick.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (42 == selector) {
				if (null == this.stPacketNotifyKick) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNotifyKick.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (43 == selector) {
				if (null == this.stPacketLastIndexBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketLastIndexBallPos.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (44 == selector) {
				if (null == this.stPacketHeartBeat) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketHeartBeat.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (45 == selector) {
				if (null == this.stPacketProcBGNotice) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketProcBGNotice.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (46 == selector) {
				if (null == this.stPacketNewGameEndResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketNewGameEndResult.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (47 == selector) {
				if (null == this.stPacketGiveUp) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketGiveUp.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selectors 48 and 49 pack the IN-named types CPacketGetAllINStatus and
			// CPacketAllINStatus through fields whose names leave out IN.
			if (48 == selector) {
				if (null == this.stPacketGetAllStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketGetAllStatus.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (49 == selector) {
				if (null == this.stPacketAllStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketAllStatus.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Arm 50 is one of the two stPocket-spelled fields; its null check and delegation work
			// the same way as the others.
			if (50 == selector) {
				if (null == this.stPocketAllInRoundResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPocketAllInRoundResult.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (51 == selector) {
				if (null == this.stPocketCueEnergyStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPocketCueEnergyStatus.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// After 51 the next handled value is 100, so pack(75, ...) writes nothing and returns
			// TDR_NO_ERROR.
			if (100 == selector) {
				if (null == this.stPacketResetBallTool) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketResetBallTool.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 101 is the last arm; a call that reaches the end without a match keeps ret
			// at its default.
			if (101 == selector) {
				if (null == this.stPacketResetCard) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = this.stPacketResetCard.pack( ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Every failing branch has already returned, so this is always TDR_NO_ERROR.
			return ret;
		}
		/// <summary>
		/// Decodes the selected arm from a byte array by wrapping it in a TdrReadBuf over size
		/// bytes and calling the TdrReadBuf overload. Unlike pack, it sets usedSize on both success
		/// and failure.
		/// </summary>
		public TdrError.ErrorType unpack (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) { 
			// This is the same guard as in pack: an empty array, or a size larger than the array,
			// returns TDR_ERR_INVALID_BUFFER_PARAMETER and leaves usedSize as the caller set it.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// The read buffer is built from the array reference and size, and this method never
			// reassigns buffer itself.
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			// The result is kept but not checked before usedSize is filled in.
			TdrError.ErrorType ret = this.unpack(selector,ref srcBuf,cutVer);
			// usedSize is written even after an error, so callers comparing it with size must
			// check ret first; its value is whatever srcBuf reports at this point.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Reads the selected arm from srcBuf. It creates the arm first if it is null; otherwise it
		/// decodes into the existing object. Only that arm changes, so decoding selector 6 after
		/// selector 4 leaves the old stPacketShoot in place next to the new
		/// stPacketSimulationResult.
		/// </summary>
		public TdrError.ErrorType unpack (long selector, ref TdrReadBuf srcBuf, uint cutVer) { 
			// Uses the same cutVer clamp as pack, so a reader passing 0 decodes with version 1.
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			// Returns before any arm is allocated, so this error changes no field.
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// For an unknown selector this stays TDR_NO_ERROR, and this method reads nothing from
			// srcBuf and allocates nothing.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Branch for selector 1. The later branches repeat its allocate-if-null, delegate and
			// early-return steps for their own arm.
			if (1 == selector) {
				// Allocating on demand lets a fresh CPacketMsg decode any handled selector without
				// first calling construct.
				if (null == this.stPacketTurnLimittime) {
					this.stPacketTurnLimittime = new CPacketTurnLimittime();
				}
				// The arm is not reset here, so whether values from an earlier decode survive
				// depends on the arm's own unpack.
				ret = this.stPacketTurnLimittime.unpack( ref srcBuf, cutVer);
				// On failure the newly allocated arm stays in the field, so a non-null arm does
				// not show that the decode succeeded.
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (2 == selector) {
				if (null == this.stPacketLastFreeBallPos) {
					this.stPacketLastFreeBallPos = new CPacketLastFreeBallPos();
				}
				ret = this.stPacketLastFreeBallPos.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (3 == selector) {
				if (null == this.stPacketTimeOutHint) {
					this.stPacketTimeOutHint = new CPacketTimeOutHint();
				}
				ret = this.stPacketTimeOutHint.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (4 == selector) {
				if (null == this.stPacketShoot) {
					this.stPacketShoot = new CPacketShoot();
				}
				ret = this.stPacketShoot.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (5 == selector) {
				if (null == this.stPacketGameEndResult) {
					this.stPacketGameEndResult = new CPacketGameEndResult();
				}
				ret = this.stPacketGameEndResult.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (6 == selector) {
				if (null == this.stPacketSimulationResult) {
					this.stPacketSimulationResult = new CPacketSimulationResult();
				}
				ret = this.stPacketSimulationResult.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (7 == selector) {
				if (null == this.stPacketCueAndMousePos) {
					this.stPacketCueAndMousePos = new CPacketCueAndMousePos();
				}
				ret = this.stPacketCueAndMousePos.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (8 == selector) {
				if (null == this.stPacketOneSpotClearInvalid) {
					this.stPacketOneSpotClearInvalid = new CPacketOneSpotClearInvalid();
				}
				ret = this.stPacketOneSpotClearInvalid.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (9 == selector) {
				if (null == this.stPacketViewerGetFirstState) {
					this.stPacketViewerGetFirstState = new CPacketViewerGetFirstState();
				}
				ret = this.stPacketViewerGetFirstState.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selectors 10 and 11 decode nothing: the call succeeds without this method reading
			// from srcBuf.
			if (12 == selector) {
				if (null == this.stPacketExchangeCue) {
					this.stPacketExchangeCue = new CPacketExchangeCue();
				}
				ret = this.stPacketExchangeCue.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (13 == selector) {
				if (null == this.stPacketLoose) {
					this.stPacketLoose = new CPacketLoose();
				}
				ret = this.stPacketLoose.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (14 == selector) {
				if (null == this.stPacketStartPocketBallPos) {
					this.stPacketStartPocketBallPos = new CPacketStartPocketBallPos();
				}
				ret = this.stPacketStartPocketBallPos.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (15 == selector) {
				if (null == this.stPacketOffLineNotify) {
					this.stPacketOffLineNotify = new CPacketOffLineNotify();
				}
				ret = this.stPacketOffLineNotify.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (16 == selector) {
				if (null == this.stPacketOffLineReplay) {
					this.stPacketOffLineReplay = new CPacketOffLineReplay();
				}
				ret = this.stPacketOffLineReplay.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (17 == selector) {
				if (null == this.stPacketSnookerPreState) {
					this.stPacketSnookerPreState = new CPacketSnookerPreState();
				}
				ret = this.stPacketSnookerPreState.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (18 == selector) {
				if (null == this.stPacketSpecifyBall) {
					this.stPacketSpecifyBall = new CPacketSpecifyBall();
				}
				ret = this.stPacketSpecifyBall.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (19 == selector) {
				if (null == this.stPacketUpdateWatcher) {
					this.stPacketUpdateWatcher = new CPacketUpdateWatcher();
				}
				ret = this.stPacketUpdateWatcher.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (20 == selector) {
				if (null == this.stPacketNotifyGameRecord) {
					this.stPacketNotifyGameRecord = new CPacketNotifyGameRecord();
				}
				ret = this.stPacketNotifyGameRecord.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (21 == selector) {
				if (null == this.stPacketReqGameRecord) {
					this.stPacketReqGameRecord = new CPacketReqGameRecord();
				}
				ret = this.stPacketReqGameRecord.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (22 == selector) {
				if (null == this.stPacketNotifyFarShoot) {
					this.stPacketNotifyFarShoot = new CPacketNotifyFarShoot();
				}
				ret = this.stPacketNotifyFarShoot.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (23 == selector) {
				if (null == this.stPacketNotifyViewIdentity) {
					this.stPacketNotifyViewIdentity = new CPacketNotifyViewIdentity();
				}
				ret = this.stPacketNotifyViewIdentity.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (24 == selector) {
				if (null == this.stPacketNotifyViewSNKScore) {
					this.stPacketNotifyViewSNKScore = new CPacketNotifyViewSNKScore();
				}
				ret = this.stPacketNotifyViewSNKScore.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (25 == selector) {
				if (null == this.stPacketRecommendJumpInfo) {
					this.stPacketRecommendJumpInfo = new CPacketRecommendJumpInfo();
				}
				ret = this.stPacketRecommendJumpInfo.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (26 == selector) {
				if (null == this.stPacketStart) {
					this.stPacketStart = new CPacketStart();
				}
				ret = this.stPacketStart.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (27 == selector) {
				if (null == this.stPacketStartAnswer) {
					this.stPacketStartAnswer = new CPacketStartAnswer();
				}
				ret = this.stPacketStartAnswer.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (28 == selector) {
				if (null == this.stPacketReqChangeCue) {
					this.stPacketReqChangeCue = new CPacketReqChangeCue();
				}
				ret = this.stPacketReqChangeCue.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (29 == selector) {
				if (null == this.stPacketNotifyCueSetting) {
					this.stPacketNotifyCueSetting = new CPacketNotifyCueSetting();
				}
				ret = this.stPacketNotifyCueSetting.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (30 == selector) {
				if (null == this.stPacketRspChangeCue) {
					this.stPacketRspChangeCue = new CPacketRspChangeCue();
				}
				ret = this.stPacketRspChangeCue.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (31 == selector) {
				if (null == this.stPacketNotifyChat) {
					this.stPacketNotifyChat = new CPacketNotifyChat();
				}
				ret = this.stPacketNotifyChat.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (32 == selector) {
				if (null == this.stPacketSetTargetPocket) {
					this.stPacketSetTargetPocket = new CPacketSetTargetPocket();
				}
				ret = this.stPacketSetTargetPocket.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// A fresh arm for selector 33 is created as CPacketTurnLimittimeForHappyTypeV1, so
			// decoded data always lands in that type.
			if (33 == selector) {
				if (null == this.stPacketTurnLimittimeForHappyType) {
					this.stPacketTurnLimittimeForHappyType = new CPacketTurnLimittimeForHappyTypeV1();
				}
				ret = this.stPacketTurnLimittimeForHappyType.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (34 == selector) {
				if (null == this.stPacketSimulationResultForHappyType) {
					this.stPacketSimulationResultForHappyType = new CPacketSimulationResultForHappyType();
				}
				ret = this.stPacketSimulationResultForHappyType.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (35 == selector) {
				if (null == this.stPacketBaseInfo) {
					this.stPacketBaseInfo = new CPacketBaseInfo();
				}
				ret = this.stPacketBaseInfo.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 36 decodes through a CEmptyMessage object like any other arm.
			if (36 == selector) {
				if (null == this.stPacketMatchPlayerReady) {
					this.stPacketMatchPlayerReady = new CEmptyMessage();
				}
				ret = this.stPacketMatchPlayerReady.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (37 == selector) {
				if (null == this.stPacketReplayInfo) {
					this.stPacketReplayInfo = new CPacketReplayInfo();
				}
				ret = this.stPacketReplayInfo.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (38 == selector) {
				if (null == this.stPacketNoticeOffline) {
					this.stPacketNoticeOffline = new CPacketNoticeOffline();
				}
				ret = this.stPacketNoticeOffline.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (39 == selector) {
				if (null == this.stPacketSubTicketFailed) {
					this.stPacketSubTicketFailed = new CPacketSubTicketFailed();
				}
				ret = this.stPacketSubTicketFailed.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (40 == selector) {
				if (null == this.stPacketShootFailed) {
					this.stPacketShootFailed = new CPacketShootFailed();
				}
				ret = this.stPacketShootFailed.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (41 == selector) {
				if (null == this.stPacketSimulationTick) {
					this.stPacketSimulationTick = new CPacketSimulationTick();
				}
				ret = this.stPacketSimulationTick.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (42 == selector) {
				if (null == this.stPacketNotifyKick) {
					this.stPacketNotifyKick = new CPacketNotifyKick();
				}
				ret = this.stPacketNotifyKick.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (43 == selector) {
				if (null == this.stPacketLastIndexBallPos) {
					this.stPacketLastIndexBallPos = new CPacketLastIndexBallPos();
				}
				ret = this.stPacketLastIndexBallPos.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (44 == selector) {
				if (null == this.stPacketHeartBeat) {
					this.stPacketHeartBeat = new CPacketHeartBeat();
				}
				ret = this.stPacketHeartBeat.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (45 == selector) {
				if (null == this.stPacketProcBGNotice) {
					this.stPacketProcBGNotice = new CPacketProcBGNotice();
				}
				ret = this.stPacketProcBGNotice.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (46 == selector) {
				if (null == this.stPacketNewGameEndResult) {
					this.stPacketNewGameEndResult = new CPacketNewGameEndResult();
				}
				ret = this.stPacketNewGameEndResult.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (47 == selector) {
				if (null == this.stPacketGiveUp) {
					this.stPacketGiveUp = new CPacketGiveUp();
				}
				ret = this.stPacketGiveUp.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 48 reads into a CPacketGetAllINStatus stored in stPacketGetAllStatus.
			if (48 == selector) {
				if (null == this.stPacketGetAllStatus) {
					this.stPacketGetAllStatus = new CPacketGetAllINStatus();
				}
				ret = this.stPacketGetAllStatus.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (49 == selector) {
				if (null == this.stPacketAllStatus) {
					this.stPacketAllStatus = new CPacketAllINStatus();
				}
				ret = this.stPacketAllStatus.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selectors 50 and 51 fill the two stPocket-prefixed fields.
			if (50 == selector) {
				if (null == this.stPocketAllInRoundResult) {
					this.stPocketAllInRoundResult = new CPocketAllInRoundResult();
				}
				ret = this.stPocketAllInRoundResult.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (51 == selector) {
				if (null == this.stPocketCueEnergyStatus) {
					this.stPocketCueEnergyStatus = new CPocketCueEnergyStatus();
				}
				ret = this.stPocketCueEnergyStatus.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// 100 follows 51 with no arms in between, so unpack(60, ...) returns TDR_NO_ERROR and
			// reads nothing.
			if (100 == selector) {
				if (null == this.stPacketResetBallTool) {
					this.stPacketResetBallTool = new CPacketResetBallTool();
				}
				ret = this.stPacketResetBallTool.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// This is the last arm; selectors above 101 behave like the gaps.
			if (101 == selector) {
				if (null == this.stPacketResetCard) {
					this.stPacketResetCard = new CPacketResetCard();
				}
				ret = this.stPacketResetCard.unpack( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Only a successful decode or an unmatched selector reaches this line, so it returns
			// TDR_NO_ERROR.
			return ret;
		}
		/// <summary>
		/// The byte-array entry to load has the same shape as the unpack wrapper: the same length
		/// guard, a TdrReadBuf over size bytes, and usedSize filled in whatever the outcome.
		/// </summary>
		public TdrError.ErrorType load (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) { 
			// A rejected array returns here, before usedSize is touched.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			// Dispatches to the TdrReadBuf overload of load rather than unpack, which is the only
			// difference from the unpack wrapper.
			TdrError.ErrorType ret = this.load(selector,ref srcBuf,cutVer);
			// As with unpack, usedSize is set even when ret reports an error.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Follows the unpack path arm for arm, with two differences: disableEndian is called on
		/// srcBuf first, and each arm's load method is called in place of its unpack. Arms are
		/// still created on demand and reused, and other arms are left untouched.
		/// </summary>
		public TdrError.ErrorType load (long selector, ref TdrReadBuf srcBuf, uint cutVer) { 
			// This call comes before the version check, so it runs even when the method then
			// returns TDR_ERR_CUTVER_TOO_SMALL. It acts on the caller's srcBuf, which is passed by
			// ref.
			srcBuf.disableEndian();
			// Uses the same clamp as pack and unpack, so a cutVer of 9 is read as 1.
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			// This cannot fail while both version constants are 1, because the clamp above already
			// makes cutVer 1.
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Branch for selector 1; as in unpack, a null arm is created and then asked to load
			// itself.
			if (1 == selector) {
				if (null == this.stPacketTurnLimittime) {
					this.stPacketTurnLimittime = new CPacketTurnLimittime();
				}
				// Calls the arm's load, not its unpack, and passes the normalised cutVer.
				ret = this.stPacketTurnLimittime.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (2 == selector) {
				if (null == this.stPacketLastFreeBallPos) {
					this.stPacketLastFreeBallPos = new CPacketLastFreeBallPos();
				}
				ret = this.stPacketLastFreeBallPos.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (3 == selector) {
				if (null == this.stPacketTimeOutHint) {
					this.stPacketTimeOutHint = new CPacketTimeOutHint();
				}
				ret = this.stPacketTimeOutHint.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (4 == selector) {
				if (null == this.stPacketShoot) {
					this.stPacketShoot = new CPacketShoot();
				}
				ret = this.stPacketShoot.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (5 == selector) {
				if (null == this.stPacketGameEndResult) {
					this.stPacketGameEndResult = new CPacketGameEndResult();
				}
				ret = this.stPacketGameEndResult.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (6 == selector) {
				if (null == this.stPacketSimulationResult) {
					this.stPacketSimulationResult = new CPacketSimulationResult();
				}
				ret = this.stPacketSimulationResult.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (7 == selector) {
				if (null == this.stPacketCueAndMousePos) {
					this.stPacketCueAndMousePos = new CPacketCueAndMousePos();
				}
				ret = this.stPacketCueAndMousePos.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (8 == selector) {
				if (null == this.stPacketOneSpotClearInvalid) {
					this.stPacketOneSpotClearInvalid = new CPacketOneSpotClearInvalid();
				}
				ret = this.stPacketOneSpotClearInvalid.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (9 == selector) {
				if (null == this.stPacketViewerGetFirstState) {
					this.stPacketViewerGetFirstState = new CPacketViewerGetFirstState();
				}
				ret = this.stPacketViewerGetFirstState.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// There is no branch for 10 or 11 here either, so load(10, ...) succeeds without
			// reading.
			if (12 == selector) {
				if (null == this.stPacketExchangeCue) {
					this.stPacketExchangeCue = new CPacketExchangeCue();
				}
				ret = this.stPacketExchangeCue.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (13 == selector) {
				if (null == this.stPacketLoose) {
					this.stPacketLoose = new CPacketLoose();
				}
				ret = this.stPacketLoose.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (14 == selector) {
				if (null == this.stPacketStartPocketBallPos) {
					this.stPacketStartPocketBallPos = new CPacketStartPocketBallPos();
				}
				ret = this.stPacketStartPocketBallPos.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (15 == selector) {
				if (null == this.stPacketOffLineNotify) {
					this.stPacketOffLineNotify = new CPacketOffLineNotify();
				}
				ret = this.stPacketOffLineNotify.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (16 == selector) {
				if (null == this.stPacketOffLineReplay) {
					this.stPacketOffLineReplay = new CPacketOffLineReplay();
				}
				ret = this.stPacketOffLineReplay.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (17 == selector) {
				if (null == this.stPacketSnookerPreState) {
					this.stPacketSnookerPreState = new CPacketSnookerPreState();
				}
				ret = this.stPacketSnookerPreState.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (18 == selector) {
				if (null == this.stPacketSpecifyBall) {
					this.stPacketSpecifyBall = new CPacketSpecifyBall();
				}
				ret = this.stPacketSpecifyBall.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (19 == selector) {
				if (null == this.stPacketUpdateWatcher) {
					this.stPacketUpdateWatcher = new CPacketUpdateWatcher();
				}
				ret = this.stPacketUpdateWatcher.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (20 == selector) {
				if (null == this.stPacketNotifyGameRecord) {
					this.stPacketNotifyGameRecord = new CPacketNotifyGameRecord();
				}
				ret = this.stPacketNotifyGameRecord.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (21 == selector) {
				if (null == this.stPacketReqGameRecord) {
					this.stPacketReqGameRecord = new CPacketReqGameRecord();
				}
				ret = this.stPacketReqGameRecord.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (22 == selector) {
				if (null == this.stPacketNotifyFarShoot) {
					this.stPacketNotifyFarShoot = new CPacketNotifyFarShoot();
				}
				ret = this.stPacketNotifyFarShoot.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (23 == selector) {
				if (null == this.stPacketNotifyViewIdentity) {
					this.stPacketNotifyViewIdentity = new CPacketNotifyViewIdentity();
				}
				ret = this.stPacketNotifyViewIdentity.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (24 == selector) {
				if (null == this.stPacketNotifyViewSNKScore) {
					this.stPacketNotifyViewSNKScore = new CPacketNotifyViewSNKScore();
				}
				ret = this.stPacketNotifyViewSNKScore.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (25 == selector) {
				if (null == this.stPacketRecommendJumpInfo) {
					this.stPacketRecommendJumpInfo = new CPacketRecommendJumpInfo();
				}
				ret = this.stPacketRecommendJumpInfo.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (26 == selector) {
				if (null == this.stPacketStart) {
					this.stPacketStart = new CPacketStart();
				}
				ret = this.stPacketStart.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (27 == selector) {
				if (null == this.stPacketStartAnswer) {
					this.stPacketStartAnswer = new CPacketStartAnswer();
				}
				ret = this.stPacketStartAnswer.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (28 == selector) {
				if (null == this.stPacketReqChangeCue) {
					this.stPacketReqChangeCue = new CPacketReqChangeCue();
				}
				ret = this.stPacketReqChangeCue.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (29 == selector) {
				if (null == this.stPacketNotifyCueSetting) {
					this.stPacketNotifyCueSetting = new CPacketNotifyCueSetting();
				}
				ret = this.stPacketNotifyCueSetting.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (30 == selector) {
				if (null == this.stPacketRspChangeCue) {
					this.stPacketRspChangeCue = new CPacketRspChangeCue();
				}
				ret = this.stPacketRspChangeCue.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (31 == selector) {
				if (null == this.stPacketNotifyChat) {
					this.stPacketNotifyChat = new CPacketNotifyChat();
				}
				ret = this.stPacketNotifyChat.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (32 == selector) {
				if (null == this.stPacketSetTargetPocket) {
					this.stPacketSetTargetPocket = new CPacketSetTargetPocket();
				}
				ret = this.stPacketSetTargetPocket.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 33 uses the same V1 type as the other reading paths.
			if (33 == selector) {
				if (null == this.stPacketTurnLimittimeForHappyType) {
					this.stPacketTurnLimittimeForHappyType = new CPacketTurnLimittimeForHappyTypeV1();
				}
				ret = this.stPacketTurnLimittimeForHappyType.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (34 == selector) {
				if (null == this.stPacketSimulationResultForHappyType) {
					this.stPacketSimulationResultForHappyType = new CPacketSimulationResultForHappyType();
				}
				ret = this.stPacketSimulationResultForHappyType.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (35 == selector) {
				if (null == this.stPacketBaseInfo) {
					this.stPacketBaseInfo = new CPacketBaseInfo();
				}
				ret = this.stPacketBaseInfo.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 36 loads into a CEmptyMessage.
			if (36 == selector) {
				if (null == this.stPacketMatchPlayerReady) {
					this.stPacketMatchPlayerReady = new CEmptyMessage();
				}
				ret = this.stPacketMatchPlayerReady.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (37 == selector) {
				if (null == this.stPacketReplayInfo) {
					this.stPacketReplayInfo = new CPacketReplayInfo();
				}
				ret = this.stPacketReplayInfo.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (38 == selector) {
				if (null == this.stPacketNoticeOffline) {
					this.stPacketNoticeOffline = new CPacketNoticeOffline();
				}
				ret = this.stPacketNoticeOffline.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (39 == selector) {
				if (null == this.stPacketSubTicketFailed) {
					this.stPacketSubTicketFailed = new CPacketSubTicketFailed();
				}
				ret = this.stPacketSubTicketFailed.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (40 == selector) {
				if (null == this.stPacketShootFailed) {
					this.stPacketShootFailed = new CPacketShootFailed();
				}
				ret = this.stPacketShootFailed.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (41 == selector) {
				if (null == this.stPacketSimulationTick) {
					this.stPacketSimulationTick = new CPacketSimulationTick();
				}
				ret = this.stPacketSimulationTick.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (42 == selector) {
				if (null == this.stPacketNotifyKick) {
					this.stPacketNotifyKick = new CPacketNotifyKick();
				}
				ret = this.stPacketNotifyKick.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (43 == selector) {
				if (null == this.stPacketLastIndexBallPos) {
					this.stPacketLastIndexBallPos = new CPacketLastIndexBallPos();
				}
				ret = this.stPacketLastIndexBallPos.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (44 == selector) {
				if (null == this.stPacketHeartBeat) {
					this.stPacketHeartBeat = new CPacketHeartBeat();
				}
				ret = this.stPacketHeartBeat.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (45 == selector) {
				if (null == this.stPacketProcBGNotice) {
					this.stPacketProcBGNotice = new CPacketProcBGNotice();
				}
				ret = this.stPacketProcBGNotice.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (46 == selector) {
				if (null == this.stPacketNewGameEndResult) {
					this.stPacketNewGameEndResult = new CPacketNewGameEndResult();
				}
				ret = this.stPacketNewGameEndResult.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (47 == selector) {
				if (null == this.stPacketGiveUp) {
					this.stPacketGiveUp = new CPacketGiveUp();
				}
				ret = this.stPacketGiveUp.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 48 loads into a CPacketGetAllINStatus.
			if (48 == selector) {
				if (null == this.stPacketGetAllStatus) {
					this.stPacketGetAllStatus = new CPacketGetAllINStatus();
				}
				ret = this.stPacketGetAllStatus.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (49 == selector) {
				if (null == this.stPacketAllStatus) {
					this.stPacketAllStatus = new CPacketAllINStatus();
				}
				ret = this.stPacketAllStatus.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (50 == selector) {
				if (null == this.stPocketAllInRoundResult) {
					this.stPocketAllInRoundResult = new CPocketAllInRoundResult();
				}
				ret = this.stPocketAllInRoundResult.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (51 == selector) {
				if (null == this.stPocketCueEnergyStatus) {
					this.stPocketCueEnergyStatus = new CPocketCueEnergyStatus();
				}
				ret = this.stPocketCueEnergyStatus.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// The jump from 51 to 100 matches every other method here, so construct, pack, unpack,
			// load and visualize all handle the same set of selectors.
			if (100 == selector) {
				if (null == this.stPacketResetBallTool) {
					this.stPacketResetBallTool = new CPacketResetBallTool();
				}
				ret = this.stPacketResetBallTool.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 101 is the final branch; later values end at the return below.
			if (101 == selector) {
				if (null == this.stPacketResetCard) {
					this.stPacketResetCard = new CPacketResetCard();
				}
				ret = this.stPacketResetCard.load( ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Every error has already returned early, so this is always TDR_NO_ERROR.
			return ret;
		}
		/// <summary>
		/// Renders the selected arm as text into a new TdrVisualBuf and returns its string through
		/// buffer. It is private, so outside code must use the TdrVisualBuf overload.
		/// </summary>
		private TdrError.ErrorType visualize (long selector, ref string buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			// indent and separator pass through unchanged, so a negative indent also keeps the
			// nested arm at that same value.
			TdrError.ErrorType ret = this.visualize(selector,ref destBuf,indent,separator);
			// buffer is assigned even when ret is an error, so it can hold the label or partial
			// text of an arm that failed to print.
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		/// <summary>
		/// Prints a bracketed label holding the field name, then the arm's own text. The selected
		/// arm must exist, and no cutVer is taken, so the object is printed as it is without a
		/// version check. Unhandled selectors print nothing and return TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType visualize (long selector, ref TdrVisualBuf destBuf, int indent, char separator) {
			// This default is returned for selectors without an arm.
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Branch for selector 1; every branch below prints its own field name in the same two
			// steps.
			if (1 == selector) {
				// An empty arm stops the call before anything is printed for it.
				if (null == this.stPacketTurnLimittime) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The label is the literal field name in square brackets, for example
				// "[stPacketTurnLimittime]", printed at the caller's indent. The final true
				// argument is passed the same way for every arm.
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketTurnLimittime]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				// A negative indent is passed down unchanged, and a non-negative one is raised by
				// one so the arm's fields print one level below the label. Indent 2 puts the label
				// at 2 and the arm at 3; indent -1 gives -1 for both.
				if (0 > indent) {
				ret = this.stPacketTurnLimittime.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketTurnLimittime.visualize( ref destBuf, indent + 1, separator);
				}
				// If the arm fails to print, the label already added by printVariable stays in
				// destBuf.
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (2 == selector) {
				if (null == this.stPacketLastFreeBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketLastFreeBallPos]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketLastFreeBallPos.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketLastFreeBallPos.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (3 == selector) {
				if (null == this.stPacketTimeOutHint) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketTimeOutHint]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketTimeOutHint.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketTimeOutHint.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (4 == selector) {
				if (null == this.stPacketShoot) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketShoot]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketShoot.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketShoot.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (5 == selector) {
				if (null == this.stPacketGameEndResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketGameEndResult]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketGameEndResult.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketGameEndResult.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (6 == selector) {
				if (null == this.stPacketSimulationResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSimulationResult]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSimulationResult.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSimulationResult.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (7 == selector) {
				if (null == this.stPacketCueAndMousePos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketCueAndMousePos]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketCueAndMousePos.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketCueAndMousePos.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (8 == selector) {
				if (null == this.stPacketOneSpotClearInvalid) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketOneSpotClearInvalid]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketOneSpotClearInvalid.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketOneSpotClearInvalid.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (9 == selector) {
				if (null == this.stPacketViewerGetFirstState) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketViewerGetFirstState]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketViewerGetFirstState.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketViewerGetFirstState.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Nothing is printed for 10 or 11, and the call still reports success.
			if (12 == selector) {
				if (null == this.stPacketExchangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketExchangeCue]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketExchangeCue.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketExchangeCue.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (13 == selector) {
				if (null == this.stPacketLoose) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketLoose]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketLoose.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketLoose.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (14 == selector) {
				if (null == this.stPacketStartPocketBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketStartPocketBallPos]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketStartPocketBallPos.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketStartPocketBallPos.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (15 == selector) {
				if (null == this.stPacketOffLineNotify) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketOffLineNotify]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketOffLineNotify.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketOffLineNotify.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (16 == selector) {
				if (null == this.stPacketOffLineReplay) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketOffLineReplay]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketOffLineReplay.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketOffLineReplay.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (17 == selector) {
				if (null == this.stPacketSnookerPreState) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSnookerPreState]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSnookerPreState.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSnookerPreState.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (18 == selector) {
				if (null == this.stPacketSpecifyBall) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSpecifyBall]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSpecifyBall.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSpecifyBall.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (19 == selector) {
				if (null == this.stPacketUpdateWatcher) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketUpdateWatcher]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketUpdateWatcher.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketUpdateWatcher.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (20 == selector) {
				if (null == this.stPacketNotifyGameRecord) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyGameRecord]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyGameRecord.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyGameRecord.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (21 == selector) {
				if (null == this.stPacketReqGameRecord) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketReqGameRecord]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketReqGameRecord.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketReqGameRecord.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (22 == selector) {
				if (null == this.stPacketNotifyFarShoot) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyFarShoot]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyFarShoot.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyFarShoot.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (23 == selector) {
				if (null == this.stPacketNotifyViewIdentity) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyViewIdentity]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyViewIdentity.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyViewIdentity.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (24 == selector) {
				if (null == this.stPacketNotifyViewSNKScore) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyViewSNKScore]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyViewSNKScore.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyViewSNKScore.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (25 == selector) {
				if (null == this.stPacketRecommendJumpInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketRecommendJumpInfo]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketRecommendJumpInfo.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketRecommendJumpInfo.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (26 == selector) {
				if (null == this.stPacketStart) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketStart]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketStart.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketStart.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (27 == selector) {
				if (null == this.stPacketStartAnswer) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketStartAnswer]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketStartAnswer.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketStartAnswer.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (28 == selector) {
				if (null == this.stPacketReqChangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketReqChangeCue]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketReqChangeCue.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketReqChangeCue.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (29 == selector) {
				if (null == this.stPacketNotifyCueSetting) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyCueSetting]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyCueSetting.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyCueSetting.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (30 == selector) {
				if (null == this.stPacketRspChangeCue) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketRspChangeCue]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketRspChangeCue.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketRspChangeCue.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (31 == selector) {
				if (null == this.stPacketNotifyChat) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyChat]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyChat.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyChat.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (32 == selector) {
				if (null == this.stPacketSetTargetPocket) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSetTargetPocket]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSetTargetPocket.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSetTargetPocket.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// The label shows the field name stPacketTurnLimittimeForHappyType, not the V1 type
			// name.
			if (33 == selector) {
				if (null == this.stPacketTurnLimittimeForHappyType) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketTurnLimittimeForHappyType]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketTurnLimittimeForHappyType.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketTurnLimittimeForHappyType.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (34 == selector) {
				if (null == this.stPacketSimulationResultForHappyType) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSimulationResultForHappyType]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSimulationResultForHappyType.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSimulationResultForHappyType.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (35 == selector) {
				if (null == this.stPacketBaseInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketBaseInfo]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketBaseInfo.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketBaseInfo.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 36 prints the label [stPacketMatchPlayerReady], followed by whatever
			// CEmptyMessage.visualize writes.
			if (36 == selector) {
				if (null == this.stPacketMatchPlayerReady) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketMatchPlayerReady]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketMatchPlayerReady.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketMatchPlayerReady.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (37 == selector) {
				if (null == this.stPacketReplayInfo) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketReplayInfo]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketReplayInfo.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketReplayInfo.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (38 == selector) {
				if (null == this.stPacketNoticeOffline) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNoticeOffline]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNoticeOffline.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNoticeOffline.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (39 == selector) {
				if (null == this.stPacketSubTicketFailed) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSubTicketFailed]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSubTicketFailed.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSubTicketFailed.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (40 == selector) {
				if (null == this.stPacketShootFailed) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketShootFailed]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketShootFailed.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketShootFailed.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (41 == selector) {
				if (null == this.stPacketSimulationTick) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketSimulationTick]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketSimulationTick.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketSimulationTick.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (42 == selector) {
				if (null == this.stPacketNotifyKick) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNotifyKick]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNotifyKick.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNotifyKick.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (43 == selector) {
				if (null == this.stPacketLastIndexBallPos) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketLastIndexBallPos]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketLastIndexBallPos.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketLastIndexBallPos.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (44 == selector) {
				if (null == this.stPacketHeartBeat) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketHeartBeat]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketHeartBeat.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketHeartBeat.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (45 == selector) {
				if (null == this.stPacketProcBGNotice) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketProcBGNotice]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketProcBGNotice.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketProcBGNotice.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (46 == selector) {
				if (null == this.stPacketNewGameEndResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketNewGameEndResult]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketNewGameEndResult.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketNewGameEndResult.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (47 == selector) {
				if (null == this.stPacketGiveUp) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketGiveUp]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketGiveUp.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketGiveUp.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// The label uses the field name stPacketGetAllStatus, so the printed text does not
			// show the IN in the type name.
			if (48 == selector) {
				if (null == this.stPacketGetAllStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketGetAllStatus]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketGetAllStatus.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketGetAllStatus.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (49 == selector) {
				if (null == this.stPacketAllStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketAllStatus]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketAllStatus.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketAllStatus.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// The labels for 50 and 51 keep the stPocket spelling of their fields.
			if (50 == selector) {
				if (null == this.stPocketAllInRoundResult) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPocketAllInRoundResult]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPocketAllInRoundResult.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPocketAllInRoundResult.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			if (51 == selector) {
				if (null == this.stPocketCueEnergyStatus) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPocketCueEnergyStatus]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPocketCueEnergyStatus.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPocketCueEnergyStatus.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// After 51 the next printable arm is 100, so visualize(70, ...) prints nothing.
			if (100 == selector) {
				if (null == this.stPacketResetBallTool) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketResetBallTool]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketResetBallTool.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketResetBallTool.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// Selector 101 is the final arm and is printed in the same two steps as the rest.
			if (101 == selector) {
				if (null == this.stPacketResetCard) {
					return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPacketResetCard]", true);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
				if (0 > indent) {
				ret = this.stPacketResetCard.visualize( ref destBuf, indent, separator);
				} else {
				ret = this.stPacketResetCard.visualize( ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
			// This line is reached only with TDR_NO_ERROR, whether an arm printed or no selector
			// matched.
			return ret;
		}
	}
}
