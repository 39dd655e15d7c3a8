/*
 * Holds a game-end payload and converts it to and from a TDR byte stream. The payload is a card
 * list, one player result, up to eight shown desk-player results, up to four hit-prize entries, up
 * to three top-N results and a 64-bit prize pool. Each byte-array overload of pack, unpack, load,
 * visualize and getSizeInfo checks the array, wraps it in a TdrWriteBuf, TdrReadBuf or
 * TdrVisualBuf, and passes it to the matching buffer overload. That overload walks the fields in
 * one fixed order and returns the first non-success code. Nested members run their own pack,
 * unpack, load or visualize on the same buffer with the same version, so the fields fill one
 * shared stream one after another. pack and unpack handle only the counted array entries, while
 * load reads every slot.
 */
using tsf4g_tdr_csharp;
namespace Pocket {
public class CHPGameEndNotify : tsf4g_csharp_interface
{
    public CHPAllCardList stAllCardArray;
    public CHPPlayerResInfo stPlayerResInfo;
    /// <summary>
    /// Number of leading astDeskShowPlayerResArray entries that pack, unpack and visualize process;
    /// each of them refuses values below 0 or above 8.
    /// </summary>
    public int iDeskShowPlayerCount;
    public CHPPlayerResInfo[] astDeskShowPlayerResArray;
    /// <summary>
    /// Count of used astHitPrizeDataArray entries, allowed from 0 to 3 + 1 = 4, and sent as a
    /// 16-bit value.
    /// </summary>
    public short nHitPrizeRegionCount;
    public HitPrizeTopNData[] astHitPrizeDataArray;
    /// <summary>
    /// Count of used astResTopNData entries, allowed from 0 to 3, and sent as a 32-bit value.
    /// </summary>
    public int iResTopNCount;
    public TopNDataUnit[] astResTopNData;
    /// <summary>
    /// Last field in the stream, written and read as a 64-bit integer.
    /// </summary>
    public long llPrizePool;

    public CHPGameEndNotify ()
    {
        // Every nested object and every array slot is created here, so the serializers can index
        // any slot up to capacity and call into it without a null check.
        stAllCardArray = new CHPAllCardList();

        stPlayerResInfo = new CHPPlayerResInfo();
        astDeskShowPlayerResArray = new CHPPlayerResInfo[(int)(8)];
        for (int i=0; i < (int)(8); ++i) {
            astDeskShowPlayerResArray[i] = new CHPPlayerResInfo();
        }
        // Capacity is 3 + 1 = 4 slots, the same bound every nHitPrizeRegionCount check uses.
        astHitPrizeDataArray = new HitPrizeTopNData[(int)(3) + 1];
        for (int i=0; i < (int)(3) + 1; ++i) {
            astHitPrizeDataArray[i] = new HitPrizeTopNData();
        }
        astResTopNData = new TopNDataUnit[(int)(3)];
        for (int i=0; i < (int)(3); ++i) {
            astResTopNData[i] = new TopNDataUnit();
        }
    }
    /// <summary>
    /// Both are 1, so after clamping every method works with cutVer 1: for example, 0 becomes 1 and
    /// 7 becomes 1.
    /// </summary>
    public static readonly uint BASEVERSION =  1;
    public static readonly uint CURRVERSION =  1;
    /// <summary>
    /// Resets nothing and always returns TDR_NO_ERROR.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        return iRet;
    }

    /// <summary>
    /// Refuses a null or empty array, or a size larger than the array. buffer and usedSize are set
    /// only when packing succeeds, so after an error the caller's usedSize keeps its old value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

        if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

