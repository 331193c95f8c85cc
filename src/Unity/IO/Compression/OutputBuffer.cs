namespace Unity.IO.Compression
{
    using System;

    /// <summary>
    /// Deflate's output: bits are packed least significant first, 16-bit values are written
    /// little-endian, and FlushBits pads the pending bits to the next byte.
    /// </summary>
    internal class OutputBuffer
    {
        private byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        /// <summary>Starts writing at the beginning of output.</summary>
        public void UpdateBuffer(byte[] output)
        {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten { get { return pos; } }

        public int FreeBytes { get { return byteBuffer.Length - pos; } }

        /// <summary>The bytes that the pending bits will take.</summary>
        public int BitsInBuffer { get { return (bitCount + 7) / 8; } }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        public void FlushBits()
        {
            if (bitCount > 0)
            {
                byteBuffer[pos++] = (byte)bitBuf;
            }
            bitBuf = 0;
            bitCount = 0;
        }

        public void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBytes(byte[] byteArray, int offset, int count)
        {
            FlushBits();
            Array.Copy(byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
