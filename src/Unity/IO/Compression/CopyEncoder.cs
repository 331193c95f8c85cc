/*
 * Writes a DEFLATE stored (uncompressed) block. It writes a 3-bit header, pads to a byte boundary,
 * then writes the 16-bit length, its one's complement, and that many raw input bytes, which are
 * consumed from the input.
 */
namespace Unity.IO.Compression
{
    using System;

    internal class CopyEncoder
    {
        private const int MaxUncompressedBlockSize = 0x10000;
        private const int PaddingSize = 5;

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;
            if (input != null)
            {
                // Example: with 100 free bytes, 0 pending bits and 500 input bytes, count is 95.
                // The cap is 65536 - 5 = 65531.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (count > MaxUncompressedBlockSize - PaddingSize)
                {
                    count = MaxUncompressedBlockSize - PaddingSize;
                }
            }
            if (isFinal)
            {
                // Value 1 in 3 bits sets BFINAL with block type 00 (stored); value 0 leaves BFINAL
                // clear.
                output.WriteBits(3, 1);
            }
            else
            {
                output.WriteBits(3, 0);
            }
            // LEN must begin on a byte boundary, so the pending header bits are padded out first.
            output.FlushBits();
            WriteLenNLen((ushort) count, output);
            if ((input != null) && (count > 0))
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                input.ConsumeBytes(count);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // NLEN lets a decoder check the length. Example: LEN 0x005F gives 0xFFA0, and a null
            // input writes LEN 0 with 0xFFFF.
            output.WriteUInt16((ushort) ~len);
        }
    }
}
