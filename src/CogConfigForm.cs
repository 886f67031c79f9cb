/*
 * Shows the configuration the device reported as editable controls, then hands either the edited
 * settings or a chosen channel map back to devCfg, or leaves the device as it is. The constructor
 * fills the map list from CogRemap. FillConfigForm must run before Write Configuration is clicked,
 * because it creates channelBoxes and channelMask, which writeButton_Click reads. The number of
 * checked channels is kept at or below channelLimit both while filling and on every toggle.
 */
using System;
using System.Windows.Forms;

namespace OblaTro
{
    /// <summary>
    /// Auto-configuration dialog: shows the configuration the device reported, writes a changed one
    /// or a channel map to the device (RestartConf true, so the caller reads the device again), or
    /// continues with the device's configuration (RestartConf false).
    /// </summary>
    partial class CogConfigForm : Form
    {
        /// <summary>
        /// Set just before every Close: true after either write attempt, even one that failed, and
        /// false on Continue.
        /// </summary>
        public bool RestartConf = false;

        CogDeviceConfig devCfg;
        CogRemap remap;
        /// <summary>
        /// Copy of the reported mask; entries that get no checkbox keep their reported value when
        /// the mask is written back.
        /// </summary>
        uint[] channelMask;
        /// <summary>
        /// Same length as the reported names, so indices match the mask; entries without an EEG
        /// position stay null, and every loop skips them.
        /// </summary>
        CheckBox[] channelBoxes;
        int channelLimit;

        public CogConfigForm(CogDeviceConfig cfg)
        {
            InitializeComponent();

            devCfg = cfg;
            remap = new CogRemap();
            mapComboBox.Items.AddRange(remap.MapNames);
            // With no map names, Write Map is disabled so writeMapButton_Click always has a
            // selected index to look up.
            if (mapComboBox.Items.Count > 0)
            {
                mapComboBox.SelectedIndex = 0;
            }
            else
            {
                writeMapButton.Enabled = false;
            }
        }

        /// <summary>
        /// Fill the controls with what the device reported. Channels whose position code is an EEG
        /// position (below 2000, not 0) get a checkbox named by ElecMapData, checked by the mask.
        /// legacy is the reported trigger enable, datamode true the plain (uncompressed) stream.
        /// </summary>
        public void FillConfigForm(CogDeviceConfig cfg, uint[] names, uint[] mask, int numEXT, bool acc, uint gain, uint inputMode, uint sampleRate,
            uint hiRes, uint impMode, uint maxChannelLimit, bool legacy, bool datamode, bool imp, bool AIMGENTwo)
        {
            devCfg = cfg;
            // Cloned so that writing the form's choices never changes the caller's array.
            channelMask = (uint[])mask.Clone();
            channelLimit = (int)maxChannelLimit;
            channelBoxes = new CheckBox[names.Length];

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] < 2000 && names[i] != 0)
                {
                    channelBoxes[i] = new CheckBox();
                    channelBoxes[i].AutoSize = true;
                    channelBoxes[i].Text = ElecMapData.LabelName[names[i]];
                    // The new box is still unchecked here, so the count covers only earlier boxes;
                    // with a limit of 2 and three channels on in the mask, the first two are
                    // checked and the third is not.
                    channelBoxes[i].Checked = (mask[i] == 1) && (CountChannelsOn() < channelLimit);
                    // Attached after the initial Checked value, so filling the form never runs the
                    // limit handler.
                    channelBoxes[i].CheckedChanged += new EventHandler(this.channelBox_CheckedChanged);
                    channelPanel.Controls.Add(channelBoxes[i]);
                }
            }
            UpdateChannelCount();

            // Each reported code is used directly as the list index, so gain code 0 shows "6".
            gainComboBox.SelectedIndex = (int)gain;
            inputModeNumeric.Value = inputMode;
            sampleRateComboBox.SelectedIndex = (int)sampleRate;
            checkBoxHiRes.Checked = (hiRes != 0);
            impModeComboBox.SelectedIndex = (int)impMode;
            extNumeric.Value = numEXT;
            checkBoxAcc.Checked = acc;
            checkBoxTrigger.Checked = legacy;
            // Compression is shown as the inverse of the reported datamode.
            checkBoxCompression.Checked = !datamode;
            checkBoxImpStart.Checked = imp;
            checkBoxAimTether.Checked = cfg.AIMGENTwo_tethered;
            // The tether box can be changed only when AIMGENTwo is false.
            checkBoxAimTether.Enabled = !AIMGENTwo;

            //the older block takes only the channels and ADS settings
            groupBoxStream.Enabled = !cfg.configLegacyMode;
        }

        private int CountChannelsOn()
        {
            int count = 0;
            for (int i = 0; i < channelBoxes.Length; i++)
            {
                if (channelBoxes[i] != null && channelBoxes[i].Checked)
                {
                    count++;
                }
            }
            return count;
        }

        private void UpdateChannelCount()
        {
            labelChannelCount.Text = CountChannelsOn().ToString() + " of " + channelLimit.ToString() + " channels on";
        }

        /// <summary>
        /// Unchecking the box that pushed the count over the limit raises this event again; the
        /// count then equals the limit, so that second call only updates the label.
        /// </summary>
        private void channelBox_CheckedChanged(object sender, EventArgs e)
        {
            // No more channels on than the device's limit.
            if (CountChannelsOn() > channelLimit)
            {
                ((CheckBox)sender).Checked = false;
            }
            UpdateChannelCount();
        }

        private void writeButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < channelBoxes.Length; i++)
            {
                if (channelBoxes[i] != null)
                {
                    // Only channels that have a checkbox are overwritten in the mask.
                    channelMask[i] = channelBoxes[i].Checked ? 1u : 0u;
                }
            }

            // The selected list indices go back as the codes, the same mapping FillConfigForm used
            // to select them.
            if (!devCfg.WriteConfig(channelMask, (uint)gainComboBox.SelectedIndex, (uint)inputModeNumeric.Value,
                (uint)sampleRateComboBox.SelectedIndex, checkBoxHiRes.Checked ? 1u : 0u, (uint)impModeComboBox.SelectedIndex,
                (uint)extNumeric.Value, checkBoxAcc.Checked, checkBoxTrigger.Checked, checkBoxCompression.Checked,
                checkBoxImpStart.Checked, checkBoxAimTether.Checked))
            {
                MessageBox.Show("Failed to Write Device Configuration", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            RestartConf = true;
            Close();
        }

        private void writeMapButton_Click(object sender, EventArgs e)
        {
            int idx = mapComboBox.SelectedIndex;
            // idx selects matching entries from MapOrder and MapLocs.
            if (!devCfg.WriteRemap(remap.MapOrder[idx], remap.MapLocs[idx]))
            {
                MessageBox.Show("Failed to Write Channel Map", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            RestartConf = true;
            Close();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            RestartConf = false;
            Close();
        }
    }
}
