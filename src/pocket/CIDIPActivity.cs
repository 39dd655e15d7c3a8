/*
 * Holds one activity record (an activity type, a channel, a start and end time, a mail body, a
 * mail attachment blob and a mail lifetime) and converts it to and from TDR binary form and a
 * readable text dump. Every conversion walks the seven fields in one fixed order. The two nested
 * members are handed to their own construct, pack, unpack, load or visualize, so their bytes sit
 * inline between dwEndTime and iMailLifeTime. The byte-array overloads only check the buffer and
 * wrap it in a TDR read or write buffer. The buffer overloads then do the field work and stop at
 * the first non-success code.
 */
using tsf4g_tdr_csharp;
namespace Pocket
{
    public  class CIDIPActivity : tsf4g_csharp_interface
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; because
        /// both are 1, every accepted cutVer ends up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// The constructor only allocates the two nested members. The scalar fields keep the C#
        /// default of 0 until construct() is called, and only construct() sets iActivityType and
        /// iChannel to -1.
        /// </summary>
        public CIDIPActivity()
        {
            stMailContent = new DBMailContent();
            stMailAccessory = new AccessoryBlob();
        }

        /// <summary>
        /// Resets the record to its schema defaults: -1 for type and channel, 0 for the times and
        /// lifetime, and construct() on each nested member. A failing nested construct() returns
        /// its code at once, so later fields such as stMailAccessory and iMailLifeTime are left as
        /// they were.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            iActivityType = (int)-1;
            iChannel = (int)-1;
            dwStartTime = (uint)0;
            dwEndTime = (uint)0;
            ret = stMailContent.construct();
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailAccessory.construct();
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            iMailLifeTime = (int)0;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Byte-array entry point for pack. It rejects a null or empty buffer, or a size larger
        /// than the array, then serializes into the first size bytes. Only on success is buffer
        /// replaced by the write buffer's begin pointer and usedSize set; on failure usedSize keeps
        /// the caller's value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
             TdrWriteBuf destBuf = new global::tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, is treated as the current version: cutVer 0
            // and cutVer 7 both become 1. The BASEVERSION check that follows can only fail if
            // BASEVERSION is raised above CURRVERSION's floor.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Wire order is iActivityType, iChannel, dwStartTime, dwEndTime (4 bytes each), then
            // the nested content, the nested accessory, then iMailLifeTime. unpack and load read
            // in exactly this order, so any reordering or new field must be made in all three.
            ret = destBuf.writeInt32(iActivityType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(iChannel);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt32(dwStartTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt32(dwEndTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailContent.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailAccessory.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(iMailLifeTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Unlike the pack wrapper, this sets usedSize from the read buffer even when unpack fails,
        /// so callers must check the returned code before relying on usedSize.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iActivityType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref iChannel);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref dwStartTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref dwEndTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The nested members receive the already normalised cutVer, so they read the layout
            // for the same version as this record.
            ret = stMailContent.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailAccessory.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref iMailLifeTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the same fields in the same order as unpack. It differs only in calling
        /// disableEndian() on the source buffer before any read and in passing load, not unpack,
        /// down to the nested members.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iActivityType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref iChannel);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref dwStartTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt32(ref dwEndTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailContent.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = stMailAccessory.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref iMailLifeTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Renders the record as text into a fresh visual buffer and returns its contents in
        /// buffer, which is assigned even when a field fails to print.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer,int indent,char separator)
        {
            TdrVisualBuf destBuf = new global::tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Each field is passed to printVariable with its bracketed name, the indent and
            // separator, and a format string; the unsigned times also use the {0:d} decimal
            // format.
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iActivityType]", "{0:d}", iActivityType);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iChannel]", "{0:d}", iChannel);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[dwStartTime]", "{0:d}", dwStartTime);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[dwEndTime]", "{0:d}", dwEndTime);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stMailContent]",true);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			// A negative indent is passed to the nested member unchanged. A zero or positive
			// indent grows by one, so the nested fields print one level deeper than their
			// [stMailContent] header.
			if(indent < 0)
			{
				ret = stMailContent.visualize(ref destBuf,indent,separator);
			}
			else
			{
				ret = stMailContent.visualize(ref destBuf,indent+1,separator);
			}
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stMailAccessory]",true);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			if(indent < 0)
			{
				ret = stMailAccessory.visualize(ref destBuf,indent,separator);
			}
			else
			{
				ret = stMailAccessory.visualize(ref destBuf,indent+1,separator);
			}
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMailLifeTime]", "{0:d}", iMailLifeTime);
            if( ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Checks the array length against size and wraps it in a read buffer, then defers to the
        /// overload below. For any valid buffer, the result is that overload's fixed error code.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new global::tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
            return ret;
        }

        /// <summary>
        /// No size field is defined for this type, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
        /// and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// These public fields are read and written directly by every conversion method.
        /// stMailContent and stMailAccessory are allocated by the constructor and are dereferenced
        /// without null checks by construct, pack, unpack, load and visualize.
        /// </summary>
        public int iActivityType;
        public int iChannel;
        public uint dwStartTime;
        public uint dwEndTime;
        public DBMailContent stMailContent;
        public AccessoryBlob stMailAccessory;
        public int iMailLifeTime;
    }
}
