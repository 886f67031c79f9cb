/*
 * Writes one recording to disk in a format chosen by the file extension: .eeg with .vhdr and .vmrk
 * companions, .lay with an extensionless binary, .bdf, .edf, or tab-delimited .txt. The
 * constructor sets fileType, opens the outputs and writes each header. WriteNewSample is then
 * called once per sample, with buf holding one value per channel in EEG, EXT, ACC, packet counter,
 * trigger order. BDF and EDF samples are buffered into one-second records, and the record count in
 * the header is patched after each record. CloseFileOutput finishes and releases the writers.
 */
using System;
using System.Text;
using System.IO;

namespace OblaTro
{
    class CogFileWriter
    {
        CogDAQ writerDAQ;
        FileStream fileOut;
        BinaryWriter fileWriter;
        StreamWriter markerWriter;

        String dataFileName, headerFileName, markerFileName;
        String fileType;

        /// <summary>
        /// Used only in txt mode: the first sample seeds the filter state and no row is written for
        /// it.
        /// </summary>
        private bool edfHPfilterFirstRun = true;
        private CogFIR edfHPFilter;
        /// <summary>
        /// Passed as the cutoff to SetHPFreq and also written into the EDF prefilter field as
        /// "HP:0.1".
        /// </summary>
        private const double EDF_HP_FREQ = 0.1;

        // TXT mode variables
        private const bool textHPFEnabled = true;

        // EDF Mode variables
        private Int16[] edfRecord;

        /// <summary>
        /// Number of samples already placed in the current one-second EDF record.
        /// </summary>
        private int edfSampleCount;
        /// <summary>
        /// Number of complete EDF records written; this value is patched into the header after each
        /// record.
        /// </summary>
        private int edfRecordIndex;
        /// <summary>
        /// Per-channel value of one stored count; each sample is divided by it before clamping.
        /// </summary>
        private double[] edfGains;
        /// <summary>
        /// For example, a channel value of 0.0001 divided by 0.0000005 gives 200 counts.
        /// </summary>
        private const double EDF_EEG_LSB = 0.5 / 1000000;
        private const double EDF_EXT_LSB = 145.0 / 1000000;
        private const double EDF_ACC_LSB = 1.0 / 1000;
        /// <summary>
        /// EDF_MIN and EDF_MAX are the Int16 range; samples are clamped to them and they are
        /// written as every channel's digital range.
        /// </summary>
        private const int EDF_MIN = -32768;
        private const int EDF_MAX = 32767;

        //BDF Mode variables
        private byte[] bdfRecord;
        private int bdfSampleCount;
        private int bdfRecordIndex;
        /// <summary>
        /// Multiplier applied after a value is divided by channelGain; 1000 for ACC channels, 1
        /// elsewhere.
        /// </summary>
        private double[] bdfGains;

        //BV Mode variables
        private int markerSamplesBV, markerCountBV, prevMarkerValueBV;
        /// <summary>
        /// The BV header is rewritten whenever SamplesRecorded is a multiple of 512, including at
        /// sample 0.
        /// </summary>
        private const int REWRITE_HEADER_INTERVAL = 512;

        //Common Variables
        String[] channelNames;
        double[] channelGain;
        double sampleRate;
        /// <summary>
        /// Index into buf of the trigger value that BV mode watches for markers.
        /// </summary>
        int triggerAtIndex;
        /// <summary>
        /// Incremented by every WriteNewSample call in every mode, including the txt seed sample.
        /// </summary>
        public int SamplesRecorded;
        String startTime;

        /// <summary>
        /// Read only by writeDataHeaderBV, to choose its BinaryFormat line.
        /// </summary>
        public bool FloatMode = true;
       
