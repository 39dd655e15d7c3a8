/*
 * Holds thirteen nullable message objects and uses a numeric selector from 100 to 112 to pick one
 * of them for TDR construction, binary packing, unpacking, loading or text output. Each operation
 * is a chain of selector tests with one branch per field, in field declaration order. A selector
 * outside 100–112 matches no branch, so the call touches nothing and returns TDR_NO_ERROR.
 * construct, unpack and load create the selected object when it is null. pack and visualize
 * instead return TDR_ERR_ARG_IS_NULL, so the selected member must be filled before packing. The
 * byte-array overloads wrap the array in a TdrReadBuf or TdrWriteBuf, call the buffer overload and
 * report how many bytes were used.
 */
using tsf4g_tdr_csharp;

namespace Pocket
{
    /// <summary>
    /// The class stores no record of which selector is active. Every call that should address the
    /// same member must be given the same selector, and fields for other selectors keep whatever
    /// value they already had.
    /// </summary>
    public class CFBRoomRspMsg { 
         /// <summary>
         /// Selector 100 member. Like the twelve fields below it, it stays null until construct,
         /// unpack or load runs with its selector or a caller assigns it.
         /// </summary>
         public CRspFBUserFetchRoomMsgPara stCRspFBUserFetchRoomMsgPara;
         public CRspFBUserEnterRoomMsgPara stCRspFBUserEnterRoomMsgPara;
         public CRspFBUserLeaveRoomMsgPara stCRspFBUserLeaveRoomMsgPara;
         public CRspFBUserSwitchTableMsgPara stCRspFBUserSwitchTableMsgPara;
         public CRspFBUserHeartBeatMsgPara stCRspFBUserHeartBeatMsgPara;
         /// <summary>
         /// Selector 105 member. Its type name starts differently from the other fields, but every
         /// method handles it exactly like the other branches.
         /// </summary>
         public CNotifyFBGameNotify stCNotifyFBGameNotify;
         public CRspFBCompareCardMsgPara stCRspFBCompareCardMsgPara;
         public CRspFBSeeCardMsgPara stCRspFBSeeCardMsgPara;
         public CRspFBUserXiaZhuMsgPara stCRspFBUserXiaZhuMsgPara;
         public CRspFBUserGiveUpMsgPara stCRspFBUserGiveUpMsgPara;
         /// <summary>
         /// Selectors map to fields in declaration order: 110 is this field, and 111 and 112 are
         /// the two that follow.
         /// </summary>
         public CRspGetPlayerFBGameInfo stCRspGetPlayerFBGameInfo;
         public CResponseFBTalkOnTable stCResponseFBTalkOnTable;
         public CRspFBShowCards stCRspFBShowCards;
         /// <summary>
         /// Every member starts null, so a fresh instance cannot be packed or visualized for any
         /// selector until that selector's member has been created or assigned.
         /// </summary>
         public CFBRoomRspMsg()
         {
             stCRspFBUserFetchRoomMsgPara = null;
             stCRspFBUserEnterRoomMsgPara = null;
             stCRspFBUserLeaveRoomMsgPara = null;
             stCRspFBUserSwitchTableMsgPara = null;
             stCRspFBUserHeartBeatMsgPara = null;
             stCNotifyFBGameNotify = null;
             stCRspFBCompareCardMsgPara = null;
             stCRspFBSeeCardMsgPara = null;
             stCRspFBUserXiaZhuMsgPara = null;
             stCRspFBUserGiveUpMsgPara = null;
             stCRspGetPlayerFBGameInfo = null;
             stCResponseFBTalkOnTable = null;
             stCRspFBShowCards = null;
         }
                  /// <summary>
                  /// Both version constants are 1, so the clamp in pack, unpack and load turns
                  /// every requested cutVer into 1. For example, 0 becomes 1 and 5 is lowered to 1.
                  /// </summary>
                  public static readonly uint BASEVERSION = 1;
          /// <summary>
          /// Upper bound for cutVer in pack, unpack and load: any larger requested version is
          /// lowered to this value rather than rejected.
          /// </summary>
          public static readonly uint CURRVERSION = 1;
          /// <summary>
          /// Initializes only the member chosen by selector: it creates the member if null, then
          /// runs that member's construct() and returns the result. An existing member object is
          /// kept and reinitialized in place, so other references to it still see the same object.
          /// Example: selector 106 prepares stCRspFBCompareCardMsgPara, while selector 99 or 113
          /// changes nothing and returns TDR_NO_ERROR.
          /// </summary>
          public TdrError.ErrorType construct(long selector)
          {
               // Stays TDR_NO_ERROR when no branch matches, which is what an unknown selector
               // returns.
               TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

               // Each branch follows the same two steps, create-if-null then construct, so every
               // selector here behaves the same apart from the field it touches.
               if (selector == 100) {
                   if (stCRspFBUserFetchRoomMsgPara==null) {
                       stCRspFBUserFetchRoomMsgPara = new CRspFBUserFetchRoomMsgPara();
                   }
                   // A failing construct() result is passed straight back, and the newly created
                   // member stays assigned even then.
                   iRet = stCRspFBUserFetchRoomMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 101) {
                   if (stCRspFBUserEnterRoomMsgPara==null) {
                       stCRspFBUserEnterRoomMsgPara = new CRspFBUserEnterRoomMsgPara();
                   }
                   iRet = stCRspFBUserEnterRoomMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 102) {
                   if (stCRspFBUserLeaveRoomMsgPara==null) {
                       stCRspFBUserLeaveRoomMsgPara = new CRspFBUserLeaveRoomMsgPara();
                   }
                   iRet = stCRspFBUserLeaveRoomMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 103) {
                   if (stCRspFBUserSwitchTableMsgPara==null) {
                       stCRspFBUserSwitchTableMsgPara = new CRspFBUserSwitchTableMsgPara();
                   }
                   iRet = stCRspFBUserSwitchTableMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 104) {
                   if (stCRspFBUserHeartBeatMsgPara==null) {
                       stCRspFBUserHeartBeatMsgPara = new CRspFBUserHeartBeatMsgPara();
                   }
                   iRet = stCRspFBUserHeartBeatMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 105) {
                   // Selector 105 goes through the same create-then-construct steps as the
                   // response members around it.
                   if (stCNotifyFBGameNotify==null) {
                       stCNotifyFBGameNotify = new CNotifyFBGameNotify();
                   }
                   iRet = stCNotifyFBGameNotify.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 106) {
                   if (stCRspFBCompareCardMsgPara==null) {
                       stCRspFBCompareCardMsgPara = new CRspFBCompareCardMsgPara();
                   }
                   iRet = stCRspFBCompareCardMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 107) {
                   if (stCRspFBSeeCardMsgPara==null) {
                       stCRspFBSeeCardMsgPara = new CRspFBSeeCardMsgPara();
                   }
                   iRet = stCRspFBSeeCardMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 108) {
                   if (stCRspFBUserXiaZhuMsgPara==null) {
                       stCRspFBUserXiaZhuMsgPara = new CRspFBUserXiaZhuMsgPara();
                   }
                   iRet = stCRspFBUserXiaZhuMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 109) {
                   if (stCRspFBUserGiveUpMsgPara==null) {
                       stCRspFBUserGiveUpMsgPara = new CRspFBUserGiveUpMsgPara();
                   }
                   iRet = stCRspFBUserGiveUpMsgPara.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 110) {
                   if (stCRspGetPlayerFBGameInfo==null) {
                       stCRspGetPlayerFBGameInfo = new CRspGetPlayerFBGameInfo();
                   }
                   iRet = stCRspGetPlayerFBGameInfo.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 111) {
                   if (stCResponseFBTalkOnTable==null) {
                       stCResponseFBTalkOnTable = new CResponseFBTalkOnTable();
                   }
                   iRet = stCResponseFBTalkOnTable.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 112) {
                   if (stCRspFBShowCards==null) {
                       stCRspFBShowCards = new CRspFBShowCards();
                   }
                   iRet = stCRspFBShowCards.construct();
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               // Reached after a successful branch or when no branch matched; failures have
               // already returned, so this is TDR_NO_ERROR in both cases.
               return iRet;
          }


          /// <summary>
          /// Checks the raw array, packs into a TdrWriteBuf built over it with size as its length,
          /// and only on success hands back the buffer start and byte count. Example: with a
          /// 256-byte array, size 300 returns TDR_ERR_INVALID_BUFFER_PARAMETER before anything is
          /// written, while size 128 goes on to packing.
          /// </summary>
          public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
               // An empty array is rejected, as is a size larger than the array. A size of 0 on a
               // non-empty array still passes this check.
               if (buffer.GetLength(0)==0 || size > buffer.GetLength(0)) {
                   return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
               }
               // size is handed to the write buffer as its length; the array itself is not resized
               // in this method.
               TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
               TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);

