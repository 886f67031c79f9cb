using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

/**
     * This is the main interface to the device.  This class abstracts the PC connection
     * the rest of the program possibly using either
     * Bluetooth or a FTDI driver IC over USB, or USB-Serial.  This class will automatically connect
     * to either of those devices and try to interface regardless of connection transport type can be
     * Bluetooth or FTDI.  Almost all of the attributtes are used by the rest of the application,
     * including setting and viewing lab information.
     *
     **/

namespace OblaTro
{
    /// <summary>
    ///  The object containing all the main file objects:  the connectivity layer, LSL and RDA streamers
    /// </summary>
    class CogDAQ
    {

        /// <summary>
        /// Set by CogConnect to whichever finder owns the chosen device; every packet read in the
        /// DAQ thread goes through it.
        /// </summary>
        public CogByteInterface byteInterface = null;
        public bool DAQConnected = false;
        private bool DAQPause = false;
        public bool DAQWait = false;
        private Thread daqThread = null;
        private bool daqThreadRun = false;
        private bool daqThreadClosed = false;
        /** data acquisition variables **/
        String[] devNamesBT = null;
        String[] devNamesFT = null;
        String[] devNames = null;
        CogByteInterface btfinder = null;
        CogByteInterface ftfinder = null;
        public double DataRate = 0;
        public double CompressionRate = 0;
        public int LostPackets = 0;

        public bool legacyFormat = true;

        public bool TriggerLinked = false;


        public double EffectiveSampleRate = 0;
        private Stopwatch sampleWatch = null;
        private Int32 sampleCounter = 0;



        protected internal int NumEEG;
        protected internal int NumEXT;
        protected internal int NumACC;
        protected internal int NumChannels;

        protected internal bool DAQisAIM2 = false;
        protected internal bool DAQhasAIM2Attached = false;

        readonly int accDefaultCount = 3;
        readonly int extDefaultCount = 12;
        protected internal int PacketAtIndex;
        protected internal int TriggerAtIndex;
        protected internal int SampleCounter = 0;

        readonly int MAX_BUF_LEN = 10000;
        public int ManualTrigger = 0;

        protected internal CogFIFO DataBuffer;
        protected internal CogFIFO ImpBuffer;

        private double[,] last4Samples;

        private CogFIR fs4Filter;

        private CogFIR fs2Filter;

        readonly double impFilterTime = 1;
        readonly double offsetFilterCutoff = 0.5;

        public bool daqTestHPEnable = true;

        private CogFIR impMAGLPF;
        private CogFIR impPHALPF;

        private CogFIR impFilter; //impedance LPF
        private CogFIR impFilterI; //impedance LPF
        private CogFIR impFilterQ; //impedance LPF

        readonly double impLFPFreq = 1.0;
        private CogLongFIR impSine;
        private CogLongFIR impCosine;
        private CogFIR offFilter;
        private CogFIR rmsPreHPF;
        private CogFIR rmsPreLPF;

        readonly double rmsHPFFreq = 2.0;
        readonly double rmsLPFFreq = 30.0;
        private double[] rmsTempFilteredBuffer;
        private double[] rmsTempPowerBuffer;
        protected internal double[] ChannelRMS;
        /** this has to be configured each time **/
        private CogFIR rmsOutputFilter;
        readonly double rmsBW = 35.0;
        /** The connectivity test calculation needs a users test calculation, so is abstracted into its own class **/

        public CogTestCalculate daqTest;

        public bool Encrypted = false;

        protected internal double[] ChannelOffset;
        protected internal double[] ChannelImpedance;
        protected internal double[] ChannelPhase;
        protected internal bool ShowPhase;

        public string[] ChannelNames;
        public string[] ChannelTypes;
        public double[] ChannelGain;
        public String[] ChannelUnits;
        public double[] UnitConversion;

        private double TESTER_LEN = 5.1;
        public readonly double ShortMaxOffset = 1e-3;
        public readonly double ShortMaxRMS = 1e-6;

        protected internal bool ImpedanceCheckOn = false;

        protected internal double BatteryVoltage;
        protected internal double BatteryVoltage2;
        public int BatteryPercentage = 0;
        public int BatteryPercentage2 = 0;

        /// <summary>
        /// Volts per ADC count for a 24-bit signed code over a 5 V span at gain 6, so one count is
        /// about 9.93e-8 V. SetADSGain recomputes this for other gains.
        /// </summary>
        protected internal double EEGGain = 5.0 / (6 * (1 << 23));
        /// <summary>
        /// Volts per EXT count once the EXT values are shifted left by 5 in the compressed decoder.
        /// </summary>
        protected internal double EXTGain = 4.75 / (1 << 23);
        protected internal double ACCGain = 1.0;
        protected internal double ACCOFF = 32768;
        protected internal double ACC2G = 0.00010899135044642858;
        protected internal double ISTIM = 4.8e-8;
        protected internal double SampleRate = 300;
        /// <summary>
        /// Battery byte to volts: 5/128 V per count, so a raw 96 reads as 3.75 V.
        /// </summary>
        protected internal double BatteryGain = 5.0 / (1 << 7);
        protected internal double StimVoltage = 1.0;
        protected internal double InputCap = 1.2e-12;

