/*
 * Holds one message's fields and converts them between objects, a byte buffer and readable text
 * through the tsf4g TDR buffer classes. The pack and unpack methods write and read the fields in
 * one fixed order, with two count fields deciding how many card entries follow them. Each byte[]
 * overload checks the buffer, wraps it in a TdrWriteBuf or TdrReadBuf and hands off to the
 * overload that does the work. The load methods read a fixed-size layout that takes every array
 * slot whatever the counts say, and visualize prints the same fields as labelled lines. Every step
 * returns the first error code it meets and leaves the remaining fields as they were.
 */
namespace LorneDor
{
   using System;
   using tsf4g_tdr_csharp;
   using LorneDor;


   /// <summary>
   /// Message object whose field order below is the order used by pack, unpack, load and visualize,
   /// so moving, adding or removing a field means changing all four in step.
   /// </summary>
   public class CPacketTurnLimittimeForHappyType : tsf4g_csharp_interface
   {
      public sbyte chTurnGamerNumber;

      public sbyte chTurn;

      public byte bLimitTime;

      public byte bResult;

      public sbyte chGameState;

      public sbyte chPunishSeatID;

      public short nPunishCard;

      public sbyte chSelfCardCount;

      /// <summary>
      /// Fixed capacity of 54 slots; pack and unpack use only the first chSelfCardCount entries,
      /// while load fills all 54.
      /// </summary>
      public short[] SelfCardLists;

      public sbyte chOtherCardInfoCount;

      /// <summary>
      /// Fixed capacity of two entries, all created in the constructor, so unpack and load fill
      /// existing objects instead of allocating them.
      /// </summary>
      public CPacketCardInfo[] astOtherCardList;

      public sbyte chIsTimeOut;

      public sbyte chPunishFlag;

      public sbyte chNeedStartTimer;

      public Int32 iEquipCueID;

      public CCueAttrInfo stEquipCueAttr;

      /// <summary>
      /// Allocates the arrays and nested objects at full capacity so the read loops can index and
      /// fill them in place without null checks.
      /// </summary>
      public CPacketTurnLimittimeForHappyType()
      {
         SelfCardLists = new short[54];
         astOtherCardList = new CPacketCardInfo[2];
         for (int i = 0; i < 2; i++)
         {
            astOtherCardList[i] = new CPacketCardInfo();
         }
         stEquipCueAttr = new CCueAttrInfo();
      }

      /// <summary>
      /// Both constants are 1, so every cutVer ends as 1 after the checks at the start of pack,
      /// unpack and load.
      /// </summary>
      public static readonly UInt32 BASEVERSION = 1;

      public static readonly UInt32 CURRVERSION = 1;

