using System;
using System.Linq;
using System.Windows.Forms;

namespace OblaTro
{
    /// <summary>
    /// Drives calibration and filtering through a string-keyed state machine advanced once per
    /// incoming sample. Mode changes requested from the UI only take effect on the next AddSample.
    /// </summary>
    class CogASRGUI
    {
        private CogASR asrWrapper;
        private CogDAQ daqDevice;
        private CogDisplay mainDisplay;
        private CogDisplay rawDisplay;
        private CogDisplay asrDisplay;
        private CogFileWriter asrDataWriter;
        private Control rawControl;
        private Control asrControl;
        private int samplesCalibrateRequested;
        private int samplesLeftToCalibrate;
        private String asrMode;

        public CogASRGUI(CogDAQ daq, CogDisplay mainDisp)
        {
            daqDevice = daq;
            mainDisplay = mainDisp;

            samplesCalibrateRequested = 0;
            samplesLeftToCalibrate = 0;
            asrMode = "init";
        }

        public void StopASR()
        {
            asrMode = "init";
        }

        public void CalibrateASR(int calibTime)
        {
            // Recalibration is refused while running. Calling StopASR first resets to init, which
            // builds a new wrapper.
            if (asrWrapper != null && asrMode != "asrRun")
            {
                asrWrapper.FlushCalibration();
                asrMode = "calibrate";
                // Whole seconds times the rate truncated to an int, e.g. 30 s at 500 Hz gives
                // 15,000 samples.
                samplesLeftToCalibrate = calibTime * (int)daqDevice.SampleRate;
                samplesCalibrateRequested = samplesLeftToCalibrate;
            }
        }

        public int GetCalibrationPercentage()
        {
            if (samplesCalibrateRequested > 0)
            {
                // Integer math, e.g. 3,000 left of 15,000 gives 100 - 20 = 80.
                return 100 - (samplesLeftToCalibrate * 100 / samplesCalibrateRequested);
            }
            else
            {
                return 0;
            }
        }

        public void StartASR(Control rawCon, Control asrCon)
        {
            rawControl = rawCon;
            asrControl = asrCon;
            //actually start the filter
            if (asrMode == "calibrationDone")
            {
                // The filter is built later, on the sample thread inside AddSample, so the native
                // calibrate call and sample processing happen on the same thread.
                asrMode = "attemptToStart";
            }
        }

        public void ToggleRecord()
        {
            if(asrMode == "asrRun")
            {
                if(asrDataWriter == null)
                {
                    //turn on output
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.RestoreDirectory = true;
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The writer only ever receives filtered chunks, so the file holds cleaned
                        // data and starts at a chunk boundary.
                        asrDataWriter = new CogFileWriter(dialog.FileName, daqDevice.ChannelNames, daqDevice.ChannelGain, daqDevice.SampleRate, daqDevice.TriggerAtIndex, daqDevice);
                    }
                }
                else
                {
                    //turn off output
                    asrDataWriter.CloseFileOutput();
                    asrDataWriter = null;
                }
            }
        }

        public double GetSecondsRecorded()
        {
            if(asrDataWriter != null)
            {
                // With no writer this returns 0, so the count resets to zero each time recording
                // is toggled off.
                return asrDataWriter.SamplesRecorded / daqDevice.SampleRate;
            }
            else
            {
                return 0;
            }
        }

        public void AddSample(double[] newData)
        {
            //simple fsm
            switch (asrMode)
            {
                // The sample that arrives here is used only to advance the state and is dropped,
                // as are samples in initDone and attemptToStart.
                case "init":
                    initState();
                    break;

                case "initDone":
                    initDoneState();
                    break;

                case "calibrate":
                    calibState(newData);
                    break;

                // Samples are dropped until StartASR moves the mode on.
                case "calibrationDone":
                    break;

                case "attemptToStart":
                    attemptToStartASR();
                    break;

                case "asrRun":
                    asrRun(newData);
                    break;
            }
        }

        private void initState()
        {
            //stop recording if we were
            if(asrDataWriter != null)
            {
                asrDataWriter.CloseFileOutput();
                asrDataWriter = null;
            }

            //prep the ASR object
            if(asrWrapper != null)
            {
                asrWrapper.CloseASR();
                asrWrapper = null;
            }
            // Built from the current device counts, so a change in channel layout takes effect on
            // the next reset to init.
            asrWrapper = new CogASR(daqDevice.NumEEG, daqDevice.NumChannels, daqDevice.SampleRate);

            //clone the existing display formats to make the asr diplays look the same
            rawDisplay = new CogDisplay(daqDevice.NumChannels);
            asrDisplay = new CogDisplay(daqDevice.NumChannels);
            rawDisplay.CopyDisplay(mainDisplay);
            asrDisplay.CopyDisplay(mainDisplay);

            //we're ready to ready the buffer
            asrMode = "initDone";
        }

        private void initDoneState()
        {
            //just wait for the calibrate command
        }

        private void calibState(double[] dat)
        {
            //overflow prevention
            if (samplesLeftToCalibrate > 0)
            {
                //add samples until we have enough
                asrWrapper.AddCalibSamples(dat);
                samplesLeftToCalibrate--;

                //if we're done, update the state
                if (samplesLeftToCalibrate == 0)
                {
                    asrMode = "calibrationDone";
                }
            }
        }

        private void attemptToStartASR()
        {
            //create the filter object, and if we are successful move to running
            if(asrWrapper.InitASRFilter() == true)
            {
                asrMode = "asrRun";
            }
            else
            {
                //if we are not successful, we have to retry initialization from the start
                asrMode = "init";
            }
        }

        private void asrRun(double[] dat)
        {
            //raw data always goes into the raw display
            rawDisplay.NewData(dat);
            
            //data may or may not be processed depending on timing and chunk size, but either way we always
            //record it
            double[][] newData = asrWrapper.NewSample(dat);
            // The displays refresh only once per filtered chunk, so the raw view lags by up to one
            // chunk.
            if(newData != null)
            {
                asrDisplay.NewData(newData);

                //add the new samples to the output file if needed
                if(asrDataWriter != null)
                {
                    asrDataWriter.WriteNewSample(newData);
                }

                //update both graphs
                asrDisplay.UpdateDisplay(asrControl);
                rawDisplay.UpdateDisplay(rawControl);
            }
        }
    }
}