        protected internal int ElecOK = 2000;
        protected internal int ElecGood = 500;
        protected internal double OffsetBadThreshold = .65;

        private LSL.liblsl.StreamOutlet lsloutlet = null;
        private LSL.liblsl.StreamOutlet lslimpedance_outlet = null;
        private CogRDA rdaOutlet = null;

        protected internal double ZOFF = 0;
        protected internal double PHAOff = 0;

        private readonly double fs4NotchB0 = 0.85;
        private readonly double fs4NotchB1 = 0;
        private readonly double fs4NotchB2 = 0.85;
        private readonly double fs4NotchA1 = 0;
        private readonly double fs4NotchA2 = 0.7;

        private readonly double fs2NotchB0 = 0.8;
        private readonly double fs2NotchB1 = 0.8;
        private readonly double fs2NotchB2 = 0;
        private readonly double fs2NotchA1 = 0.6;
        private readonly double fs2NotchA2 = 0;

        /** sample rate jitter Variables **/
        private const int JITTER_COUNT_BUFFER = 128;
        /// <summary>
        /// Read by GetMaxSampleDelay, which scales the spread to seconds on the basis of 100 ns
        /// ticks.
        /// </summary>
        private long[] jitterValues = new long[JITTER_COUNT_BUFFER];
        private int jitterValueIndex = 0;

        /* IMPEDANCE MEASUREMENT FILTERING */

        public bool IMPGENTwo = false;

        public int IMPGenCode = 1;

        public double ALPHA_MAG = 0.0;
        public double ALPHA_PHASE = 0.0;

        private int AIM2HRIndex = 8;
        private int AIM2TempIndex = 10;
        private int AIM2SpO2Index = 7;
        /** the different legacy versions will have different data values provided by the Aux Inputs. We can track those here **/

        public  int AIM2HR = 0;
        public  int AIM2SpO2 = 0;
        public  int AIM2Temp = 0;

        /** wireless EEG DAQ constructor **/

        public CogDAQ()
        {
            // Both transports are opened for discovery up front, so one device list can span
            // Bluetooth and FTDI.
            btfinder = new BTAcq();
            btfinder.Init();
            ftfinder = new FTAcq();
            ftfinder.Init();
        }

        public void CogDAQClose() {
            // Clearing the run flag lets the loop exit at its next check. The sleep below gives it
            // time to leave before the finders are closed and nulled.
            if (daqThread != null)
            {
                daqThreadRun = false;
            }
            Thread.Sleep(100);
            StopLSL();
            StopRDA();
            btfinder.CloseDevice();
            btfinder = null;
            ftfinder.CloseDevice();
            ftfinder = null;
        }

        /// <summary>
        /// Bluetooth names come first, then FTDI names. CogConnect relies on this order to map a
        /// list index back to a transport.
        /// </summary>
        public String[] CogGetDevList() {
            devNamesBT = btfinder.DiscoverDevices();
            devNamesFT = ftfinder.DiscoverDevices();

            devNames = new string[devNamesBT.Length + devNamesFT.Length];
            for(int i = 0; i < devNamesBT.Length; i++)
            {
                devNames[i] = devNamesBT[i];
            }
            for (int i=0; i < devNamesFT.Length; i++)
            {
                devNames[i+devNamesBT.Length] = devNamesFT[i];
            }

            return devNames;
        }

        /// <summary>
        /// devIndex indexes the combined list from CogGetDevList, which must have run first because
        /// devNamesBT is read here.
        /// </summary>
        public bool CogConnect(int devIndex) {
            if (devIndex < devNamesBT.Length)
            {
                byteInterface = btfinder;
            }
            else
            {
                byteInterface = ftfinder;
                devIndex -= devNamesBT.Length;
            }
            this.DAQConnected = byteInterface.OpenDevice(devIndex);

            return this.DAQConnected;
        }