        public CogFileWriter(string fname, String[] chsNames, double[] chsGain, double SR, int tIndex, CogDAQ daq)
        {
            channelNames = chsNames;
            channelGain = chsGain;
            sampleRate = SR;
            triggerAtIndex = tIndex;
            writerDAQ = daq;
            // Compared with Equals, which is case-sensitive, so ".EDF" matches none of the
            // branches below.
            String fext = Path.GetExtension(fname);

            // Formatted with the invariant culture, so the separators do not vary with the
            // machine's locale.
            startTime = DateTime.UtcNow.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
 
            if(fext.Equals(".eeg"))
            {

                fileType = "bv";
                dataFileName = fname;
                // FileMode.CreateNew throws IOException if the file already exists, so an existing
                // recording is never overwritten.
                fileOut = new FileStream(dataFileName, FileMode.CreateNew);
                fileWriter = new BinaryWriter(fileOut);

                // The companions are derived from the data name; for example, "rec\a.eeg" gives
                // "rec\a.vhdr" and "rec\a.vmrk".
                headerFileName = Path.GetDirectoryName(fname) + "\\" + Path.GetFileNameWithoutExtension(fname) + ".vhdr";
                markerFileName = Path.GetDirectoryName(fname) + "\\" + Path.GetFileNameWithoutExtension(fname) + ".vmrk";

                // The marker header is written before any sample; writeMarkerHeaderBV also resets
                // the marker counters that WriteNewSample uses.
                writeDataHeaderBV();
                writeMarkerHeaderBV();
            }

            if (fext.Equals(".lay"))
            {

                fileType = "persyst";
                // For example, "rec\a.lay" puts the data in "rec\a" with no extension, and the
                // header goes to the .lay path itself.
                dataFileName = Path.GetDirectoryName(fname) + "\\" + Path.GetFileNameWithoutExtension(fname);
                fileOut = new FileStream(dataFileName, FileMode.CreateNew);
                fileWriter = new BinaryWriter(fileOut);
                headerFileName = fname;

                writeDataHeaderPersyst();
            }

            if (fext.Equals(".bdf"))
            {

                fileType = "bdf";
                dataFileName = fname;
                fileOut = new FileStream(dataFileName, FileMode.CreateNew);
                fileWriter = new BinaryWriter(fileOut);

                // One second of data at 3 bytes per value; for example, 10 channels at 250 Hz take
                // 7500 bytes. A fractional sample rate is truncated.
                bdfRecord = new byte[channelNames.Length * 3 * (int)sampleRate];
                bdfSampleCount = 0;
                bdfRecordIndex = 0;

                // NumChannels must be at least NumEEG + NumEXT + NumACC + 2, or the last two
                // assignments below run past the array.
                bdfGains = new double[writerDAQ.NumChannels];

                int iter = 0;
                for (int i = 0; i < writerDAQ.NumEEG; i++)
                {
                    bdfGains[iter++] = 1;
                }
                for (int i = 0; i < writerDAQ.NumEXT; i++)
                {
                    bdfGains[iter++] = 1;
                }
                for (int i = 0; i < writerDAQ.NumACC; i++)
                {
                    bdfGains[iter++] = 1000; // mg
                }
                bdfGains[iter++] = 1;
                bdfGains[iter++] = 1;

                writeDataHeaderBDF();
            }

            if (fext.Equals(".edf"))
            {
                fileType = "edf";
                dataFileName = fname;
                fileOut = new FileStream(dataFileName, FileMode.CreateNew);
                fileWriter = new BinaryWriter(fileOut);

                // One second of Int16 values stored channel by channel: channel i owns slots
                // i*SampleRate through i*SampleRate + SampleRate - 1.
                edfRecord = new Int16[(int)writerDAQ.SampleRate * writerDAQ.NumChannels];
                edfSampleCount = 0;
                edfRecordIndex = 0;
                edfGains = new double[writerDAQ.NumChannels];

                int iter = 0;
                for (int i = 0; i < writerDAQ.NumEEG; i++)
                {
                    edfGains[iter++] = EDF_EEG_LSB;
                }
                for (int i = 0; i < writerDAQ.NumEXT; i++)
                {
                    edfGains[iter++] = EDF_EXT_LSB;
                }
                for (int i = 0; i < writerDAQ.NumACC; i++)
                {
                    edfGains[iter++] = EDF_ACC_LSB;
                }
                edfGains[iter++] = 1; //Packet Counter
                edfGains[iter++] = 1; //Trigger
                
                // The filter is built for the NumEEG channels, with its cutoff set at the DAQ's
                // sample rate.
                edfHPFilter = new CogFIR(0, 0, 0, 0, 0, writerDAQ.NumEEG);
                edfHPFilter.SetHPFreq(EDF_HP_FREQ, writerDAQ.SampleRate);

                writeDataHeaderEDF();
            }


            if (fext.Equals(".txt"))
            {
                fileType = "txt";
                // Txt mode writes everything through markerWriter and leaves fileOut null, which
                // the early-return check in WriteNewSample allows for.
                markerWriter = new StreamWriter(fname); 


                edfHPFilter = new CogFIR(0, 0, 0, 0, 0, writerDAQ.NumEEG);
                edfHPFilter.SetHPFreq(EDF_HP_FREQ, writerDAQ.SampleRate);

                writeDataHeaderTDT();
            }

            SamplesRecorded = 0;
        }

