/*
 * Holds one game-table notification out of a fixed set of thirteen, chosen by a numeric selector
 * (0 to 12) that the caller passes to every operation rather than one stored in the object. Each
 * of construct, pack, unpack, load and visualize runs an if/else chain on the selector, calls the
 * same-named method on the matching member field and passes that member's error code straight
 * back. The byte-array overloads of pack, unpack and load check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf, call the buffer-object overload and report the bytes used through
 * usedSize. A selector outside 0 to 12 matches no branch, so every operation returns TDR_NO_ERROR
 * without touching any member.
 */
namespace Pocket
{
	using tsf4g_tdr_csharp;
	using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;


	/// <summary>
	/// Only the member picked by the selector is used in a given call, and the other members keep
	/// whatever they held before. Several members can therefore be non-null at once, and the object
	/// alone does not tell which one is current.
	/// </summary>
	public class CNotifyFBGameNotifyDetail 
	{
	  /// <summary>
	  /// Selector 0. Selectors 0 and 1 use the same type, CFBCountDownNotify, so only the selector
	  /// tells these two slots apart.
	  /// </summary>
	  public CFBCountDownNotify stWaitCountDown;
	  /// <summary>
	  /// Selector 1, the second CFBCountDownNotify slot.
	  /// </summary>
	  public CFBCountDownNotify stGameStartCountDown;
	  /// <summary>
	  /// Selectors 2 through 12 map in declaration order to this field through stPlayerShowCards.
	  /// For example, selector 7 is stPlayerOut and selector 10 is stPlayerLeave.
	  /// </summary>
	  public CFBGameStartNotify stGameStart;
	  public CFBPlayerXiaZhuNotify stPlayerXiaZhu;
	  public CFBPlayerToXZNotify stPlayerToXiaZhu;
	  public CFBPlayerCompareCardNotify stPlayerCompareCard;
	  public CFBPlayerSeeCardNotify stPlayerSeeCard;
	  public CFBPlayerOutNotify stPlayerOut;
	  public CFBGameEndNotify stGameEnd;
	  public CFBPlayerEnterNotify stPlayerEnter;
	  public CFBPlayerLeave stPlayerLeave;
	  public CFBNotifyTableTalkPara stPlayerTalk;
	  public CFBGameShowCardsNotify stPlayerShowCards;
	  /// <summary>
	  /// Leaves every member null. Construct, unpack and load create the selected member on demand,
	  /// while pack and visualize return TDR_ERR_ARG_IS_NULL when it is missing, so one of the
	  /// first three must run before either of the last two.
	  /// </summary>
	  public CNotifyFBGameNotifyDetail()
	  {
}

	  /// <summary>
	  /// Bounds for the cutVer argument of pack, unpack and load: 0 or anything above CURRVERSION
	  /// is replaced by CURRVERSION, and anything still below BASEVERSION is rejected. With both
	  /// set to 1, a cutVer of 0, 1 or 9 all end up as 1.
	  /// </summary>
	  public static readonly uint BASEVERSION = 1;
	  public static readonly uint CURRVERSION = 1;