        /// <summary>
        /// Does nothing unless CogConnect succeeded. On success it sizes every buffer and filter
        /// from the channel counts and starts the acquisition thread, so it must be called again
        /// whenever the counts or the rate change.
        /// </summary>
        public bool CogInit(int eeg, bool acc, bool ext, int numExtOverride, double sr)
        {

            if (this.DAQConnected)
            {
                // A thread started by an earlier CogInit ends before its buffers are replaced.
                if (daqThread != null)
                {
                    daqThreadRun = false;
                    daqThread.Join();
                }
                NumEEG = eeg;
                if (acc)
                {
                    NumACC = accDefaultCount;
                }
                else
                {
                    NumACC = 0;
                }
                if (ext)
                {
                    NumEXT = extDefaultCount;
                    // A nonzero numExtOverride replaces the default of 12 EXT channels. Zero keeps
                    // the default.
                    if (numExtOverride != 0)
                    {
                        NumEXT = numExtOverride;
                    }
                }
                else
                {
                    NumEXT = 0;
                }

                // The data channels plus two extra slots. With 8 EEG, 3 ACC and 12 EXT that gives
                // 25, where index 23 holds the packet counter and index 24 the trigger.
                NumChannels = NumEEG + NumACC + NumEXT + 1 + 1;

                PacketAtIndex = (NumEEG + NumACC + NumEXT);
                TriggerAtIndex = (NumEEG + NumACC + NumEXT + 1);

                SampleCounter = 0;

                SampleRate = sr;


                DataBuffer = new CogFIFO(NumChannels, MAX_BUF_LEN);
                ImpBuffer = new CogFIFO(NumChannels, MAX_BUF_LEN);
                fs4Filter = new CogFIR(fs4NotchB0, fs4NotchB1, fs4NotchB2, fs4NotchA1, fs4NotchA2, NumEEG);

                fs2Filter = new CogFIR(fs2NotchB0, fs2NotchB1, fs2NotchB2, fs2NotchA1, fs2NotchA2, NumEEG);

                impPHALPF = new CogFIR(0, 0, 0, 0, 0, NumChannels);
                impMAGLPF = new CogFIR(0, 0, 0, 0, 0, NumChannels);

                impPHALPF.SetLPFreq(impLFPFreq, SampleRate);
                impMAGLPF.SetLPFreq(impLFPFreq, SampleRate);

                rmsPreLPF = new CogFIR(0, 0, 0, 0, 0, NumEEG);
                rmsPreHPF = new CogFIR(0, 0, 0, 0, 0, NumEEG);
                rmsPreLPF.SetLPFreq(rmsLPFFreq, SampleRate);
                rmsPreHPF.SetHPFreq(rmsHPFFreq, SampleRate);

                rmsOutputFilter = new CogFIR(0, 0, 0, 0, 0, NumEEG);
                rmsOutputFilter.SetLPFreq(rmsBW, SampleRate);

                daqTest = new CogTestCalculate(NumEEG, (int)(SampleRate * TESTER_LEN), SampleRate);

                rmsTempFilteredBuffer = new double[NumEEG];
                rmsTempPowerBuffer = new double[NumEEG];
                ChannelRMS = new double[NumEEG];

                offFilter = new CogFIR(1, 0, 0, 0, 0, NumChannels);
                offFilter.SetLPFreq(offsetFilterCutoff, SampleRate);

                impFilter = new CogFIR(1, 0, 0, 0, 0, NumChannels);
                impFilter.SetLPFreq(impLFPFreq, SampleRate);

                impFilterI = new CogFIR(1, 0, 0, 0, 0, NumChannels);
                impFilterI.SetLPFreq(impLFPFreq, SampleRate);
                impFilterQ = new CogFIR(1, 0, 0, 0, 0, NumChannels);
                impFilterQ.SetLPFreq(impLFPFreq, SampleRate);

                // One second of taps at the current rate: 300 taps at 300 Hz.
                Int32 impFilterCount = (int)(SampleRate * impFilterTime);

                double[] sinDat = new double[impFilterCount];
                double[] cosDat = new double[impFilterCount];

                double sinCurrent = 1.0;
                double cosCurrent = 1.0;
                // Builds reference sequences with a period of four samples, a tone at a quarter of
                // the sample rate. Cosine is 1,0,-1,0 and sine is 0,1,0,-1. Each nonzero tap is
                // scaled by 2/N, so with 300 taps each one is ±1/150 and the correlation returns
                // the tone amplitude.
                for (int i = 0; i < impFilterCount; i++)
                {
                    if (i % 2 == 1)
                    {
                        sinDat[i] = (sinCurrent) / (impFilterCount / 2);
                        sinCurrent *= -1;
                        cosDat[i] = 0;
                    }
                    else
                    {
                        cosDat[i] = (cosCurrent) / (impFilterCount / 2);
                        cosCurrent *= -1;
                        sinDat[i] = 0;
                    }
                }


                impSine = new CogLongFIR(sinDat, NumEEG);
                impCosine = new CogLongFIR(cosDat, NumEEG);

                ChannelImpedance = new double[NumChannels];
                ChannelPhase = new double[NumChannels];
                ChannelOffset = new double[NumChannels];



                last4Samples = new double[NumEEG, 4];

                ChannelNames = new string[NumChannels];
                ChannelTypes = new string[NumChannels];
                ChannelGain = new double[NumChannels];
                ChannelUnits = new string[NumChannels];
                UnitConversion = new double[NumChannels];

                // Names and gains run EEG, then EXT, then ACC. Packet and trigger follow at
                // PacketAtIndex and TriggerAtIndex.
                for (int i = 0; i < NumEEG; i++)
                {
                    ChannelNames[i] = "Ch" + i;
                    ChannelTypes[i] = "EEG";
                    ChannelGain[i] = EEGGain;
                    ChannelUnits[i] = "uV";
                    UnitConversion[i] = (1e6);
                }
                for (int i = NumEEG; i < NumEEG + NumEXT; i++)
                {
                    ChannelNames[i] = "EXT" + i;
                    ChannelTypes[i] = "EXT";
                    ChannelGain[i] = EXTGain;
                    ChannelUnits[i] = "uV";
                    UnitConversion[i] = (1e6);
                }
                for (int i = NumEEG + NumEXT; i < NumEEG + NumEXT + NumACC; i++)
                {
                    ChannelNames[i] = "ACC" + i;
                    ChannelTypes[i] = "ACC";
                    ChannelGain[i] = ACCGain;
                    ChannelUnits[i] = "mg";
                    UnitConversion[i] = (1000);
                }

                ChannelNames[PacketAtIndex] = "Packet Counter";
                ChannelTypes[PacketAtIndex] = "PACKET";
                ChannelGain[PacketAtIndex] = 1.0;
                UnitConversion[PacketAtIndex] = 1;
                ChannelUnits[PacketAtIndex] = "DIGITAL";

                ChannelNames[TriggerAtIndex] = "TRIGGER";
                ChannelTypes[TriggerAtIndex] = "TRIG";
                ChannelGain[TriggerAtIndex] = 1.0;
                UnitConversion[TriggerAtIndex] = 1;
                ChannelUnits[TriggerAtIndex] = "DIGITAL";

                sampleWatch = new Stopwatch();
                sampleWatch.Start();

                // AboveNormal priority helps the reader keep up with the byte stream. As a
                // background thread it does not keep the process alive.
                daqThread = new Thread(mainDAQThread);//start new loop thread
                daqThread.Priority = ThreadPriority.AboveNormal;
                daqThread.IsBackground = true;
                daqThreadRun = true;
                DAQPause = false;
                daqThread.Start();

            }
            return this.DAQConnected;
        }
        