               if(TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                   // buffer is reassigned from getBeginPtr(), which is why it is passed by ref. On
                   // failure both buffer and usedSize are left exactly as the caller gave them.
                   buffer = destBuf.getBeginPtr();
                   usedSize = destBuf.getUsedSize();
               }

               return iRet;
          }

          /// <summary>
          /// Writes only the selected member into destBuf at the clamped cutVer. No selector value
          /// is written by this method, so the reading side must pass the same selector to unpack
          /// or load to decode the bytes into the matching member.
          /// </summary>
          public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
          {
               // A cutVer of 0 is treated as CURRVERSION, and a cutVer above CURRVERSION is
               // lowered rather than rejected. Example: 3 becomes 1.
               if (cutVer == 0 || CURRVERSION < cutVer) {
                   cutVer = CURRVERSION;
               }

               // Only a cutVer that is still below BASEVERSION after the clamp fails here, and
               // this happens before any member writes bytes.
               if (BASEVERSION > cutVer) {
                   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
               }



               TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

               if (selector == 100) {
                   // pack never creates a member. If the selected member is null, it returns
                   // TDR_ERR_ARG_IS_NULL and nothing is written for it.
                   if (stCRspFBUserFetchRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   // The clamped cutVer is passed down, so the member packs at the same version
                   // this method just checked.
                   iRet = stCRspFBUserFetchRoomMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 101) {
                   if (stCRspFBUserEnterRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserEnterRoomMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 102) {
                   if (stCRspFBUserLeaveRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserLeaveRoomMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 103) {
                   if (stCRspFBUserSwitchTableMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserSwitchTableMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 104) {
                   if (stCRspFBUserHeartBeatMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserHeartBeatMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 105) {
                   if (stCNotifyFBGameNotify==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCNotifyFBGameNotify.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 106) {
                   // Same null check and packing as the other branches. Each branch returns on its
                   // first error, so a failed member pack leaves destBuf with whatever that member
                   // wrote before failing.
                   if (stCRspFBCompareCardMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBCompareCardMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 107) {
                   if (stCRspFBSeeCardMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBSeeCardMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 108) {
                   if (stCRspFBUserXiaZhuMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserXiaZhuMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 109) {
                   if (stCRspFBUserGiveUpMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBUserGiveUpMsgPara.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 110) {
                   if (stCRspGetPlayerFBGameInfo==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspGetPlayerFBGameInfo.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 111) {
                   if (stCResponseFBTalkOnTable==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCResponseFBTalkOnTable.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 112) {
                   // Last selector branch. A selector past 112 falls through to the final return
                   // without writing anything.
                   if (stCRspFBShowCards==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }
                   iRet = stCRspFBShowCards.pack(ref destBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               // TDR_NO_ERROR here means either the selected member packed cleanly or no selector
               // matched and nothing was written.
               return iRet;
          }


          /// <summary>
          /// Same array checks as the pack wrapper, then reads the selected member through a
          /// TdrReadBuf over the first size bytes. Unlike pack, usedSize is set from srcBuf whether
          /// the unpack succeeded or failed.
          /// </summary>
          public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              // An empty array, or a size longer than the array, is rejected before any member is
              // created.
              if (buffer.GetLength(0)==0 || size > buffer.GetLength(0)) {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

               TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
               TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);

               // Runs even when iRet is an error, so a caller must check the return value before
               // trusting usedSize as a complete message length.
               usedSize = srcBuf.getUsedSize();
               return iRet;
          }

          /// <summary>
          /// Decodes the selected member from srcBuf, creating it if null, and leaves every other
          /// member as it was. An existing member object is reused and its own unpack runs on it.
          /// </summary>
          public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
          {

               // Same clamp as pack, so a writer and a reader that pass the same cutVer end up
               // using the same version. Example: 0 and 9 both become 1.
               if (cutVer == 0 || CURRVERSION < cutVer) {
                   cutVer = CURRVERSION;
               }

               // Checked before any member is created, so a rejected version leaves all fields
               // untouched.
               if (BASEVERSION > cutVer) {
                   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
               }


               TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;



               // Selectors 100 through 112 map to fields in the same order as in pack, so the
               // selector used to pack must be the one used here.
               if (selector == 100) {
                   // Creating the member on demand lets a fresh instance unpack any selector
                   // without a prior construct call.
                   if (stCRspFBUserFetchRoomMsgPara==null) {
                       stCRspFBUserFetchRoomMsgPara = new CRspFBUserFetchRoomMsgPara();
                   }
                   // On error the member, whether newly created or reused, stays assigned, and the
                   // error is returned at once.
                   iRet = stCRspFBUserFetchRoomMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 101) {
                   if (stCRspFBUserEnterRoomMsgPara==null) {
                       stCRspFBUserEnterRoomMsgPara = new CRspFBUserEnterRoomMsgPara();
                   }
                   iRet = stCRspFBUserEnterRoomMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 102) {
                   if (stCRspFBUserLeaveRoomMsgPara==null) {
                       stCRspFBUserLeaveRoomMsgPara = new CRspFBUserLeaveRoomMsgPara();
                   }
                   iRet = stCRspFBUserLeaveRoomMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 103) {
                   if (stCRspFBUserSwitchTableMsgPara==null) {
                       stCRspFBUserSwitchTableMsgPara = new CRspFBUserSwitchTableMsgPara();
                   }
                   iRet = stCRspFBUserSwitchTableMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 104) {
                   if (stCRspFBUserHeartBeatMsgPara==null) {
                       stCRspFBUserHeartBeatMsgPara = new CRspFBUserHeartBeatMsgPara();
                   }
                   iRet = stCRspFBUserHeartBeatMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 105) {
                   // Selector 105 is created and decoded the same way as the response members
                   // around it.
                   if (stCNotifyFBGameNotify==null) {
                       stCNotifyFBGameNotify = new CNotifyFBGameNotify();
                   }
                   iRet = stCNotifyFBGameNotify.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 106) {
                   if (stCRspFBCompareCardMsgPara==null) {
                       stCRspFBCompareCardMsgPara = new CRspFBCompareCardMsgPara();
                   }
                   iRet = stCRspFBCompareCardMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 107) {
                   if (stCRspFBSeeCardMsgPara==null) {
                       stCRspFBSeeCardMsgPara = new CRspFBSeeCardMsgPara();
                   }
                   iRet = stCRspFBSeeCardMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 108) {
                   if (stCRspFBUserXiaZhuMsgPara==null) {
                       stCRspFBUserXiaZhuMsgPara = new CRspFBUserXiaZhuMsgPara();
                   }
                   iRet = stCRspFBUserXiaZhuMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 109) {
                   if (stCRspFBUserGiveUpMsgPara==null) {
                       stCRspFBUserGiveUpMsgPara = new CRspFBUserGiveUpMsgPara();
                   }
                   iRet = stCRspFBUserGiveUpMsgPara.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 110) {
                   if (stCRspGetPlayerFBGameInfo==null) {
                       stCRspGetPlayerFBGameInfo = new CRspGetPlayerFBGameInfo();
                   }
                   iRet = stCRspGetPlayerFBGameInfo.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 111) {
                   if (stCResponseFBTalkOnTable==null) {
                       stCResponseFBTalkOnTable = new CResponseFBTalkOnTable();
                   }
                   iRet = stCResponseFBTalkOnTable.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               else if (selector == 112) {
                   if (stCRspFBShowCards==null) {
                       stCRspFBShowCards = new CRspFBShowCards();
                   }
                   // Last branch. A selector past 112 reads nothing from srcBuf and returns
                   // TDR_NO_ERROR.
                   iRet = stCRspFBShowCards.unpack(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
               }
               return iRet;
          }


          /// <summary>
          /// Same checks and usedSize reporting as the unpack wrapper, but delegates to load
          /// instead of unpack.
          /// </summary>
          public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
               if (buffer.GetLength(0)==0 || size > buffer.GetLength(0)) {
                   return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
               }

               TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
               TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
               // Like the unpack wrapper, usedSize is assigned regardless of the result of load.
               usedSize = srcBuf.getUsedSize();
               return iRet;
          }

          /// <summary>
          /// Mirrors unpack branch for branch, but calls each member's load and first calls
          /// disableEndian on srcBuf.
          /// </summary>
          public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
          {
               // Called before the version checks, so srcBuf has disableEndian applied even when
               // this method returns TDR_ERR_CUTVER_TOO_SMALL, and the call is not undone before
               // returning.
               srcBuf.disableEndian();
               if (cutVer == 0 || CURRVERSION < cutVer) {
                   cutVer = CURRVERSION;
               }

               // With both version constants at 1, the clamp above has already set cutVer to 1, so
               // this comparison sees 1 against BASEVERSION.
               if (BASEVERSION > cutVer) {
                   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
               }

               TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;




               // Members are created on demand exactly as in unpack, so load also works on a fresh
               // instance.
               if (selector == 100) {
                   if (stCRspFBUserFetchRoomMsgPara==null) {
                       stCRspFBUserFetchRoomMsgPara = new CRspFBUserFetchRoomMsgPara();
                   }
                   // The clamped cutVer and the same srcBuf are passed to the member, which reads
                   // from srcBuf's current position.
                   iRet = stCRspFBUserFetchRoomMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 101) {
                   if (stCRspFBUserEnterRoomMsgPara==null) {
                       stCRspFBUserEnterRoomMsgPara = new CRspFBUserEnterRoomMsgPara();
                   }
                   iRet = stCRspFBUserEnterRoomMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 102) {
                   if (stCRspFBUserLeaveRoomMsgPara==null) {
                       stCRspFBUserLeaveRoomMsgPara = new CRspFBUserLeaveRoomMsgPara();
                   }
                   iRet = stCRspFBUserLeaveRoomMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 103) {
                   if (stCRspFBUserSwitchTableMsgPara==null) {
                       stCRspFBUserSwitchTableMsgPara = new CRspFBUserSwitchTableMsgPara();
                   }
                   iRet = stCRspFBUserSwitchTableMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 104) {
                   if (stCRspFBUserHeartBeatMsgPara==null) {
                       stCRspFBUserHeartBeatMsgPara = new CRspFBUserHeartBeatMsgPara();
                   }
                   iRet = stCRspFBUserHeartBeatMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 105) {
                   // Selector 105 loads like every other branch; only the member type differs.
                   if (stCNotifyFBGameNotify==null) {
                       stCNotifyFBGameNotify = new CNotifyFBGameNotify();
                   }
                   iRet = stCNotifyFBGameNotify.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 106) {
                   if (stCRspFBCompareCardMsgPara==null) {
                       stCRspFBCompareCardMsgPara = new CRspFBCompareCardMsgPara();
                   }
                   iRet = stCRspFBCompareCardMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 107) {
                   if (stCRspFBSeeCardMsgPara==null) {
                       stCRspFBSeeCardMsgPara = new CRspFBSeeCardMsgPara();
                   }
                   iRet = stCRspFBSeeCardMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 108) {
                   if (stCRspFBUserXiaZhuMsgPara==null) {
                       stCRspFBUserXiaZhuMsgPara = new CRspFBUserXiaZhuMsgPara();
                   }
                   iRet = stCRspFBUserXiaZhuMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 109) {
                   if (stCRspFBUserGiveUpMsgPara==null) {
                       stCRspFBUserGiveUpMsgPara = new CRspFBUserGiveUpMsgPara();
                   }
                   iRet = stCRspFBUserGiveUpMsgPara.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 110) {
                   if (stCRspGetPlayerFBGameInfo==null) {
                       stCRspGetPlayerFBGameInfo = new CRspGetPlayerFBGameInfo();
                   }
                   iRet = stCRspGetPlayerFBGameInfo.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 111) {
                   if (stCResponseFBTalkOnTable==null) {
                       stCResponseFBTalkOnTable = new CResponseFBTalkOnTable();
                   }
                   iRet = stCResponseFBTalkOnTable.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 112) {
                   if (stCRspFBShowCards==null) {
                       stCRspFBShowCards = new CRspFBShowCards();
                   }
                   iRet = stCRspFBShowCards.load(ref srcBuf, cutVer);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               // Failures have already returned, so this value is TDR_NO_ERROR for both a loaded
               // member and an unmatched selector.
               return iRet;
          }

          /// <summary>
          /// Renders into a new TdrVisualBuf, then assigns buffer from getVisualBuf() whatever iRet
          /// is, so buffer is filled on failure too.
          /// </summary>
          private TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
          {
              TdrVisualBuf destBuf = new TdrVisualBuf();
              TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
              buffer = destBuf.getVisualBuf();
              return iRet;
          }
          /// <summary>
          /// Prints the field name in brackets for the selected member, then the member's own
          /// output. A null selected member returns TDR_ERR_ARG_IS_NULL before anything is printed,
          /// and an unknown selector prints nothing and returns TDR_NO_ERROR.
          /// </summary>
          public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
          {
               TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


               if (selector == 100) {
                   if (stCRspFBUserFetchRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   // The bracketed label is the field name, not the type name, so the output shows
                   // which of the thirteen members follows.
                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserFetchRoomMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   // A negative indent is passed to the member unchanged, while 0 or more is
                   // raised by one for the nested output. Example: indent 2 prints the label at 2
                   // and the member at 3, and indent -1 uses -1 for both.
                   if(0 > indent) {
                       iRet = stCRspFBUserFetchRoomMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserFetchRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 101) {
                   if (stCRspFBUserEnterRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserEnterRoomMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserEnterRoomMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserEnterRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 102) {
                   if (stCRspFBUserLeaveRoomMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserLeaveRoomMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserLeaveRoomMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserLeaveRoomMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 103) {
                   if (stCRspFBUserSwitchTableMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserSwitchTableMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserSwitchTableMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserSwitchTableMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 104) {
                   if (stCRspFBUserHeartBeatMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserHeartBeatMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserHeartBeatMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserHeartBeatMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 105) {
                   if (stCNotifyFBGameNotify==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   // The label printed for selector 105 is the field name, following the same
                   // pattern as the response members.
                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCNotifyFBGameNotify]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCNotifyFBGameNotify.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCNotifyFBGameNotify.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 106) {
                   if (stCRspFBCompareCardMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBCompareCardMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBCompareCardMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBCompareCardMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 107) {
                   if (stCRspFBSeeCardMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBSeeCardMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBSeeCardMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBSeeCardMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 108) {
                   if (stCRspFBUserXiaZhuMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserXiaZhuMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserXiaZhuMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserXiaZhuMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 109) {
                   if (stCRspFBUserGiveUpMsgPara==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBUserGiveUpMsgPara]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBUserGiveUpMsgPara.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBUserGiveUpMsgPara.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 110) {
                   if (stCRspGetPlayerFBGameInfo==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspGetPlayerFBGameInfo]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspGetPlayerFBGameInfo.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspGetPlayerFBGameInfo.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 111) {
                   if (stCResponseFBTalkOnTable==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCResponseFBTalkOnTable]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCResponseFBTalkOnTable.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCResponseFBTalkOnTable.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               else if (selector == 112) {
                   // Last branch. As in every other branch, a null member is reported before its
                   // label is printed, so no unlabelled partial output is left.
                   if (stCRspFBShowCards==null) {
                       return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                   }

                   iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCRspFBShowCards]", true);
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }
                   if(0 > indent) {
                       iRet = stCRspFBShowCards.visualize(ref destBuf, indent, separator);
                   }else {
                       iRet = stCRspFBShowCards.visualize(ref destBuf, indent+1, separator);
                   }
                   if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                       return iRet;
                   }

               }
               // Failures have already returned, so this is TDR_NO_ERROR both when the selected
               // member printed successfully and when the selector matched nothing.
               return iRet;
          }






    }
}
