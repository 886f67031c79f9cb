/*
 * Turns a stream of four-phase samples into a per-channel impedance estimate. Each call to
 * CogComputeIMP stores one scaled sample per EEG channel in the quarter slot chosen by the packet
 * counter. It then demodulates the four slots into a magnitude and phase and applies the ALPHA_MAG
 * and ALPHA_PHASE calibration. Finally it adds the reference ZR and writes magnitude, phase,
 * resistance and capacitance into the public arrays.
 */
using System;

namespace OblaTro
{
    class CogIMPGENTwo
    {
        private const int PHASE_OFFSET = 1;
        private const double ZR = 10000;
        private const double OMEGA = 785.3981633974482;
        private double[][] sampleData;
        public double ALPHA_MAG;
        public double ALPHA_PHASE;
        public double[] ZxMAG;
        public double[] ZxPhase;
        public double[] ZxR;
        public double[] ZxC;
        private CogDAQ daqObject;

        public CogIMPGENTwo(CogDAQ daq)
        {
            daqObject = daq;
            sampleData = new double[4][];
            for (int c = 0; c < 4; c++)
            {
                sampleData[c] = new double[daqObject.NumEEG];
            }
            ZxMAG = new double[daqObject.NumEEG];
            ZxPhase = new double[daqObject.NumEEG];
            ZxR = new double[daqObject.NumEEG];
            ZxC = new double[daqObject.NumEEG];
        }

        public void CogComputeIMP(double[] newData)
        {
            for (int c = 0; c < daqObject.NumEEG; c++)
            {
                // The slot is (packet counter + 1) mod 4, so counter 3 goes to slot 0. Until four
                // consecutive counters have filled every slot, the unfilled slots still hold zero.
                sampleData[((int)newData[daqObject.PacketAtIndex] + 1) % 4][c] = 1e6 * newData[c];
                double inPhase = sampleData[0][c] - sampleData[2][c];
                double quadrature = sampleData[3][c] - sampleData[1][c];
                double mag = Math.Sqrt(Math.Pow(inPhase, 2) + Math.Pow(quadrature, 2));
                double phase = Math.Atan2(quadrature, inPhase);
                // ALPHA_MAG and ALPHA_PHASE start at zero, so until a caller sets them mag is 0
                // and every ZxMAG equals ZR.
                mag = ALPHA_MAG * mag;
                phase = ALPHA_PHASE + phase + Math.PI;
                inPhase = ZR + mag * Math.Cos(phase);
                quadrature = mag * Math.Sin(phase);
                ZxMAG[c] = Math.Sqrt(Math.Pow(inPhase, 2) + Math.Pow(quadrature, 2));
                ZxPhase[c] = Math.Atan2(quadrature, inPhase);
                double tanPhase = Math.Tan(ZxPhase[c]);
                // sqrt(1 + tan²) equals 1/|cos|, so ZxR is ZxMAG divided by |cos ZxPhase|.
                ZxR[c] = ZxMAG[c] * Math.Sqrt(1 + Math.Pow(tanPhase, 2));
                ZxC[c] = Math.Abs(tanPhase / (OMEGA * ZxR[c]));
            }
        }
    }
}
