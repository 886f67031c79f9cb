using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OblaTro.Tests
{
    /// <summary>
    /// What the auto-configuration dialog and the microSD form rest on: CogDeviceConfig's writes and
    /// card commands against the stand-in amplifier, and what the device then reports when the
    /// program reads it again (ReadConfigSequenceInitDAQ, its dialogs closed as soon as they show).
    /// </summary>
    public class ConfigTests : IClassFixture<AmplifierFixture>
    {
        private readonly AmplifierFixture fixture;

        public ConfigTests(AmplifierFixture fixture)
        {
            this.fixture = fixture;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WrittenConfigurationIsWhatAcquisitionRunsWith(bool older)
        {
            fixture.Amplifier.Load(older);
            CogDAQ daq = fixture.Connect(AmplifierFixture.Ftdi);
            try
            {
                CogDeviceConfig cfg = new CogDeviceConfig(daq);
                // Sixteen enabled channels with the third (index 2) switched off, so 15 EEG
                // channels are expected afterwards and electrode code 3 is missing from the names.
                uint[] mask = Enumerable.Repeat(1u, 16).ToArray();
                mask[2] = 0;
                bool written = false;
                int dialogs = 0;

                // The dialog's write: third channel off, 2000 Hz, compression on; then it reads again.
                AmplifierFixture.Unattended(() => Assert.True(cfg.ReadConfigSequenceInitDAQ()), form =>
                {
                    CogConfigForm cf = form as CogConfigForm;
                    // The post-increment lets only the first dialog write and ask for a restart.
                    // The dialog shown after the second read is only counted, which is why exactly
                    // 2 dialogs are expected.
                    if (cf != null && dialogs++ == 0)
                    {
                        written = cfg.WriteConfig(mask, 0, 0, 4, 1, 0, 12, true, true, true, false, false);
                        // RestartConf makes ReadConfigSequenceInitDAQ read the device again once
                        // this dialog closes, so the counts asserted below are those read back.
                        cf.RestartConf = true;
                    }
                });

                Assert.True(written);
                Assert.Equal(2, dialogs);
                Assert.Equal(15, daq.NumEEG);
                Assert.Equal(12, daq.NumEXT);
                Assert.Equal(3, daq.NumACC);
                Assert.Equal(2000, daq.SampleRate);
                // The older block takes only channels and ADS settings, so its stream stays plain.
                Assert.Equal(older, daq.legacyFormat);
                // Electrode codes of the 15 channels left on: 1 to 16 without 3.
                uint[] codes = { 1, 2, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                Assert.Equal(codes.Select(c => ElecMapData.LabelName[c]), daq.ChannelNames.Take(15));
                AssertStreaming(daq);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void ShippedMapRenamesTheChannels()
        {
            fixture.Amplifier.Load(false);
            CogDAQ daq = fixture.Connect(AmplifierFixture.Bluetooth);
            try
            {
                CogRemap remap = new CogRemap();
                // The test needs at least one shipped map to write.
                Assert.NotEmpty(remap.MapNames);
                CogDeviceConfig cfg = new CogDeviceConfig(daq);
                // Writes the order and locations of the first map; the names are checked only
                // after the configuration has been read again.
                Assert.True(cfg.WriteRemap(remap.MapOrder[0], remap.MapLocs[0]));

                AmplifierFixture.Unattended(() => Assert.True(cfg.ReadConfigSequenceInitDAQ()));

                // The first MapLocs[0].Length channel names follow the map's electrode codes in
                // order.
                Assert.Equal(remap.MapLocs[0].Select(c => ElecMapData.LabelName[c]), daq.ChannelNames.Take(remap.MapLocs[0].Length));
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void CardRecordingInDualModeStartsAndStreamingGoesOn()
        {
            fixture.Amplifier.Load(false);
            CogDAQ daq = fixture.Connect(AmplifierFixture.Ftdi);
            try
            {
                CogDeviceConfig cfg = new CogDeviceConfig(daq);
                AmplifierFixture.Unattended(() => Assert.True(cfg.ReadConfigSequenceInitDAQ()));
                // With the newer block loaded, the configuration read is not in legacy mode.
                Assert.False(cfg.configLegacyMode);

                int[] diskInfo = new int[2];
                Assert.True(cfg.QuerySDCard(diskInfo));
                Assert.True(diskInfo[0] > 0 && diskInfo[1] > 0);

                bool started = false;
                // Unattended returns the text of each dialog shown. In dual mode only the start
                // message may appear and DAQWait must stay false, so acquisition keeps running.
                List<string> shown = AmplifierFixture.Unattended(() => started = cfg.StartSDCard("REC01", "Subject 7", "eyes closed", true));
                Assert.True(started);
                Assert.Equal(new[] { "SD Card Started" }, shown);
                Assert.False(daq.DAQWait);
                AssertStreaming(daq);
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        /// <summary>New samples come and their channels are those the amplifier sends.</summary>
        private void AssertStreaming(CogDAQ daq)
        {
            // One stopwatch serves all 50 reads, so the 10 s limit covers the whole wait, not each
            // sample.
            Stopwatch wait = Stopwatch.StartNew();
            double[] sample = new double[daq.NumChannels];
            for (int read = 0; read < 50; read++)
            {
                while (daq.DataBuffer.SamplesReady() == 0)
                {
                    Assert.True(wait.ElapsedMilliseconds < 10000, "no data");
                    Thread.Sleep(10);
                }
                daq.DataBuffer.ReadSample(sample);
            }
            // The last sample's packet counter asks the amplifier which counts it sent in that
            // packet.
            int[] sent = fixture.Amplifier.Sample((int)sample[daq.PacketAtIndex]);
            Assert.Equal(daq.NumEEG + daq.NumEXT + daq.NumACC, sent.Length);
            for (int i = 0; i < daq.NumEEG; i++)
            {
                // Only EEG channels are compared: dividing by the channel gain turns the decoded
                // value back into the amplifier's count, and rounding removes floating-point
                // error.
                Assert.Equal(sent[i], (int)Math.Round(sample[i] / daq.ChannelGain[i]));
            }
        }
    }
}
