/*
 * Treats one object as a tagged union of twelve table-game notification bodies, where an Int64
 * selector from 0 to 11 picks which single member field is active. Each operation (construct,
 * pack, unpack, load, visualize) checks the selector against the numbers in turn and forwards the
 * work to the chosen member's method of the same name, passing the same buffer and version. Pack
 * and visualize need the chosen member to exist already, while construct, unpack and load create
 * it on demand. The byte-array overloads check the array, wrap it in a TDR read or write buffer
 * and call the buffer-based overload, which does the real dispatch.
 */
using System;
using tsf4g_tdr_csharp;
namespace Pocket
{
    /// <summary>
    /// Holds no selector of its own: the caller must keep the selector and pass the same value to
    /// every call, or a different member is read or written.
    /// </summary>
    public class CNotifyTFGameNotifyDetail
    {
        /// <summary>
        /// Lowest version the pack, unpack and load overloads accept after they clamp cutVer; a
        /// result below it returns TDR_ERR_CUTVER_TOO_SMALL.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Highest version these overloads know. A cutVer of 0, or one above this value, is
        /// replaced by it, so passing 0 means "use the current layout".
        /// </summary>
        public static readonly uint CURRVERSION = 4;

        /// <summary>
        /// Every member starts as null. Only construct, unpack or load for a selector allocates
        /// that selector's member. Calling pack or visualize before that returns
        /// TDR_ERR_ARG_IS_NULL.
        /// </summary>
        public CNotifyTFGameNotifyDetail()
        {
            stWaitCountDown = null;
            stGameStartCountDown = null;
            stGameStart = null;
            stPlayerBet = null;
            stPlayerToBet = null;
            stPlayerReturnBet = null;
            stPlayerOut = null;
            stGameEnd = null;
            stPlayerEnter = null;
            stPlayerLeave = null;
            stPlayerTalk = null;
            stShowBalls = null;
        }

        /// <summary>
        /// Selector map used by every method: 0 stWaitCountDown, 1 stGameStartCountDown, 2
        /// stGameStart, 3 stPlayerBet, 4 stPlayerToBet, 5 stPlayerReturnBet, 6 stPlayerOut, 7
        /// stGameEnd, 8 stPlayerEnter, 9 stPlayerLeave, 10 stPlayerTalk, 11 stShowBalls. Reordering
        /// these branches changes what is written for a selector.
        /// </summary>
        public CTFCountDownNotify stWaitCountDown;
        /// <summary>
        /// Same type as stWaitCountDown. Only the selector (0 or 1) tells the two apart, both in
        /// memory and in the packed data.
        /// </summary>
        public CTFCountDownNotify stGameStartCountDown;
        public CTFGameStartNotify stGameStart;
        public CTFPlayerPlayerBet stPlayerBet;
        public CTFPlayerToBetNotify stPlayerToBet;
        public CTFReturnBetNotify stPlayerReturnBet;
        public CTFPlayerOutNotify stPlayerOut;
        public CTFGameEndNotify stGameEnd;
        public CTFPlayerEnterNotify stPlayerEnter;
        public CTFPlayerLeave stPlayerLeave;
        /// <summary>
        /// Unlike most members, its type is not a CTF type, but it is dispatched the same way as
        /// the others.
        /// </summary>
        public CNotifyTableTalkPara stPlayerTalk;
        public CTFGameShowBallsNotify stShowBalls;

