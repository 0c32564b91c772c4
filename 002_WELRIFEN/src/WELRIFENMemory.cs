/*
 * Holds a fixed-size byte buffer that fills back to front. Each write lands just before the bytes
 * already written, so the data grows toward index 0 and GetPosition marks its start. This lets a
 * payload be written first and a header be prepended later in the same array without copying.
 * Example: with 10 bytes allocated, writing 4 bytes fills indexes 6 to 9, then WriteByte puts one
 * byte at 5, leaving position 5 and written length 5.
 */
using System;


namespace WELRIFEN
{
    internal class WELRIFENMemory
    {
        public WELRIFENMemory()
        {

        }

        public WELRIFENMemory(uint len)
        {
            byteArray_ = new byte[len];
        }

        public bool Write(byte[] byteArray, uint bufLen)
        {
            if (byteArray_ == null || byteArray == null)
            {
                return false;
            }

            // A write that does not fit is rejected whole and leaves the buffer unchanged.
            if (bufLen > byteArray_.Length - writtenLen_)
            {
                return false;
            }

            writtenLen_ += bufLen;
            uint pos = (uint)byteArray_.Length - writtenLen_;
            Array.Copy(byteArray, 0, byteArray_, pos, bufLen);

            return true;
        }

        public bool WriteByte(byte b)
        {
            if ((uint)byteArray_.Length <= writtenLen_)
            {
                return false;
            }

            writtenLen_ += 1;

            uint pos = (uint)byteArray_.Length - writtenLen_;
            byteArray_[pos] = b;

            return true;
        }

        public byte[] GetByteArray()
        {
            return byteArray_;
        }

        public uint GetAllocedLength()
        {
            return (uint)byteArray_.Length;
        }

        public uint GetWrittenLength()
        {
            return writtenLen_;
        }

        public uint GetPosition()
        {
            return (uint)byteArray_.Length - writtenLen_;
        }


        byte[] byteArray_;
        uint writtenLen_ = 0u;
    }
}