    return iRet;
    }

    /// <summary>
    /// Write order is card list, player result, then each count followed by that many entries, then
    /// the prize pool. unpack and load must read in this same order.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = stAllCardArray.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = stPlayerResInfo.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // The count goes into the stream before its range check, so an out-of-range count is
        // already written when the error is returned and none of its entries follow it.
        iRet = destBuf.writeInt32(iDeskShowPlayerCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // Example: a count of 9 returns TDR_ERR_REFER_SURPASS_COUNT, -1 returns
          // TDR_ERR_MINUS_REFER_VALUE, and 0 passes but writes no entries.
          if (0 > iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(8) < iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iDeskShowPlayerCount; ++i) {
				iRet = astDeskShowPlayerResArray[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        // This count takes 2 bytes in the stream, while the other two counts take 4.
        iRet = destBuf.writeInt16(nHitPrizeRegionCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // The upper bound is 4, matching the array built in the constructor, so a count of 5 is
          // refused before any entry is indexed.
          if (0 > nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(3) + 1 < nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < nHitPrizeRegionCount; ++i) {
				iRet = astHitPrizeDataArray[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        iRet = destBuf.writeInt32(iResTopNCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // Top-N count bounds are 0 to 3, the same as the array length.
          if (0 > iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(3) < iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iResTopNCount; ++i) {
				iRet = astResTopNData[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        // The result of the last write is returned as is.
        iRet = destBuf.writeInt64(llPrizePool);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Unlike pack, usedSize is set from srcBuf.getUsedSize() whether or not unpacking succeeded.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads the fields in pack's order and overwrites this object in place. Slots past each count
    /// keep whatever they held before.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = stAllCardArray.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = stPlayerResInfo.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iDeskShowPlayerCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // The count read from the stream is checked before it is used as a loop bound, so a
          // value above 8 stops with an error instead of indexing past the array. The field
          // already holds that value when the error is returned.
          if (0 > iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(8) < iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iDeskShowPlayerCount; ++i) {
				iRet = astDeskShowPlayerResArray[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        iRet = srcBuf.readInt16(ref nHitPrizeRegionCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // A stream count above 4 is refused here, which keeps the loop inside
          // astHitPrizeDataArray.
          if (0 > nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(3) + 1 < nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < nHitPrizeRegionCount; ++i) {
				iRet = astHitPrizeDataArray[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        iRet = srcBuf.readInt32(ref iResTopNCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
          // Same guard for the three-slot top-N array.
          if (0 > iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} else if ((int)(3) < iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iResTopNCount; ++i) {
				iRet = astResTopNData[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
			}
        iRet = srcBuf.readInt64(ref llPrizePool);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        return iRet;
    }

    public TdrError.ErrorType load(ref byte []buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Calls disableEndian on srcBuf before reading, which unpack does not. After each count it
    /// reads the full capacity of the array (8, 4 and 3 entries), and it never range-checks the
    /// counts.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || cutVer > CURRVERSION) {
            cutVer = CURRVERSION;
        }

        if (cutVer < BASEVERSION) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = stAllCardArray.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = stPlayerResInfo.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iDeskShowPlayerCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            // Example: if iDeskShowPlayerCount is read as 2, all 8 player entries are still read,
            // so the input must contain every slot.
            for (int i = 0; i < (int)(8); ++i) {
		            iRet = astDeskShowPlayerResArray[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
		        }
        iRet = srcBuf.readInt16(ref nHitPrizeRegionCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            for (int i = 0; i < (int)(3) + 1; ++i) {
		            iRet = astHitPrizeDataArray[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
		        }
        iRet = srcBuf.readInt32(ref iResTopNCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            for (int i = 0; i < (int)(3); ++i) {
		            iRet = astResTopNData[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
		        }
        iRet = srcBuf.readInt64(ref llPrizePool);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Builds the text in a new TdrVisualBuf and copies it into buffer even if an error stops the
    /// dump partway.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf ();
        TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// Prints each field's name and then its value. Nested objects and array elements are printed
    /// one indent level deeper, except that a negative indent is passed on unchanged.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[stAllCardArray]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

		if (0 > indent) {
            iRet = stAllCardArray.visualize(ref destBuf, indent, separator);
		} else {
            iRet = stAllCardArray.visualize(ref destBuf, indent + 1, separator);
		}

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[stPlayerResInfo]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

		if (0 > indent) {
            iRet = stPlayerResInfo.visualize(ref destBuf, indent, separator);
		} else {
            iRet = stPlayerResInfo.visualize(ref destBuf, indent + 1, separator);
		}

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iDeskShowPlayerCount]", "{0:d}", iDeskShowPlayerCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            // Same count bounds as pack. An out-of-range count ends the dump right after the
            // count's own line has been printed.
            if (0 > iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            } else if ((int)(8) < iDeskShowPlayerCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iDeskShowPlayerCount; ++i) {
                // Null slots are skipped rather than printed, so the printed element indexes can
                // have gaps.
                if (null == astDeskShowPlayerResArray[i]) {
                    continue;
                }

                // This overload of printVariable takes the index i, so each element is labelled
                // with its position.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astDeskShowPlayerResArray]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }

        		if (0 > indent) {
                    iRet = astDeskShowPlayerResArray[i].visualize(ref destBuf, indent, separator);
        		} else {
                    iRet = astDeskShowPlayerResArray[i].visualize(ref destBuf, indent + 1, separator);
        		}

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[nHitPrizeRegionCount]", "{0:d}", nHitPrizeRegionCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            if (0 > nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            } else if ((int)(3) + 1 < nHitPrizeRegionCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < nHitPrizeRegionCount; ++i) {
                if (null == astHitPrizeDataArray[i]) {
                    continue;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astHitPrizeDataArray]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }

        		if (0 > indent) {
                    iRet = astHitPrizeDataArray[i].visualize(ref destBuf, indent, separator);
        		} else {
                    iRet = astHitPrizeDataArray[i].visualize(ref destBuf, indent + 1, separator);
        		}

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iResTopNCount]", "{0:d}", iResTopNCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
            if (0 > iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            } else if ((int)(3) < iResTopNCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < iResTopNCount; ++i) {
                if (null == astResTopNData[i]) {
                    continue;
                }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astResTopNData]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }

        		if (0 > indent) {
                    iRet = astResTopNData[i].visualize(ref destBuf, indent, separator);
        		} else {
                    iRet = astResTopNData[i].visualize(ref destBuf, indent + 1, separator);
        		}

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
        iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[llPrizePool]", "{0:d}", llPrizePool);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Checks the size against the array and wraps it, but the result comes entirely from the
    /// overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte []buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
        TdrError.ErrorType iRet = this.getSizeInfo(srcBuf, ref sizeInfo);

        return iRet;
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
} // namespace Pocket