 public void mainDAQThread()
 {
     /** Main DAQ loop, reading packets and interpreting the packet**/
     
// this function dedicated to reading the bytestream and understanding how to unpack the data.
// Should be in a separate thread!!


     bool seekSync = true;
     int[] tempData = new int[NumChannels];  //tempData variable
     double[] tempDataOut = new double[NumChannels]; 
     double[] tempDataOut2 = new double[NumChannels]; //tempData variable
     int last_packet = -1;
     int current_packet = 0;

DeltaDecoder deltaDecoder = new DeltaDecoder(NumEEG + NumEXT + NumACC, 4);

     Int32 deltaByteCount = 0;
     Int32 rateCounter = 0;

byte byte1;
byte byte2;
byte byte3;

	CogIMPGENTwo impGenTwo = new CogIMPGENTwo(this);
	impGenTwo.ALPHA_MAG = this.ALPHA_MAG;
	impGenTwo.ALPHA_PHASE = this.ALPHA_PHASE;


     while (daqThreadRun && !DAQPause)    //BEGIN MAIN THREAD LOOP
     {
         // Parks the loop while DAQWait is set, so other code can use the byte interface without
         // the parser consuming bytes.
         while (DAQWait)
         {
             Thread.Sleep(10); //Sleep and wait until told to run, enables querying new devices etc.
         }

         /** this does a sliding packet finding function: It finds X Several (7) byte packets. When it does, the structure fits
          *  and it can proceed.   It is searching for the respective number of 0xFF 0xFF 0xFF top packets
          * **/
         if (!legacyFormat)
         {
            
             // Resync on three consecutive 0xFF bytes. A non-0xFF byte restarts the search, so any
             // amount of garbage is skipped.
             while (seekSync)
             {
                 if (byteInterface.ReadByte() != 0xFF)
                 {
                     continue;
                 }
                 if ((byteInterface.ReadByte() == 0xFF) && (byteInterface.ReadByte() == 0xFF))
                 {
                     seekSync = false;
                 }
             }
             // The counter is sent big-endian in two bytes.
             current_packet = ((byteInterface.ReadByte()) << 8) | (byteInterface.ReadByte());//read 2 packet bytes 

		if (last_packet==-1) {
			last_packet = current_packet;
		} else {
			// The counter wraps after 32767. A difference of -32767 is the plain 32767 to 0 wrap
			// and counts no loss. Any other backward jump adds 32767+diff: 32760 followed by 5
			// adds 12. A forward jump adds diff-1 and a repeated value adds 0.
			int packetdif = current_packet - last_packet;
			if (packetdif == 1) {
				
			} else {
				if (packetdif == -32767) {
					//skip
				}else if (packetdif < 0) {
					LostPackets += 32767 + packetdif;
				} else if (packetdif > 1) {
					LostPackets += packetdif - 1;
				}
			}
		}
             last_packet = current_packet;
             tempData[PacketAtIndex] = current_packet;
             // Counts bytes on the wire for the DataRate and CompressionRate figures.
             deltaByteCount += 5;//Add over 5 bytes.  2 packetID + 3 Preamble

             

             // Fills the EEG, EXT and ACC slots from delta-coded bytes and returns how many bytes
             // it consumed.
             deltaByteCount += deltaDecoder.ReadDeltaData(tempData, byteInterface.ReadByte);

             byte header = (byteInterface.ReadByte());//Header byte: determines if Trigger, Battery, AIM present
             deltaByteCount++;

             //EEG/EXT/ACC

		for (int i=NumEEG; i < NumEEG + NumEXT; i++) 
		{
				// EXT and ACC arrive with fewer significant bits. The shifts bring them up to the
				// scale that EXTGain and ACC2G expect.
				tempData[i] = tempData[i] << 5;
		}

             for (int i = NumEEG + NumEXT; i < NumEEG + NumEXT + NumACC; i++)
             {
                 tempData[i] = tempData[i] << 3;
             }

             //HEADER FLAGS

             if ((header & 1) != 0)
             {
                 //if we are in impedance check MODE
                 ImpedanceCheckOn = true;
             }
             else
             {
                 ImpedanceCheckOn = false;
             }
             // The optional fields follow the header in a fixed order: trigger (4 bytes,
             // big-endian) before battery (2 bytes). The reads must stay in this order to keep the
             // stream aligned.
             if ((header & 4) != 0)
             {
                 //Trigger channel is ok
                 tempData[TriggerAtIndex] = (byteInterface.ReadByte()) << 24 | (byteInterface.ReadByte()) << 16 | (byteInterface.ReadByte()) << 8 | (byteInterface.ReadByte());
                 deltaByteCount += 4;
             }

    	     if ((header & 32) != 0) {
    	       //Aux channel enabled
              double batt1 = this.BatteryGain * (byteInterface.ReadByte());
              double batt2 = this.BatteryGain * (byteInterface.ReadByte());

			  BatteryVoltage = batt1;

              deltaByteCount += 2;
    	     }
             
             if ((header & 2) != 0)
             {
                 //trigger link on, no impact on parsing at the moment
                 TriggerLinked = true;
             }
             else
             {
                 TriggerLinked = false;
             }

             //Lastly, end packet start CW
             seekSync = true;


         } /**  no longer legacy **/
         else
         {
		
             //legacy min3 reader. Find the top packet or first bytes
             if (seekSync)
             {
                 // The legacy format syncs on a single 0xFF.
                 while (byteInterface.ReadByte() != 0xFF)
                 {
                 }
                 seekSync = false;
             }

             tempData[PacketAtIndex] = byteInterface.ReadByte();
             current_packet = tempData[PacketAtIndex];

		if (last_packet==-1) {
			last_packet = current_packet;
		} else {
			int packetdif = current_packet - last_packet;
			// The legacy counter is one byte and wraps after 127. A difference of -127 is the 127
			// to 0 wrap. Other backward jumps add 127+diff, forward jumps diff-1.
			if (packetdif == 1) {
				//perfect
			} else {
				if (packetdif == -127) {
					//-127
				}else if (packetdif < 0) {
					LostPackets += 127 + packetdif;
				} else if (packetdif > 1) {
					LostPackets += packetdif - 1;
				}
			}
		}
             last_packet = current_packet;
             /** read the data bytes and unproject them **/
             for (int i = 0; i < (NumEEG + NumEXT + NumACC); i++)
             {
                 // Each legacy sample is three bytes. When Encrypted is set, each byte is XORed
                 // with a fixed per-position value.
                 if (Encrypted)
                 {
                     byte1 = (byte)((byteInterface.ReadByte()) ^ 0xAD);
                     byte2 = (byte)((byteInterface.ReadByte()) ^ 0x39);
                     byte3 = (byte)((byteInterface.ReadByte()) ^ 0xBF);
                 }
                 else
                 {
                     byte1 = byteInterface.ReadByte();
                     byte2 = byteInterface.ReadByte();
                     byte3 = byteInterface.ReadByte();
                 }

                 // Packs the bytes high in the int so the arithmetic right shift carries the top
                 // bit of byte1 down as the sign.
                 tempData[i] = (byte1 << 24) | (byte2 << 17) | (byte3 << 10);
                 tempData[i] = tempData[i] >> 8; //force the sign
             }

             // The status byte 0x11 marks impedance mode. It matches the command that
             // ImpedanceCheckSet sends to turn the mode on.
             if ((byteInterface.ReadByte()) == 0x11)
             {
                 ImpedanceCheckOn = true;
             }
             else
             {
                 ImpedanceCheckOn = false;
             }

             BatteryVoltage = (byteInterface.ReadByte()) * BatteryGain;
             BatteryVoltage2 = 0;

             // The legacy trigger is two bytes, big-endian.
             tempData[TriggerAtIndex] = (byteInterface.ReadByte()) << 8 | (byteInterface.ReadByte());
             seekSync = true; //cw end packet
             deltaByteCount += (NumEEG + NumEXT + NumACC) * 3 + 4 + 2; //Projected 24 bit data + CW counter + TriggerData
             
             
         }
         // A UI trigger overrides whatever the device sent for this one sample and is then
         // cleared, so it tags exactly one sample.
         if (ManualTrigger != 0)
         {
             //this value has been written manually from a UI instead of electrical by some app, tag the data and remove the flag
             tempData[TriggerAtIndex] = ManualTrigger;
             ManualTrigger = 0;

         }


         for (int i = 0; i < NumChannels; i++)
         {
             tempDataOut[i] = ChannelGain[i] * tempData[i];
         }

         //Code to scale the DAQ ACC output into g's
         for (int i = NumEEG + NumEXT; i < NumEEG + NumEXT + NumACC; i++)
         {
             // Removes the 32768 midpoint and scales the result to g.
             tempDataOut[i] = (tempDataOut[i] - ACCOFF) * ACC2G;
         }




         // Aux readouts sit among the EXT channels. Their offsets are fixed, so NumEXT must reach
         // index 10 or these reads go out of range.
         if (DAQhasAIM2Attached)
         {
             //query these channels to keep local variables in sync with readouts
             AIM2SpO2 = (int)(tempDataOut[NumEEG + AIM2SpO2Index]);
             AIM2HR = (int)(tempDataOut[NumEEG + AIM2HRIndex]);
             AIM2Temp = (int)(tempDataOut[NumEEG + AIM2TempIndex]);

         }

          if (DAQisAIM2)
         {
             //query these channels to keep local variables in sync with readouts
             AIM2SpO2 = (int)(tempDataOut[AIM2SpO2Index]);
             AIM2HR = (int)(tempDataOut[AIM2HRIndex]);
             AIM2Temp = (int)(tempDataOut[AIM2TempIndex]);

         }

         // tempDataOut stays unfiltered. tempDataOut2 gets the fs/4 and fs/2 notches, which strip
         // the impedance stimulus tone.
         Array.Copy(tempDataOut, tempDataOut2, tempDataOut2.Length);

         fs4Filter.UpdateFilter(tempDataOut, tempDataOut2);
         fs2Filter.UpdateFilter(tempDataOut2, tempDataOut2);

         double[] icurrents = new double[NumChannels];
         double[] qcurrents = new double[NumChannels];

         // Correlating the unfiltered signal with the quarter-rate references gives the in-phase
         // and quadrature amplitude of the stimulus.
         impSine.Update(tempDataOut, icurrents);
         impCosine.Update(tempDataOut, qcurrents);

         rmsPreLPF.UpdateFilter(tempDataOut2, rmsTempFilteredBuffer);

         // With the HP stage disabled, the tester gets raw data, or band-limited data while in
         // impedance mode. Otherwise it gets the band-passed signal below.
         if (!daqTestHPEnable)
         {
             if (!ImpedanceCheckOn)
             {
                 daqTest.AddData(tempDataOut);
             }
             else
             {
                 daqTest.AddData(rmsTempFilteredBuffer);
             }
         }

         rmsPreHPF.UpdateFilter(rmsTempFilteredBuffer, rmsTempFilteredBuffer);

         if (daqTestHPEnable)
         {
             daqTest.AddData(rmsTempFilteredBuffer);
         }

         // RMS is computed as square, then low-pass, then square root. This gives a running RMS
         // per EEG channel over roughly 2 to 30 Hz.
         rmsTempPowerBuffer = rmsTempFilteredBuffer.Select(x => x * x).ToArray(); //make a clone

         //Do an output absolute value and a 30HZ filter as described above
         rmsOutputFilter.UpdateFilter(rmsTempPowerBuffer, rmsTempPowerBuffer);

         ChannelRMS = rmsTempPowerBuffer.Select(x => Math.Sqrt(x)).ToArray(); 

//IMPEDANCE 
         if (IMPGENTwo)
         {
             //IMPGENTWO CALCULATOR
             impGenTwo.CogComputeIMP(tempDataOut);
             for (int i = 0; i < NumEEG; i++)
             {
                 ChannelImpedance[i] = impGenTwo.ZxMAG[i];
                 ChannelPhase[i] = impGenTwo.ZxPhase[i];
             }
             impMAGLPF.UpdateFilter(ChannelImpedance, ChannelImpedance);
             impPHALPF.UpdateFilter(ChannelPhase, ChannelPhase);
         }
         else
         {
             //Legacy gen_one
             for (int i = 0; i < NumEEG; i++)
             {
                 // Impedance is the current amplitude divided by the stimulus current, in ohms,
                 // plus the ZOFF offset.
                 ChannelImpedance[i] = (Math.Sqrt(icurrents[i] * icurrents[i] + qcurrents[i] * qcurrents[i])) / ISTIM + ZOFF;
                 // The phase is refreshed only on packets whose counter is a multiple of four.
                 if ((current_packet % 4) == 0)
                 {   // arctan unstable. only compute phase on every 4th packet.
                     ChannelPhase[i] = Math.Atan2(qcurrents[i], icurrents[i]) + PHAOff;
                 }
             }
         }

         offFilter.UpdateFilter(tempDataOut2, ChannelOffset);
         impFilter.UpdateFilter(ChannelImpedance, ChannelImpedance);
         impFilterI.UpdateFilter(ChannelPhase, ChannelPhase);

         double[] bufout;

         // In impedance mode the notched signal is sent out so the stimulus tone does not reach
         // recordings.
         if (ImpedanceCheckOn)
         {
             bufout = tempDataOut2;
         }
         else
         {
             bufout = tempDataOut;
         }

         DataBuffer.WriteSample(bufout);
         ImpBuffer.WriteSample(ChannelImpedance);

         writeLSL(bufout, ChannelImpedance);

         if (rdaOutlet != null)
         {
             rdaOutlet.WriteSamples(bufout);
         }

         // Maps 3.0 V to 0% and 4.0 V to 100%, clamped below. For example, 3.7 V gives 70%.
         BatteryPercentage = (int)((BatteryVoltage - 3) * 100);

         BatteryPercentage2 = (int)((BatteryVoltage2 - 3) * 100);


         if (BatteryPercentage > 100)
         {
             BatteryPercentage = 100;
         }

         if (BatteryPercentage < 0)
         {
             BatteryPercentage = 0;
         }


         if (BatteryPercentage2 > 100)
         {
             BatteryPercentage2 = 100;
         }

         if (BatteryPercentage2 < 0)
         {
             BatteryPercentage2 = 0;
         }

         rateCounter++;
         // Runs once per SampleRate samples, about one second. DataRate is the bits received in
         // that span, and CompressionRate is the uncompressed packet size relative to the bytes
         // actually received.
         if (rateCounter == SampleRate)
         {
             
             if (!this.legacyFormat) {
                 CompressionRate = SampleRate * (NumChannels * 3 + 5 + 4 + 2) / deltaByteCount;
             } else {
		CompressionRate = 1.0;
	     }
             DataRate = (deltaByteCount * 8);

             deltaByteCount = 0;
             
             rateCounter = 0;
         }

         sampleCounter++;
         // Updated about every 2 s. For example, 600 samples over 2000 ms gives 300 Hz.
         if (sampleWatch.ElapsedMilliseconds > 2000)
         {
             long ets = sampleWatch.ElapsedMilliseconds;
             int ec = sampleCounter;
             sampleCounter = 0;
             sampleWatch.Restart();
             EffectiveSampleRate = 1000.0 * ec / ets;
         }
         
         
         
     } //END MAIN THREAD LOOP

     daqThreadClosed = true;
 }

