/*
 * Keeps the last len samples of each channel in a circular buffer. It recomputes mean,
 * peak-to-peak and RMS over the whole buffer each time the write index lands on a multiple of 100.
 * Until the buffer has been filled once, these figures include its initial zeros.
 */
using System;
using System.Linq;

namespace OblaTro
{
    class CogTestCalculate
    {
        private int numChannels;
        private int numLength;
        private double[][] dataBuffer;
        private int bufferPtr;
        public double[] rms;
        public double[] mean;
        public double[] pk2pk;
        private const double pk2pkMin = 0.0004;
        private const double pk2pkMax = 0.0006;
        private const double noiseMax = 0.000006;

        public CogTestCalculate(int chs, int len, double SR)
        {
            numChannels = chs;
            numLength = len;
            dataBuffer = new double[chs][];
            for (int c = 0; c < chs; c++)
            {
                dataBuffer[c] = new double[len];
            }
            rms = new double[chs];
            mean = new double[chs];
            pk2pk = new double[chs];
        }

        public void AddData(double[] newData)
        {
            for (int c = 0; c < numChannels; c++)
            {
                dataBuffer[c][bufferPtr] = newData[c];
            }
            bufferPtr++;
            if (bufferPtr == numLength)
            {
                bufferPtr = 0;
            }
            // The check runs after wrapping. With len 250, metrics are computed when the index
            // reaches 100, 200 and 0, that is after 100, 100 and then 50 samples.
            if (bufferPtr % 100 == 0)
            {
                ComputeMetrics();
            }
        }

        public void ComputeMetrics()
        {
            for (int c = 0; c < numChannels; c++)
            {
                mean[c] = dataBuffer[c].Average();
                pk2pk[c] = dataBuffer[c].Max() - dataBuffer[c].Min();
                // rms is the deviation about the mean, divided by numLength, so a constant signal
                // gives 0.
                rms[c] = Math.Sqrt(dataBuffer[c].Select(val => ((val - mean[c]) * (val - mean[c]))).ToArray().Sum() / numLength);
            }
        }

        private string round2(double input)
        {
            // Rounds to two decimals, then the format keeps one: 3.14159 becomes 314, then 3.14,
            // and prints as 000003.1.
            input = Math.Round(input * 100);
            return (input / 100).ToString("000000.0");
        }
    }
}
