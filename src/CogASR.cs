using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace OblaTro
{
    /// <summary>
    /// Buffers one chunk of samples, runs the native filter on it once it is full, and hands back
    /// the whole chunk with the filtered channels copied over the raw ones.
    /// </summary>
    class CogASR
    {
        //threshold (in ms) if the ASR fails to import / initialize
        private const int timeOut = 500;

        private bool asrStarted;
        private IntPtr handleASR;

        // import asr calibration function from libasr32.dll
        [DllImport("libasr32.dll", EntryPoint = "libasr_calibrate", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr libasr_calibrate(double[] data, int nChannels, int nTimepoints, double sampling_rate, double window_len, double look_ahead);

        // import asr processing function from libasr32.dll
        [DllImport("libasr32.dll", EntryPoint = "libasr_process", CallingConvention = CallingConvention.Cdecl)]
        private static extern void libasr_process(double[] data, int nChannels, int nTimepoints, double artifact_threshold, double max_dimensions, int block_size, int max_memory, IntPtr state);

        [DllImport("libasr32.dll", EntryPoint = "libasr_free_state", CallingConvention = CallingConvention.Cdecl)]
        private static extern void libasr_free_state(IntPtr state);

        //class parameters
        internal int chunkSize = 64;
        internal double windowLength = 0.5;
        internal double lookAhead = 0.25;
        internal double artifactThreshold = 3.0;
        internal double maxDimensions = 0.66;
        internal int blockSize = 32;
        internal int maxRAM = 1024;
        internal double sampleRate;
        internal int numASRChannels;

        private double[] calibData;
        /// <summary>
        /// Interleaved by sample, so this holds maxCalibBufLen / numASRChannels samples, e.g.
        /// 19,200,000 / 32 = 600,000 samples, or 5 minutes at 2000 Hz.
        /// </summary>
        private readonly int maxCalibBufLen = 19200000;
        private int calibSamplesReceived;

        private double[] asrBuffer;
        private int currentChunkCount;
        private int numTotalInputChannels;
        private double[][] outData;
        

        public CogASR(int channelsEEG, int channelsTotal, double SR)
        {
            sampleRate = SR;
            numASRChannels = channelsEEG;
            numTotalInputChannels = channelsTotal;
        }

        public void FlushCalibration()
        {
            // A fresh array on every flush, so a new calibration never mixes with samples from an
            // earlier one.
            calibData = new double[maxCalibBufLen];
            calibSamplesReceived = 0;
        }

        /// <summary>
        /// Takes only the first numASRChannels values of a sample. Samples that come once the
        /// buffer is full are dropped, so calibration uses the first maxCalibBufLen /
        /// numASRChannels.
        /// </summary>
        public void AddCalibSamples(double[] newCalibSamples)
        {
            if ((calibSamplesReceived + 1) * numASRChannels > maxCalibBufLen)
            {
                return;
            }
            //initialize calibration parameters
            for (int i = 0; i < numASRChannels; i++)
            {
                calibData[(calibSamplesReceived * numASRChannels) + i] = newCalibSamples[i];
            }
            calibSamplesReceived++;
        }

        public bool InitASRFilter()
        {
            //actually do the whole initialization inside a thread, because it tends to crash if there is a problem with the ASR.dll
            //just wrap up our call in a lambda
            System.Threading.Thread newThread = new Thread(() => handleASR = libasr_calibrate(calibData, numASRChannels, calibSamplesReceived, sampleRate, windowLength, lookAhead));
            newThread.Start();
            newThread.Join(timeOut);

            //if the thread is still going, we didn't get a response and the ASR failed to initialize
            if (newThread.IsAlive)
            {
                // Thread.Abort cannot interrupt native code, so a hung calibrate call may keep
                // running in the background.
                newThread.Abort();
                asrStarted = false;
            }
            else
            {
                //also initialize data processing buffers
                asrBuffer = new double[chunkSize * numASRChannels];
                currentChunkCount = 0;

                //initialize output buffer
                outData = new double[chunkSize][];
                for (int i = 0; i < chunkSize; i++)
                {
                    outData[i] = new double[numTotalInputChannels];
                }

                asrStarted = true;
            }

            return asrStarted;
        }

        /// <summary>
        /// Returns null until chunkSize samples have arrived, then returns the whole chunk. The
        /// returned arrays are reused for the next chunk, so a caller has to consume them before
        /// the next full chunk.
        /// </summary>
        public double[][] NewSample(double[] newData)
        {
            //put the data in the out buffer
            for (int i = 0; i < numTotalInputChannels; i++)
            {
                // Channels past numASRChannels pass through unfiltered. The EEG channels must come
                // first in each sample.
                outData[currentChunkCount][i] = newData[i];
            }

            //put the data in the ASR buffer
            for (int i = 0; i < numASRChannels; i++)
            {
                asrBuffer[(currentChunkCount * numASRChannels) + i] = newData[i];
            }
            currentChunkCount++;

            //process the ASR buffer if we've accumulated a full chunk
            if (currentChunkCount == chunkSize)
            {
                // Filters in place. The state kept in handleASR carries filter history from one
                // chunk to the next.
                libasr_process(asrBuffer, numASRChannels, chunkSize, artifactThreshold, maxDimensions, blockSize, maxRAM, handleASR);
                //move the ASR data back to the out buffer
                for (int i = 0; i < chunkSize; i++)
                {
                    for(int j = 0; j < numASRChannels; j++)
                    {
                        outData[i][j] = asrBuffer[(i * numASRChannels) + j];
                    }
                }
                currentChunkCount = 0;
                return outData;
            }
            else
            {
                //not done processing yet
                return null;
            }
        }

        public void CloseASR()
        {
            // Only a state created by a successful calibrate is freed. After a timed-out init the
            // handle is left alone.
            if (asrStarted)
            {
                libasr_free_state(handleASR);
            }
        }
    }                       
}
