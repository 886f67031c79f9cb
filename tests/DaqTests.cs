using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace OblaTro.Tests
{
    /// <summary>
    /// CogDAQ reading the stand-in amplifier through BTAcq and FTAcq, as the program joins them.
    /// </summary>
    public class DaqTests : IClassFixture<AmplifierFixture>
    {
        private readonly AmplifierFixture fixture;

        /// <summary>
        /// xUnit makes a new instance for every test case, so each case starts with the newer block
        /// loaded and XOR off, whatever the last test left in the shared amplifier.
        /// </summary>
        public DaqTests(AmplifierFixture fixture)
        {
            this.fixture = fixture;
            fixture.Amplifier.Load(false);
            fixture.Amplifier.Xor = false;
        }

        [Theory]
        [InlineData(AmplifierFixture.Bluetooth, false, false, false)]
        [InlineData(AmplifierFixture.Ftdi, false, false, false)]
        [InlineData(AmplifierFixture.Ftdi, true, false, false)]
        [InlineData(AmplifierFixture.Ftdi, false, true, false)]
        [InlineData(AmplifierFixture.Ftdi, false, false, true)]
        public void DecodedSamplesEqualThoseSentAndASkippedCounterCountsAsLost(int device, bool compressed, bool encrypted, bool initTwice)
        {
            // The amplifier's XOR setting must agree with daq.Encrypted, which is set below.
            fixture.Amplifier.Xor = encrypted;
            if (compressed)
            {
                fixture.Amplifier.Write(2, 0, 0);
            }
            CogDAQ daq = fixture.Connect(device);
            try
            {
                // CogDAQ is told the format before CogInit: plain (legacy) unless the amplifier
                // was switched above.
                daq.legacyFormat = !compressed;
                daq.Encrypted = encrypted;
                Assert.True(daq.CogInit(16, true, true, 0, 1000));
                if (initTwice)
                {
                    // As its documentation asks after a change of counts or rate.
                    Assert.True(daq.CogInit(16, true, true, 0, 1000));
                }
                // 33 channels: 16 EEG, 12 EXT and 3 ACC, then the packet counter and the trigger.
                Assert.Equal(16 + 12 + 3 + 2, daq.NumChannels);

                foreach (double[] sample in Read(daq, 300))
                {
                    int[] counts = new int[daq.NumEEG + daq.NumEXT + daq.NumACC];
                    for (int i = 0; i < counts.Length; i++)
                    {
                        // EEG and EXT values are counts times gain, while ACC values are (count -
                        // ACCOFF) * ACC2G, so each is inverted here and rounded to a count.
                        counts[i] = (int)Math.Round(i < daq.NumEEG + daq.NumEXT
                            ? sample[i] / daq.ChannelGain[i] : sample[i] / daq.ACC2G + daq.ACCOFF);
                    }
                    // The packet counter stored with the sample finds the counts the amplifier
                    // sent in that packet.
                    Assert.Equal(fixture.Amplifier.Sample((int)sample[daq.PacketAtIndex]), counts);
                }
                // 300 samples read in order with no gap leave the loss count at 0.
                Assert.Equal(0, daq.LostPackets);

                // Packets sent before the skip may still be queued, so wait for the skip to arrive.
                fixture.Amplifier.SkipPacket();
                Stopwatch wait = Stopwatch.StartNew();
                while (daq.LostPackets == 0 && wait.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(10);
                }
                // Exactly one counter value was skipped, so exactly one packet counts as lost.
                Assert.Equal(1, daq.LostPackets);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Theory]
        [InlineData(AmplifierFixture.Bluetooth, false)]
        [InlineData(AmplifierFixture.Ftdi, true)]
        public void ImpedanceModeYieldsTheAmplifiersImpedances(int device, bool compressed)
        {
            if (compressed)
            {
                fixture.Amplifier.Write(2, 0, 0);
            }
            CogDAQ daq = fixture.Connect(device);
            try
            {
                daq.legacyFormat = !compressed;
                Assert.True(daq.CogInit(16, true, true, 0, 1000));
                // As CogDeviceConfig.configAndInitCogDAQ does for impedance mode 0 and gain index 0.
                daq.SetPassiveCurrent();
                daq.SetADSGain(6);
                // Reading 100 samples first makes sure acquisition runs before impedance mode is
                // switched on.
                Read(daq, 100);
                Assert.False(daq.ImpedanceCheckOn);

                daq.ImpedanceCheckSet(true);
                Thread.Sleep(4000);
                Assert.True(daq.ImpedanceCheckOn);
                for (int i = 0; i < 16; i++)
                {
                    Assert.InRange(daq.ChannelImpedance[i], 0.97 * StandIn.Amplifier.Impedance[i], 1.03 * StandIn.Amplifier.Impedance[i]);
                }

                daq.ImpedanceCheckSet(false);
                Thread.Sleep(200);
                Assert.False(daq.ImpedanceCheckOn);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void FtdiReadOfAClosedDeviceFails()
        {
            FTAcq ft = new FTAcq();
            ft.Init();
            Assert.Equal(new[] { AmplifierFixture.Name }, ft.DiscoverDevices());
            Assert.True(ft.OpenDevice(0));
            ft.CloseDevice();
            // The read runs on a task so that a read that blocks makes Wait time out after 5 s,
            // and the assertion fails, instead of the test hanging.
            Task read = Task.Run(() => ft.ReadBytes(new byte[128]));
            // Task.Wait wraps the task's exception in an AggregateException; the inner one must be
            // an IOException.
            Assert.IsType<IOException>(Assert.Throws<AggregateException>(() => read.Wait(5000)).InnerException);
        }

        [Fact]
        public void AsrCalibrationLongerThanItsBufferKeepsWhatFits()
        {
            // 64 channels at 2000 Hz fill the calibration buffer in 150 s.
            CogASR asr = new CogASR(64, 66, 2000);
            asr.FlushCalibration();
            double[] sample = new double[66];
            // 151 * 2000 = 302000 samples, one second more than the buffer holds; the test passes
            // if adding them throws nothing.
            for (int i = 0; i < 151 * 2000; i++)
            {
                asr.AddCalibSamples(sample);
            }
        }

        /// <summary>The next count samples the acquisition thread puts in DataBuffer.</summary>
        private static double[][] Read(CogDAQ daq, int count)
        {
            Stopwatch wait = Stopwatch.StartNew();
            // Waits for all count samples at once, up to 10 s in all, then reads exactly count,
            // leaving any later ones in the buffer.
            while (daq.DataBuffer.SamplesReady() < count)
            {
                Assert.True(wait.ElapsedMilliseconds < 10000, "no data");
                Thread.Sleep(10);
            }
            double[][] samples = new double[count][];
            for (int i = 0; i < count; i++)
            {
                samples[i] = new double[daq.NumChannels];
                daq.DataBuffer.ReadSample(samples[i]);
            }
            return samples;
        }
    }
}
