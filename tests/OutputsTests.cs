using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace OblaTro.Tests
{
    /// <summary>
    /// The program's outputs: the TCP trigger receiver, recordings by CogFileWriter, the RDA
    /// server and the LSL outlets, the last three fed by a CogDAQ connected to the stand-in
    /// amplifier.
    /// </summary>
    public class OutputsTests : IClassFixture<AmplifierFixture>
    {
        /// <summary>
        /// 2500 samples are 2.5 s at 1000 Hz: two whole one-second records and half of a third.
        /// </summary>
        private const int SAMPLES = 2500;
        private readonly AmplifierFixture fixture;

        public OutputsTests(AmplifierFixture fixture)
        {
            this.fixture = fixture;
            // Each test case gets a new instance, so the shared amplifier is reset to the newer
            // block with XOR off before every test.
            fixture.Amplifier.Load(false);
            fixture.Amplifier.Xor = false;
        }

        /// <summary>Waits up to 5 s for a condition another thread makes true.</summary>
        private static void WaitFor(Func<bool> done)
        {
            // 500 checks 10 ms apart make the 5 s, and done is called once more for the assertion,
            // so a condition met at the last moment still passes.
            for (int i = 0; i < 500 && !done(); i++)
                Thread.Sleep(10);
            Assert.True(done());
        }

        [Fact]
        public void TcpTriggerReceiverHandsOnBytesAndKillFreesThePort()
        {
            // Binding to port 0 lets the system pick a free port, which is released and then given
            // to TCPTriggerRcv.
            TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The second round's receiver can only serve if Kill in the first round released the
            // port.
            for (int round = 0; round < 2; round++)
            {
                List<int> got = new List<int>();
                TCPTriggerRcv rcv = new TCPTriggerRcv(port);
                // Bytes arrive on another thread, so the list is locked both where it is filled
                // and where it is checked.
                rcv.byteOutFunction = new TCPTriggerRcv.PutByteDelegate(b => { lock (got) got.Add(b); });
                TcpClient client = new TcpClient("127.0.0.1", port);
                client.GetStream().Write(new byte[] { 3, 200, 7 }, 0, 3);
                WaitFor(() => { lock (got) return got.Count == 3; });
                Assert.Equal(new[] { 3, 200, 7 }, got);

                rcv.Kill();
                // The receiver closed the connection, and the next round listens on the same port.
                client.ReceiveTimeout = 5000;
                // A read of 0 bytes is the end of stream; with the 5 s receive timeout, a
                // connection left open makes Read throw instead of hang.
                Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
                client.Close();
            }
        }

        /// <summary>A CogDAQ acquiring from the stand-in amplifier (16 EEG, 12 EXT, 3 ACC, 1000 Hz or the rate given).</summary>
        private CogDAQ Acquire(double rate = 1000)
        {
            CogDAQ daq = fixture.Connect(AmplifierFixture.Ftdi);
            Assert.True(daq.CogInit(16, true, true, 0, rate));
            return daq;
        }

        /// <summary>
        /// Sample n as the test gives it: EEG channel i a 10 Hz sine of (i + 1) * 20 µV, EXT 0.5 V,
        /// ACC 0.98 g, the packet counter, and trigger 7 at sample 100 and 3 at sample 300.
        /// </summary>
        private static double[] Given(CogDAQ daq, int n)
        {
            double[] s = new double[daq.NumChannels];
            // EEG values are in volts: channel 0 peaks at 20e-6 V (20 µV), channel 3 at 80e-6 V.
            for (int i = 0; i < daq.NumEEG; i++)
                s[i] = (i + 1) * 20e-6 * Math.Sin(2 * Math.PI * 10 * n / daq.SampleRate);
            for (int i = daq.NumEEG; i < daq.NumEEG + daq.NumEXT; i++)
                s[i] = 0.5;
            // The ACC channels run up to PacketAtIndex, which therefore follows them directly.
            for (int i = daq.NumEEG + daq.NumEXT; i < daq.PacketAtIndex; i++)
                s[i] = 0.98;
            // The counter wraps at 128, which is why channel 31 is later compared with n % 128.
            s[daq.PacketAtIndex] = n % 128;
            // The trigger is nonzero only at samples 100 and 300, so writers see it change to each
            // value and straight back to 0.
            s[daq.TriggerAtIndex] = n == 100 ? 7 : n == 300 ? 3 : 0;
            return s;
        }

        /// <summary>
        /// Records SAMPLES given samples in the format of ext, as ToggleRecord joins the writer, in
        /// a locale whose decimal mark is a comma.
        /// </summary>
        private string Record(CogDAQ daq, string ext)
        {
            string dir = Path.Combine(Path.GetTempPath(), "OutputsTests");
            // Deleting the folder first keeps files from an earlier run from passing for this
            // run's.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "rec" + ext);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the default number format writes a decimal comma, so headers and text
            // must use invariant formatting to pass.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                CogFileWriter writer = new CogFileWriter(file, daq.ChannelNames, daq.ChannelGain, daq.SampleRate, daq.TriggerAtIndex, daq);
                double[] imp = new double[daq.NumChannels];
                // Only channel 0 has an impedance, 5000, which the text file shows as 5.000000.
                imp[0] = 5000;
                for (int n = 0; n < SAMPLES; n++)
                    writer.WriteNewSample(Given(daq, n), imp);
                writer.CloseFileOutput();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            return file;
        }

        private static string Field(byte[] header, int offset, int length)
        {
            // The ASCII fields of the EDF and BDF header are space-padded, so the padding is
            // trimmed.
            return Encoding.ASCII.GetString(header, offset, length).Trim();
        }

        [Fact]
        public void BrainVisionRecordingHasHeaderSamplesAndMarkers()
        {
            // At 16000 Hz the sampling interval, 62.5 µs, has a decimal mark.
            CogDAQ daq = Acquire(16000);
            try
            {
                string file = Record(daq, ".eeg");
                // The BrainVision set is three files sharing a base name: the .vhdr header, the
                // .eeg data and the .vmrk markers.
                string[] vhdr = File.ReadAllLines(Path.ChangeExtension(file, ".vhdr"));
                Assert.Contains("DataFile=rec.eeg", vhdr);
                Assert.Contains("MarkerFile=rec.vmrk", vhdr);
                Assert.Contains("NumberOfChannels=33", vhdr);
                Assert.Contains("DataPoints=" + SAMPLES, vhdr);
                Assert.Contains("SamplingInterval=62.5", vhdr);
                // Resolution 1000000 with unit uV: the floats are in volts, so 20e-6 times 1e6
                // gives 20 µV.
                Assert.Contains("ch1=" + daq.ChannelNames[0] + ",,1000000,uV", vhdr);
                Assert.Contains("ch33=TRIGGER,,1,DIGITAL", vhdr);

                byte[] data = File.ReadAllBytes(file);
                // Multiplexed float32: 2500 samples × 33 channels × 4 bytes = 330000 bytes, with
                // sample n, channel i at (n * 33 + i) * 4.
                Assert.Equal(SAMPLES * 33 * 4, data.Length);
                double[] given = Given(daq, 2000);
                for (int i = 0; i < 33; i++)
                    Assert.Equal((float)given[i], BitConverter.ToSingle(data, (2000 * 33 + i) * 4));

                // A marker comes at each change of the trigger, at 1-based positions. The 7 at
                // sample 100 is Mk1 at 101, and its return to 0 at sample 101 is Mk2 at 102; 3 and
                // 0 likewise land at 301 and 302.
                string[] marks = File.ReadAllLines(Path.ChangeExtension(file, ".vmrk")).SkipWhile(l => l != "[Marker Infos]").ToArray();
                Assert.Equal(new[] { "[Marker Infos]", "Mk1=Stimulus,7,101,0,", "Mk2=Stimulus,0,102,0,",
                    "Mk3=Stimulus,3,301,0,", "Mk4=Stimulus,0,302,0," }, marks);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Theory]
        [InlineData(".bdf")]
        [InlineData(".edf")]
        public void BdfAndEdfRecordingsHaveHeadersRecordsAndScaledSamples(string ext)
        {
            CogDAQ daq = Acquire();
            try
            {
                bool bdf = ext == ".bdf";
                // Bytes per sample: 24-bit for BDF, 16-bit for EDF.
                int size = bdf ? 3 : 2;
                byte[] f = File.ReadAllBytes(Record(daq, ext));
                Assert.Equal(bdf ? 0xFF : '0', f[0]);
                Assert.Equal(bdf ? "BIOSEMI" : "", Field(f, 1, 7));
                // Header length 256 × (33 + 1) = 8704: one 256-byte general part and 256 bytes per
                // signal.
                Assert.Equal("8704", Field(f, 184, 8));
                // Whole one-second records only: the last half second is not written.
                Assert.Equal("2", Field(f, 236, 8));
                Assert.Equal("1", Field(f, 244, 8));
                Assert.Equal("33", Field(f, 252, 4));
                // 8704 + 2 × 1000 × 33 × 3 = 206704 bytes for BDF, and 8704 + 132000 = 140704 for
                // EDF.
                Assert.Equal(8704 + 2 * 1000 * 33 * size, f.Length);
                // Signal fields are arrays over all 33 signals; labels are 16 bytes each from byte
                // 256, so TRIGGER, signal 32, starts at 256 + 32 × 16 = 768.
                Assert.Equal("TRIGGER", Field(f, 256 + 32 * 16, 16));
                // The prefilter fields start after label 16, transducer 80, dimension 8 and four
                // 8-byte ranges, 136 bytes per signal in all; channel 0's is read.
                Assert.Equal(bdf ? "HP:DC; LP:250" : "HP:0.1 LP:250", Field(f, 256 + 33 * 136, 80));
                // The samples-per-record fields start 80 bytes of prefilter later (216 per
                // signal); the trigger's 1000 is one second at 1000 Hz.
                Assert.Equal("1000", Field(f, 256 + 33 * 216 + 32 * 8, 8));

                Func<int, int, int> digital = (ch, n) =>
                {
                    // Each record holds every signal's 1000 samples in turn. For n = 1003 and ch =
                    // 3 the sample lies in record 1, and within it 3 × 1000 + 3 samples in.
                    int at = 8704 + (n / 1000) * 1000 * 33 * size + (ch * 1000 + n % 1000) * size;
                    // BDF samples are 24-bit little-endian; casting the top byte to sbyte carries
                    // its sign into the int.
                    return bdf ? (f[at] | f[at + 1] << 8 | (sbyte)f[at + 2] << 16) : BitConverter.ToInt16(f, at);
                };
                // Physical = physical min + (digital - digital min) * (physical range / digital range).
                Func<int, int, double> physical = (ch, n) =>
                {
                    // Physical and digital minimum and maximum follow the dimension field at 96:
                    // at 104, 112, 120 and 128 bytes per signal into the signal part.
                    double pMin = double.Parse(Field(f, 256 + 33 * 104 + ch * 8, 8));
                    double pMax = double.Parse(Field(f, 256 + 33 * 112 + ch * 8, 8));
                    double dMin = double.Parse(Field(f, 256 + 33 * 120 + ch * 8, 8));
                    double dMax = double.Parse(Field(f, 256 + 33 * 128 + ch * 8, 8));
                    return pMin + (digital(ch, n) - dMin) * (pMax - pMin) / (dMax - dMin);
                };
                Assert.Equal("uV", Field(f, 256 + 33 * 96, 8));
                // Signal 28, the first ACC channel after 16 EEG and 12 EXT, is in mg, so 0.98 g is
                // checked as 979 to 981.
                Assert.Equal("mg", Field(f, 256 + 33 * 96 + 28 * 8, 8));
                // Samples 1000 to 1009 lie in the second record, so the record offset is exercised
                // too.
                for (int n = 1000; n < 1010; n++)
                {
                    double[] given = Given(daq, n);
                    // EDF's EEG channels pass a 0.1 Hz high-pass first.
                    Assert.InRange(physical(3, n), given[3] * 1e6 - 1.5, given[3] * 1e6 + 1.5);
                    // Signal 16 is the first EXT channel: 0.5 V is 500000 µV, allowed 200 µV
                    // either way.
                    Assert.InRange(physical(16, n), 499800, 500200);
                    Assert.InRange(physical(28, n), 979, 981);
                    // The packet counter is stored as its raw value.
                    Assert.Equal(n % 128, digital(31, n));
                }
                Assert.Equal(7, digital(32, 100));
                Assert.Equal(3, digital(32, 300));
                // The trigger is back to 0 one sample later.
                Assert.Equal(0, digital(32, 101));
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void PersystAndTextRecordingsHaveHeadersAndScaledSamples()
        {
            CogDAQ daq = Acquire();
            try
            {
                // The .lay header's File= entry names the data file, rec with no extension, which
                // is read below.
                string lay = Record(daq, ".lay");
                string[] header = File.ReadAllLines(lay);
                Assert.Contains("File=rec", header);
                Assert.Contains("SamplingRate=1000", header);
                Assert.Contains("WaveformCount=33", header);
                Assert.Contains("TRIGGER-Ref=33", header);
                // Each int32 sample times Calibration gives µV, as the check on channel 3 shows.
                double calibration = double.Parse(header.First(l => l.StartsWith("Calibration=")).Substring(12), CultureInfo.InvariantCulture);
                byte[] data = File.ReadAllBytes(Path.ChangeExtension(lay, null));
                Assert.Equal(SAMPLES * 33 * 4, data.Length);
                double[] given = Given(daq, 1003);
                // Sample 1003, channel 3, lies at byte (1003 × 33 + 3) × 4.
                Assert.InRange(BitConverter.ToInt32(data, 1003 * 33 * 4 + 3 * 4) * calibration, given[3] * 1e6 - 0.2, given[3] * 1e6 + 0.2);
                Assert.Equal(7, BitConverter.ToInt32(data, 100 * 33 * 4 + 32 * 4));

                string[] txt = File.ReadAllLines(Record(daq, ".txt"));
                Assert.Equal("Sampling Rate: 1000", txt[3]);
                Assert.StartsWith("Time (s)\t" + daq.ChannelNames[0] + "(uV)\t", txt[4]);
                // The first sample seeds the high-pass filter and is not written.
                Assert.Equal(5 + SAMPLES - 1, txt.Length);
                string[] row = txt[5 + 99].Split('\t');
                // Time, 33 channels and 16 impedance columns, plus one more field.
                Assert.Equal(1 + 33 + 16 + 1, row.Length);
                Assert.Equal("0.100000", row[0]);
                // Values keep a decimal point even under de-DE: EXT 0.5 V as µV and ACC 0.98 g as
                // mg.
                Assert.Equal("500000.000000", row[1 + 16]);
                Assert.Equal("980.000000", row[1 + 28]);
                Assert.Equal("7.000000", row[1 + 32]);
                Assert.Equal("5.000000", row[1 + 33]);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void RdaClientGetsHeaderAndDataBlocksWithAMarkerAndStopFreesThePort()
        {
            CogDAQ daq = Acquire();
            try
            {
                for (int round = 0; round < 2; round++)
                {
                    // StartRDA runs every round, and the client retries for up to 5 s until the
                    // server listens on 51244.
                    daq.StartRDA();
                    TcpClient client = null;
                    WaitFor(() =>
                    {
                        try { client = new TcpClient("127.0.0.1", 51244); return true; }
                        catch (SocketException) { return false; }
                    });
                    BinaryReader rda = new BinaryReader(client.GetStream());
                    client.ReceiveTimeout = 5000;

                    // Every RDA message starts with the same 16-byte GUID, then its total size and
                    // its type; type 1 is the header.
                    Assert.Equal(new Guid("4358458E-C996-4C86-AF4A-98BBF6C91450"), new Guid(rda.ReadBytes(16)));
                    int headerSize = rda.ReadInt32();
                    Assert.Equal(1, rda.ReadInt32());
                    Assert.Equal(33, rda.ReadInt32());
                    Assert.Equal(1000.0, rda.ReadDouble());
                    for (int i = 0; i < 33; i++)
                        Assert.Equal(i < 31 ? 1e6 : 1.0, rda.ReadDouble());
                    // The names fill what is left of the header after its 36 fixed bytes and 33
                    // doubles. Each ends in a NUL, so splitting leaves one empty string at the
                    // end.
                    string[] names = Encoding.ASCII.GetString(rda.ReadBytes(headerSize - 36 - 33 * 8)).Split('\0');
                    Assert.Equal(daq.ChannelNames.Concat(new[] { "" }), names);

                    // ManualTrigger puts 7 on the trigger channel, and blocks are read until one
                    // carries a marker.
                    daq.ManualTrigger = 7;
                    int markers = 0;
                    while (markers == 0)
                    {
                        Assert.Equal(new Guid("4358458E-C996-4C86-AF4A-98BBF6C91450"), new Guid(rda.ReadBytes(16)));
                        int size = rda.ReadInt32();
                        // Type 4 is a float data block; the next int, the block counter, is not
                        // checked, and each block carries 1 point.
                        Assert.Equal(4, rda.ReadInt32());
                        rda.ReadInt32();
                        Assert.Equal(1, rda.ReadInt32());
                        markers = rda.ReadInt32();
                        // 36 fixed bytes, 33 floats of 4 bytes and 32 bytes per marker: 168
                        // without a marker, 200 with one.
                        Assert.Equal(36 + 33 * 4 + markers * 32, size);
                        float[] sample = Enumerable.Range(0, 33).Select(i => rda.ReadSingle()).ToArray();
                        if (markers == 1)
                        {
                            Assert.Equal(7f, sample[32]);
                            // A marker: size 32, position 0, 1 point, channel -1, then a 16-byte
                            // description holding the trigger value zero-padded to 15 digits with
                            // a closing NUL.
                            Assert.Equal(new[] { 32, 0, 1, -1 }, Enumerable.Range(0, 4).Select(i => rda.ReadInt32()));
                            Assert.Equal("000000000000007\0", Encoding.ASCII.GetString(rda.ReadBytes(16)));
                        }
                    }
                    // Stopping here lets the second round's StartRDA listen on the same port.
                    daq.StopRDA();
                    client.Close();
                }
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void LslOutletsWriteDescriptionAndEverySampleUntilStopped()
        {
            CogDAQ daq = Acquire();
            try
            {
                daq.StartLSL();
                // Half a second of streaming at 1000 Hz; the 50 to 1000 lines asserted below leave
                // room for startup and timing.
                Thread.Sleep(500);
                daq.StopLSL();
                Thread.Sleep(300);
                string[] eeg = File.ReadAllLines(AmplifierFixture.Name + ".lsl.txt");
                string[] imp = File.ReadAllLines(AmplifierFixture.Name + " Impedance.lsl.txt");
                Thread.Sleep(200);
                // Reading the EEG file again 200 ms later and finding no new lines shows that
                // StopLSL ended the pushes.
                Assert.Equal(eeg.Length, File.ReadAllLines(AmplifierFixture.Name + ".lsl.txt").Length);

                Assert.Contains("  <name>Stand-in Amp</name>", eeg);
                Assert.Contains("  <channel_count>33</channel_count>", eeg);
                Assert.Contains("        <label>" + daq.ChannelNames[0] + "</label>", eeg);
                Assert.Contains("        <label>" + daq.ChannelNames[0] + "-Z</label>", imp);
                // Samples are the tab-separated lines after </info>.
                string[][] samples = eeg.SkipWhile(l => l != "</info>").Skip(1).Select(l => l.Split('\t')).ToArray();
                Assert.InRange(samples.Length, 50, 1000);
                // The impedance outlet opens a little after the EEG one.
                Assert.InRange(imp.SkipWhile(l => l != "</info>").Count() - 1, samples.Length - 50, samples.Length + 1);
                foreach (string[] sample in samples)
                {
                    Assert.Equal(33, sample.Length);
                    // Column 31 is the packet counter, which finds the counts that were sent.
                    int[] sent = fixture.Amplifier.Sample(int.Parse(sample[31]));
                    for (int i = 0; i < 16; i++)
                        Assert.Equal(sent[i], (int)Math.Round(double.Parse(sample[i]) / 1e6 / daq.ChannelGain[i]));
                }
            }
            finally
            {
                daq.CogDAQClose();
                // The outlets write these files into the working directory, so they are removed
                // even when the test fails.
                File.Delete(AmplifierFixture.Name + ".lsl.txt");
                File.Delete(AmplifierFixture.Name + " Impedance.lsl.txt");
            }
        }
    }
}
