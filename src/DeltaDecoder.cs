/*
 * Decodes one packed sample per call for numChannels channels, where each value is either a delta
 * added to a remembered earlier sample or an absolute value. The first byte is a reset flag. After
 * it, each channel's low code bits select a one-, two- or three-byte form. Every decoded value is
 * stored back into a ring of numPrevSamples earlier samples, whose index advances once per call.
 */
using System;

namespace OblaTro
{
    class DeltaDecoder
    {
        private const int HEADER_BITS = 7;
        protected int numChannels;
        protected int numPrevSamples;
        protected int[][] prevSampleBuffer;
        protected int pastSampleIndex;

        public DeltaDecoder(int chs, int prev)
        {
            numChannels = chs;
            numPrevSamples = prev;
            pastSampleIndex = 0;
            prevSampleBuffer = new int[numPrevSamples][];
            for (int c = 0; c < numPrevSamples; c++)
            {
                prevSampleBuffer[c] = new int[numChannels];
            }
        }

        public int ReadDeltaData(int[] decodedOut, Func<byte> byteReaderFunc)
        {
            int bytesRead = 0;
            // A flag byte of 1 zeroes the whole history, so the following deltas count from zero;
            // any other value leaves the history as it is.
            if (byteReaderFunc() == 1)
            {
                for (int i = 0; i < numPrevSamples; i++)
                {
                    Array.Clear(prevSampleBuffer[i], 0, numChannels);
                }
            }
            bytesRead++;
            for (int i = 0; i < numChannels; i++)
            {
                byte delCode = byteReaderFunc();
                // With bit 0 clear, the upper 7 bits form a signed delta scaled by 8: 0x04 gives
                // +16 and 0xFE gives −8.
                if ((delCode & 0x01) == 0)
                {
                    bytesRead += 1;
                    int val = delCode;
                    val >>= 1;
                    val <<= 25;
                    val >>= 25;
                    val <<= 3;
                    // Deltas are taken against the value last stored in this slot, numPrevSamples
                    // calls earlier; when numPrevSamples is 1 that is the previous sample.
                    decodedOut[i] = prevSampleBuffer[pastSampleIndex][i] + val;
                }
                else if ((delCode >> 1 & 1) == 0)
                {
                    // With bits 01, the top 6 bits of b0 and all of b1 form a signed 14-bit delta,
                    // also scaled by 8; b0 0x05 with b1 0x00 gives +8.
                    bytesRead += 2;
                    byte b0 = delCode;
                    int b1 = byteReaderFunc();
                    int val = (b0 & 0xFC) | (b1 << 8);
                    val <<= 16;
                    val >>= 15;
                    decodedOut[i] = prevSampleBuffer[pastSampleIndex][i] + val;
                }
                else
                {
                    // With bits 11, the value is absolute, not a delta: the top 5 bits of b0, b1
                    // and b2 are sign-extended from 24 bits, so b0 0x0B with b1 and b2 zero gives
                    // 8.
                    bytesRead += 3;
                    byte b0 = delCode;
                    byte b1 = byteReaderFunc();
                    byte b2 = byteReaderFunc();
                    decodedOut[i] = (b2 << 24) | (b1 << 16) | ((b0 & 0xF8) << 8);
                    decodedOut[i] = decodedOut[i] >> 8;
                }
                prevSampleBuffer[pastSampleIndex][i] = decodedOut[i];
            }
            pastSampleIndex++;
            if (pastSampleIndex == numPrevSamples)
            {
                pastSampleIndex = 0;
            }
            // The count includes the flag byte, so a packet where every channel uses the one-byte
            // form returns numChannels + 1.
            return bytesRead;
        }
    }
}
