/*
 * Contract for reading a numbered file's bytes from a 64-bit offset into a caller buffer, with
 * readlength passed by reference and a last-error query.
 */
using System;

namespace IIPSMobile{  
    public interface IIPSMobileDataReaderInterface  
    {
        bool Read(uint fileId, UInt64 offset, byte[] buff, ref uint readlength);
        uint GetLastReaderError();
    }
}