        /// <summary>
        /// The column header lists time, then each channel with its unit, then one impedance column
        /// per EEG channel, the same order WriteNewSample writes each row.
        /// </summary>
        private void writeDataHeaderTDT()
        {
            markerWriter.WriteLine("Obvodor Data File, Tab Delimited");
            markerWriter.WriteLine("Recording Time Stamp: " + startTime);
            markerWriter.WriteLine("Device: " + writerDAQ.byteInterface.GetConnectedDeviceName());
            markerWriter.WriteLine("Sampling Rate: " + writerDAQ.SampleRate.ToString());

            markerWriter.Write("Time (s)\t");
            for (int i = 0; i < writerDAQ.ChannelNames.Length; i++)
            {
                markerWriter.Write(writerDAQ.ChannelNames[i] + "(" + writerDAQ.ChannelUnits[i] + ")\t");
            }
            for (int i = 0; i < writerDAQ.NumEEG; i++)
            {
                markerWriter.Write(writerDAQ.ChannelNames[i] + "Impedance (kOhms)\t");
            }
            
                markerWriter.WriteLine();

            // Flushed so that the header is on disk before any rows arrive.
            markerWriter.Flush();
        }


        /// <summary>
        /// StreamWriter with a path truncates the file, so each call replaces the whole .vhdr;
        /// repeated calls from WriteNewSample and CloseFileOutput update DataPoints this way.
        /// </summary>
        private void writeDataHeaderBV()
        {
            StreamWriter bvHeaderWriter = new StreamWriter(headerFileName);

            bvHeaderWriter.WriteLine("Brain Vision Data Exchange Header File Version 1.0");
            bvHeaderWriter.WriteLine();

            bvHeaderWriter.WriteLine("[Common Infos]");
            bvHeaderWriter.WriteLine("Codepage=UTF-8");
            bvHeaderWriter.WriteLine("DataFile=" + (Path.GetFileName(dataFileName).Trim()));
            bvHeaderWriter.WriteLine("MarkerFile=" + (Path.GetFileName(markerFileName).Trim()));

            bvHeaderWriter.WriteLine("DataFormat=BINARY");
            bvHeaderWriter.WriteLine("DataOrientation=MULTIPLEXED");

            bvHeaderWriter.WriteLine("DataType=TIMEDOMAIN");
            bvHeaderWriter.WriteLine("NumberOfChannels=" + channelNames.Length);
            bvHeaderWriter.WriteLine("DataPoints=" + SamplesRecorded);
            // The interval is in microseconds; for example, 250 Hz gives 4000.
            bvHeaderWriter.WriteLine("SamplingInterval=" + (1000000 / sampleRate).ToString(System.Globalization.CultureInfo.InvariantCulture));

            bvHeaderWriter.WriteLine();


            bvHeaderWriter.WriteLine("[Binary Infos]");

            if (FloatMode)
                bvHeaderWriter.WriteLine("BinaryFormat=IEEE_FLOAT_32");
            else
                bvHeaderWriter.WriteLine("BinaryFormat=INT_32");

            bvHeaderWriter.WriteLine("UseBigEndianOrder=NO");

            bvHeaderWriter.WriteLine();

            bvHeaderWriter.WriteLine("[Channel Infos]");

            // Channel numbers count from 1 and continue across the EEG, EXT and ACC groups.
            int iter = 1;
            for (int i = 0; i < writerDAQ.NumEEG; i++) {
                bvHeaderWriter.WriteLine("ch" + (iter++) + "=" + channelNames[i] + ",," + writerDAQ.UnitConversion[i] + "," + writerDAQ.ChannelUnits[i]);
            }

            for (int i = writerDAQ.NumEEG; i < writerDAQ.NumEXT + writerDAQ.NumEEG; i++) {
                bvHeaderWriter.WriteLine("ch" + (iter++) + "=" + channelNames[i] + ",," + writerDAQ.UnitConversion[i] + "," + writerDAQ.ChannelUnits[i]);
            }
            for (int i = writerDAQ.NumEXT + writerDAQ.NumEEG; i < writerDAQ.NumEXT + writerDAQ.NumEEG + writerDAQ.NumACC; i++) {
                bvHeaderWriter.WriteLine("ch" + (iter++) + "=" + channelNames[i] + ",," + writerDAQ.UnitConversion[i] + "," + writerDAQ.ChannelUnits[i]);
            }

            // The packet counter and trigger lines take their names from the DAQ's indexes, not
            // from the loop position, and use a factor of 1.
            bvHeaderWriter.WriteLine("ch" + (iter++) + "=" + channelNames[writerDAQ.PacketAtIndex] + ",," + 1.0 + ",DIGITAL");
            bvHeaderWriter.WriteLine("ch" + (iter++) + "=" + channelNames[writerDAQ.TriggerAtIndex] + ",," + 1.0 + ",DIGITAL");

            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine();

            bvHeaderWriter.WriteLine("[Comment]");
            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine("Recording Start Time");
            bvHeaderWriter.WriteLine(startTime);
            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine();
            bvHeaderWriter.WriteLine("Channel \t Name \t Impedance (kOhm) \t Offset (mV)");
            for (int i = 0; i < writerDAQ.NumEEG; i++) {
                // Impedance is divided by 1000 and offset multiplied by 1000 to match the kOhm and
                // mV column units; for example, 12345 becomes 12.
                bvHeaderWriter.WriteLine(i + " \t " + channelNames[i] + " \t " + Math.Round((writerDAQ.ChannelImpedance[i] / 1000)) + " \t " + Math.Round(writerDAQ.ChannelOffset[i]*1000));
            }

            bvHeaderWriter.Close();

        }