		/// <summary>
		/// Gets the selected member ready by creating it if it is null and then calling its own
		/// construct. An existing instance is reused rather than replaced. The result is that
		/// member's error code, or TDR_NO_ERROR when the selector matches nothing.
		/// </summary>
		public ErrorType construct(long selector) {
			ErrorType rt = ErrorType.TDR_NO_ERROR;
			if (selector == 0) {
				// Reusing the existing object keeps any references the caller already holds to it
				// valid. Its construct call then sets it up again in place.
				if (null == this.stWaitCountDown) this.stWaitCountDown = new CFBCountDownNotify();
				rt = this.stWaitCountDown.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 1) {
				if (null == this.stGameStartCountDown) this.stGameStartCountDown = new CFBCountDownNotify();
				rt = this.stGameStartCountDown.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 2) {
				if (null == this.stGameStart) this.stGameStart = new CFBGameStartNotify();
				rt = this.stGameStart.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 3) {
				if (null == this.stPlayerXiaZhu) this.stPlayerXiaZhu = new CFBPlayerXiaZhuNotify();
				rt = this.stPlayerXiaZhu.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 4) {
				if (null == this.stPlayerToXiaZhu) this.stPlayerToXiaZhu = new CFBPlayerToXZNotify();
				rt = this.stPlayerToXiaZhu.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 5) {
				if (null == this.stPlayerCompareCard) this.stPlayerCompareCard = new CFBPlayerCompareCardNotify();
				rt = this.stPlayerCompareCard.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 6) {
				if (null == this.stPlayerSeeCard) this.stPlayerSeeCard = new CFBPlayerSeeCardNotify();
				rt = this.stPlayerSeeCard.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 7) {
				if (null == this.stPlayerOut) this.stPlayerOut = new CFBPlayerOutNotify();
				rt = this.stPlayerOut.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 8) {
				if (null == this.stGameEnd) this.stGameEnd = new CFBGameEndNotify();
				rt = this.stGameEnd.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 9) {
				if (null == this.stPlayerEnter) this.stPlayerEnter = new CFBPlayerEnterNotify();
				rt = this.stPlayerEnter.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 10) {
				if (null == this.stPlayerLeave) this.stPlayerLeave = new CFBPlayerLeave();
				rt = this.stPlayerLeave.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 11) {
				if (null == this.stPlayerTalk) this.stPlayerTalk = new CFBNotifyTableTalkPara();
				rt = this.stPlayerTalk.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 12) {
				if (null == this.stPlayerShowCards) this.stPlayerShowCards = new CFBGameShowCardsNotify();
				rt = this.stPlayerShowCards.construct();
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			// Reached either after the selected member succeeded or when no branch matched. In
			// both cases rt still holds TDR_NO_ERROR.
			return rt;
		}


		/// <summary>
		/// size is the capacity handed to the write buffer. It is rejected when the array is empty
		/// or size is larger than the array. For example, a 64-byte array with size 128 returns
		/// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written.
		/// </summary>
		public ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			// Both overloads share one code path, so the version clamping and selector dispatch
			// happen only once, in the overload below.
			ErrorType ret =  this.pack(selector,ref destBuf,cutVer);
			// buffer and usedSize are updated only on success. After a failed pack, the caller's
			// usedSize still holds the value it passed in.
			if (ErrorType.TDR_NO_ERROR == ret) {
				buffer = destBuf.getBeginPtr();
				usedSize =  destBuf.getUsedSize();
			}
			return ret;
		}
	  