        /** Impedance Calculation Flags **/

        public void ImpedanceCheckSet(bool impset) {
            // The command bytes 0x11 and 0x12 turn the device's impedance mode on and off.
            if (impset)
            {
                byteInterface.WriteByte(0x11);
            }
            else
            {
                byteInterface.WriteByte(0x12);
            }
        }

        /** LSL STREAMING CODE **/

        public void StartLSL()
        {
            LSL.liblsl.StreamInfo info = new LSL.liblsl.StreamInfo(
                   byteInterface.GetConnectedDeviceName(),//Name
                   "EEG",                   //type
                   NumChannels,     //num channels
                   SampleRate,           //sample rate
                   LSL.liblsl.channel_format_t.cf_float32, //data type = flaot
                   "myuid323457");         //uid we can choose in our program
            LSL.liblsl.XMLElement channels = info.desc();
            channels = channels.append_child("channels");
            for (int i = 0; i < NumChannels; i++)
            {
                LSL.liblsl.XMLElement channel = channels.append_child("channel");
                channel = channel.append_child_value("label", ChannelNames[i]);
                channel = channel.append_child_value("unit", "microvolts");
                channel.append_child_value("type", ChannelTypes[i]);
            }
            lsloutlet = new LSL.liblsl.StreamOutlet(info);          //chunk size = 0;  max buf len = 360 sec

            LSL.liblsl.StreamInfo infoimp = new LSL.liblsl.StreamInfo(
                   byteInterface.GetConnectedDeviceName() + " Impedance",//Name
                   "Impeadance",                   //type
                   NumChannels,     //num channels
                   SampleRate,           //sample rate
                   LSL.liblsl.channel_format_t.cf_float32, //data type = flaot
                   "myuid323458");         //uid we can choose in our program

            channels = infoimp.desc();
            channels = channels.append_child("channels");
            for (int i = 0; i < NumChannels; i++)
            {
                LSL.liblsl.XMLElement channel = channels.append_child("channel");
                channel = channel.append_child_value("label", ChannelNames[i] + "-Z");
                channel = channel.append_child_value("unit", "kohms");
                channel.append_child_value("type", "Impedance");
            }
            lslimpedance_outlet = new LSL.liblsl.StreamOutlet(infoimp);
        }