        /// <summary>
        /// Leaves markerWriter open for WriteNewSample. markerSamplesBV starts at 1 and goes up
        /// after each sample, so the first sample's position is 1.
        /// </summary>
        public void writeMarkerHeaderBV()
        {
            markerWriter = new StreamWriter(markerFileName);
            markerWriter.WriteLine("Brain Vision Data Exchange Marker File, Version 1.0");
            markerWriter.WriteLine("[Common Infos]");
            markerWriter.WriteLine("Codepage=UTF-8");
            markerWriter.WriteLine("DataFile=" + Path.GetFileName(dataFileName));
            markerWriter.WriteLine();
            markerWriter.Flush();

            markerSamplesBV = 1;
            markerCountBV = 1;
            prevMarkerValueBV = 0;

        }

        private void writeDataHeaderPersyst()
        {
            StreamWriter lyrHeaderWriter = new StreamWriter(headerFileName);

            lyrHeaderWriter.WriteLine("[FileInfo]");

            lyrHeaderWriter.WriteLine("File=" + Path.GetFileName(dataFileName).Trim());
            lyrHeaderWriter.WriteLine("FileType=32BitInterleaved");
            lyrHeaderWriter.WriteLine("SamplingRate=" + sampleRate);
            lyrHeaderWriter.WriteLine("HeaderLength=0");
            // A single calibration is taken from channelGain[0] times 1e6; for example, a gain of
            // 0.0000005 gives 0.5. The data itself is divided by each channel's own gain.
            lyrHeaderWriter.WriteLine("Calibration=" + (channelGain[0] * 1000000).ToString(System.Globalization.CultureInfo.InvariantCulture));
            lyrHeaderWriter.WriteLine("WaveformCount=" + channelNames.Length);
            lyrHeaderWriter.WriteLine("DataType=7");
            lyrHeaderWriter.WriteLine("");
            lyrHeaderWriter.WriteLine("[ChannelMap]");

            for (int i = 0; i < channelNames.Length; i++)
            {
                // Channels are numbered from 1 in buf order.
                lyrHeaderWriter.WriteLine(channelNames[i] + "-Ref=" + (i + 1));
            }

            lyrHeaderWriter.Flush();
            lyrHeaderWriter.Close();

        }

