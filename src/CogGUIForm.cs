/*
 * Builds the main acquisition window and drives a repeating update loop through a background
 * worker. The constructor wires the form controls into a CogGUIHandler and starts handlerWorker.
 * DoWork runs the handler's main step off the UI thread. The completion handler then refreshes
 * buttons, display settings and status fields on the UI thread and queues the next pass. Button,
 * menu and key handlers forward user actions to the handler. When the handler's KeepRunning flag
 * drops, the completion handler discards it and builds a fresh one, so a disconnect resets all
 * handler state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using OblaTro.Main_GUI;
using System.Threading;

namespace OblaTro
{
    public partial class CogGUIForm : Form
    {
        /// <summary>
        /// Created in startHandler and replaced on every restart, so other code must not keep a
        /// reference to an old instance.
        /// </summary>
        CogGUIHandler guiHandler;
        /// <summary>
        /// Large impedance window. While it is visible, electrode drawing goes to its panel instead
        /// of elecPanel.
        /// </summary>
        ImpedanceDisplayWindow largeImpForm;
        /// <summary>
        /// Channel diagnostics window, or null until opened. Each update pass hands it to the
        /// handler as diagWin.
        /// </summary>
        DiagWindow diagWindowForm;
        /// <summary>
        /// TCP trigger receiver. It exists only between a start and a stop click of buttonStartTCP.
        /// </summary>
        TCPTriggerRcv tcpRcvr;

        //*********************Functions for User Keystroke Events*************************
        private void CogGUIForm_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Char.GetNumericValue returns -1 for non-digits, and '0' gives 0, so only the keys 1
            // to 9 reach InsertTrigger. This is one more marker than the eight Mark buttons offer.
            int j = (int)Char.GetNumericValue(e.KeyChar);
            if(j >= 1 && j <= 9)
            {
                guiHandler.InsertTrigger(j);
            }
            else if (e.KeyChar == 'p')
            {
                // The letters 'p' and 'm' send the raw byte values 105 and 104 through the handler
                // to the acquisition device.
                guiHandler.SendByteToDAQ(105);
            }
            else if (e.KeyChar == 'm')
            {
                guiHandler.SendByteToDAQ(104);
            }
        }
        //*********************************************************************************

        //****************Variables definitions********************************************
        static double[] gainBoxList = new double[]{1e-5,2e-5,5e-5,1e-4,2e-4,5e-4,1e-3,2e-3,5e-3,1e-2,2e-2,5e-2,1e-1,2e-1,5e-1,1e+0};   // List of gain entries for combo box
        //*********************************************************************************

        //**************Constructor of Cgons Form******************************************
        public CogGUIForm()
        {

            // Must run first, because every line below reads or changes controls that it creates.
            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); 

            // The ListView's double-buffer setting is not public, so it is set through reflection
            // in SetDoubleBuffering.
            SetDoubleBuffering(channelListView, true);

            // Blocks the UI thread for 250 ms before the settings are read and the handler starts.
            Thread.Sleep(250);

            // The rate saved at the last manual-baud connect (3000000 by default). The blocks keep
            // the menu checks in step with this value.
            uint baud = Properties.Settings.Default.BaudRate;
            // A saved rate that matches none of the five blocks leaves the checks as the form was
            // built, with the 3,000 Kbit/sec item checked.
            if (baud == 12000000)
            {
                twelveMbitMenu.Checked = true;
                sixMbitMenu.Checked = false;
                threeMbitMenu.Checked = false;
                oneMbitMenu.Checked = false;
                nineKbitMenu.Checked = false;
            }
            if (baud == 6000000)
            {
                twelveMbitMenu.Checked = false;
                sixMbitMenu.Checked = true;
                threeMbitMenu.Checked = false;
                oneMbitMenu.Checked = false;
                nineKbitMenu.Checked = false;
            }
            if (baud == 3000000)
            {
                twelveMbitMenu.Checked = false;
                sixMbitMenu.Checked = false;
                threeMbitMenu.Checked = true;
                oneMbitMenu.Checked = false;
                nineKbitMenu.Checked = false;
            }
            if (baud == 1000000)
            {
                twelveMbitMenu.Checked = false;
                sixMbitMenu.Checked = false;
                threeMbitMenu.Checked = false;
                oneMbitMenu.Checked = true;
                nineKbitMenu.Checked = false;
            }
            if (baud == 921600)
            {
                twelveMbitMenu.Checked = false;
                sixMbitMenu.Checked = false;
                threeMbitMenu.Checked = false;
                oneMbitMenu.Checked = false;
                nineKbitMenu.Checked = true;
            }

            // KeyPreview lets the form see key presses before the focused child control does, so
            // marker keys work whichever control has focus.
            KeyPreview = true;
            KeyPress += CogGUIForm_KeyPress;

            // Starts the handler and its worker loop before the form is shown.
            startHandler();
        }
        //*********************************************************************************
        private void CogGUIForm_Load(object sender, EventArgs e)
        {

        }
        //********************Functions to start, and stop the handler*********************
        public void startHandler()
        {
            // Start the handler, and tell it what to do with its display stuff !
            guiHandler = new CogGUIHandler();

            // Every control reference must be set before CogGUIHandlerInit. Once the worker runs,
            // the handler's main step may use any of them.
            guiHandler.ListBoxDiscoveredDevices = devFoundList;
            guiHandler.PanelGUIDisplay = mainDisplayPanel;
            guiHandler.PanelElecDisplay = elecPanel;

            guiHandler.ListViewChannelInfo = channelListView;
            guiHandler.TextBoxEnterDeviceChannels = textBoxDevChs;
            guiHandler.TextBoxEnterDeviceSampleRate = devSampleRateBox;
            guiHandler.CheckBoxDeviceCheckAcc = checkBoxDevAcc;
            guiHandler.CheckBoxDeviceCheckExt = checkBoxDevAux;

            guiHandler.ListBoxTriggers = trigRcvListBox;

            // Init comes before RunWorkerAsync so the first DoWork pass finds a prepared handler.
            guiHandler.CogGUIHandlerInit();
            // Begins the loop: DoWork runs a pass, and the completion handler queues the next one.
            handlerWorker.RunWorkerAsync();
        }
        //*********************************************************************************
        public void stopHandler()
        {
            // Clearing KeepRunning comes before CloseHandler. The field is then set to null, so
            // any later use before startHandler would throw NullReferenceException.
            guiHandler.KeepRunning = false;
             guiHandler.CloseHandler();
            guiHandler = null;
        }
        //*********************************************************************************

        //********************Functions for Background Workers*****************************
        private void handlerWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, so this step must not touch controls directly. UI work
            // belongs in the completion handler, which the BackgroundWorker raises on the UI
            // thread.
            guiHandler.CogGUIHandlerMain();
  
        }

        /// <summary>
        /// One turn of the update loop. KeepRunning decides whether to refresh and requeue or to
        /// tear down and rebuild the handler.
        /// </summary>
        private void handlerWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // KeepRunning goes false when the Disconnect click handler clears it, or when the
            // handler clears it itself. Either way the else branch rebuilds everything.
            if (guiHandler.KeepRunning)
            {
                try
                {//call the timer driven functions
                 
                    // Runs before the next pass is queued. An exception here skips RunWorkerAsync,
                    // and the catch below must requeue it.
                    updateButtons();
                    updateHandlerDisplayControls();

                    guiHandler.BackgroundGUIUpdate();

                    // Requeued before the status fields are written. A failure later in this block
                    // leaves the worker busy, so the catch's IsBusy check stops a second start.
                    handlerWorker.RunWorkerAsync();

                    // The trigger link panel is shown only for non-legacy data formats. For legacy
                    // devices it is hidden, not just left stale.
                    if (!guiHandler.guiDAQ.legacyFormat)
                    {
                        groupBoxTriggerStat.Visible = true;

                        //display trigger connection status
                        if (guiHandler.guiDAQ.TriggerLinked)
                        {
                            labelTriggerStatus.Text = "Connected";
                            labelTriggerStatus.BackColor = Color.DarkGreen;
                        }
                        else
                        {
                            labelTriggerStatus.Text = "Disconnected";
                            labelTriggerStatus.BackColor = Color.DarkRed;
                        }
                    }
                    else
                    {
                        groupBoxTriggerStat.Visible = false;
                    }

                    //display the current device status
                    textBoxCompressionRate.Text = guiHandler.guiDAQ.CompressionRate.ToString("#.##")+":1";

                    // DataRate is divided by 1024 for display. For example, 2048000 shows as 2000.
                    textBoxDataRate.Text = (guiHandler.guiDAQ.DataRate / 1024.0).ToString("####.#kbits/sec");
                    textBoxLostPackets.Text = (guiHandler.guiDAQ.LostPackets).ToString();

                    textBoxRxRate.Text = (System.Math.Round(guiHandler.guiDAQ.EffectiveSampleRate)).ToString();

                    // The received rate is flagged when it falls below 90% of the configured rate.
                    // For example, with SampleRate 500 the limit is 450, so 440 turns the box
                    // salmon and 460 keeps it green.
                    if (guiHandler.guiDAQ.EffectiveSampleRate < (guiHandler.guiDAQ.SampleRate * 0.9))
                        textBoxRxRate.BackColor = Color.LightSalmon;
                    else
                        textBoxRxRate.BackColor = Color.LightGreen;

                    textBoxHR.Text = guiHandler.guiDAQ.AIM2HR.ToString();
                    textBoxTemp.Text = guiHandler.guiDAQ.AIM2Temp.ToString();
                    textBoxSpO2.Text = guiHandler.guiDAQ.AIM2SpO2.ToString();

                    // ProgressBar.Value throws ArgumentOutOfRangeException outside
                    // Minimum..Maximum, so each battery percentage is clamped first. For example,
                    // 120 shows as 100 with the default range 0 to 100.
                    if (guiHandler.guiDAQ.BatteryPercentage > batteryBar.Maximum)
                        batteryBar.Value = batteryBar.Maximum;

                    else if (guiHandler.guiDAQ.BatteryPercentage < batteryBar.Minimum)
                        batteryBar.Value = batteryBar.Minimum;
                    else
                        batteryBar.Value = guiHandler.guiDAQ.BatteryPercentage;

                    if (guiHandler.guiDAQ.BatteryPercentage2 > batteryBar2.Maximum)
                        batteryBar2.Value = batteryBar2.Maximum;

                    else if (guiHandler.guiDAQ.BatteryPercentage2 < batteryBar2.Minimum)
                        batteryBar2.Value = batteryBar2.Minimum;
                    else
                        batteryBar2.Value = guiHandler.guiDAQ.BatteryPercentage2;



                    textBoxBatteryVoltage.Text = guiHandler.guiDAQ.BatteryVoltage.ToString("F2") + " V";
                    textBoxBatteryVoltage2.Text = guiHandler.guiDAQ.BatteryVoltage2.ToString("F2") + " V";
                }
                catch (Exception)
                {
                    // An exception before the next pass was queued must not end the loop.
                    if (!handlerWorker.IsBusy)
                        handlerWorker.RunWorkerAsync();
                }
            }
            else
            {
                // stopHandler followed by startHandler discards every connection and recording
                // state held in the handler and starts a new worker loop.
                stopHandler();
                startHandler();
            }
        }
        //*********************************************************************************
        private void updateButtons()
        {
            //Scan the status of various boolean conditions

            if (guiHandler.IsConnectable())
            {
                buttonDevConnect.Enabled = true;
                buttonDevConnect.Text = "Connect";
            }
            else if (guiHandler.IsConnected())
            {
                buttonDevConnect.Enabled = true;
                buttonDevConnect.Text = "Disconnect";
            }
            else
                buttonDevConnect.Enabled = false;

            // The recorded seconds decide the button label. Zero or below counts as not recording.
            // The same value is formatted as hh:mm:ss, so 3730 becomes 01:02:10.
            if (guiHandler.GetSecondsRecorded() > 0)
            {
                int seconds = (int)Math.Round(guiHandler.GetSecondsRecorded());     // Deal with time in Hours:Mins
                fileNameTextBox.Text = String.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds / 60) % 60, seconds % 60);
                recordButton.Text = "Stop Recording";
            }
            else
            {
                fileNameTextBox.Text = "";
                recordButton.Text = "Record";
            }


            if (guiHandler.GetASRSecondsRecorded() > 0)
            {
                int seconds = (int)Math.Round(guiHandler.GetASRSecondsRecorded());     // Deal with time in Hours:Mins
                textBoxASRRecordLength.Text = String.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds / 60) % 60, seconds % 60);
                buttonRecordASR.Text = "Stop Recording";
            }
            else
            {
                textBoxASRRecordLength.Text = "";
                buttonRecordASR.Text = "Record Artifact Corrected EEG";
            }


            // Only an exact 100 enables the Start ASR button. Any other value, including 99, keeps
            // it disabled.
            int asrCalPercentage = guiHandler.GetASRCalibrationPercentage();

            if (asrCalPercentage == 100)
            {
                asrStartButton.Enabled = true;
            }
            else
            {
                asrStartButton.Enabled = false;
            }

            // A value outside the bar's range would throw here. That lands in the completion
            // handler's catch and skips the rest of this pass.
            progressASRCalib.Value = asrCalPercentage;

            if (guiHandler.CheckLSLOutput())
                startLSLButton.Text = "Stop LabStreamingLayer";
            else
                startLSLButton.Text = "Start LabStreamingLayer";

            if (guiHandler.CheckRDAOutput())
                startRDAButton.Text = "Stop RDA Server";
            else
                startRDAButton.Text = "Start RDA Server";


            //Scroll the trigger box
            int visibleItems = trigRcvListBox.Height / trigRcvListBox.ItemHeight;
            // Keeps the newest triggers in view. For example, with 20 items and 10 visible rows,
            // TopIndex is 10.
            trigRcvListBox.TopIndex = trigRcvListBox.Items.Count - visibleItems;
        }
        //*********************************************************************************
        private void updateHandlerDisplayControls()
        {
            // Check and update if any of the list boxes are ill-defined.

            if (timeComboBox.SelectedIndex < 0)
                timeComboBox.SelectedIndex = 1;
            // Index 6 is "1mV" and index 13 is "200mg", matching gainBoxList entries 1e-3 and 2e-1
            // below.
            if (dispScaleComboBox.SelectedIndex < 0)
                dispScaleComboBox.SelectedIndex = 6;
            if (extScaleComboBox.SelectedIndex < 0)
                extScaleComboBox.SelectedIndex = 6;
            if (accScaleComboBox.SelectedIndex < 0)
                accScaleComboBox.SelectedIndex = 13;        // Set ACC to 200mg/div

            if (gsrScaleComboBox.SelectedIndex < 0)
                gsrScaleComboBox.SelectedIndex = 6;         // Set to 1mS
            if (auxScaleComboBox.SelectedIndex < 0)
                auxScaleComboBox.SelectedIndex = 6;         // Set to 1mV
            if (ppgScaleComboBox.SelectedIndex < 0)
                ppgScaleComboBox.SelectedIndex = 6;         // Set to 1mADU
            if (respScaleComboBox.SelectedIndex < 0)
                respScaleComboBox.SelectedIndex = 6;        // Set to 1mS
            if (exgScaleComboBox.SelectedIndex < 0)
                exgScaleComboBox.SelectedIndex = 6;         // Set to 1mV

            if (dispHPComboBox.SelectedIndex < 0)
                dispHPComboBox.SelectedIndex = 2;
            if (dispLPComboBox.SelectedIndex < 0)
                dispLPComboBox.SelectedIndex = (dispLPComboBox.Items.Count - 1);

            // "ALL" is picked by default. The paging handler then runs so the page box gets filled
            // before SetDisplayCurrentPage is needed.
            if (dispNumChannelsPageComboBox.SelectedIndex < 0)
            {
                dispNumChannelsPageComboBox.SelectedIndex = (dispNumChannelsPageComboBox.Items.Count - 1);
                dispNumChannelsPageComboBox_SelectedIndexChanged(null, null);
            }

            // Set the display parameters.  First convert time scale into equivilent seconds. 
            // Next, Convert from slector to mdoule gain for display modules.
            guiHandler.DisplayTimeScale = Convert.ToInt32(timeComboBox.SelectedItem.ToString());
            // gainBoxList has 16 entries in the same order as the 16 items in each scale combo
            // box, so the selected index maps straight to a gain. For example, "1mV" at index 6
            // gives 1e-3. Adding or removing an item in one list without the other misaligns every
            // scale.
            guiHandler.DisplayGain = gainBoxList[dispScaleComboBox.SelectedIndex];
            guiHandler.ExtGain = gainBoxList[extScaleComboBox.SelectedIndex];
            guiHandler.AccGain = gainBoxList[accScaleComboBox.SelectedIndex];
            guiHandler.AIM2ExGGain = gainBoxList[exgScaleComboBox.SelectedIndex];
            guiHandler.AIM2RespGain = gainBoxList[respScaleComboBox.SelectedIndex];
            guiHandler.AIM2PPGGain = gainBoxList[ppgScaleComboBox.SelectedIndex];
            guiHandler.AIM2GSRGain = gainBoxList[gsrScaleComboBox.SelectedIndex];
            guiHandler.AIM2AUXGain = gainBoxList[auxScaleComboBox.SelectedIndex];

            //Convert from selector to module freq for filtering modules
            guiHandler.DisplayHPFreq = Convert.ToDouble(dispHPComboBox.SelectedItem.ToString(), CultureInfo.GetCultureInfo("en-US").NumberFormat);
            // HP and LP values are parsed with en-US number format so "0.1" reads correctly under
            // cultures whose decimal separator is a comma.
            guiHandler.DisplayLPFreq = Convert.ToDouble(dispLPComboBox.SelectedItem.ToString(), CultureInfo.GetCultureInfo("en-US").NumberFormat);
            // The menu flags are copied to the handler on every pass. A check change takes effect
            // within one loop turn, with no event handler needed.
            guiHandler.inputShortTestMode = inputShortTestToolStripMenuItem.Checked;

            guiHandler.guiDAQ.Encrypted = encryptedStreamToolStripMenuItem.Checked;

            //protect user from IMP > 2000!
          
            guiHandler.DisplayMaskThreshold = Convert.ToDouble(threshNumeric.Value);
            // DisplayMaskThreshold was read above before the override. When IMPGenCode is 3, the
            // forced 2000 only reaches the handler on the next pass.
            if (guiHandler.guiDAQ.IMPGenCode == 3)
            {
                threshNumeric.Value = 2000;
                threshNumeric.Enabled = false;
            }
            else
            {
                threshNumeric.Enabled = true;
            }

            // Finally set the display panels.  This will enable the display handler.
            if ((largeImpForm != null) && (largeImpForm.Visible))
                guiHandler.PanelElecDisplay = largeImpForm.GetDisplayPanel();
            else
                guiHandler.PanelElecDisplay = elecPanel;

            // This may be null, or a window the user has closed. The handler receives whatever the
            // field holds.
            guiHandler.diagWin = diagWindowForm;
        }
        //*********************************************************************************
        //****************************File drop-down functions*****************************
        private void loadDeviceConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            // Relative paths used elsewhere then keep their meaning.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                guiHandler.OpenConfFile(openFileDialog1.FileName);
            }
        }
        //*********************************************************************************
        //****************************Device functions**************************************
        private void buttonDevConnect_Click(object sender, EventArgs e)
        {
            // The button text is the state flag. "Connect" starts a connection, and any other text
            // ends the session by clearing KeepRunning, which makes the completion handler rebuild
            // the handler.
            int baud = 3000000;

            // Only try to connect when the Connect button is clicked, otherwise just clsoe the device.
            if (buttonDevConnect.Text == "Connect")
            {
                  if (manualBaudMenu.Checked)
                {
                    //read our baud rate directly from the menu selection
                    if (this.nineKbitMenu.Checked)
                        baud = 921600;
                    else if (this.oneMbitMenu.Checked)
                        baud = 1000000;
                    else if (this.sixMbitMenu.Checked)
                        baud = 6000000;
                    else if (this.twelveMbitMenu.Checked)
                        baud = 12000000;
                    else
                        baud = 3000000;

                    // The chosen rate is saved only on a manual-baud connect. The constructor
                    // reads it back on the next launch to set the menu checks.
                    Properties.Settings.Default.BaudRate = (uint)baud;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    // With no device chosen in devFoundList the name is empty, and the connect
                    // ends in "Please Select a Device".
                    String currentDev = Convert.ToString(devFoundList.SelectedItem);
                    // Any device name containing one of the listed fragments connects at 1000000.
                    // All other names, including the empty one, use 3000000.
                    if (currentDev.Contains("Dev") || currentDev.Contains ("SOLVIMEX Quick-20r") || currentDev.Contains("SOLVIMEX Quick-20m") || 
                        currentDev.Contains("Freedom") || currentDev.Contains("SOLVIMEX Quick-32r") || currentDev.Contains("CAMP") || currentDev.Contains("SOLVIMEX Quick-8r") ||
                        currentDev.Contains("AIM Phys. Mon.")
                    )
                        baud = 1000000;
                    else
                        baud = 3000000;
                }

                // Auto-configure is only ever turned off here. A rebuilt handler starts with its
                // own default.
                if (disableAutoconfigureToolStripMenuItem.Checked)
                {
                    guiHandler.l_attemptAutoConf = false;
                }

                // The worker loop then sees the connection through IsConnected and IsConnectable
                // on the next pass. The button text changes there, not in this handler.
                guiHandler.StartConnection(baud,true);
            }
            else
                guiHandler.KeepRunning = false;
        }
        //*********************************************************************************
        private void dispNumChannelsPageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset the number of channels displayed, only occurs on selected index change to something other than -1
            dispNumCurPageComboBox.Items.Clear();

            // Zero stands for "ALL" when passed to SetDisplayPaging.
            int numChannels = 0;

            // Pass the currently selected value for the number of channels to display
            if (dispNumChannelsPageComboBox.SelectedItem.ToString() != "ALL")
                numChannels = Convert.ToInt32(dispNumChannelsPageComboBox.SelectedItem.ToString());

            // Setting index 0 below needs SetDisplayPaging to return at least one entry, or it
            // throws. The change fires dispNumCurPageComboBox_SelectedIndexChanged, which selects
            // page 0 in the handler.
            dispNumCurPageComboBox.Items.AddRange(guiHandler.SetDisplayPaging(numChannels));

            // Set the paging box back to 0
            dispNumCurPageComboBox.SelectedIndex = 0;
        }
        //*********************************************************************************

        private void insertTCPTrigger(int dat)
        {
            // Delegate target for the TCP receiver. Each byte value it reports becomes a trigger
            // in the same way as a Mark button.
            guiHandler.InsertTrigger(dat);
        }
        //*********************************************************************************
        private void mark1Button_Click(object sender, EventArgs e)
        {
            // Mark buttons 1 to 8 each insert a trigger whose number matches the button.
            guiHandler.InsertTrigger(1);
        }
        //*********************************************************************************
        private void mark2Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(2);
        }
        //*********************************************************************************
        private void mark3Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(3);
        }
        //*********************************************************************************
        private void mark4Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(4);
        }
        //*********************************************************************************
        private void mark5Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(5);
        }
        //*********************************************************************************
        private void mark6Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(6);
        }
        //*********************************************************************************
        private void mark7Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(7);
        }
        //*********************************************************************************
        private void mark8Button_Click(object sender, EventArgs e)
        {
            guiHandler.InsertTrigger(8);
        }
        //*********************************************************************************
        private void buttonClearHistory_Click(object sender, EventArgs e)
        {
            // Only the on-screen list is cleared. No trigger data in the handler is touched.
            trigRcvListBox.Items.Clear();       // Clear History
        }
        //*********************************************************************************
        private void recordButton_Click(object sender, EventArgs e)
        {
            int time = 0;
            if(checkBoxTimer.Checked)
            {
                // Total length in seconds. For example, 1 h 2 min 10 s gives 3730. A time of 0 is
                // passed when the timer is off, or set to 0:0:0.
                time = ((int)numericHr.Value * 60 * 60) + ((int)numericMin.Value * 60) + ((int)numericSec.Value);
            }

            // The handler decides whether this starts or stops a recording. The time value matters
            // only when starting, and 0 means no limit is set.
            guiHandler.ToggleRecord(time);

        }
        //*********************************************************************************

        private void startLSLButton_Click(object sender, EventArgs e)
        {
            // Start or stop is decided by the handler. The button label is updated later from
            // CheckLSLOutput in updateButtons.
            guiHandler.ToggleLSLOutput();

        }

        private void startRDAButton_Click(object sender, EventArgs e)
        {
            guiHandler.ToggleRDAOutput();
        }
        //*********************************************************************************
        private void buttonImpOn_Click(object sender, EventArgs e)
        {
            // Both impedance buttons forward to SetImpedance: true for On, false for Off.
            guiHandler.SetImpedance(true);
        }
        //*********************************************************************************
        private void buttonImpOff_Click(object sender, EventArgs e)
        {
            guiHandler.SetImpedance(false);
        }
        //*********************************************************************************
        //On click function for Exit File menu strip
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// Control.DoubleBuffered is protected, so it is set through reflection for controls whose
        /// class cannot be changed. This works on any Control.
        /// </summary>
        public static void SetDoubleBuffering(System.Windows.Forms.Control control, bool value)
        {
            System.Reflection.PropertyInfo controlProperty = typeof(System.Windows.Forms.Control)
                .GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The property lookup uses NonPublic | Instance flags. A null result would throw here.
            controlProperty.SetValue(control, value, null);
        }
        //*********************************************************************************
        private void dispNumCurPageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The page index picked in the combo box is passed through unchanged, so page 0 is the
            // first entry from SetDisplayPaging.
            guiHandler.SetDisplayCurrentPage(dispNumCurPageComboBox.SelectedIndex);
        }

        //************************ASR FUNCTIONS*************************************
        private void asrCalibButton_Click(object sender, EventArgs e)
        {
            // Items are strings such as "60", which Convert.ToInt32 parses into the calibration
            // length. With nothing selected, an error box is shown and no calibration starts.
            if(asrCalibComboBox.SelectedIndex >= 0)
                guiHandler.CalibrateASR(Convert.ToInt32(asrCalibComboBox.SelectedItem));
            else
                MessageBox.Show("Please select a calibration length.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Only shows a warning. No ASR processing is started from this handler.
        /// </summary>
        private void asrStartButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Real-time ASR is highly experimental. Please use with caution.", "Warning", MessageBoxButtons.OK,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        private void buttonRecordASR_Click(object sender, EventArgs e)
        {
            // Start or stop is decided by the handler. updateButtons shows the elapsed time and
            // the matching label.
            guiHandler.ToggleASRRecord();
        }
        //****************************************************************************

        //***************************Baud Rate Menu Events****************************
        private void threeMbitMenu_Click(object sender, EventArgs e)
        {
            //deselect all other buad rate modes
            twelveMbitMenu.Checked = false;
            sixMbitMenu.Checked = false;
            threeMbitMenu.Checked = true;
            oneMbitMenu.Checked = false;
            nineKbitMenu.Checked = false;
        }

        /// <summary>
        /// Each baud item handler checks its own item and clears the other four, so at most one
        /// rate is checked. manualBaudMenu is separate and controls whether the checked rate is
        /// used at all.
        /// </summary>
        private void oneMbitMenu_Click(object sender, EventArgs e)
        {
            //deselect all other buad rate modes
            twelveMbitMenu.Checked = false;
            sixMbitMenu.Checked = false;
            threeMbitMenu.Checked = false;
            oneMbitMenu.Checked = true;
            nineKbitMenu.Checked = false;
        }

        private void nineKbitMenu_Click(object sender, EventArgs e)
        {
            //deselect all other buad rate modes
            twelveMbitMenu.Checked = false;
            sixMbitMenu.Checked = false;
            threeMbitMenu.Checked = false;
            oneMbitMenu.Checked = false;
            nineKbitMenu.Checked = true;
        }

        private void twelveMbitMenu_Click(object sender, EventArgs e)
        {
            //deselect all other buad rate modes
            twelveMbitMenu.Checked = true;
            sixMbitMenu.Checked = false;
            threeMbitMenu.Checked = false;
            oneMbitMenu.Checked = false;
            nineKbitMenu.Checked = false;
        }

        private void sixMbitMenu_Click(object sender, EventArgs e)
        {
            //deselect all other buad rate modes
            twelveMbitMenu.Checked = false;
            sixMbitMenu.Checked = true;
            threeMbitMenu.Checked = false;
            oneMbitMenu.Checked = false;
            nineKbitMenu.Checked = false;
        }
        //****************************************************************************

        //****************************Impedance Display Controls**********************
        private void impLargeButton_Click(object sender, EventArgs e)
        {
            // A new window is made only when none exists or the old one is hidden or closed. A
            // visible window is left alone, so repeated clicks do not open duplicates.
            if (largeImpForm == null)
            {
                largeImpForm = new ImpedanceDisplayWindow();
                largeImpForm.Show();
                // elecPanel is repainted now. On the next update pass,
                // updateHandlerDisplayControls points electrode drawing at the large window's
                // panel.
                elecPanel.Invalidate();
            }
            else if (!largeImpForm.Visible)
            {
                largeImpForm = new ImpedanceDisplayWindow();
                largeImpForm.Show();
                elecPanel.Invalidate();
            }
        }
        //******************************************************************************
        private void buttonRecordSD_Click(object sender, EventArgs e)
        {
            // CogCfg is null when no device is connected. Legacy-mode devices are refused before
            // the card is queried.
            if (guiHandler.CogCfg != null)
            {
                if (!guiHandler.CogCfg.configLegacyMode)
                {
                    int[] SDInfo = new int[2];

                    // The two-element array goes to QuerySDCard and then to LoadSDCardForm. The
                    // form opens only when the query returns true.
                    if (guiHandler.CogCfg.QuerySDCard(SDInfo))
                    {
                        guiHandler.CogCfg.LoadSDCardForm(SDInfo);
                    }
                    else
                    {
                        MessageBox.Show("SD Card Not Detected, Please Insert Formatted Card", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                   
                }
                else
                {
                    MessageBox.Show("Device Does Not Support Real-time SD Card Recording", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("Device Not Connected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void buttonStartTCP_Click(object sender, EventArgs e)
        {

            // The button text holds the receiver state, so the text in both branches must match
            // this string exactly.
            if (buttonStartTCP.Text == "Start TCP Reciever")
            {
                // The port comes from tcpPortNumber, which is limited to 50000 to 51000. Each
                // received byte is routed to insertTCPTrigger through the delegate.
                this.tcpRcvr = new TCPTriggerRcv((int)tcpPortNumber.Value);
                this.tcpRcvr.byteOutFunction = new TCPTriggerRcv.PutByteDelegate(this.insertTCPTrigger);
                buttonStartTCP.Text = "Stop TCP Reciever";
            }
            else
            {
                this.tcpRcvr.Kill();
                buttonStartTCP.Text = "Start TCP Reciever";
            }
        }

        private void disableAutoconfigureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item has no CheckOnClick, so this handler sets the check. Nothing in this form
            // clears it.
            this.disableAutoconfigureToolStripMenuItem.Checked = true;
        }

        private void channelDiagnosticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with the impedance window, a new diagnostics window is made only when none exists
            // or the old one is not visible.
            if (diagWindowForm == null)
            {
                diagWindowForm = new DiagWindow();
                diagWindowForm.Show();

            }
            else if (!diagWindowForm.Visible)
            {
                diagWindowForm = new DiagWindow();
                diagWindowForm.Show();
            }
        }

        private void dispHPComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The time constant is 1/(2πf) in ms. For example, 0.5 Hz gives 318 ms and 0.1 Hz
            // gives 1592 ms. The "0" item shows DC instead of dividing by zero.
            double tc_hz = Convert.ToDouble(dispHPComboBox.SelectedItem.ToString(), CultureInfo.GetCultureInfo("en-US").NumberFormat);
            if (tc_hz == 0.0)
            {
                labelTC.Text = "Time Constant: DC";
            }
            else
            {
                int tc_ms = (int)(Math.Round(((1.0 / (2.0 * Math.PI * tc_hz))) * 1000.0));
                labelTC.Text = "Time Constant: " + tc_ms + " ms";
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows a fixed information box and changes no state.
            MessageBox.Show("SOLVIMEX Data Acquisition", "Version 6.6", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