		/// <summary>
		/// Clamps cutVer, then writes only the selected member into destBuf. This method writes no
		/// selector of its own, so whoever reads the bytes back must already know which selector to
		/// pass to unpack or load.
		/// </summary>
		public ErrorType pack(long  selector, ref TdrWriteBuf destBuf, uint cutVer) {
			// For example, cutVer 0 or 3 becomes CURRVERSION (1), while cutVer 1 is kept.
			if (cutVer == 0 || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
			// The version check runs before the selector is looked at, so a bad cutVer fails even
			// for a selector that would match nothing.
			if (cutVer < BASEVERSION) {
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ErrorType rt = ErrorType.TDR_NO_ERROR;
			if (selector == 0) {
				// Unlike unpack and load, pack never creates a missing member. A null member
				// returns TDR_ERR_ARG_IS_NULL before the member's pack is called.
				if (null == this.stWaitCountDown) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stWaitCountDown.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 1) {
				if (null == this.stGameStartCountDown) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stGameStartCountDown.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 2) {
				if (null == this.stGameStart) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stGameStart.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 3) {
				if (null == this.stPlayerXiaZhu) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerXiaZhu.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 4) {
				if (null == this.stPlayerToXiaZhu) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerToXiaZhu.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 5) {
				if (null == this.stPlayerCompareCard) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerCompareCard.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 6) {
				if (null == this.stPlayerSeeCard) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerSeeCard.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 7) {
				if (null == this.stPlayerOut) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerOut.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 8) {
				if (null == this.stGameEnd) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stGameEnd.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 9) {
				if (null == this.stPlayerEnter) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerEnter.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 10) {
				if (null == this.stPlayerLeave) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerLeave.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 11) {
				if (null == this.stPlayerTalk) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerTalk.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 12) {
				if (null == this.stPlayerShowCards) return ErrorType.TDR_ERR_ARG_IS_NULL;
				rt = this.stPlayerShowCards.pack(ref destBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			// An unmatched selector reaches here with TDR_NO_ERROR, and the member pack methods
			// write nothing for it.
			return rt;
		}

		/// <summary>
		/// Has the same array checks as pack, but it sets usedSize whether reading succeeded or
		/// not. After an error, usedSize therefore reflects how far srcBuf had got rather than
		/// staying unchanged.
		/// </summary>
		public ErrorType unpack(long  selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			ErrorType ret =  this.unpack(selector,ref srcBuf,cutVer);
			// This runs unconditionally, unlike the success-only update in the byte-array pack.
			usedSize =  srcBuf.getUsedSize();
			return ret;
		}
	  
		/// <summary>
		/// Clamps cutVer the same way as pack, then fills the selected member from srcBuf. The
		/// member is created first if it is null, and otherwise the existing instance is reused.
		/// Members other than the selected one are left as they were.
		/// </summary>
		public ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer) {
			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
			// Same version rule as pack, and it is checked before any member is created, so a
			// rejected call leaves all members unchanged.
			if (cutVer < BASEVERSION) {
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ErrorType rt = ErrorType.TDR_NO_ERROR;
			if (selector == 0) {
				// Creating the member here lets unpack run on a freshly constructed object without
				// a prior construct call. If the member's unpack then fails, the object stays
				// assigned in its partly read state.
				if (null == this.stWaitCountDown) this.stWaitCountDown = new CFBCountDownNotify();
				rt = this.stWaitCountDown.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 1) {
				if (null == this.stGameStartCountDown) this.stGameStartCountDown = new CFBCountDownNotify();
				rt = this.stGameStartCountDown.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 2) {
				if (null == this.stGameStart) this.stGameStart = new CFBGameStartNotify();
				rt = this.stGameStart.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 3) {
				if (null == this.stPlayerXiaZhu) this.stPlayerXiaZhu = new CFBPlayerXiaZhuNotify();
				rt = this.stPlayerXiaZhu.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 4) {
				if (null == this.stPlayerToXiaZhu) this.stPlayerToXiaZhu = new CFBPlayerToXZNotify();
				rt = this.stPlayerToXiaZhu.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 5) {
				if (null == this.stPlayerCompareCard) this.stPlayerCompareCard = new CFBPlayerCompareCardNotify();
				rt = this.stPlayerCompareCard.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 6) {
				if (null == this.stPlayerSeeCard) this.stPlayerSeeCard = new CFBPlayerSeeCardNotify();
				rt = this.stPlayerSeeCard.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 7) {
				if (null == this.stPlayerOut) this.stPlayerOut = new CFBPlayerOutNotify();
				rt = this.stPlayerOut.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 8) {
				if (null == this.stGameEnd) this.stGameEnd = new CFBGameEndNotify();
				rt = this.stGameEnd.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 9) {
				if (null == this.stPlayerEnter) this.stPlayerEnter = new CFBPlayerEnterNotify();
				rt = this.stPlayerEnter.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 10) {
				if (null == this.stPlayerLeave) this.stPlayerLeave = new CFBPlayerLeave();
				rt = this.stPlayerLeave.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 11) {
				if (null == this.stPlayerTalk) this.stPlayerTalk = new CFBNotifyTableTalkPara();
				rt = this.stPlayerTalk.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 12) {
				if (null == this.stPlayerShowCards) this.stPlayerShowCards = new CFBGameShowCardsNotify();
				rt = this.stPlayerShowCards.unpack(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			// TDR_NO_ERROR here also covers a selector outside 0 to 12, where nothing was read
			// from srcBuf.
			return rt;
		}

		
		/// <summary>
		/// Has the same array checks and the same unconditional usedSize report as the byte-array
		/// unpack, but it routes to load instead.
		/// </summary>
		public ErrorType load(long  selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			ErrorType ret =  this.load(selector,ref srcBuf, cutVer);
			usedSize =  srcBuf.getUsedSize();
			return ret;
		}

	  
		/// <summary>
		/// Follows the same steps as unpack, except that it calls disableEndian on srcBuf first and
		/// calls load on the selected member instead of unpack.
		/// </summary>
		public ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer) {
			// Because srcBuf is passed by ref, this setting stays on the caller's read buffer
			// after return. That holds even when the cutVer check below returns early with an
			// error.
			srcBuf.disableEndian();
			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION) {
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ErrorType rt = ErrorType.TDR_NO_ERROR;
			if (selector == 0) {
				// As with unpack, a missing member is created before reading, and an existing one
				// is reused.
				if (null == this.stWaitCountDown) this.stWaitCountDown = new CFBCountDownNotify();
				rt = this.stWaitCountDown.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 1) {
				if (null == this.stGameStartCountDown) this.stGameStartCountDown = new CFBCountDownNotify();
				rt = this.stGameStartCountDown.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 2) {
				if (null == this.stGameStart) this.stGameStart = new CFBGameStartNotify();
				rt = this.stGameStart.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 3) {
				if (null == this.stPlayerXiaZhu) this.stPlayerXiaZhu = new CFBPlayerXiaZhuNotify();
				rt = this.stPlayerXiaZhu.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 4) {
				if (null == this.stPlayerToXiaZhu) this.stPlayerToXiaZhu = new CFBPlayerToXZNotify();
				rt = this.stPlayerToXiaZhu.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 5) {
				if (null == this.stPlayerCompareCard) this.stPlayerCompareCard = new CFBPlayerCompareCardNotify();
				rt = this.stPlayerCompareCard.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 6) {
				if (null == this.stPlayerSeeCard) this.stPlayerSeeCard = new CFBPlayerSeeCardNotify();
				rt = this.stPlayerSeeCard.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 7) {
				if (null == this.stPlayerOut) this.stPlayerOut = new CFBPlayerOutNotify();
				rt = this.stPlayerOut.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 8) {
				if (null == this.stGameEnd) this.stGameEnd = new CFBGameEndNotify();
				rt = this.stGameEnd.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 9) {
				if (null == this.stPlayerEnter) this.stPlayerEnter = new CFBPlayerEnterNotify();
				rt = this.stPlayerEnter.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 10) {
				if (null == this.stPlayerLeave) this.stPlayerLeave = new CFBPlayerLeave();
				rt = this.stPlayerLeave.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 11) {
				if (null == this.stPlayerTalk) this.stPlayerTalk = new CFBNotifyTableTalkPara();
				rt = this.stPlayerTalk.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			else if (selector == 12) {
				if (null == this.stPlayerShowCards) this.stPlayerShowCards = new CFBGameShowCardsNotify();
				rt = this.stPlayerShowCards.load(ref srcBuf,cutVer);
				if (ErrorType.TDR_NO_ERROR != rt)
				{
					return rt;
				}
			}
			// As in unpack, this is TDR_NO_ERROR for an unmatched selector as well as for a
			// successful load.
			return rt;
		}

	
		/// <summary>
		/// Builds a fresh TdrVisualBuf, fills it through the public overload and hands its text
		/// back. buffer is assigned even when an error code is returned, so the caller gets
		/// whatever text was produced before the failure.
		/// </summary>
		private ErrorType visualize(long selector,ref string buffer,int indent,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			ErrorType ret = this.visualize(selector,ref destBuf,indent,separator);
			buffer =  destBuf.getVisualBuf();
		    return ret;
		}


		/// <summary>
		/// For the selected member, this prints a "[fieldName]" label and then the member's own
		/// text one indent level deeper. A null member returns TDR_ERR_ARG_IS_NULL before anything
		/// is printed. For example, indent 2 puts the label at level 2 and the member's fields at
		/// level 3.
		/// </summary>
		public ErrorType visualize(long selector, ref  TdrVisualBuf destBuf, int indent, char separator) {
			ErrorType rt = ErrorType.TDR_NO_ERROR;
			if (selector == 0) {
				if (null == this.stWaitCountDown) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWaitCountDown]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			// A negative indent is passed down unchanged instead of being incremented, so it
    			// stays negative at every level. Adding 1 to -1 would give 0 and turn the nested
    			// output into indented output.
    			if (0 > indent) {
    				rt = this.stWaitCountDown.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stWaitCountDown.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 1) {
				if (null == this.stGameStartCountDown) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				// The label is printed before the member is checked by its own visualize, so a
				// failure inside the member still leaves the label in destBuf.
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameStartCountDown]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stGameStartCountDown.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stGameStartCountDown.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 2) {
				if (null == this.stGameStart) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameStart]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stGameStart.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stGameStart.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 3) {
				if (null == this.stPlayerXiaZhu) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerXiaZhu]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerXiaZhu.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerXiaZhu.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 4) {
				if (null == this.stPlayerToXiaZhu) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerToXiaZhu]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerToXiaZhu.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerToXiaZhu.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 5) {
				if (null == this.stPlayerCompareCard) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerCompareCard]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerCompareCard.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerCompareCard.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 6) {
				if (null == this.stPlayerSeeCard) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerSeeCard]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerSeeCard.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerSeeCard.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 7) {
				if (null == this.stPlayerOut) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerOut]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerOut.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerOut.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 8) {
				if (null == this.stGameEnd) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameEnd]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stGameEnd.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stGameEnd.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 9) {
				if (null == this.stPlayerEnter) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerEnter]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerEnter.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerEnter.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 10) {
				if (null == this.stPlayerLeave) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerLeave]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				// Same pattern as the other selectors. Only the label text and the member
    				// differ from branch to branch.
    				rt = this.stPlayerLeave.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerLeave.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 11) {
				if (null == this.stPlayerTalk) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerTalk]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerTalk.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerTalk.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
			else if (selector == 12) {
				if (null == this.stPlayerShowCards) {
					return ErrorType.TDR_ERR_ARG_IS_NULL;
				}
				rt =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerShowCards]", true);
				if (ErrorType.TDR_NO_ERROR != rt) {
					return rt;
				}
    			if (0 > indent) {
    				rt = this.stPlayerShowCards.visualize(ref destBuf, indent, separator);

    			}
    			else {
    				rt = this.stPlayerShowCards.visualize(ref destBuf, indent + 1, separator);
    			}
    			if (ErrorType.TDR_NO_ERROR != rt)
    			{
    				return rt;
    			}
			}
		    // An unmatched selector returns TDR_NO_ERROR with nothing appended to destBuf.
		    return rt;
		}
	}
}