        /// <summary>
        /// Builds the fixed-width ASCII header: a 256-byte general part, then each per-channel
        /// field repeated for every channel, which adds up to numBytesHeader.
        /// </summary>
        private void writeDataHeaderBDF()
        {
            // This first byte and the 7-byte identifier together fill the 8-byte version field.
            fileWriter.Write((byte)255);

            WriteBDFascii("BIOSEMI", 7);
            WriteBDFascii("OBVODOR", 80);
            WriteBDFascii(writerDAQ.byteInterface.GetConnectedDeviceName(), 80);
            String dM = DateTime.Now.Month.ToString().PadLeft(2, '0');
            String dD = DateTime.Now.Day.ToString().PadLeft(2, '0');
            String dY = DateTime.Now.ToString("yy");
            String date = dD + '.' + dM + '.' + dY;
            WriteBDFascii(date, 8);

            String hH = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            String hM = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            String hS = DateTime.Now.Second.ToString().PadLeft(2, '0');
            String time = hH + '.' + hM + '.' + hS;
            WriteBDFascii(time, 8);

            // For example, 10 channels give (10 + 1) * 256 = 2816 bytes.
            int numBytesHeader = (channelNames.Length + 1) * 256;

            WriteBDFascii(numBytesHeader.ToString(), 8);
            WriteBDFascii("24BIT", 44);
            WriteBDFascii("-1", 8); //Unknown number of records due to streaming
            // Record duration of 1 second, which is why each record holds sampleRate samples per
            // channel.
            WriteBDFascii("1", 8);
            WriteBDFascii(channelNames.Length.ToString(), 4);

            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii(channelNames[i], 16);
            }

            // Assumes the packet counter and trigger are the last two entries of channelNames,
            // because they get their own labels below.
            for (int i = 0; i < channelNames.Length - 2; i++)
            {
                WriteBDFascii("Channel", 80);
            }

            WriteBDFascii("Packet Counter", 80);
            WriteBDFascii("Trigger", 80);

            for (int i = 0; i < (writerDAQ.NumEEG + writerDAQ.NumEXT); i++)
            {
                WriteBDFascii("uV", 8);
            }

            for (int i = writerDAQ.NumEEG + writerDAQ.NumEXT; i < (writerDAQ.NumEEG + writerDAQ.NumEXT + writerDAQ.NumACC); i++)
            {
                WriteBDFascii("mg", 8);
            }

            WriteBDFascii("DIGITAL", 8);
            WriteBDFascii("DIGITAL", 8);


            for (int i = 0; i < writerDAQ.NumEEG + writerDAQ.NumEXT; i++)
            {
                // The physical minimum is -2^23 times gain times 1e6; for example, a gain of
                // 0.0000005 gives -4194304. The cast truncates toward zero, and ACC channels skip
                // the 1e6 factor.
                int pMin = (int)((-8388608.0) * channelGain[i] * 1000000);
                WriteBDFascii(pMin.ToString(), 8);
            }

            for (int i = writerDAQ.NumEEG + writerDAQ.NumEXT; i < writerDAQ.NumEEG + writerDAQ.NumEXT + writerDAQ.NumACC; i++)
            {
                int pMin = (int)((-8388608.0) * channelGain[i]);
                WriteBDFascii(pMin.ToString(), 8);
            }
            WriteBDFascii("-8388608", 8); //Packet Counter
            WriteBDFascii("-8388608", 8); //Trigger


            for (int i = 0; i < (writerDAQ.NumEEG + writerDAQ.NumEXT); i++)
            {
                int pMax = (int)((8388608.0) * channelGain[i] * 1000000);
                WriteBDFascii(pMax.ToString(), 8);
            }

            for (int i = writerDAQ.NumEEG + writerDAQ.NumEXT; i < writerDAQ.NumEEG + writerDAQ.NumEXT + writerDAQ.NumACC; i++)
            {
                int pMax = (int)((8388608.0) * channelGain[i]);
                WriteBDFascii(pMax.ToString(), 8);
            }

            WriteBDFascii("8388607", 8); //Packet Counter
            WriteBDFascii("8388607", 8); //Trigger

