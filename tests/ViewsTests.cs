using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using OblaTro.Main_GUI;
using Xunit;

namespace OblaTro.Tests
{
    /// <summary>
    /// Channel names from ElecMapData as CogDeviceConfig gives them to a downloaded configuration,
    /// and the diagnostics window's pass/fail rule as CogGUIHandler applies it, with the stand-in
    /// amplifier.
    /// </summary>
    public class ViewsTests : IClassFixture<AmplifierFixture>
    {
        /// <summary>Names of the stand-in's position codes 1 to 16.</summary>
        private static readonly string[] EegNames = { "Fp1", "Fp2", "F7", "F3", "Fz", "F4", "F8", "T7",
            "C3", "Cz", "C4", "T8", "P7", "P3", "Pz", "P4" };
        /// <summary>Names of the fixed AIM codes 2001-2004, 2901, 3001, 4001, 4101, 4201, 3101, 5001, 6001, 6002.</summary>
        private static readonly string[] AimNames = { "ExG1", "ExG2", "ExG3", "ExG4", "ExG5", "Resp", "PPG",
            "SpO2", "HR", "GSR", "Temp", "AUX1", "AUX2" };
        private const int FlatChannel = 15;

        private readonly AmplifierFixture fixture;

        public ViewsTests(AmplifierFixture fixture)
        {
            this.fixture = fixture;
            fixture.Amplifier.Load(false);
            fixture.Amplifier.Xor = false;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DownloadedPositionCodesGetTheirNames(bool aim)
        {
            if (aim)
            {
                // Word 7s+6 = 49 marks an AIM device; without auto gain its first 13 channels take
                // the fixed AIM codes.
                fixture.Amplifier.Write(7, 6, 49);
            }
            CogDAQ daq = fixture.Connect(AmplifierFixture.Ftdi);
            try
            {
                CogDeviceConfig cfg = new CogDeviceConfig(daq);
                AmplifierFixture.Unattended(() => Assert.True(cfg.ReadConfigSequenceInitDAQ()));
                string[] expected = aim ? AimNames.Concat(EegNames.Skip(13)).ToArray() : EegNames;
                Assert.Equal(expected, daq.ChannelNames.Take(16));
            }
            finally
            {
                daq.CogDAQClose();
            }
        }

        [Fact]
        public void DiagnosticsPassWhenPeakToPeakIsWithinTheLimitsBothInclusive()
        {
            Form form = new Form();
            ListBox devices = new ListBox();
            ListView channels = new ListView();
            TextBox channelCount = new TextBox();
            TextBox rate = new TextBox();
            CheckBox acc = new CheckBox();
            CheckBox ext = new CheckBox();
            form.Controls.AddRange(new Control[] { devices, channels, channelCount, rate, acc, ext });
            form.Show();
            CogGUIHandler handler = new CogGUIHandler();
            handler.ListBoxDiscoveredDevices = devices;
            handler.ListViewChannelInfo = channels;
            handler.TextBoxEnterDeviceChannels = channelCount;
            handler.TextBoxEnterDeviceSampleRate = rate;
            handler.CheckBoxDeviceCheckAcc = acc;
            handler.CheckBoxDeviceCheckExt = ext;
            handler.ListBoxTriggers = new ListBox();
            handler.PanelGUIDisplay = new Panel();
            handler.PanelElecDisplay = new Panel();
            DiagWindow diag = new DiagWindow();
            try
            {
                handler.CogGUIHandlerInit();
                handler.CogGUIHandlerMain();
                handler.CogGUIHandlerMain();
                devices.SelectedIndex = AmplifierFixture.Ftdi;
                handler.StartConnection(3000000, true);
                AmplifierFixture.Unattended(handler.CogGUIHandlerMain);
                handler.CogGUIHandlerMain();
                Assert.True(handler.IsConnected());
                diag.Show();
                handler.diagWin = diag;

                // The stand-in's P4 is flat, so its peak-to-peak is 0; the others carry a signal.
                diag.peakMinValue.Value = 0;
                diag.peakMaxValue.Value = 0;
                Stopwatch wait = Stopwatch.StartNew();
                do
                {
                    Assert.True(wait.ElapsedMilliseconds < 10000, "no peak-to-peak");
                    handler.CogGUIHandlerMain();
                    handler.BackgroundGUIUpdate();
                }
                while (Enumerable.Range(0, 16).Any(i => i != FlatChannel && double.Parse(diag.diagListView.Items[i].SubItems[2].Text) == 0));
                Assert.Equal(EegNames, Enumerable.Range(0, 16).Select(i => diag.diagListView.Items[i].SubItems[0].Text));
                Assert.Equal(Enumerable.Range(0, 16).Select(i => i == FlatChannel ? "Pass" : "Fail"), Results(diag));

                diag.peakMinValue.Value = 1;
                diag.peakMaxValue.Value = 1000000;
                handler.BackgroundGUIUpdate();
                Assert.Equal(Enumerable.Range(0, 16).Select(i => i == FlatChannel ? "Fail" : "Pass"), Results(diag));
            }
            finally
            {
                handler.CloseHandler();
                diag.Close();
                form.Close();
            }
        }

        private static string[] Results(DiagWindow diag)
        {
            return Enumerable.Range(0, 16).Select(i => diag.diagListView.Items[i].SubItems[4].Text).ToArray();
        }
    }
}
