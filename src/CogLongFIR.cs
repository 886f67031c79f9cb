/*
 * Runs one FIR filter over several channels, each with its own circular history of the last N
 * inputs, where N is the coefficient count. Update stores the new sample at a shared write index,
 * convolves backward from it, and then advances that index once for all channels.
 */
using System;

namespace OblaTro
{
    class CogLongFIR
    {
        private double[][] xinVectors;
        private double[] firCoeffs;
        private int channels;
        private int xinIndex;

        public CogLongFIR(double[] coeffs, int chs)
        {
            channels = chs;
            firCoeffs = new double[coeffs.Length];
            // The coefficients are copied, so later changes to the caller's array do not alter the
            // filter.
            Array.Copy(coeffs, firCoeffs, coeffs.Length);
            xinVectors = new double[channels][];
            for (int c = 0; c < channels; c++)
            {
                xinVectors[c] = new double[coeffs.Length];
            }
            xinIndex = 0;
        }

        public void Update(double[] xin, double[] yout)
        {
            for (int c = 0; c < channels; c++)
            {
                xinVectors[c][xinIndex] = xin[c];
                double accum = 0;
                int thisIndex = xinIndex;
                // The newest sample meets the last coefficient: with 3 coefficients, y = c[2]·x[n]
                // + c[1]·x[n−1] + c[0]·x[n−2]. Histories start at zero, so the first N−1 outputs
                // include zero terms.
                for (int i = firCoeffs.Length - 1; i >= 0; i--)
                {
                    accum += xinVectors[c][thisIndex] * firCoeffs[i];
                    thisIndex--;
                    if (thisIndex < 0)
                    {
                        thisIndex = firCoeffs.Length - 1;
                    }
                }
                // xin[c] is read before yout[c] is written, and no other channel touches index c,
                // so xin and yout may be the same array.
                yout[c] = accum;
            }
            xinIndex++;
            if (xinIndex == firCoeffs.Length)
            {
                xinIndex = 0;
            }
        }
    }
}