      /// <summary>
      /// Fields already hold their defaults after the constructor, so this does nothing and reports
      /// success.
      /// </summary>
      public TdrError.ErrorType construct()
      {
         TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

         return ret;
      }
      /// <summary>
      /// Rejects a null or empty buffer, or a size larger than the buffer; buffer and usedSize are
      /// reassigned only on success, so on any error the caller keeps its old usedSize.
      /// </summary>
      public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
      {
        if (null == buffer || 0 == buffer.GetLength(0) || (size > buffer.GetLength(0)))
	{
           return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
      }

      public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
      {
         TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

          // A cutVer of 0 or one above CURRVERSION means the latest layout: for example 0 or 5
          // both become 1.
          if (0 == cutVer || CURRVERSION < cutVer)
	   {
              cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer)
	   {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

         // Fixed header of seven fields: five 8-bit values, then chPunishSeatID as one byte and
         // nPunishCard as two, so nine bytes come before chSelfCardCount.
         ret = destBuf.writeInt8(chTurnGamerNumber);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt8(chTurn);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeUInt8(bLimitTime);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeUInt8(bResult);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt8(chGameState);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt8(chPunishSeatID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt16(nPunishCard);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         // The count is written ahead of the elements it governs, and the reader depends on that
         // order to know how many shorts follow.
         ret = destBuf.writeInt8(chSelfCardCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 // The range check runs after the count byte is written, so on these errors the destination
	 // buffer already holds that byte.
	 if (0 > chSelfCardCount)
	 {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	 }

	 // Keeps the loop inside the 54-slot array; a count of 55 would otherwise index past its end.
	 if (54 < chSelfCardCount ) 
	 { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	 }

	 // Writes exactly chSelfCardCount shorts: with a count of 3, six bytes follow the count byte
	 // and slots 3 to 53 are not sent.
	 for (int i = 0; i < chSelfCardCount; i++)
	 {

            ret = destBuf.writeInt16(SelfCardLists[i]);
	    if (TdrError.ErrorType.TDR_NO_ERROR != ret ) 
	    {
                return ret;
	    } 
            
	}

         ret = destBuf.writeInt8(chOtherCardInfoCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 if (0 > chOtherCardInfoCount)
	 {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	 }

	 // Caps the count at the array's two entries, since the loop below indexes astOtherCardList
	 // directly.
	 if (2 < chOtherCardInfoCount ) 
	 { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	 }

	 for (int i = 0; i < chOtherCardInfoCount; i++)
	 {
           // Each nested entry writes into the same destBuf at its current position, so its own
           // layout sits inline in this message.
           ret = astOtherCardList[i].pack(ref destBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }
	}

         ret = destBuf.writeInt8(chIsTimeOut);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt8(chPunishFlag);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt8(chNeedStartTimer);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = destBuf.writeInt32(iEquipCueID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

       // The nested cue attribute is written last, after the four bytes of iEquipCueID.
       ret = stEquipCueAttr.pack(ref destBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }

         return ret;

      }
      /// <summary>
      /// Unlike pack, usedSize is set whether or not the read succeeds, so after an error it shows
      /// how many bytes were taken before the failure.
      /// </summary>
      public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
      {
	if (null == buffer || 0 == buffer.GetLength(0) || (size > buffer.GetLength(0)))
	{
           return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
      }

      /// <summary>
      /// Mirror of pack: reads the same fields in the same order, and the counts read from the
      /// buffer decide how many array entries are filled.
      /// </summary>
      public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
      {
         TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

          if (0 == cutVer || CURRVERSION < cutVer)
	   {
              cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer)
	   {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

         ret = srcBuf.readInt8(ref chTurnGamerNumber);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chTurn);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readUInt8(ref bLimitTime);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readUInt8(ref bResult);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chGameState);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chPunishSeatID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt16(ref nPunishCard);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chSelfCardCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 // The count is checked before it is used as a loop bound, so a negative or oversized value
	 // from the buffer fails here and never indexes the array.
	 if (0 > chSelfCardCount)
	 {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	 }

	 if (54 < chSelfCardCount ) 
	 { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	 }

	 // Only the first chSelfCardCount slots are overwritten; slots past the count keep whatever
	 // they held before.
	 for (int i = 0; i < chSelfCardCount; i++)
	 {

            ret = srcBuf.readInt16(ref SelfCardLists[i]);
	    if (TdrError.ErrorType.TDR_NO_ERROR != ret ) 
	    {
                return ret;
	    } 
            
	}

         ret = srcBuf.readInt8(ref chOtherCardInfoCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 if (0 > chOtherCardInfoCount)
	 {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	 }

	 // A count of 3 or more from the buffer ends the read here, before astOtherCardList could be
	 // indexed past its two entries.
	 if (2 < chOtherCardInfoCount ) 
	 { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	 }

	 for (int i = 0; i < chOtherCardInfoCount; i++)
	 {
           ret = astOtherCardList[i].unpack(ref srcBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }
	}

         ret = srcBuf.readInt8(ref chIsTimeOut);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chPunishFlag);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chNeedStartTimer);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt32(ref iEquipCueID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

       ret = stEquipCueAttr.unpack(ref srcBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }

         return ret;

      }
      /// <summary>
      /// Same buffer checks and usedSize handling as the byte[] unpack, but hands off to the
      /// fixed-layout load.
      /// </summary>
      public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
      {
	if (null == buffer || 0 == buffer.GetLength(0) || (size > buffer.GetLength(0)))
	{
           return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
      }

      public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
      {
         TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
         // Changes the shared read buffer's endian setting before any field is read; the nested
         // load calls read through this same buffer.
         srcBuf.disableEndian();


          if (0 == cutVer || CURRVERSION < cutVer)
	   {
              cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer)
	   {
              return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

         ret = srcBuf.readInt8(ref chTurnGamerNumber);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chTurn);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readUInt8(ref bLimitTime);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readUInt8(ref bResult);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chGameState);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chPunishSeatID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt16(ref nPunishCard);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         // The count is read but neither checked nor used as a bound here, so after load it may
         // hold any sbyte value, including one outside 0..54.
         ret = srcBuf.readInt8(ref chSelfCardCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 // Always reads 54 shorts (108 bytes), whatever chSelfCardCount holds, so the layout this
	 // method reads has a fixed size.
	 for (int i = 0; i < 54; i++)
	 {
            ret = srcBuf.readInt16(ref SelfCardLists[i]);
	    if (TdrError.ErrorType.TDR_NO_ERROR != ret ) 
	    {
                return ret;
	    } 
            
	}

         ret = srcBuf.readInt8(ref chOtherCardInfoCount);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

	 // Always loads both entries regardless of chOtherCardInfoCount.
	 for (int i = 0; i < 2; i++)
	 {
           ret = astOtherCardList[i].load(ref srcBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }
	}

         ret = srcBuf.readInt8(ref chIsTimeOut);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chPunishFlag);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt8(ref chNeedStartTimer);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

         ret = srcBuf.readInt32(ref iEquipCueID);
	 if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	 {
            return ret;
	 }

       ret = stEquipCueAttr.load(ref srcBuf, cutVer);
	   if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	   {
               return ret;
	   }

         return ret;

      }
      /// <summary>
      /// Builds the text in a fresh TdrVisualBuf and copies it out even when an error stops the
      /// printing part way, so buffer may hold partial output.
      /// </summary>
      public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
      {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
      }

      /// <summary>
      /// Prints one labelled line per field in field order; 8-bit fields use the two-digit hex
      /// format and the 16- and 32-bit fields use decimal.
      /// </summary>
      public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
      {

          TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTurnGamerNumber]", "0x{0:x2}", chTurnGamerNumber);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTurn]", "0x{0:x2}", chTurn);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLimitTime]", "0x{0:x2}", bLimitTime);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bResult]", "0x{0:x2}", bResult);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGameState]", "0x{0:x2}", chGameState);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPunishSeatID]", "0x{0:x2}", chPunishSeatID);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPunishCard]", "{0:d}", nPunishCard);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSelfCardCount]", "0x{0:x2}", chSelfCardCount);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

