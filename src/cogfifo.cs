/*
 * Keeps a fixed ring of preallocated sample rows with one write cursor and one read cursor.
 * WriteSample copies a row in and moves writeIndex on, wrapping at the buffer length. ReadSample
 * hands back the row at readIndex and advances it, and SamplesReady reports the gap between the
 * cursors. Other methods look at rows relative to either cursor without moving it, and a
 * ReadSample overload walks its own numbered cursors.
 */
using System;

namespace OblaTro
{
    class CogFIFO
    {
        /** This object stores a sample as an array and makes it easy and safe for me to pass them around in different threads **/

        int bufferLength;
        int bufferChannels;
        int writeIndex;
        int readIndex;

        readonly int readIndexNMAX = 255;
        /// <summary>
        /// Extra read cursors, all starting at row 0 and moving apart from readIndex, so
        /// SamplesReady doesn't count them.
        /// </summary>
        int[] readIndexN;

        double[][] dataBuffer;

        /** Just maintan a source of truth. Don't think we need a read index or count since it is constant time and we know what it is **/

        public CogFIFO(int chs, int len) {
            writeIndex = 0;
            readIndex = 0;
            readIndexN = new int[readIndexNMAX];
            bufferChannels = chs;
            bufferLength = len;
            dataBuffer = new double[bufferLength][];
            for (int i = 0; i < bufferLength; i++)
            {
                dataBuffer[i] = new double[bufferChannels];
            }
        }
            
        public void WriteSample(double[] newData) {
            // Copies newData.Length values, so a shorter row leaves the rest of the old values in
            // place; readIndex isn't consulted.
            Array.Copy(newData, dataBuffer[writeIndex], newData.Length);
            writeIndex++;
            if (writeIndex >= bufferLength)
            {
                writeIndex = 0;
            }
        }

        public void GlanceSample(double[] dataOut, int samplesBack) {
            // Counts back from the newest row, so samplesBack 0 gives the last write; with
            // writeIndex 0 and length 10000 that is row 9999.
            int ridx = writeIndex - samplesBack -1;
            if (ridx < 0)
            {
                ridx += bufferLength;
            }
            Array.Copy(dataBuffer[ridx], dataOut, dataBuffer[ridx].Length);
            return;
        }

        public double[] reviewSample(double[] dataOut, int samplesBack) {
            int ridx = readIndex - samplesBack;
            if (ridx < 0)
            {
                ridx += bufferLength;
            }
            if (dataOut != null) {
                Array.Copy(dataBuffer[ridx], dataOut, dataBuffer[ridx].Length);
            }
            // Returns the stored row itself, which a later write overwrites.
            return dataBuffer[ridx];
        }

        public void PeekSample(double[] dataOut, int samplesForward) {
            int ridx = readIndex + samplesForward;
            if (ridx >= bufferLength)
            {
                ridx -= bufferLength;
            }
            Array.Copy(dataBuffer[ridx], dataOut, dataBuffer[ridx].Length);
            return;
        }

        public double[] ReadSample(double[] dataOut) {
            double[] dob = dataBuffer[readIndex];
            if (dataOut != null) {
                Array.Copy(dataBuffer[readIndex], dataOut, dataBuffer[readIndex].Length);
            }
            
            readIndex++;
            if (readIndex >= bufferLength)
            {
                readIndex = 0;
            }
            return dob;
        }

        public void ReadSample(double[] dataOut, int indexNum) {
            Array.Copy(dataBuffer[readIndexN[indexNum]], dataOut, dataBuffer[readIndexN[indexNum]].Length);
            readIndexN[indexNum]++;
            if (readIndexN[indexNum] >= bufferLength)
            {
                readIndexN[indexNum] = 0;
            }
            return;
        }

        public int SamplesReady() {
            if ((writeIndex - readIndex) >= 0)
            {
                return (writeIndex - readIndex);
            }
            // After wrap, e.g. writeIndex 3, readIndex 9998, length 10000: 10000 - 9998 + 3 = 5
            // rows ready.
            return (bufferLength - readIndex + writeIndex);
        }

        public void Average(double[] averageOut, int numSamplesToAverage) {
            for (int i = 0; i < numSamplesToAverage; i++)
            {
                averageOut[i] = 0;
            }
        }
    }
}
