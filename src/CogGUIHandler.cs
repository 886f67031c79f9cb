/*
 * Runs a string-keyed state machine that ties WinForms controls to an acquisition object (CogDAQ).
 * A caller calls CogGUIHandlerInit, then calls CogGUIHandlerMain repeatedly; each call runs one
 * step of "init", "searching", "initDevice", "initGUI" or "connected". StartConnection, called
 * from the UI, moves "searching" to "initDevice". In "connected", each step drains the sample
 * buffers into the display, the ASR helper (through a high-pass filter) and an optional file
 * writer, and logs trigger changes. BackgroundGUIUpdate refreshes the channel table, electrode
 * map, diagnostic window and display gains, and most public commands do nothing until the state is
 * "connected".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Threading;

using System.Windows.Forms;
using System.Drawing;

using System.IO.Ports;

namespace OblaTro
{
    /// <summary>
    /// Holds the acquisition object, display, recorder and ASR helper, plus the WinForms controls
    /// assigned by the owning form; everything is keyed off guiState.
    /// </summary>
    class CogGUIHandler
    {
        /// <summary>
        /// Created in stateInit and used by every later state, so members that touch it assume
        /// stateInit has already run.
        /// </summary>
        public CogDAQ guiDAQ;

        /// <summary>
        /// Created in stateInitGUI with one slot per DAQ channel; it is null before that, which is
        /// why display calls are gated on the "connected" state.
        /// </summary>
        public CogDisplay guiDisplay;
        /// <summary>
        /// Non-null exactly while a recording is open: ToggleRecord creates it on a confirmed save
        /// dialog and closes and clears it on the next toggle.
        /// </summary>
        CogFileWriter guiRawDataWriter;

        /// <summary>
        /// Takes only the five values handled in CogGUIHandlerMain; public methods compare against
        /// these strings to decide whether to act.
        /// </summary>
        string guiState;
        /// <summary>
        /// Set true by CogGUIHandlerInit and cleared when a connection attempt fails; this class
        /// never reads it, so stopping the loop is left to whoever polls it.
        /// </summary>
        public bool KeepRunning;

        public Panel PanelGUIDisplay;
        public Panel PanelElecDisplay;
        public ListView ListViewChannelInfo;
        public ListBox ListBoxDiscoveredDevices;
        public ListBox ListBoxTriggers;
        public TextBox TextBoxEnterDeviceChannels;
        public TextBox TextBoxEnterDeviceSampleRate;
        public CheckBox CheckBoxDeviceCheckAcc;
        public CheckBox CheckBoxDeviceCheckExt;

        /// <summary>
        /// Set only by OpenConfFile, and only when the loaded file reports IsValid, so a stale
        /// valid config stays in place if a later file is invalid.
        /// </summary>
        CogConf deviceConfigFile;

        /// <summary>
        /// Recording length limit in samples, set by ToggleRecord; 0 means record until stopped.
        /// </summary>
        int timeLimitInSamples;

        public CogDeviceConfig CogCfg;

        /// <summary>
        /// Starts true; StartConnection can clear it, and stateInitDevice then asks the user
        /// whether to turn it back on.
        /// </summary>
        public bool l_attemptAutoConf = true;

        public int DisplayTimeScale = 2;
        /// <summary>
        /// Display gains are turned into per-channel scale factors as DisplayYDiv divided by the
        /// gain, so with a DisplayYDiv of 50 a gain of 0.001 gives 50000; a gain of 0 would make
        /// the quotient infinite.
        /// </summary>
        public double DisplayGain = 0.001;
        public double ExtGain = 0.001;
        public double AccGain = 0.001;
        public int DisplayNumChannelsPerPage = 64;
        public int DisplayCurrentPage = 1;
        /// <summary>
        /// One bool array per page, each with one entry per display channel; built by
        /// SetDisplayPaging and picked by SetDisplayCurrentPage.
        /// </summary>
        bool[][] displayPageMasks;
        string[] displayPageNames = new string[0];
        public double DisplayHPFreq = 1;  //added for display filters
        public double DisplayLPFreq = 100;
        /// <summary>
        /// Compared as kilohms: multiplied by 1000 against raw impedance in updateDisplaySettings,
        /// and against the kilohm value shown in the table in updateChannelListViewMap.
        /// </summary>
        public double DisplayMaskThreshold = 2000; //impedance level(kohms) at which data is masked from display
        public double DisplayOffsetInvalidThreshold = 650; //Offset level (mV) at which data is masked from display, and impedance reported as invalid.

        /// <summary>
        /// The AIM2 gains are applied to fixed channel positions in updateDisplaySettings, either
        /// from index 0 or from index NumEEG when an AIM2 is attached.
        /// </summary>
        public double AIM2ExGGain = 0.001;
        public double AIM2RespGain = 0.001;
        public double AIM2PPGGain = 0.001;
        public double AIM2GSRGain = 0.001;
        public double AIM2AUXGain = 0.001;

        /// <summary>
        /// Filters a copy of each sample before it reaches the ASR helper; created in stateInitGUI
        /// with NumEEG lanes.
        /// </summary>
        CogFIR guiHPFilter;   //added 0.5 Hz High-pass filter here.
        const double guiHPFreq = 0.5;  //added 0.5 Hz High-pass filter here.

        /// <summary>
        /// Trigger-channel value of the previous sample; it starts at 0, so the first nonzero
        /// trigger after connecting is logged.
        /// </summary>
        double lastTrigger;
        /// <summary>
        /// Created at the end of stateInitGUI, so it is non-null whenever the state is "connected".
        /// </summary>
        CogASRGUI guiASR;

        /// <summary>
        /// Optional diagnostic window set from outside; updateDiagListView does nothing unless it
        /// exists and is visible.
        /// </summary>
        public OblaTro.Main_GUI.DiagWindow diagWin;

        /// <summary>
        /// When set, the channel colours in the table and map show only the short-input test
        /// result, overriding the impedance colours.
        /// </summary>
        protected internal bool inputShortTestMode;

        /// <summary>
        /// Must be called before the first CogGUIHandlerMain so the machine starts in "init";
        /// calling it again restarts the sequence from the top.
        /// </summary>
        public void CogGUIHandlerInit()
        {
            //set up GUI watchdog for state control
            KeepRunning = true;
            guiState = "init";
        }

        /// <summary>
        /// Runs one step of the current state per call; the step itself moves guiState on, so the
        /// caller just keeps calling, and an unknown state value makes the call a no-op.
        /// </summary>
        public void CogGUIHandlerMain()
        {
            switch (guiState)
            {
                case "init":
                    stateInit();
                    break;

                case "searching":
                    stateSearching();
                    break;

                case "initDevice":
                    stateInitDevice();
                    break;

                case "initGUI":
                    stateInitGUI();
                    break;

                case "connected":
                    stateConnected();
                    break;

            }
        }

        /// <summary>
        /// Loads default.cfg first so its values reach the text boxes and check boxes before a
        /// device is picked; OpenConfFile writes to those controls, so they must already be
        /// assigned.
        /// </summary>
        private void stateInit()
        {
            if (File.Exists("default.cfg"))
            {
                OpenConfFile("default.cfg");
            }

            // A fresh acquisition object is needed before stateSearching asks it for the device
            // list.
            guiDAQ = new CogDAQ();
            guiState = "searching";
        }

        /// <summary>
        /// Polls the DAQ for devices and mirrors the list into the device list box, pausing between
        /// polls.
        /// </summary>
        private void stateSearching()
        {
            //implement generic search for new devices
            string[] newDevList = guiDAQ.CogGetDevList();
            // Only the count is compared, so the list box is rebuilt only when the number of
            // discovered devices changes; keeping the box unchanged otherwise preserves the user's
            // selection.
            if (newDevList.Length != ListBoxDiscoveredDevices.Items.Count)
            {
                // Invoke runs the delegate on the control's owning thread and waits, so the clear
                // finishes before the add below.
                ListBoxDiscoveredDevices.Invoke((MethodInvoker)delegate
                {
                    ListBoxDiscoveredDevices.Items.Clear();
                });

                ListBoxDiscoveredDevices.Invoke((MethodInvoker)delegate
                {
                    ListBoxDiscoveredDevices.Items.AddRange(newDevList);
                });
            }

            // Pauses 100 ms so the search loop does not spin while waiting for the user to pick a
            // device and call StartConnection.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Configures channel counts and sample rate either from the device itself (auto-configure)
        /// or from the UI fields, optionally reusing channel names from the loaded config file.
        /// </summary>
        private void stateInitDevice()
        {

            CogCfg = new CogDeviceConfig(guiDAQ);

            // Auto-configure was turned off by StartConnection; the user gets a Yes/No prompt, and
            // Yes turns it back on for this and later connections.
            if (l_attemptAutoConf==false)
            {
                DialogResult result = MessageBox.Show("Attempt to Auto-Configure?", "Obvodor Auto Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if(result == DialogResult.Yes)
                {
                    l_attemptAutoConf = true;
                }
                else if(result == DialogResult.No)
                {
                    l_attemptAutoConf = false;
                }
            }


            // The && short-circuits, so the device's config sequence is only read when
            // auto-configure is on; if that read fails the manual path below runs instead.
            if (l_attemptAutoConf && CogCfg.ReadConfigSequenceInitDAQ())
            {
                // On a successful auto-configure the device-reported EEG count, ACC/EXT presence
                // and sample rate are written back to the UI so they reflect what the device is
                // actually running.
                TextBoxEnterDeviceChannels.Invoke((MethodInvoker)delegate
                {
                    TextBoxEnterDeviceChannels.Text = guiDAQ.NumEEG.ToString();
                });

                CheckBoxDeviceCheckAcc.Invoke((MethodInvoker)delegate
                {
                    if (guiDAQ.NumACC > 0)
                    {
                        CheckBoxDeviceCheckAcc.Checked = true;
                    }
                    else
                    {
                        CheckBoxDeviceCheckAcc.Checked = false;
                    }
                });

                CheckBoxDeviceCheckExt.Invoke((MethodInvoker)delegate
                {
                    if (guiDAQ.NumEXT > 0)
                    {
                        CheckBoxDeviceCheckExt.Checked = true;
                    }
                    else
                    {
                        CheckBoxDeviceCheckExt.Checked = false;
                    }
                });

                TextBoxEnterDeviceSampleRate.Invoke((MethodInvoker)delegate
                {
                    TextBoxEnterDeviceSampleRate.Text = guiDAQ.SampleRate.ToString();
                });
            }
            else
            {
                //set up device Sequence
                //else if device doesn't support set sequence, take params from TextBoxes
                int l_manualEEGChs = 1;
                // Invoke blocks until the delegate has run, so the local holds the text box value
                // by the next line; text that is not a whole number throws here.
                TextBoxEnterDeviceChannels.Invoke((MethodInvoker)delegate
                {
                    l_manualEEGChs = Convert.ToInt32(TextBoxEnterDeviceChannels.Text);
                    
                });
                bool l_manualAcc = false;
                CheckBoxDeviceCheckAcc.Invoke((MethodInvoker)delegate
                {
                    l_manualAcc = CheckBoxDeviceCheckAcc.Checked;
                });
                bool l_manualExt = false;
                CheckBoxDeviceCheckExt.Invoke((MethodInvoker)delegate
                {
                    l_manualExt = CheckBoxDeviceCheckExt.Checked;
                });
                double l_manualSR = 300;
                TextBoxEnterDeviceSampleRate.Invoke((MethodInvoker)delegate
                {
                    // A sample rate that is not a number throws here, in the same way as the
                    // channel count above.
                    l_manualSR = Convert.ToDouble(TextBoxEnterDeviceSampleRate.Text);
                });

                int l_EEGChs;
                bool l_Acc;
                bool l_Ext;
                double l_SR;
                // The config file is only a candidate when one was loaded and it reports IsValid.
                CogConf l_useConfFile = null;
                if(deviceConfigFile != null)
                {
                    if(deviceConfigFile.IsValid== true)
                    {
                        l_useConfFile = deviceConfigFile;
                    }
                }

                // The config file is used only if its channel count, ACC, EXT and sample rate all
                // equal the manual entries; for example a 32-channel 500 Hz file with a user entry
                // of 32 and 500 keeps the file's channel names, while an entry of 64 falls back to
                // the manual values and the DAQ's own names.
                if (l_useConfFile!= null &&
                    (deviceConfigFile.ChannelsEEG == l_manualEEGChs &&
                    deviceConfigFile.Acc == l_manualAcc &&
                    deviceConfigFile.Ext == l_manualExt &&
                    deviceConfigFile.SampleRate == l_manualSR))
                {
                    //config file matches manual config, so use config file first
                    l_EEGChs = deviceConfigFile.ChannelsEEG;
                    l_Acc = deviceConfigFile.Acc;
                    l_Ext = deviceConfigFile.Ext;
                    l_SR = deviceConfigFile.SampleRate;
                }
                else
                {
                    // use params from manual entry
                    l_useConfFile = null;
                    l_EEGChs = l_manualEEGChs;
                    l_Acc = l_manualAcc;
                    l_Ext = l_manualExt;
                    l_SR = l_manualSR;
                }

                // Initialises the DAQ with the chosen counts and rate; NumEEG, NumChannels and
                // SampleRate read later come from the DAQ after this call.
                guiDAQ.CogInit(l_EEGChs, l_Acc, l_Ext, 0, l_SR);

                if (l_useConfFile != null)
                {
                    //configure channel names from config file
                    for (int chIndex = 0; chIndex < guiDAQ.NumEEG; chIndex++)
                    {
                        // Needs the config file to hold at least NumEEG names; it does, when
                        // ChannelsEEG matched the entry above, provided EEGNames has ChannelsEEG
                        // entries.
                        guiDAQ.ChannelNames[chIndex] = l_useConfFile.EEGNames[chIndex];
                    }
                }

            }

            // Both branches end here, so the GUI is always built after a configuration attempt,
            // whichever path set the DAQ up.
            guiState = "initGUI";
        }

        /// <summary>
        /// Builds the ASR filter, the display with per-channel processing flags, and the channel
        /// table, then creates the ASR helper and enters "connected".
        /// </summary>
        private void stateInitGUI()
        {
            guiHPFilter = new CogFIR(0, 0, 0, 0, 0, guiDAQ.NumEEG);  //need to match number of channels to align filters.
            // The 0.5 Hz high-pass cutoff depends on the DAQ sample rate, so this must run after
            // CogInit or the auto-configure read has fixed that rate.
            guiHPFilter.SetHPFreq(guiHPFreq, guiDAQ.SampleRate);

            // The loops below treat display channels as EEG first, then EXT, then ACC, then any
            // remaining channels; paging relies on the same order.
            guiDisplay = new CogDisplay(guiDAQ.NumChannels);
            //preconfigure channel specific options
            for (int i = 0; i < guiDAQ.NumChannels; i++)
            {
                // Every channel first opts out of gain, filtering and re-referencing, so the
                // trailing channels beyond EEG+EXT+ACC stay raw.
                guiDisplay.ChannelExcludeGain[i] = true;
                guiDisplay.ChannelExcludeFiltering[i] = true;
                guiDisplay.ChannelExcludeReReference[i] = true;
                guiDisplay.ChannelReReference[i] = false;
            }
            // enable gain and filtering for ExG
            for (int i = 0; i < guiDAQ.NumEEG; i++)
            {
                // EEG channels get gain, filtering and re-referencing; whether each one is
                // actually re-referenced is later taken from its Ref check box.
                guiDisplay.ChannelExcludeGain[i] = false;
                guiDisplay.ChannelExcludeFiltering[i] = false;
                guiDisplay.ChannelExcludeReReference[i] = false;
            }

            for (int i = guiDAQ.NumEEG; i < guiDAQ.NumEEG + guiDAQ.NumEXT + guiDAQ.NumACC; i++)
            {
                // EXT and ACC channels are scaled and filtered but never included in
                // re-referencing.
                guiDisplay.ChannelExcludeGain[i] = false;
                guiDisplay.ChannelExcludeFiltering[i] = false;
                guiDisplay.ChannelExcludeReReference[i] = true;
            }

            // Copies the channel labels, sample rate and trigger index into the display before any
            // data is drawn.
            syncDAQandGUIParams();

            //set up and initialize ChannelListView
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Clear();
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.View = View.Details;
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.GridLines = true;
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.FullRowSelect = true;
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.CheckBoxes = true;
            });

            //Creat Column headers -- Make sure 0 is ref for now
            ColumnHeader header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "Ref";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "Number";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "Name";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "Z (k\u03A9)";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "\u2220 (\u00B0)";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "Off (mV)";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });

            header = new ColumnHeader();
            header.TextAlign = HorizontalAlignment.Center;
            header.Text = "RMS (\u03BCV)";
            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Columns.Add(header);
            });
            for (int i = 0; i < guiDAQ.NumChannels; i++)
            {
                // One row per DAQ channel with a 1-based number and the DAQ name; the value
                // columns start at "0" until the first background update fills them in.
                ListViewItem t_Itm = new ListViewItem(new string[] { "", (i + 1).ToString(), guiDAQ.ChannelNames[i], "0", "0", "0", "0" });
                // t_Itm is declared inside the loop, so each delegate adds its own row.
                ListViewChannelInfo.Invoke((MethodInvoker)delegate
                {
                    ListViewChannelInfo.Items.Add(t_Itm);
                });
            }

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                // Moves the Ref column to the far right on screen without changing its index, so
                // sub-item 0 still holds the check box.
                ListViewChannelInfo.Columns[0].DisplayIndex = ListViewChannelInfo.Columns.Count - 1;
            });

            ListViewChannelInfo.Invoke((MethodInvoker)delegate
            {
                ListViewChannelInfo.Update();
            });


            // Created last because it needs both the configured DAQ and the display; entering
            // "connected" only after this keeps guiASR non-null in that state.
            guiASR = new CogASRGUI(guiDAQ, guiDisplay);
            guiState = "connected";
        }

        /// <summary>
        /// Processes the samples that were ready when the step began, then redraws the display once
        /// and pauses.
        /// </summary>
        private void stateConnected()
        {
            // The count is read once, so samples arriving during the loop wait for the next step
            // rather than prolonging this one.
            int samplesReady = guiDAQ.DataBuffer.SamplesReady();
            // Scratch arrays are allocated once per step and overwritten for each sample.
            double[] newSampleArrayRAW = new double[guiDAQ.NumChannels];
            double[] newImpSampleArrayRAW = new double[guiDAQ.NumChannels];
            double[] newSampleArrayFiltered = new double[guiDAQ.NumChannels];

            for (int i = 0; i < samplesReady; i++)
            {
                guiDAQ.DataBuffer.ReadSample(newSampleArrayRAW);
                // The impedance buffer is read in lockstep with the data buffer, one sample each
                // per iteration, so the two stay aligned for the file writer.
                guiDAQ.ImpBuffer.ReadSample(newImpSampleArrayRAW);
                // The filter writes into a separate array, so the display and the file writer
                // receive the raw sample while only the ASR helper gets the high-pass filtered
                // copy.
                Array.Copy(newSampleArrayRAW, newSampleArrayFiltered, newSampleArrayRAW.Length);
                guiHPFilter.UpdateFilter(newSampleArrayRAW, newSampleArrayFiltered);
                guiDisplay.NewData(newSampleArrayRAW);
                if (guiASR != null)
                {
                    guiASR.AddSample(newSampleArrayFiltered);
                }
                if (guiRawDataWriter != null)
                {
                    guiRawDataWriter.WriteNewSample(newSampleArrayRAW, newImpSampleArrayRAW);
                    // Stops recording when the sample count reaches the limit; for example 60 s at
                    // 500 Hz gives 30000, and ToggleRecord closes the writer because it is
                    // non-null.
                    if (timeLimitInSamples != 0 && guiRawDataWriter.SamplesRecorded == timeLimitInSamples)
                    {
                        this.ToggleRecord(0);
                    }
                }

                // Logs a trigger only when the trigger channel value changes, including a change
                // back to 0; the value is cast to int for the list box.
                if (lastTrigger != newSampleArrayRAW[guiDAQ.TriggerAtIndex])
                {
                    ListBoxTriggers.Invoke((MethodInvoker)delegate
                    {
                        int trigger = (int)newSampleArrayRAW[guiDAQ.TriggerAtIndex];
                        ListBoxTriggers.Items.Add(trigger);
                    });
                }
                // Updated after the comparison so the next sample is compared against this one.
                lastTrigger = newSampleArrayRAW[guiDAQ.TriggerAtIndex];
            }
            // Redraws once per step rather than per sample.
            guiDisplay.UpdateDisplay(PanelGUIDisplay);


            Thread.Sleep(100);

        }

        /// <summary>
        /// Refreshes the channel table, diagnostic window and display settings; before "connected"
        /// the DAQ and display are not fully built, so nothing is done. These methods access
        /// controls directly rather than through Invoke.
        /// </summary>
        public void BackgroundGUIUpdate()
        {
            if (guiState == "connected")
            {
                updateChannelListViewMap();
                updateDiagListView();
                updateDisplaySettings();
            }
        }

        /// <summary>
        /// Pushes time scale, per-channel gains, display filters and impedance-based channel hiding
        /// into the display on every background refresh, so edits to the public fields take effect
        /// on the next pass.
        /// </summary>
        private void updateDisplaySettings()
        {
            guiDisplay.SetDisplayXScale(DisplayTimeScale);

            for (int i = 0; i < guiDAQ.NumEEG; i++)
            {
                // Each EEG channel's scale is DisplayYDiv divided by the shared EEG gain; EXT and
                // ACC ranges below follow the EEG block in display order.
                guiDisplay.DisplayGain[i] = guiDisplay.DisplayYDiv / DisplayGain;
            }
            for (int i = guiDAQ.NumEEG; i < guiDAQ.NumEEG + guiDAQ.NumEXT; i++)
            {
                guiDisplay.DisplayGain[i] = guiDisplay.DisplayYDiv / ExtGain;
            }
            for (int i = guiDAQ.NumEEG + guiDAQ.NumEXT; i < guiDAQ.NumEEG + guiDAQ.NumEXT + guiDAQ.NumACC; i++)
            {
                guiDisplay.DisplayGain[i] = guiDisplay.DisplayYDiv / AccGain;
            }

            // An AIM2 device uses a fixed channel layout starting at index 0, overwriting the
            // EEG-based gains for those slots; it needs at least 13 display channels.
            if (guiDAQ.DAQisAIM2) //AIM2 Gains
            {
                guiDisplay.DisplayGain[0] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[1] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[2] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[3] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[4] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[5] = guiDisplay.DisplayYDiv / AIM2RespGain;
                guiDisplay.DisplayGain[6] = guiDisplay.DisplayYDiv / AIM2PPGGain;
                guiDisplay.DisplayGain[9] = guiDisplay.DisplayYDiv / AIM2GSRGain;
                guiDisplay.DisplayGain[11] = guiDisplay.DisplayYDiv / AIM2AUXGain;
                guiDisplay.DisplayGain[12] = guiDisplay.DisplayYDiv / AIM2AUXGain;
                // Slots 7, 8 and 10 get a scale of 0.
                guiDisplay.DisplayGain[7] = 0;  //No changes for EXT4 CM/ EXT6 CM pairs
                guiDisplay.DisplayGain[8] = 0;
                guiDisplay.DisplayGain[10] = 0;
            }
            // The same fixed AIM2 layout, shifted to start after the EEG channels when an AIM2 is
            // attached to another device.
            if (guiDAQ.DAQhasAIM2Attached) //AIM2 attached Gains
            {
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 0] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 1] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 2] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 3] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 4] = guiDisplay.DisplayYDiv / AIM2ExGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 5] = guiDisplay.DisplayYDiv / AIM2RespGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 6] = guiDisplay.DisplayYDiv / AIM2PPGGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 9] = guiDisplay.DisplayYDiv / AIM2GSRGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 11] = guiDisplay.DisplayYDiv / AIM2AUXGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 12] = guiDisplay.DisplayYDiv / AIM2AUXGain;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 7] = 0;  //No changes for EXT4 CM/ EXT6 CM pairs
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 8] = 0;
                guiDisplay.DisplayGain[guiDAQ.NumEEG + 10] = 0;
            }

            // Display filter cutoffs are recomputed against the DAQ sample rate every refresh.
            guiDisplay.SetHPFreq(DisplayHPFreq, guiDAQ.SampleRate);
            guiDisplay.SetLPFreq(DisplayLPFreq, guiDAQ.SampleRate);

            // An EEG channel is hidden when its impedance exceeds the threshold in ohms (2000 kΩ
            // gives 2,000,000) or its absolute offset exceeds the DAQ's bad-offset threshold; AIM2
            // devices are never hidden.
            for (int i = 0; i < guiDAQ.NumEEG; i++)
            {
                if (guiDAQ.ChannelImpedance[i] > DisplayMaskThreshold * 1000 || Math.Abs(guiDAQ.ChannelOffset[i]) > guiDAQ.OffsetBadThreshold)
                {
                    if (!guiDAQ.DAQisAIM2)
                    {
                        guiDisplay.ChannelHide[i] = true;
                    }
                    else
                    {
                        guiDisplay.ChannelHide[i] = false;
                    }
                }
                else
                {
                    guiDisplay.ChannelHide[i] = false;
                }
            }
        }

        /// <summary>
        /// Fills the channel table from the DAQ's impedance, phase, offset and RMS values, picks a
        /// colour per channel for the electrode map, and copies the Ref check boxes and row
        /// selection into the display.
        /// </summary>
        private void updateChannelListViewMap()
        {
            // BeginUpdate and EndUpdate bracket the edits so the table redraws once instead of for
            // each cell.
            ListViewChannelInfo.BeginUpdate();

            Color[] channelListviewColors = new Color[guiDAQ.NumChannels];
            for (int i = 0; i < guiDAQ.NumChannels; i++)
            {
                channelListviewColors[i] = Color.Black;
            }

            for (int i = 0; i < guiDAQ.NumEEG; i++)
            {
                // Converts impedance to kilohms rounded down to a multiple of 10: 23,456 gives
                // 23.456, then 2.3456 after dividing by 10, truncated to 2 and shown as 20.
                int impValInt = (int)(guiDAQ.ChannelImpedance[i] / 1000 / 10) * 10;
                // Scaled by 1e6 to match the μV column header and shown with at most one decimal.
                double rmsVal = guiDAQ.ChannelRMS[i] * 1e6;
                ListViewChannelInfo.Items[i].SubItems[6].Text = string.Format("{0:0.#}", rmsVal);
                ListViewChannelInfo.Items[i].SubItems[3].Text = impValInt.ToString();
                if ((guiDAQ.IMPGENTwo || guiDAQ.ShowPhase))
                {
                    // Phase is converted from radians to whole degrees; otherwise the phase column
                    // shows "-".
                    ListViewChannelInfo.Items[i].SubItems[4].Text = (Math.Round(guiDAQ.ChannelPhase[i] * 180 / Math.PI)).ToString();
                }
                else
                {
                    ListViewChannelInfo.Items[i].SubItems[4].Text = "-";
                }
                double offsetVal = guiDAQ.ChannelOffset[i];
                // Scaled by 1000 to the mV column and truncated toward zero, so 0.0129 shows as
                // 12.
                ListViewChannelInfo.Items[i].SubItems[5].Text = ((int)(offsetVal * 1000)).ToString();
                if (guiDAQ.ImpedanceCheckOn)
                {
                    // With impedance checking on, a channel starts red and turns YellowGreen for
                    // IMPGenCode below 3 or Green for 3 and above when under threshold with a good
                    // offset; under half the threshold it is Green for any code. For example, with
                    // the 2000 default, 1500 kΩ at code 1 is YellowGreen and 800 kΩ is Green.
                    channelListviewColors[i] = Color.Red;
                    //composite for gold cup
                    if (impValInt < DisplayMaskThreshold
                        && Math.Abs(offsetVal) < guiDAQ.OffsetBadThreshold
                        && (guiDAQ.IMPGenCode < 3))
                    {
                        channelListviewColors[i] = Color.YellowGreen;
                    }
                    //composite for active dry
                    if (impValInt < DisplayMaskThreshold
                        && Math.Abs(offsetVal) < guiDAQ.OffsetBadThreshold
                        && (guiDAQ.IMPGenCode >= 3))
                    {
                        channelListviewColors[i] = Color.Green;
                    }

                    if (impValInt < DisplayMaskThreshold / 2
                        && Math.Abs(offsetVal) < guiDAQ.OffsetBadThreshold)
                    {
                        channelListviewColors[i] = Color.Green;
                    }
                }
                else
                {
                    // With impedance checking off, the channel is grey and the impedance and phase
                    // cells show placeholders; the offset and RMS cells are still updated above.
                    channelListviewColors[i] = Color.LightGray;
                    ListViewChannelInfo.Items[i].SubItems[3].Text = "Impedance Check Off";
                    ListViewChannelInfo.Items[i].SubItems[4].Text = "-";
                }
                if (inputShortTestMode)
                {
                    // In short-input test mode the colour only reflects whether RMS and absolute
                    // offset are both below the DAQ's short-test limits, replacing any impedance
                    // colour.
                    if (guiDAQ.ChannelRMS[i] < guiDAQ.ShortMaxRMS &&
                        Math.Abs(guiDAQ.ChannelOffset[i]) < guiDAQ.ShortMaxOffset)
                    {
                        channelListviewColors[i] = Color.Green;
                    }
                    else
                    {
                        channelListviewColors[i] = Color.Red;
                    }
                }
                // The Ref check box in each EEG row decides whether that channel takes part in
                // re-referencing in the display.
                guiDisplay.ChannelReReference[i] = ListViewChannelInfo.Items[i].Checked;
            }

            // EXT rows show only the offset; their impedance, phase and RMS cells keep whatever
            // they held before.
            for (int i = guiDAQ.NumEEG; i < guiDAQ.NumEEG + guiDAQ.NumEXT; i++)
            {
                double offsetVal = guiDAQ.ChannelOffset[i];
                ListViewChannelInfo.Items[i].SubItems[5].Text = ((int)(offsetVal * 1000)).ToString();
            }
            //For accelerometer
            for (int i = guiDAQ.NumEEG + guiDAQ.NumEXT; i < guiDAQ.NumChannels; i++)
            {
                // Channels after EEG and EXT, up to NumChannels, get placeholders in the impedance
                // and phase cells.
                ListViewChannelInfo.Items[i].SubItems[3].Text = "-";
                ListViewChannelInfo.Items[i].SubItems[4].Text = "-";

            }
            ListViewChannelInfo.EndUpdate();
            ListViewChannelInfo.Update();

            //update main display
            for (int i = 0; i < guiDAQ.NumChannels; i++)
            {
                // Clears every emphasis flag, then emphasises only the first selected row, so at
                // most one channel is highlighted.
                guiDisplay.ChannelEmph[i] = false;
            }
            if (ListViewChannelInfo.SelectedIndices.Count > 0)
            {
                guiDisplay.ChannelEmph[ListViewChannelInfo.SelectedIndices[0]] = true;
            }

            // The electrode map uses the colours chosen above along with the raw impedance, offset
            // and RMS arrays.
            ElecMapData.DrawMap(PanelElecDisplay, guiDAQ.ChannelNames, channelListviewColors, true, guiDAQ.ChannelImpedance, guiDAQ.ChannelOffset, guiDAQ.ChannelRMS);
        }

        /// <summary>
        /// Drives the diagnostic window when it is open: builds its table on first use, sends its
        /// filter settings to the DAQ and grades each EEG channel's peak-to-peak value against the
        /// window's limits.
        /// </summary>
        private void updateDiagListView()
        {
            bool l_diag = false;
            if (diagWin != null)
            {
                if (diagWin.Visible == true)
                {
                    l_diag = true;
                }
            }
            if (l_diag == true)
            {
                // The columns and rows are created only while the table has no columns, so they
                // are built once per window; rows come from NumEEG at that moment.
                if (diagWin.diagListView.Columns.Count==0)
                {
                    diagWin.diagListView.Clear();
                    diagWin.diagListView.View = View.Details;
                    diagWin.diagListView.GridLines = true;
                    diagWin.diagListView.FullRowSelect = true;
                    diagWin.diagListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    ColumnHeader header1 = new ColumnHeader();
                    header1.TextAlign = HorizontalAlignment.Center;
                    header1.Text = "Channel";
                    diagWin.diagListView.Columns.Add(header1);
                    header1 = new ColumnHeader();
                    header1.TextAlign = HorizontalAlignment.Center;
                    header1.Text = "Offset (mV)";
                    diagWin.diagListView.Columns.Add(header1);
                    header1 = new ColumnHeader();
                    header1.TextAlign = HorizontalAlignment.Center;
                    header1.Text = "Pk to Pk (\u03BCV)";
                    diagWin.diagListView.Columns.Add(header1);
                    header1 = new ColumnHeader();
                    header1.TextAlign = HorizontalAlignment.Center;
                    header1.Text = "RMS (\u03BCV)";
                    diagWin.diagListView.Columns.Add(header1);
                    header1 = new ColumnHeader();
                    header1.TextAlign = HorizontalAlignment.Center;
                    header1.Text = "Pass";
                    diagWin.diagListView.Columns.Add(header1);
                    for (int ind = 0; ind < guiDAQ.NumEEG; ind++)
                    {
                        ListViewItem newRow = new ListViewItem(new string[]{ (ind + 1).ToString(), "0", "0", "0", "-", null, null });
                        diagWin.diagListView.Items.Add(newRow);
                    }
                }
                // The window's low-pass value and DC check box are pushed to the DAQ on every
                // refresh, so changes take effect on the next update.
                guiDAQ.SetDiagLPF((double)diagWin.lpfValue.Value);
                guiDAQ.daqTestHPEnable = diagWin.dcCheck.Checked;
                diagWin.diagListView.BeginUpdate();

                for (int i = 0; i < guiDAQ.NumEEG; i++)
                {
                    // Mean is shown in mV and peak-to-peak and RMS in μV, each rounded to two
                    // decimals by scaling by 100, rounding and dividing back.
                    double meanVal = Math.Round((guiDAQ.daqTest.mean[i] * 1e3) * 100) / 100;
                    double pk2pkVal = Math.Round((guiDAQ.daqTest.pk2pk[i] * 1e6) * 100) / 100;
                    double rmsVal = Math.Round((guiDAQ.daqTest.rms[i] * 1e6) * 100) / 100;
                    diagWin.diagListView.Items[i].SubItems[0].Text = guiDAQ.ChannelNames[i];
                    diagWin.diagListView.Items[i].SubItems[1].Text = meanVal.ToString();
                    diagWin.diagListView.Items[i].SubItems[2].Text = pk2pkVal.ToString();
                    diagWin.diagListView.Items[i].SubItems[3].Text = rmsVal.ToString();
                    // A channel passes when its rounded peak-to-peak value lies within the
                    // window's minimum and maximum, both ends included.
                    if (pk2pkVal <= (double)diagWin.peakMaxValue.Value && pk2pkVal >= (double)diagWin.peakMinValue.Value)
                    {
                        // Per-cell colours are only drawn when the item stops using one style for
                        // all sub-items, so this is set before the Pass/Fail colour.
                        diagWin.diagListView.Items[i].UseItemStyleForSubItems = false;
                        diagWin.diagListView.Items[i].SubItems[4].ForeColor = Color.DarkGreen;
                        diagWin.diagListView.Items[i].SubItems[4].Text = "Pass";
                    }
                    else
                    {
                        diagWin.diagListView.Items[i].UseItemStyleForSubItems = false;
                        diagWin.diagListView.Items[i].SubItems[4].ForeColor = Color.Red;
                        diagWin.diagListView.Items[i].SubItems[4].Text = "Fail";
                    }
                }
                diagWin.diagListView.EndUpdate();
                diagWin.diagListView.Update();
            }
        }

        /// <summary>
        /// Builds the page masks and returns their names for a page selector; 0 gives a single
        /// "ALL" page, and before "connected" a single blank name is returned and nothing is built.
        /// </summary>
        public string[] SetDisplayPaging(int newNumChannelsPerPage)
        {
            if (guiState == "connected")
            {
                if (newNumChannelsPerPage == 0)
                {
                    // The "ALL" page shows every display channel, but this branch does not call
                    // SetNewChMask, so the display keeps its current mask until a page is
                    // selected.
                    displayPageMasks = new bool[1][] { new bool[guiDisplay.DisplayChannels] };
                    for (int i = 0; i < guiDisplay.DisplayChannels; i++)
                    {
                        displayPageMasks[0][i] = true;
                    }
                    return new string[] { "ALL" };
                }
                else
                {
                    // Page size is capped at the EEG count; for example 100 per page on a
                    // 32-channel device becomes 32.
                    if (newNumChannelsPerPage > guiDAQ.NumEEG)
                    {
                        newNumChannelsPerPage = guiDAQ.NumEEG;
                    }
                    // The mask of the first N channels is passed to the display as its channel
                    // mask before any page is selected.
                    bool[] newMask = new bool[guiDisplay.DisplayChannels];
                    for (int i = 0; i < newNumChannelsPerPage; i++)
                    {
                        newMask[i] = true;
                    }
                    for (int i = newNumChannelsPerPage; i < guiDisplay.DisplayChannels; i++)
                    {
                        newMask[i] = false;
                    }
                    guiDisplay.SetNewChMask(newMask);

                    // Pages per group are rounded up; for example 32 EEG, 3 EXT and 3 ACC at 16
                    // per page give 2, 1 and 1 pages.
                    int numPagesEEG = (int)Math.Ceiling((double)guiDAQ.NumEEG / (double)newNumChannelsPerPage);
                    int numPagesEXT = (int)Math.Ceiling((double)guiDAQ.NumEXT / (double)newNumChannelsPerPage);
                    int numPagesACC = (int)Math.Ceiling((double)guiDAQ.NumACC / (double)newNumChannelsPerPage);
                    // The two extra slots are the packet counter and trigger pages, so the example
                    // above ends with 6 pages whose names line up with the mask indexes.
                    displayPageMasks = new bool[numPagesEEG + numPagesEXT + numPagesACC + 2][];
                    displayPageNames = new string[0];

                    for (int i = 0; i < numPagesEEG; i++)
                    {
                        // Ranges are 1-based for the page names; the second EEG page at 16 per
                        // page is "EEG 17 to 32" and covers indexes 16 to 31.
                        int chRangeStart = i * newNumChannelsPerPage + 1;
                        int chRangeEnd = chRangeStart + newNumChannelsPerPage - 1;
                        if (chRangeEnd > guiDAQ.NumEEG)
                        {
                            chRangeEnd = guiDAQ.NumEEG;
                        }
                        string displayPageName = "EEG " + chRangeStart + " to " + chRangeEnd;
                        Array.Resize(ref displayPageNames, displayPageNames.Length + 1);
                        displayPageNames[displayPageNames.Length - 1] = displayPageName;

                        displayPageMasks[i] = new bool[guiDisplay.DisplayChannels];
                        for (int j = 0; j < guiDisplay.DisplayChannels; j++)
                        {
                            displayPageMasks[i][j] = false;
                        }
                        for (int j = chRangeStart - 1; j < chRangeEnd; j++)
                        {
                            displayPageMasks[i][j] = true;
                        }
                    }
                    for (int i = 0; i < numPagesEXT; i++)
                    {
                        int chRangeStart = i * newNumChannelsPerPage + 1;
                        int chRangeEnd = chRangeStart + newNumChannelsPerPage - 1;
                        if (chRangeEnd > guiDAQ.NumEXT)
                        {
                            chRangeEnd = guiDAQ.NumEXT;
                        }
                        string displayPageName = "EXT " + chRangeStart + " to " + chRangeEnd;
                        Array.Resize(ref displayPageNames, displayPageNames.Length + 1);
                        displayPageNames[displayPageNames.Length - 1] = displayPageName;

                        displayPageMasks[i+numPagesEEG] = new bool[guiDisplay.DisplayChannels];
                        for (int j = 0; j < guiDisplay.DisplayChannels; j++)
                        {
                            displayPageMasks[i + numPagesEEG][j] = false;
                        }
                        // EXT page ranges are offset by NumEEG so they select the EXT block in
                        // display order.
                        for (int j = chRangeStart - 1 + guiDAQ.NumEEG; j < chRangeEnd+guiDAQ.NumEEG; j++)
                        {
                            displayPageMasks[i + numPagesEEG][j] = true;
                        }
                    }
                    for (int i = 0; i < numPagesACC; i++)
                    {
                        int chRangeStart = i * newNumChannelsPerPage + 1;
                        int chRangeEnd = chRangeStart + newNumChannelsPerPage - 1;
                        if (chRangeEnd > guiDAQ.NumACC)
                        {
                            chRangeEnd = guiDAQ.NumACC;
                        }
                        string displayPageName = "ACC " + chRangeStart + " to " + chRangeEnd;
                        Array.Resize(ref displayPageNames, displayPageNames.Length + 1);
                        displayPageNames[displayPageNames.Length - 1] = displayPageName;
                        displayPageMasks[i + numPagesEEG + numPagesEXT] = new bool[guiDisplay.DisplayChannels];
                        for (int j = 0; j < guiDisplay.DisplayChannels; j++)
                        {
                            displayPageMasks[i + numPagesEEG + numPagesEXT][j] = false;
                        }
                        // ACC page ranges are offset by NumEEG plus NumEXT.
                        for (int j = chRangeStart - 1 + guiDAQ.NumEEG + guiDAQ.NumEXT; j < chRangeEnd+ guiDAQ.NumEEG + guiDAQ.NumEXT; j++)
                        {
                            displayPageMasks[i + numPagesEEG + numPagesEXT][j] = true;
                        }
                    }

                    string displayPageNamePC = "Packet Counter";
                    Array.Resize(ref displayPageNames, displayPageNames.Length + 1);
                    displayPageNames[displayPageNames.Length - 1] = displayPageNamePC;
                    displayPageMasks[numPagesEEG + numPagesACC + numPagesEXT] = new bool[guiDisplay.DisplayChannels];
                    for (int j = 0; j < guiDisplay.DisplayChannels; j++)
                    {
                        displayPageMasks[numPagesEEG + numPagesACC + numPagesEXT][j] = false;
                    }
                    // The packet counter is the second-to-last display channel.
                    displayPageMasks[numPagesEEG + numPagesACC + numPagesEXT][guiDisplay.DisplayChannels - 2] = true;

                    string displayPageNameTR = "Trigger";
                    Array.Resize(ref displayPageNames, displayPageNames.Length + 1);
                    displayPageNames[displayPageNames.Length - 1] = displayPageNameTR;
                    displayPageMasks[numPagesEEG + numPagesACC + numPagesEXT + 1] = new bool[guiDisplay.DisplayChannels];
                    for (int j = 0; j < guiDisplay.DisplayChannels; j++)
                    {
                        displayPageMasks[numPagesEEG + numPagesEXT + numPagesACC + 1][j] = false;
                    }
                    // The trigger is the last display channel.
                    displayPageMasks[numPagesEEG + numPagesEXT + numPagesACC + 1][guiDisplay.DisplayChannels - 1] = true;

                    return displayPageNames;

                }
            }
            else return new string[] { " " };
        }

        /// <summary>
        /// Applies one of the masks built by SetDisplayPaging; that call must have run first, and
        /// the page index must be within the list of names it returned.
        /// </summary>
        public void SetDisplayCurrentPage(int page)
        {
            if (guiState == "connected")
            {
                guiDisplay.ChannelMask = displayPageMasks[page];
            }
        }

        /// <summary>
        /// Called once in stateInitGUI, so label, rate or trigger-index changes on the DAQ after
        /// that are not copied again.
        /// </summary>
        private void syncDAQandGUIParams()
        {
            guiDisplay.ChannelLabels = guiDAQ.ChannelNames;
            guiDisplay.SampleRate = guiDAQ.SampleRate;
            guiDisplay.TriggerLineChannel = guiDAQ.TriggerAtIndex;
        }

        /// <summary>
        /// True only while searching, the one state in which StartConnection acts.
        /// </summary>
        public bool IsConnectable()
        {
            if (guiState == "searching")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True once the GUI is built and samples are being processed.
        /// </summary>
        public bool IsConnected()
        {
            if (guiState == "connected")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the baud rate, optionally disables auto-configure, and connects to the selected
        /// device; success moves to "initDevice", failure shows a message and clears KeepRunning.
        /// </summary>
        public void StartConnection(int baudRate, bool autoConfEnabled)
        {
            if (guiState == "searching")
            {
                guiDAQ.SetBaudRate(baudRate);
                // This only ever clears the flag; once cleared it comes back only through the
                // prompt in stateInitDevice.
                if (!autoConfEnabled)
                    l_attemptAutoConf = false;

                int devIndex = -1;

                // The selection is read through Invoke because this method may run off the UI
                // thread; -1 means nothing is selected.
                ListBoxDiscoveredDevices.Invoke((MethodInvoker)delegate
                {
                    devIndex = ListBoxDiscoveredDevices.SelectedIndex;
                });

                if (devIndex >= 0)
                {
                    if (guiState == "searching")
                    {
                        if (guiDAQ.CogConnect(devIndex))
                        {
                            guiState = "initDevice";
                        }
                        else
                        {
                            MessageBox.Show("Connection Unsuccessful, Make Sure Device is Powered and in Range", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            KeepRunning = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please Select a Device", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Closes the DAQ; it relies on stateInit having created guiDAQ.
        /// </summary>
        public void CloseHandler()
        {
            guiDAQ.CogDAQClose();
        }


        /// <summary>
        /// Loads a config file into the UI fields and, when valid, keeps it for matching in
        /// stateInitDevice and copies it over default.cfg so the next start loads it.
        /// </summary>
        public void OpenConfFile(string fname)
        {
            CogConf newConfFile = new CogConf(fname);
            if (newConfFile.IsValid)
            {
                deviceConfigFile = newConfFile;

                if (fname != "default.cfg")
                {
                    // Copying is skipped when the file is default.cfg itself, which would
                    // otherwise be copied onto itself; an existing default.cfg is overwritten.
                    System.IO.File.Copy(fname, "default.cfg", true);
                }
            }

            // The UI fields are filled even when the file is not valid, using whatever values the
            // CogConf object holds.
            TextBoxEnterDeviceChannels.Invoke((MethodInvoker)delegate
            {
                TextBoxEnterDeviceChannels.Text = newConfFile.ChannelsEEG.ToString();
            });

            TextBoxEnterDeviceChannels.Invoke((MethodInvoker)delegate
            {
                TextBoxEnterDeviceSampleRate.Text = newConfFile.SampleRate.ToString();
            });

            CheckBoxDeviceCheckAcc.Invoke((MethodInvoker)delegate
            {
                CheckBoxDeviceCheckAcc.Checked = newConfFile.Acc;
            });

            CheckBoxDeviceCheckExt.Invoke((MethodInvoker)delegate
            {
                CheckBoxDeviceCheckExt.Checked = newConfFile.Ext;
            });
        }

        public void SetImpedance(bool impedanceOn)
        {
            if (guiState == "connected")
            {
                guiDAQ.ImpedanceCheckSet(impedanceOn);
            }
        }

        public void SendByteToDAQ(byte dat)
        {
            if (guiState == "connected")
            {
                guiDAQ.DAQWriteByte(dat);
            }
        }

        /// <summary>
        /// Starts a recording after a save dialog, or stops the current one; timeLimit is in
        /// seconds and 0 means no limit.
        /// </summary>
        public void ToggleRecord(int timeLimit)
        {
            if (guiState == "connected")
            {
                if (guiRawDataWriter == null)
                {
                    // The rate is truncated to int before multiplying, so 10 s at 250.5 Hz gives
                    // 2500 samples.
                    timeLimitInSamples = timeLimit * (int)guiDAQ.SampleRate;
                    SaveFileDialog SaveFileDlg = new SaveFileDialog();
                    // Each filter string lists the last-used format first, so the dialog opens on
                    // it; AIM2 setups offer two formats, other devices five.
                    if (guiDAQ.DAQhasAIM2Attached || guiDAQ.DAQisAIM2)
                    {
                        if (Properties.Settings.Default.FileFormatAIM2 == ".txt")
                        {
                            SaveFileDlg.Filter = "Tab Delimited (.txt)|*.txt|Brain Vision Analyzer (.eeg)|*.eeg";
                        }
                        else
                        {
                            SaveFileDlg.Filter = "Brain Vision Analyzer (.eeg)|*.eeg|Tab Delimited (.txt)|*.txt";
                        }
                    }
                    else
                    {
                        if (Properties.Settings.Default.FileFormatFull == ".bdf")
                        {
                            SaveFileDlg.Filter = "Biosemi Data Format (.bdf)|*.bdf|Brain Vision Analyzer (.eeg)|*.eeg|Persyst (.lay)|*.lay|European Data Format (.edf)|*.edf|Tab Delimited (.txt)|*.txt";
                        }
                        else if (Properties.Settings.Default.FileFormatFull == ".lay")
                        {
                            SaveFileDlg.Filter = "Persyst (.lay)|*.lay|Biosemi Data Format (.bdf)|*.bdf|Brain Vision Analyzer (.eeg)|*.eeg|European Data Format (.edf)|*.edf|Tab Delimited (.txt)|*.txt";
                        }
                        else if (Properties.Settings.Default.FileFormatFull == ".edf")
                        {
                            SaveFileDlg.Filter = "European Data Format (.edf)|*.edf|Biosemi Data Format (.bdf)|*.bdf|Brain Vision Analyzer (.eeg)|*.eeg|Persyst (.lay)|*.lay|Tab Delimited (.txt)|*.txt";
                        }
                        else if (Properties.Settings.Default.FileFormatFull == ".txt")
                        {
                            SaveFileDlg.Filter = "Tab Delimited (.txt)|*.txt|European Data Format (.edf)|*.edf|Biosemi Data Format (.bdf)|*.bdf|Brain Vision Analyzer (.eeg)|*.eeg|Persyst (.lay)|*.lay";
                        }
                        else // .eeg
                        {
                            SaveFileDlg.Filter = "Brain Vision Analyzer (.eeg)|*.eeg|European Data Format (.edf)|*.edf|Biosemi Data Format (.bdf)|*.bdf|Persyst (.lay)|*.lay|Tab Delimited (.txt)|*.txt";
                        }

                    }

                    SaveFileDlg.RestoreDirectory = true;
                    // Cancelling leaves guiRawDataWriter null, so nothing is recorded and the next
                    // toggle shows the dialog again.
                    if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        // write the file format option to config file
                        if (guiDAQ.DAQhasAIM2Attached || guiDAQ.DAQisAIM2)
                        {
                            // The chosen extension is saved so the next dialog opens on the same
                            // format.
                            Properties.Settings.Default.FileFormatAIM2 = Path.GetExtension(SaveFileDlg.FileName);
                        }
                        else
                        {
                            Properties.Settings.Default.FileFormatFull = Path.GetExtension(SaveFileDlg.FileName);
                        }
                        Properties.Settings.Default.Save();

                        // The writer takes the DAQ's channel names, gains, rate and trigger index,
                        // so it matches the configuration in force when recording starts.
                        guiRawDataWriter = new CogFileWriter(SaveFileDlg.FileName, guiDAQ.ChannelNames, guiDAQ.ChannelGain, guiDAQ.SampleRate, guiDAQ.TriggerAtIndex, guiDAQ);
                    }
                }
                else
                {
                    // Closing before clearing lets the next toggle start a new file.
                    guiRawDataWriter.CloseFileOutput();
                    guiRawDataWriter = null;
                }
            }
        }

        /// <summary>
        /// SampleRate is a double, so this is real-valued division; for example 7500 samples at 500
        /// Hz give 15.0 seconds, and 0 is returned when not recording.
        /// </summary>
        public double GetSecondsRecorded()
        {
            if (guiRawDataWriter != null)
            {
                return guiRawDataWriter.SamplesRecorded / guiDAQ.SampleRate;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// False before "connected", whatever the DAQ reports.
        /// </summary>
        public bool CheckLSLOutput()
        {
            if (guiState == "connected")
            {
                if (guiDAQ.IsLSLOn())
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckRDAOutput()
        {
            if (guiState == "connected")
            {
                if (guiDAQ.IsRDAOn())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the LSL state after toggling, and false when not connected.
        /// </summary>
        public bool ToggleLSLOutput()
        {
            if (guiState == "connected")
            {
                if (guiDAQ.IsLSLOn())
                {
                    guiDAQ.StopLSL();
                    return false;
                }

                if (guiDAQ.IsLSLOn() == false)
                {
                    guiDAQ.StartLSL();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the RDA state after toggling, and false when not connected.
        /// </summary>
        public bool ToggleRDAOutput()
        {
            if (guiState == "connected")
            {
                if (guiDAQ.IsRDAOn())
                {
                    guiDAQ.StopRDA();
                    return false;
                }

                if (guiDAQ.IsRDAOn() == false)
                {
                    guiDAQ.StartRDA();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hands the number to the DAQ as a manual trigger; ignored before "connected".
        /// </summary>
        public void InsertTrigger(int num)
        {
            if (guiState == "connected")
            {
                guiDAQ.ManualTrigger = num;
            }
        }

        /// <summary>
        /// The seconds value is passed through; the call does nothing before stateInitGUI has
        /// created the ASR helper.
        /// </summary>
        public void CalibrateASR(int secondsASRCalib)
        {
            if (guiASR != null)
            {
                guiASR.CalibrateASR(secondsASRCalib);
            }
        }

        /// <summary>
        /// Reports 0 until the ASR helper exists.
        /// </summary>
        public int GetASRCalibrationPercentage()
        {
            if (guiASR != null)
            {
                return guiASR.GetCalibrationPercentage();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gated on "connected", which guarantees guiASR was created in stateInitGUI.
        /// </summary>
        public void StartASR(Control raw, Control asr)
        {
            if (guiState == "connected")
            {
                guiASR.StartASR(raw, asr);
            }
        }

        public void ToggleASRRecord()
        {
            if (guiState == "connected")
            {
                guiASR.ToggleRecord();
            }
        }

        /// <summary>
        /// Reports 0 until the ASR helper exists.
        /// </summary>
        public double GetASRSecondsRecorded()
        {
            if (guiASR != null)
            {
                return guiASR.GetSecondsRecorded();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks guiDAQ rather than the state, so it works once stateInit has run, even before a
        /// device is connected.
        /// </summary>
        public void SetActiveImpedanceCheck()
        {
            if (guiDAQ != null)
            {
                guiDAQ.SetActiveCurrent();
            }
        }

        /// <summary>
        /// Checks guiDAQ rather than the state, like SetActiveImpedanceCheck, so it also works
        /// before a device is connected.
        /// </summary>
        public void SetPassiveImpedanceCheck()
        {
            if (guiDAQ != null)
            {
                guiDAQ.SetPassiveCurrent();
            }
        }
    }
}