        void writeLSL(double[] buf, double[] imp)
        {
            // Each outlet is read once, so a StopLSL on another thread can't null it between the
            // check and the push.
            LSL.liblsl.StreamOutlet outlet = lsloutlet;
            LSL.liblsl.StreamOutlet impedanceOutlet = lslimpedance_outlet;
            if (outlet != null)
            {
                float[] tempfloats = new float[buf.Length];

                // Data channels are sent in micro-units. Packet and trigger values are sent
                // unscaled.
                for (int i = 0; i < (NumEEG + NumEXT + NumACC); i++)
                {
                    tempfloats[i] = (float)(buf[i] * 1e6);
                }

                for (int i = NumEEG + NumEXT + NumACC; i < buf.Length; i++)
                {
                    tempfloats[i] = (float)(buf[i]);
                }
                outlet.push_sample(tempfloats);

            }

            if (impedanceOutlet != null)
            {
                float[] tempfloats = new float[buf.Length];

                for (int i = 0; i < buf.Length; i++)
                {
                    // Impedance is converted from ohms to kilohms to match the "kohms" unit
                    // declared for the stream.
                    tempfloats[i] = (float)(imp[i] / 1e3);
                }
                impedanceOutlet.push_sample(tempfloats);
            }
        }

        public bool IsLSLOn() {
            if (lsloutlet != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dropping the references ends the streams. writeLSL checks for null, so it stops pushing
        /// from the next sample.
        /// </summary>
        public void StopLSL()
        {
            if (lsloutlet != null)
            {
                lsloutlet = null;
            }
            if (lslimpedance_outlet != null)
            {
                lslimpedance_outlet = null;
            }
        }
        /** END OF LSL STUFF **/

        /** RDA SERIALIZER TOOL **/
        public void StartRDA() {
            if (rdaOutlet == null)
            {
                rdaOutlet = new CogRDA(this);
            }

        }

        public void StopRDA() {
            if (rdaOutlet != null)
            {
                rdaOutlet.CloseRDA();
                rdaOutlet =null;
            }
        }

        public bool IsRDAOn() {
            if (rdaOutlet != null)
            {
                return true;
            }
            return false;
        }

        /** END OF RDA STUFF **/


        public void DAQWriteByte(Byte dat) {
            if ((byteInterface!=null) && DAQConnected)
            {
                byteInterface.WriteByte(dat);
            }
        }

        public byte DAQReadByte() {
            if ((byteInterface != null) && DAQConnected)
            {
                return byteInterface.ReadByte();
            }
            return 0;
        }



        public double GetMaxSampleDelay()
        {
            return ((double)jitterValues.Max() - (double)jitterValues.Min()) * 1.0e-7;
        }


        public void SetActiveCurrent() {
            // Stimulus current I = V·C·2πf. At 1 V, 1.2 pF and 300 Hz this is about 2.26e-9 A.
            ISTIM = this.StimVoltage * this.InputCap * 6.28 * this.SampleRate;
        }

        public void SetPowerSupplyModCurrent() {
            ISTIM = 330e-12;
            ZOFF = 0;
            ShowPhase = false;
		PHAOff = 0.314;
        }

        public void SetPassiveCurrent() {
            ISTIM = 2.4e-8;
        }

        public void SetADSGain(int gain) {
            // 8388608 is 2^23, as in EEGGain's default, so this is volts per count over a 5 V span
            // at the given gain.
            EEGGain = (5.0 / (gain * 8388608.0));

            for (int i = 0; i < NumEEG; i++)
            {
                ChannelGain[i] = this.EEGGain;
            }
        }

        /// <summary>
        /// Takes four samples a quarter period apart at fs/4. The differences d0-d2 and d1-d3 give
        /// the two components of the tone, and the result is their magnitude.
        /// </summary>
        private double fs4Amp(double d0, double d1, double d2, double d3)
        {
            //calculates the current amplitude of the fs4 signal.  Should be used at tester frequency filter for a local x/y metric
            double x = (d0 - d2) / 2;
            double y = (d1 - d3) / 2;
            return Math.Sqrt(x * x + y * y);
        }
        public void SetBaudRate(int baudRate)
        {
            ftfinder.SetBaudRate(baudRate);
        }
        public void SetDiagLPF(double newLPFValue)
        {
            rmsPreLPF.SetLPFreq(newLPFValue, SampleRate);
        }
    }
}