        /// <summary>
        /// Prepares only the member named by the selector. It allocates the member if it is null,
        /// then runs that member's own construct and returns its result. Other members are left as
        /// they are, so stale members from earlier selectors remain. A selector outside 0..11
        /// touches nothing and returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct(
            Int64 selector)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Each branch returns at its end, so at most one member is constructed per call.
            if (0 == selector)
            {
                // An existing instance is reused rather than replaced, so construct resets it in
                // place through its own construct method.
                if (null == stWaitCountDown)
                {
                    stWaitCountDown = new CTFCountDownNotify();
                }

                // The member's construct result is passed back unchanged. The inner error check
                // and the final return both return the same value.
                iRet = stWaitCountDown.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            // Selector 1 builds a second CTFCountDownNotify, kept apart from the one for selector
            // 0.
            if (1 == selector)
            {
                if (null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTFCountDownNotify();
                }

                iRet = stGameStartCountDown.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (2 == selector)
            {
                if (null == stGameStart)
                {
                    stGameStart = new CTFGameStartNotify();
                }

                iRet = stGameStart.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (3 == selector)
            {
                if (null == stPlayerBet)
                {
                    stPlayerBet = new CTFPlayerPlayerBet();
                }

                iRet = stPlayerBet.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (4 == selector)
            {
                if (null == stPlayerToBet)
                {
                    stPlayerToBet = new CTFPlayerToBetNotify();
                }

                iRet = stPlayerToBet.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (5 == selector)
            {
                if (null == stPlayerReturnBet)
                {
                    stPlayerReturnBet = new CTFReturnBetNotify();
                }

                iRet = stPlayerReturnBet.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (6 == selector)
            {
                if (null == stPlayerOut)
                {
                    stPlayerOut = new CTFPlayerOutNotify();
                }

                iRet = stPlayerOut.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (7 == selector)
            {
                if (null == stGameEnd)
                {
                    stGameEnd = new CTFGameEndNotify();
                }

                iRet = stGameEnd.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (8 == selector)
            {
                if (null == stPlayerEnter)
                {
                    stPlayerEnter = new CTFPlayerEnterNotify();
                }

                iRet = stPlayerEnter.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (9 == selector)
            {
                if (null == stPlayerLeave)
                {
                    stPlayerLeave = new CTFPlayerLeave();
                }

                iRet = stPlayerLeave.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (10 == selector)
            {
                if (null == stPlayerTalk)
                {
                    // Selector 10 allocates the talk payload, whose type is named differently from
                    // the CTF payloads but is handled the same way.
                    stPlayerTalk = new CNotifyTableTalkPara();
                }

                iRet = stPlayerTalk.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }

            if (11 == selector)
            {
                if (null == stShowBalls)
                {
                    stShowBalls = new CTFGameShowBallsNotify();
                }

                iRet = stShowBalls.construct();
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                return iRet;
            }


            // Reached only for a selector outside 0..11, and returns the initial TDR_NO_ERROR, so
            // callers cannot tell an unknown selector from success here.
            return iRet;
        }

        /// <summary>
        /// Byte-array entry point for packing. It checks the array, wraps the first size bytes in a
        /// TdrWriteBuf and delegates to the buffer overload. usedSize receives the number of bytes
        /// written only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(
            Int64 selector,
            ref Byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Rejects an empty array and a size larger than the array. For example, a 64-byte
            // array with size 100 fails here, while size 64 or less continues.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // The write buffer is bounded by size, not by the array length, so a smaller size
            // limits how much the member may write.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);
            // On any error, buffer and usedSize are left exactly as the caller passed them.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The caller's array reference is reassigned to what the write buffer reports as
                // its start, so callers should read the result through the updated reference.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// Clamps cutVer, then serializes only the member chosen by the selector into destBuf at
        /// that version. It never creates a missing member, so the member must already be built by
        /// construct, unpack, load or direct assignment.
        /// </summary>
        public TdrError.ErrorType pack
        (
            Int64 selector,
            ref TdrWriteBuf destBuf,
            uint cutVer
        )
        {
            // Normalizes the requested version. For example, 0 becomes 4, 9 becomes 4, and 2 stays
            // 2, so members always receive a version from 1 to 4.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            // Version guard against BASEVERSION, applied after clamping and before anything is
            // written to destBuf.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Each branch ends with a return, so only the selected member is written and nothing
            // else follows it in destBuf.
            if (0 == selector)
            {
                // A null member is reported, not written as empty. Nothing has been written to
                // destBuf at that point.
                if (null == stWaitCountDown)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // The member packs itself at the clamped version, so the bytes it produces depend
                // on that version.
                iRet = stWaitCountDown.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (1 == selector)
            {
                if (null == stGameStartCountDown)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stGameStartCountDown.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (2 == selector)
            {
                if (null == stGameStart)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stGameStart.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (3 == selector)
            {
                if (null == stPlayerBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerBet.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (4 == selector)
            {
                if (null == stPlayerToBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerToBet.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (5 == selector)
            {
                if (null == stPlayerReturnBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerReturnBet.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (6 == selector)
            {
                if (null == stPlayerOut)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerOut.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (7 == selector)
            {
                if (null == stGameEnd)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stGameEnd.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (8 == selector)
            {
                if (null == stPlayerEnter)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerEnter.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (9 == selector)
            {
                if (null == stPlayerLeave)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerLeave.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (10 == selector)
            {
                if (null == stPlayerTalk)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                iRet = stPlayerTalk.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (11 == selector)
            {
                if (null == stShowBalls)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }
                // Selector 11 is the last known member. Any larger selector skips every branch.
                iRet = stShowBalls.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }


            // An unknown selector writes nothing and still reports TDR_NO_ERROR, so the caller
            // sees zero bytes used.
            return iRet;
        }

        /// <summary>
        /// Byte-array entry point for unpacking. It validates the array, wraps the first size bytes
        /// in a TdrReadBuf and delegates to the buffer overload for the given selector.
        /// </summary>
        public TdrError.ErrorType unpack(
            Int64 selector,
            ref Byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Same checks as pack: the array must be non-empty and size must not exceed its
            // length. If they fail, usedSize is not assigned.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // Reads are limited to size bytes even when the array is longer.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
            // Unlike pack, usedSize is set whether or not unpacking succeeded. After an error it
            // holds how many bytes were consumed before the failure.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Clamps cutVer the same way as pack, then fills the chosen member from srcBuf. If the
        /// member is null, a fresh instance is made first, so unpack works on a newly built object.
        /// </summary>
        public TdrError.ErrorType unpack
        (
            Int64 selector,
            ref TdrReadBuf srcBuf,
            uint cutVer
        )
        {
            // Same clamping as pack: 0 or anything above CURRVERSION reads with the current
            // layout. The writer and reader must agree on the version for the bytes to line up.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The selector must match the one used when packing. The data holds no selector, so a
            // mismatch makes a different member read the same bytes.
            if (0 == selector)
            {
                // Unpack creates the member when it is missing, where pack would return
                // TDR_ERR_ARG_IS_NULL.
                if (null == stWaitCountDown)
                {
                    stWaitCountDown = new CTFCountDownNotify();
                }
                // If the member's unpack fails partway, the member stays assigned with whatever it
                // filled before the error.
                iRet = stWaitCountDown.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (1 == selector)
            {
                // Selector 1 has its own CTFCountDownNotify instance, so unpacking it leaves a
                // countdown stored under selector 0 untouched.
                if (null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTFCountDownNotify();
                }
                iRet = stGameStartCountDown.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (2 == selector)
            {
                if (null == stGameStart)
                {
                    stGameStart = new CTFGameStartNotify();
                }
                iRet = stGameStart.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (3 == selector)
            {
                if (null == stPlayerBet)
                {
                    stPlayerBet = new CTFPlayerPlayerBet();
                }
                iRet = stPlayerBet.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (4 == selector)
            {
                if (null == stPlayerToBet)
                {
                    stPlayerToBet = new CTFPlayerToBetNotify();
                }
                iRet = stPlayerToBet.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (5 == selector)
            {
                if (null == stPlayerReturnBet)
                {
                    stPlayerReturnBet = new CTFReturnBetNotify();
                }
                iRet = stPlayerReturnBet.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (6 == selector)
            {
                if (null == stPlayerOut)
                {
                    stPlayerOut = new CTFPlayerOutNotify();
                }
                iRet = stPlayerOut.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (7 == selector)
            {
                if (null == stGameEnd)
                {
                    stGameEnd = new CTFGameEndNotify();
                }
                iRet = stGameEnd.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (8 == selector)
            {
                if (null == stPlayerEnter)
                {
                    stPlayerEnter = new CTFPlayerEnterNotify();
                }
                iRet = stPlayerEnter.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (9 == selector)
            {
                if (null == stPlayerLeave)
                {
                    stPlayerLeave = new CTFPlayerLeave();
                }
                iRet = stPlayerLeave.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (10 == selector)
            {
                if (null == stPlayerTalk)
                {
                    stPlayerTalk = new CNotifyTableTalkPara();
                }
                iRet = stPlayerTalk.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }

            if (11 == selector)
            {
                if (null == stShowBalls)
                {
                    stShowBalls = new CTFGameShowBallsNotify();
                }
                iRet = stShowBalls.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }


                return iRet;
            }


            // An unknown selector reads nothing and returns TDR_NO_ERROR, leaving srcBuf's used
            // size at zero.
            return iRet;
        }

        /// <summary>
        /// Byte-array entry point for load, built like unpack: validate, wrap the first size bytes,
        /// delegate. usedSize is set whatever the result.
        /// </summary>
        public TdrError.ErrorType load(
            Int64 selector,
            ref Byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Same buffer checks as pack and unpack. Failing them leaves usedSize unassigned.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
            // Reports bytes consumed even when load failed partway.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Like unpack, but first switches the read buffer out of endian conversion and then calls
        /// each member's load instead of unpack. It creates the member if needed and returns the
        /// member's result.
        /// </summary>
        public TdrError.ErrorType load
        (
            Int64 selector,
            ref TdrReadBuf srcBuf,
            uint cutVer
        )
        {
            // Runs before the version checks, so srcBuf stays in this mode even when the call
            // returns TDR_ERR_CUTVER_TOO_SMALL. Callers reusing srcBuf afterwards get this
            // setting.
            srcBuf.disableEndian();

            // Same clamping as pack and unpack: 0 or above CURRVERSION becomes CURRVERSION.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // These branches have no return after success and fall through to the remaining tests.
            // Because the selector equals exactly one number, none of the later branches match and
            // iRet reaches the final return unchanged.
            if (0 == selector)
            {
                if (null == stWaitCountDown)
                {
                    // Allocated on demand, as in unpack, so load works without a prior construct.
                    stWaitCountDown = new CTFCountDownNotify();
                }
                // A failed load returns at once. A successful one keeps iRet as TDR_NO_ERROR for
                // the final return.
                iRet = stWaitCountDown.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Again the second CTFCountDownNotify, kept apart from selector 0's instance.
            if (1 == selector)
            {
                if (null == stGameStartCountDown)
                {
                    stGameStartCountDown = new CTFCountDownNotify();
                }
                iRet = stGameStartCountDown.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (2 == selector)
            {
                if (null == stGameStart)
                {
                    stGameStart = new CTFGameStartNotify();
                }
                iRet = stGameStart.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (3 == selector)
            {
                if (null == stPlayerBet)
                {
                    stPlayerBet = new CTFPlayerPlayerBet();
                }
                iRet = stPlayerBet.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (4 == selector)
            {
                if (null == stPlayerToBet)
                {
                    stPlayerToBet = new CTFPlayerToBetNotify();
                }
                iRet = stPlayerToBet.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (5 == selector)
            {
                if (null == stPlayerReturnBet)
                {
                    stPlayerReturnBet = new CTFReturnBetNotify();
                }
                iRet = stPlayerReturnBet.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (6 == selector)
            {
                if (null == stPlayerOut)
                {
                    stPlayerOut = new CTFPlayerOutNotify();
                }
                iRet = stPlayerOut.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (7 == selector)
            {
                if (null == stGameEnd)
                {
                    stGameEnd = new CTFGameEndNotify();
                }
                iRet = stGameEnd.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (8 == selector)
            {
                if (null == stPlayerEnter)
                {
                    stPlayerEnter = new CTFPlayerEnterNotify();
                }
                iRet = stPlayerEnter.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (9 == selector)
            {
                if (null == stPlayerLeave)
                {
                    stPlayerLeave = new CTFPlayerLeave();
                }
                iRet = stPlayerLeave.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (10 == selector)
            {
                if (null == stPlayerTalk)
                {
                    stPlayerTalk = new CNotifyTableTalkPara();
                }
                iRet = stPlayerTalk.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Last known selector. Values outside 0..11 reach the final return without reading.
            if (11 == selector)
            {
                if (null == stShowBalls)
                {
                    stShowBalls = new CTFGameShowBallsNotify();
                }
                iRet = stShowBalls.load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            // Carries the chosen member's load result, or TDR_NO_ERROR when no branch matched.
            return iRet;
        }

        /// <summary>
        /// Builds a text dump of the chosen member into a new TdrVisualBuf and copies it into the
        /// caller's string. The string is assigned even when the dump failed, so it may hold
        /// partial text.
        /// </summary>
        private TdrError.ErrorType visualize
        (
            Int64 selector,
            ref string buffer,
            int indent,
			char separator
        )
        {
            // A fresh buffer per call, so output never appends to text from an earlier call.
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);

            // The text is taken before checking iRet. On error it holds whatever was printed up to
            // the failure.
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints a bracketed label with the chosen member's name and then the member's own fields.
        /// A null member gives TDR_ERR_ARG_IS_NULL before anything is printed.
        /// </summary>
        public TdrError.ErrorType visualize
        (
            Int64 selector,
            ref TdrVisualBuf destBuf,
            int indent,
			char separator
        )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Like load, these branches fall through instead of returning after success. Only the
            // branch equal to the selector runs.
            if (0 == selector)
            {
                // Visualize never creates a member, so it needs a member created earlier by
                // construct, unpack or load.
                if (null == stWaitCountDown)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                // The label text is the field name in brackets, printed at the caller's indent
                // level before the member's contents.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWaitCountDown]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                // A negative indent is passed to the member unchanged, while a non-negative indent
                // is raised by one. For example, indent 2 prints the label at 2 and the member at
                // 3, and indent -1 prints both at -1.
                if (0 > indent)
                {
                    iRet = stWaitCountDown.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stWaitCountDown.visualize(ref destBuf, indent + 1, separator);
                }

                // The member's visualize result becomes this method's result. On failure the label
                // is already in destBuf without the contents.
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Selector 1 prints under its own label, so the two countdowns can be told apart in
            // the text even though they share a type.
            if (1 == selector)
            {
                if (null == stGameStartCountDown)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameStartCountDown]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stGameStartCountDown.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameStartCountDown.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (2 == selector)
            {
                if (null == stGameStart)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameStart]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stGameStart.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameStart.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (3 == selector)
            {
                if (null == stPlayerBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerBet]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerBet.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerBet.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (4 == selector)
            {
                if (null == stPlayerToBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerToBet]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerToBet.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerToBet.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (5 == selector)
            {
                if (null == stPlayerReturnBet)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerReturnBet]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerReturnBet.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerReturnBet.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (6 == selector)
            {
                if (null == stPlayerOut)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerOut]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerOut.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerOut.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (7 == selector)
            {
                if (null == stGameEnd)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameEnd]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stGameEnd.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stGameEnd.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (8 == selector)
            {
                if (null == stPlayerEnter)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerEnter]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerEnter.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerEnter.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (9 == selector)
            {
                if (null == stPlayerLeave)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerLeave]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerLeave.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerLeave.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            if (10 == selector)
            {
                if (null == stPlayerTalk)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPlayerTalk]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stPlayerTalk.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stPlayerTalk.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Selector 11 is the highest the dispatch knows.
            if (11 == selector)
            {
                if (null == stShowBalls)
                {
                    return TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stShowBalls]", true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                if (0 > indent)
                {
                    iRet = stShowBalls.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stShowBalls.visualize(ref destBuf, indent + 1, separator);
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            // Returns the last member result, or TDR_NO_ERROR with empty output when the selector
            // matched no branch.
            return iRet;
        }
    }
}
