/*
 * Tests, against the fixture's simulated amplifier, that channel names reach a downloaded
 * configuration, that the diagnostics window's pass/fail check treats both limits as inclusive,
 * that a manual profile names the channels, and that the display advances when there are more
 * samples per pixel than per second. Each GUI test builds a CogGUIHandler on a shown form with
 * StartHandler, connects it with Connect, and closes the handler and its forms in a finally block.
 * The amplifier is shared through the class fixture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
        /// <summary>
        /// Zero-based row of P4, the 16th name in EegNames.
        /// </summary>
        private const int FlatChannel = 15;

        private readonly AmplifierFixture fixture;

        /// <summary>
        /// xUnit builds a new instance for every test but shares the fixture, so every test starts
        /// from the amplifier state these calls set, not from whatever an earlier test such as the
        /// AIM case wrote.
        /// </summary>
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
            // Each path below closes the connection in finally, so the next test can open the same
            // device.
            CogDAQ daq = fixture.Connect(AmplifierFixture.Ftdi);
            try
            {
                CogDeviceConfig cfg = new CogDeviceConfig(daq);
                // Unattended closes any dialogs the download raises, so the test never blocks on a
                // modal box.
                AmplifierFixture.Unattended(() => Assert.True(cfg.ReadConfigSequenceInitDAQ()));
                // For AIM the expected row is the 13 AIM names followed by EegNames.Skip(13),
                // which is P3, Pz and P4. Channels 14 to 16 keep their position names.
                string[] expected = aim ? AimNames.Concat(EegNames.Skip(13)).ToArray() : EegNames;
                // Only the first 16 names are compared, so any further entries in ChannelNames go
                // unchecked.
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
            CogGUIHandler handler = StartHandler(form);
            DiagWindow diag = new DiagWindow();
            try
            {
                // The diagnostics window is shown and attached only after connecting, so it fills
                // from the live stream.
                Connect(handler);
                diag.Show();
                handler.diagWin = diag;

                // The stand-in's P4 is flat, so its peak-to-peak is 0; the others carry a signal.
                diag.peakMinValue.Value = 0;
                // With both limits at 0, only a peak-to-peak of exactly 0 can pass. This checks
                // that the bounds are inclusive.
                diag.peakMaxValue.Value = 0;
                // Polls the main loop and GUI update until every channel except P4 shows a nonzero
                // peak-to-peak in column 2. It fails after 10 seconds.
                Stopwatch wait = Stopwatch.StartNew();
                do
                {
                    Assert.True(wait.ElapsedMilliseconds < 10000, "no peak-to-peak");
                    handler.CogGUIHandlerMain();
                    handler.BackgroundGUIUpdate();
                }
                while (Enumerable.Range(0, 16).Any(i => i != FlatChannel && double.Parse(diag.diagListView.Items[i].SubItems[2].Text) == 0));
                // Column 0 holds the channel names, in position order.
                Assert.Equal(EegNames, Enumerable.Range(0, 16).Select(i => diag.diagListView.Items[i].SubItems[0].Text));
                Assert.Equal(Enumerable.Range(0, 16).Select(i => i == FlatChannel ? "Pass" : "Fail"), Results(diag));

                // Now every nonzero signal lies in [1, 1000000], while P4's 0 falls below the
                // minimum, so the expected results flip.
                diag.peakMinValue.Value = 1;
                diag.peakMaxValue.Value = 1000000;
                // One GUI update is expected to re-apply the new limits to the peak-to-peak values
                // already collected.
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

        [Fact]
        public void ManualConnectNamesTheChannelsFromAMatchingProfileAndAnInvalidProfileLeavesDefaultCfg()
        {
            // The names are reversed so they differ from the default order, which proves they come
            // from the profile.
            string[] names = EegNames.Reverse().ToArray();
            string valid = Path.GetFullPath("manual.cfg"), invalid = Path.GetFullPath("invalid.cfg");
            // 16 EEG at 1000 Hz with Acc and Ext: the stand-in's stream.
            File.WriteAllLines(valid, new[] { "Obvodor System Configuration", "16", "1000", "Acc Yes", "Ext Yes" }.Concat(names));
            // Same content with only the first line changed, which makes the profile invalid.
            File.WriteAllLines(invalid, new[] { "Obvodor System Profile" }.Concat(File.ReadLines(valid).Skip(1)));
            Form form = new Form();
            CogGUIHandler handler = StartHandler(form);
            try
            {
                handler.OpenConfFile(valid);
                // With auto-configuration off, the connection must use the loaded profile.
                handler.l_attemptAutoConf = false;
                // Connect returns the captions of the dialogs it closed. One of them must be the
                // auto-configuration dialog.
                Assert.Contains("Obvodor Auto Configuration", Connect(handler));
                // Column 2 of the channel list holds the names from the profile.
                Assert.Equal(names, Enumerable.Range(0, 16).Select(i => handler.ListViewChannelInfo.Items[i].SubItems[2].Text));

                handler.OpenConfFile(invalid);
                // Loading the valid profile wrote its text to default.cfg. The invalid one must
                // leave that file unchanged.
                Assert.Equal(File.ReadAllText(valid), File.ReadAllText("default.cfg"));
            }
            finally
            {
                handler.CloseHandler();
                form.Close();
                // default.cfg is written by the handler, not the test, so it is removed here.
                File.Delete("default.cfg");
            }
        }

        [Fact]
        public void DisplayUpdatesWithNoTriggerChannelAndMoreSamplesPerPixelThanPerSecond()
        {
            Form form = new Form();
            Panel panel = new Panel();
            form.Controls.Add(panel);
            // The form is shown before the update so the panel has a window to draw into.
            form.Show();
            try
            {
                // TriggerLineChannel left at its default; 10 samples a pixel at 5 samples/s.
                CogDisplay display = new CogDisplay(2);
                display.ChannelLabels = new[] { "Fp1", "Fp2" };
                display.SampleRate = 5;
                // 10 samples per pixel at 5 samples per second, so one pixel spans more than a
                // second of data.
                display.SetDisplayXScale(10);
                // 20 zero samples at 10 per pixel should move the cursor by 20 / 10 = 2 pixels.
                display.NewData(Enumerable.Repeat(new double[2], 20).ToArray());
                // CogGUIHandler updates the display from its worker thread.
                Assert.True(Task.Run(() => display.UpdateDisplay(panel)).Wait(10000), "the update hangs");
                // The cursor counts whole pixels drawn.
                Assert.Equal(2, display.dispBitmapCursor);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// A handler joined to the controls of a shown form, as CogGUIForm joins it, that has
        /// listed the stand-in amplifier.
        /// </summary>
        private static CogGUIHandler StartHandler(Form form)
        {
            CogGUIHandler handler = new CogGUIHandler();
            handler.ListBoxDiscoveredDevices = new ListBox();
            handler.ListViewChannelInfo = new ListView();
            handler.TextBoxEnterDeviceChannels = new TextBox();
            handler.TextBoxEnterDeviceSampleRate = new TextBox();
            handler.CheckBoxDeviceCheckAcc = new CheckBox();
            handler.CheckBoxDeviceCheckExt = new CheckBox();
            form.Controls.AddRange(new Control[] { handler.ListBoxDiscoveredDevices, handler.ListViewChannelInfo,
                handler.TextBoxEnterDeviceChannels, handler.TextBoxEnterDeviceSampleRate,
                handler.CheckBoxDeviceCheckAcc, handler.CheckBoxDeviceCheckExt });
            // The controls are added and the form shown before CogGUIHandlerInit, so the handler
            // starts with live controls. The trigger list and the two panels are never placed on
            // the form.
            form.Show();
            handler.ListBoxTriggers = new ListBox();
            handler.PanelGUIDisplay = new Panel();
            handler.PanelElecDisplay = new Panel();
            handler.CogGUIHandlerInit();
            // Two passes of the main loop leave the amplifier listed, so Connect can select it by
            // index.
            handler.CogGUIHandlerMain();
            handler.CogGUIHandlerMain();
            return handler;
        }

        /// <summary>Connects over FTDI as the Connect button does; gives the captions of the dialogs closed.</summary>
        private static List<string> Connect(CogGUIHandler handler)
        {
            handler.ListBoxDiscoveredDevices.SelectedIndex = AmplifierFixture.Ftdi;
            // Dialogs closed during the connect and the next main-loop pass are both collected,
            // since either step may raise one.
            List<string> captions = AmplifierFixture.Unattended(() => handler.StartConnection(3000000, true));
            captions.AddRange(AmplifierFixture.Unattended(handler.CogGUIHandlerMain));
            // One more pass lets the connection settle before the assertion.
            handler.CogGUIHandlerMain();
            Assert.True(handler.IsConnected());
            return captions;
        }

        private static string[] Results(DiagWindow diag)
        {
            // Column 4 holds each row's Pass or Fail text.
            return Enumerable.Range(0, 16).Select(i => diag.diagListView.Items[i].SubItems[4].Text).ToArray();
        }
    }
}