	  // The same count range checks as pack guard the print loop, so an out-of-range count after
	  // load stops the output at this point with an error code.
	  if (0 > chSelfCardCount)
	  {
              return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	  }

	  if (54 < chSelfCardCount ) 
	  { 
              return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	  }

	  // Writes the array label and count first, then the loop below appends the elements after it.
	  ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SelfCardLists]", chSelfCardCount);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

	  for (int i = 0; i < chSelfCardCount; i++) 
          { 
	      ret = destBuf.sprintf(" {0:d}", SelfCardLists[i]);
	          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
		  {
		      return ret;
		  }
	  } 
	  
          // The elements are printed on one line, each after a space, ended by a single separator.
          ret = destBuf.sprintf("{0}", separator);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }
	  
          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOtherCardInfoCount]", "0x{0:x2}", chOtherCardInfoCount);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

	  if (0 > chOtherCardInfoCount)
	  {
              return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	  }

	  if (2 < chOtherCardInfoCount ) 
	  { 
              return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	  }

	  // Entries beyond chOtherCardInfoCount are not printed even though both exist in memory.
	  for (int i = 0; i < chOtherCardInfoCount; i++) 
          { 
              // A null slot is skipped without printing its label, so that index leaves no line in
              // the output.
              if (null == astOtherCardList[i])
	      {
                 continue;
	      }	      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astOtherCardList]", i, true);
	      if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	      {
                  return ret;
	      }
	      // A negative indent is passed on unchanged to the nested entry; otherwise the entry is
	      // printed one level deeper, for example indent 2 becomes 3.
	      if (0 > indent)
	      {
	         ret = astOtherCardList[i].visualize(ref destBuf, indent, separator);
	      }
	      else
	      {
	         ret = astOtherCardList[i].visualize(ref destBuf, indent + 1, separator);
	      }

	      if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	      {
		  return ret;
	      }              

          }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsTimeOut]", "0x{0:x2}", chIsTimeOut);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPunishFlag]", "0x{0:x2}", chPunishFlag);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chNeedStartTimer]", "0x{0:x2}", chNeedStartTimer);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEquipCueID]", "{0:d}", iEquipCueID);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
	  {
              return ret;
	  }

          // Prints the nested attribute's label line before its contents, using the same indent
          // rule as the card entries.
          ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEquipCueAttr]", true);
          if (TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }
          if (0 > indent)
          {
              ret = stEquipCueAttr.visualize(ref destBuf, indent, separator);
          }
          else
          {
              ret = stEquipCueAttr.visualize(ref destBuf, indent + 1, separator);
          }

          if (TdrError.ErrorType.TDR_NO_ERROR != ret)
          {
              return ret;
          }

          return ret;
      }


      /// <summary>
      /// Checks the buffer like the other byte[] overloads, then hands a read buffer to the method
      /// below.
      /// </summary>
      public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
      {
        if (null == buffer || 0 == buffer.GetLength(0) || (size > buffer.GetLength(0)))
	{
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
        return ret;

      }

      /// <summary>
      /// No size-info field is set up for this message, so the call returns
      /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
      /// </summary>
      public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
      {

            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

      }

  }
}