            // The digital range is the full 24-bit signed range for every channel.
            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii("-8388608", 8);
            }
            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii("8388607", 8);
            }

            for (int i = 0; i < channelNames.Length; i++)
            {
                // For example, 250 Hz gives "HP:DC; LP:62".
                int lp = (int)(sampleRate / 4);
                WriteBDFascii("HP:DC; LP:" + lp, 80);
            }


            for (int i = 0; i < channelNames.Length; i++)
            {
                // Samples per record equal the truncated sample rate, which makes one second at a
                // duration of 1.
                int sr = (int)sampleRate;
                WriteBDFascii(sr.ToString(), 8);
            }

            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii("Reserved", 32);
            }

        }

        /// <summary>
        /// Uses the same field layout as the BDF header, but with the ASCII "0" version, literal
        /// physical ranges per channel group, and a 16-bit digital range.
        /// </summary>
        private void writeDataHeaderEDF()
        {
            fileWriter.Write((byte)0x30);

            WriteBDFascii("       ", 7);
            WriteBDFascii("OBVODOR", 80);
            WriteBDFascii(writerDAQ.byteInterface.GetConnectedDeviceName(), 80);
            String dM = DateTime.Now.Month.ToString().PadLeft(2, '0');
            String dD = DateTime.Now.Day.ToString().PadLeft(2, '0');
            String dY = DateTime.Now.ToString("yy");
            String date = dD + '.' + dM + '.' + dY;
            WriteBDFascii(date, 8);

            String hH = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            String hM = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            String hS = DateTime.Now.Second.ToString().PadLeft(2, '0');
            String time = hH + '.' + hM + '.' + hS;
            WriteBDFascii(time, 8);

            int numBytesHeader = (channelNames.Length + 1) * 256;

            WriteBDFascii(numBytesHeader.ToString(), 8);
            WriteBDFascii("OBVODOR", 44);
            WriteBDFascii("-1", 8); //Unknown number of records due to streaming
            WriteBDFascii("1", 8);
            WriteBDFascii(channelNames.Length.ToString(), 4);

            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii(channelNames[i], 16);
            }

            for (int i = 0; i < writerDAQ.NumEEG; i++)
            {
                WriteBDFascii("EEG", 80);
            }
            for (int i = 0; i < writerDAQ.NumEXT; i++)
            {
                WriteBDFascii("EXT", 80);
            }
            for (int i = 0; i < writerDAQ.NumACC; i++)
            {
                WriteBDFascii("ACC", 80);
            }

            WriteBDFascii("Packet Counter", 80);
            WriteBDFascii("Trigger", 80);

            for (int i = 0; i < (writerDAQ.NumEEG); i++)
            {
                WriteBDFascii("uV", 8);
            }

            for (int i = 0; i < (writerDAQ.NumEXT); i++)
            {
                WriteBDFascii("uV", 8);
            }

            for (int i = 0; i < writerDAQ.NumACC; i++)
            {
                WriteBDFascii("mg", 8);
            }

            WriteBDFascii("DIGITAL", 8);
            WriteBDFascii("DIGITAL", 8);

            for (int i = 0; i < (writerDAQ.NumEEG); i++)
            {
                int pMin = -16384;
                WriteBDFascii(pMin.ToString(), 8);
            }

            for (int i = 0; i < (writerDAQ.NumEXT); i++)
            {
                int pMin = -4751360;
                WriteBDFascii(pMin.ToString(), 8);
            }
            for (int i = 0; i < writerDAQ.NumACC; i++)
            {
                int pMin = EDF_MIN;
                WriteBDFascii(pMin.ToString(), 8);
            }
            WriteBDFascii(EDF_MIN.ToString(), 8); //Packet Counter
            WriteBDFascii(EDF_MIN.ToString(), 8); //Trigger

            for (int i = 0; i < (writerDAQ.NumEEG); i++)
            {
                int pMax = 16383; 
                WriteBDFascii(pMax.ToString(), 8);
            }

            for (int i = 0; i < (writerDAQ.NumEXT); i++)
            {
                int pMax = 4751215;
                WriteBDFascii(pMax.ToString(), 8);
            }

            for (int i = 0; i < (writerDAQ.NumACC); i++)
            {
                int pMax = EDF_MAX;
                WriteBDFascii(pMax.ToString(), 8);
            }

            WriteBDFascii(EDF_MAX.ToString(), 8); //Packet Counter
            WriteBDFascii(EDF_MAX.ToString(), 8); //Trigger


            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii(EDF_MIN.ToString(), 8);
            }
            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii(EDF_MAX.ToString(), 8);
            }

            for (int i = 0; i < channelNames.Length; i++)
            {
                int lp = (int)(sampleRate / 4);
                // For example, 250 Hz gives "HP:0.1 LP:62".
                WriteBDFascii("HP:" + EDF_HP_FREQ.ToString(System.Globalization.CultureInfo.InvariantCulture) + " LP:" + lp.ToString(), 80);
            }


            for (int i = 0; i < channelNames.Length; i++)
            {
                int sr = (int)sampleRate;
                WriteBDFascii(sr.ToString(), 8);
            }

            for (int i = 0; i < channelNames.Length; i++)
            {
                WriteBDFascii("Reserved", 32);
            }

        }


        public void WriteNewSample(double[] buf, double[] imp_buf)
        {
            // Returns at once when nothing is open, as after CloseFileOutput; txt mode has no
            // fileOut, so markerWriter is checked for it instead.
            if (fileOut == null && (!fileType.Equals("txt") || markerWriter==null))
                return;

            if (fileType.Equals("bv"))
            {
                for (int i = 0; i < buf.Length; i++)
                {
                    // BinaryWriter writes little-endian floats, which matches
                    // "UseBigEndianOrder=NO" in the header.
                    fileWriter.Write((float)buf[i]);
                }

                //write marker

                if (prevMarkerValueBV != buf[triggerAtIndex] && markerWriter != null)
                {
                    // A marker is written only when the trigger changes, including a change back
                    // to 0. For example, triggers 0,0,5,5,0 give Mk1 with value 5 at position 3
                    // and Mk2 with value 0 at position 5.
                    if (markerCountBV == 1)
                    {
                        markerWriter.WriteLine("[Marker Infos]");
                    }

                    markerWriter.WriteLine("Mk" + markerCountBV++ + "=Stimulus," + buf[triggerAtIndex] + "," + (markerSamplesBV) + ",0,");
                    markerWriter.Flush();

                }
                // Truncated to int here, then compared with the double in the next buf.
                prevMarkerValueBV = (int)buf[triggerAtIndex];
                markerSamplesBV++;

                // SamplesRecorded is incremented only at the end, so the first call (0) rewrites
                // the header, then every 512th call does.
                if (SamplesRecorded % REWRITE_HEADER_INTERVAL == 0) {
                    writeDataHeaderBV();
                }
               
            }

            if (fileType.Equals("persyst"))
            {
                for (int i = 0; i < buf.Length; i++)
                {
                    // Stored as counts truncated to Int32; for example, 0.0001 / 0.0000005 gives
                    // 200.
                    fileWriter.Write((Int32)(buf[i] / channelGain[i]));
                }
            }

            if (fileType.Equals("bdf"))
            {
                for (int i = 0; i < buf.Length; i++)
                {
                    // On a little-endian machine the first three bytes are the low 24 bits, the
                    // two's complement value, so a count beyond plus or minus 2^23 wraps.
                    byte[] tmp = BitConverter.GetBytes((int)(bdfGains[i] * (buf[i] / channelGain[i])));

                   
                    // The layout is channel-major; for example, at 250 Hz, channel 2's sample 10
                    // starts at 10*3 + 250*2*3 = 1530.
                    int idx = (bdfSampleCount * 3) + ((int)sampleRate * i * 3);

                    bdfRecord[idx] = tmp[0];
                    bdfRecord[idx + 1] = tmp[1];
                    bdfRecord[idx + 2] = tmp[2];
                }

                bdfSampleCount++;
                // A full record is appended, and then its count is written at byte 236
                // (1+7+80+80+8+8+8+44). Seeking back to the end lets the next record append.
                if (bdfSampleCount == (int)sampleRate)
                {
                    fileWriter.Write(bdfRecord);

                    bdfSampleCount = 0;
                    bdfRecordIndex++;
                    fileWriter.Seek(236, System.IO.SeekOrigin.Begin);

                    WriteBDFascii(bdfRecordIndex.ToString(), 8);

                    fileWriter.Seek(0, System.IO.SeekOrigin.End);

                }
            }
            if (fileType.Equals("edf"))
            {
                double[] edfBuffer = new double[buf.Length];
                // The copy gives edfBuffer the raw values before UpdateFilter writes into it.
                Array.Copy(buf, edfBuffer, buf.Length);
                edfHPFilter.UpdateFilter(buf, edfBuffer);

                for (int i = 0; i < writerDAQ.NumChannels; i++)
                {

                    // Convert.ToInt16 below rounds to the nearest even value; for example, 200.5
                    // becomes 200.
                    double tmp = (edfBuffer[i] / edfGains[i]);

                    if (tmp > EDF_MAX) tmp = EDF_MAX;
                    if (tmp < EDF_MIN) tmp = EDF_MIN;

                    edfRecord[i * (int)writerDAQ.SampleRate + edfSampleCount] = Convert.ToInt16(tmp);
                }

                edfSampleCount++;
                if (edfSampleCount == (int)writerDAQ.SampleRate)
                {
                    // Each Int16 is written as two little-endian bytes, in the channel-major order
                    // of edfRecord.
                    for (int i = 0; i < edfRecord.Length; i++)
                    {
                        fileWriter.Write(edfRecord[i]);
                    }

                    edfSampleCount = 0;
                    edfRecordIndex++;
                    fileWriter.Seek(236, System.IO.SeekOrigin.Begin);

                    WriteBDFascii(edfRecordIndex.ToString(), 8);

                    fileWriter.Seek(0, System.IO.SeekOrigin.End);

                }
            }

            if (fileType.Equals("txt"))
            {

                // The seed sample writes no row, but SamplesRecorded still counts it, so at 250 Hz
                // the first row is stamped 0.004000.
                if (edfHPfilterFirstRun)
                {
                    edfHPFilter.seedHPFState(buf);
                    edfHPfilterFirstRun = false;
                }
                else
                {
                    double[] txtBuffer = new double[buf.Length];
                    // When writerDAQ.DAQisAIM2 is true, rows use buf as it came, without the
                    // high-pass filter.
                    if (!writerDAQ.DAQisAIM2)
                    {
                        Array.Copy(buf, txtBuffer, buf.Length);
                        edfHPFilter.UpdateFilter(buf, txtBuffer);
                    }
                    else
                    {
                        txtBuffer = buf;
                    }

                    double ts = SamplesRecorded / writerDAQ.SampleRate;
                    markerWriter.Write(ts.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + "\t");

                    for (int i = 0; i < writerDAQ.NumChannels; i++)
                    {
                        // Each value is multiplied by its UnitConversion and written with six
                        // decimals in the invariant culture.
                        double tmp = txtBuffer[i] * writerDAQ.UnitConversion[i];
                        markerWriter.Write(tmp.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + "\t");
                    }

                    for (int i = 0; i < writerDAQ.NumEEG; i++)
                    {
                        // Divided by 1000 to give kOhm, matching the impedance column header.
                        double z = ((imp_buf[i] / 1000));
                        markerWriter.Write(z.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + "\t");
                    }

                    markerWriter.WriteLine();

                    markerWriter.Flush();
                }

            }
            SamplesRecorded++;
        }

        public void WriteNewSample(double[][] buf)
        {
            for (int i = 0; i < buf.Length; i++)
            {
            
            }
        }


        /// <summary>
        /// Writes each char as one byte, keeping only its low 8 bits, and pads with spaces; for
        /// example, "uV" in 8 bytes becomes "uV      ". msg must be at most numbytes characters,
        /// because longer text is written whole and shifts every later field.
        /// </summary>
        public void WriteBDFascii(String msg, int numbytes)
        {
            char[] chars = msg.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                fileWriter.Write((byte)chars[i]);
            }


            for (int i = chars.Length; i < numbytes; i++)
            {
                fileWriter.Write((byte)' ');
            }
        }

        public void CloseFileOutput()
        {
            // A last header rewrite leaves DataPoints at the number of samples written.
            if (fileType == "bv" && fileOut != null)
                writeDataHeaderBV();

            if (fileWriter != null)
                fileWriter.Close();

            if (fileOut != null)
                fileOut.Close(); 

            if(markerWriter != null)
                markerWriter.Close();

            // Clearing these makes a second call skip the BV rewrite and close nothing, and makes
            // WriteNewSample return early.
            fileOut = null;
            fileWriter = null;
            markerWriter = null;
        }
    }
}
