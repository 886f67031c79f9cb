namespace OblaTro
{
    partial class CogConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxChannels = new System.Windows.Forms.GroupBox();
            this.labelChannelCount = new System.Windows.Forms.Label();
            this.channelPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxADS = new System.Windows.Forms.GroupBox();
            this.extNumeric = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.impModeComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.inputModeNumeric = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxHiRes = new System.Windows.Forms.CheckBox();
            this.sampleRateComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gainComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxStream = new System.Windows.Forms.GroupBox();
            this.checkBoxImpStart = new System.Windows.Forms.CheckBox();
            this.checkBoxCompression = new System.Windows.Forms.CheckBox();
            this.checkBoxTrigger = new System.Windows.Forms.CheckBox();
            this.checkBoxAcc = new System.Windows.Forms.CheckBox();
            this.groupBoxMap = new System.Windows.Forms.GroupBox();
            this.writeMapButton = new System.Windows.Forms.Button();
            this.mapComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxAimTether = new System.Windows.Forms.CheckBox();
            this.writeButton = new System.Windows.Forms.Button();
            this.continueButton = new System.Windows.Forms.Button();
            this.groupBoxChannels.SuspendLayout();
            this.groupBoxADS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputModeNumeric)).BeginInit();
            this.groupBoxStream.SuspendLayout();
            this.groupBoxMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxChannels
            // 
            this.groupBoxChannels.Controls.Add(this.labelChannelCount);
            this.groupBoxChannels.Controls.Add(this.channelPanel);
            this.groupBoxChannels.Location = new System.Drawing.Point(12, 12);
            this.groupBoxChannels.Name = "groupBoxChannels";
            this.groupBoxChannels.Size = new System.Drawing.Size(536, 200);
            this.groupBoxChannels.TabIndex = 0;
            this.groupBoxChannels.TabStop = false;
            this.groupBoxChannels.Text = "EEG Channels";
            // 
            // labelChannelCount
            // 
            this.labelChannelCount.AutoSize = true;
            this.labelChannelCount.Location = new System.Drawing.Point(6, 178);
            this.labelChannelCount.Name = "labelChannelCount";
            this.labelChannelCount.Size = new System.Drawing.Size(100, 13);
            this.labelChannelCount.TabIndex = 1;
            this.labelChannelCount.Text = "0 of 0 channels on";
            // 
            // channelPanel
            // 
            this.channelPanel.AutoScroll = true;
            this.channelPanel.Location = new System.Drawing.Point(6, 19);
            this.channelPanel.Name = "channelPanel";
            this.channelPanel.Size = new System.Drawing.Size(524, 152);
            this.channelPanel.TabIndex = 0;
            // 
            // groupBoxADS
            // 
            this.groupBoxADS.Controls.Add(this.extNumeric);
            this.groupBoxADS.Controls.Add(this.label6);
            this.groupBoxADS.Controls.Add(this.impModeComboBox);
            this.groupBoxADS.Controls.Add(this.label5);
            this.groupBoxADS.Controls.Add(this.inputModeNumeric);
            this.groupBoxADS.Controls.Add(this.label4);
            this.groupBoxADS.Controls.Add(this.checkBoxHiRes);
            this.groupBoxADS.Controls.Add(this.sampleRateComboBox);
            this.groupBoxADS.Controls.Add(this.label2);
            this.groupBoxADS.Controls.Add(this.gainComboBox);
            this.groupBoxADS.Controls.Add(this.label1);
            this.groupBoxADS.Location = new System.Drawing.Point(12, 218);
            this.groupBoxADS.Name = "groupBoxADS";
            this.groupBoxADS.Size = new System.Drawing.Size(312, 160);
            this.groupBoxADS.TabIndex = 1;
            this.groupBoxADS.TabStop = false;
            this.groupBoxADS.Text = "Amplifier";
            // 
            // extNumeric
            // 
            this.extNumeric.Location = new System.Drawing.Point(110, 130);
            this.extNumeric.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.extNumeric.Name = "extNumeric";
            this.extNumeric.Size = new System.Drawing.Size(60, 20);
            this.extNumeric.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "EXT Channels";
            // 
            // impModeComboBox
            // 
            this.impModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.impModeComboBox.FormattingEnabled = true;
            this.impModeComboBox.Items.AddRange(new object[] {
            "0 - Passive Current",
            "1 - Active Current",
            "2 - Supply Modulated",
            "3 - Supply Modulated (Dry)"});
            this.impModeComboBox.Location = new System.Drawing.Point(110, 103);
            this.impModeComboBox.Name = "impModeComboBox";
            this.impModeComboBox.Size = new System.Drawing.Size(190, 21);
            this.impModeComboBox.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Impedance Mode";
            // 
            // inputModeNumeric
            // 
            this.inputModeNumeric.Location = new System.Drawing.Point(110, 77);
            this.inputModeNumeric.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.inputModeNumeric.Name = "inputModeNumeric";
            this.inputModeNumeric.Size = new System.Drawing.Size(60, 20);
            this.inputModeNumeric.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Input Mode";
            // 
            // checkBoxHiRes
            // 
            this.checkBoxHiRes.AutoSize = true;
            this.checkBoxHiRes.Location = new System.Drawing.Point(220, 50);
            this.checkBoxHiRes.Name = "checkBoxHiRes";
            this.checkBoxHiRes.Size = new System.Drawing.Size(60, 17);
            this.checkBoxHiRes.TabIndex = 4;
            this.checkBoxHiRes.Text = "Hi-Res";
            this.checkBoxHiRes.UseVisualStyleBackColor = true;
            // 
            // sampleRateComboBox
            // 
            this.sampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleRateComboBox.FormattingEnabled = true;
            this.sampleRateComboBox.Items.AddRange(new object[] {
            "32000",
            "16000",
            "8000",
            "4000",
            "2000",
            "1000",
            "500"});
            this.sampleRateComboBox.Location = new System.Drawing.Point(110, 48);
            this.sampleRateComboBox.Name = "sampleRateComboBox";
            this.sampleRateComboBox.Size = new System.Drawing.Size(100, 21);
            this.sampleRateComboBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sample Rate (Hz)\r\nhalved w/o Hi-Res";
            // 
            // gainComboBox
            // 
            this.gainComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gainComboBox.FormattingEnabled = true;
            this.gainComboBox.Items.AddRange(new object[] {
            "6",
            "1",
            "2",
            "3",
            "4",
            "8",
            "12"});
            this.gainComboBox.Location = new System.Drawing.Point(110, 19);
            this.gainComboBox.Name = "gainComboBox";
            this.gainComboBox.Size = new System.Drawing.Size(100, 21);
            this.gainComboBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Gain";
            // 
            // groupBoxStream
            // 
            this.groupBoxStream.Controls.Add(this.checkBoxImpStart);
            this.groupBoxStream.Controls.Add(this.checkBoxCompression);
            this.groupBoxStream.Controls.Add(this.checkBoxTrigger);
            this.groupBoxStream.Controls.Add(this.checkBoxAcc);
            this.groupBoxStream.Location = new System.Drawing.Point(330, 218);
            this.groupBoxStream.Name = "groupBoxStream";
            this.groupBoxStream.Size = new System.Drawing.Size(218, 160);
            this.groupBoxStream.TabIndex = 2;
            this.groupBoxStream.TabStop = false;
            this.groupBoxStream.Text = "Stream";
            // 
            // checkBoxImpStart
            // 
            this.checkBoxImpStart.AutoSize = true;
            this.checkBoxImpStart.Location = new System.Drawing.Point(9, 97);
            this.checkBoxImpStart.Name = "checkBoxImpStart";
            this.checkBoxImpStart.Size = new System.Drawing.Size(150, 17);
            this.checkBoxImpStart.TabIndex = 3;
            this.checkBoxImpStart.Text = "Impedance On at Start";
            this.checkBoxImpStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxCompression
            // 
            this.checkBoxCompression.AutoSize = true;
            this.checkBoxCompression.Location = new System.Drawing.Point(9, 71);
            this.checkBoxCompression.Name = "checkBoxCompression";
            this.checkBoxCompression.Size = new System.Drawing.Size(86, 17);
            this.checkBoxCompression.TabIndex = 2;
            this.checkBoxCompression.Text = "Compression";
            this.checkBoxCompression.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrigger
            // 
            this.checkBoxTrigger.AutoSize = true;
            this.checkBoxTrigger.Location = new System.Drawing.Point(9, 45);
            this.checkBoxTrigger.Name = "checkBoxTrigger";
            this.checkBoxTrigger.Size = new System.Drawing.Size(98, 17);
            this.checkBoxTrigger.TabIndex = 1;
            this.checkBoxTrigger.Text = "Trigger Enable";
            this.checkBoxTrigger.UseVisualStyleBackColor = true;
            // 
            // checkBoxAcc
            // 
            this.checkBoxAcc.AutoSize = true;
            this.checkBoxAcc.Location = new System.Drawing.Point(9, 19);
            this.checkBoxAcc.Name = "checkBoxAcc";
            this.checkBoxAcc.Size = new System.Drawing.Size(100, 17);
            this.checkBoxAcc.TabIndex = 0;
            this.checkBoxAcc.Text = "Accelerometer";
            this.checkBoxAcc.UseVisualStyleBackColor = true;
            // 
            // groupBoxMap
            // 
            this.groupBoxMap.Controls.Add(this.writeMapButton);
            this.groupBoxMap.Controls.Add(this.mapComboBox);
            this.groupBoxMap.Location = new System.Drawing.Point(12, 384);
            this.groupBoxMap.Name = "groupBoxMap";
            this.groupBoxMap.Size = new System.Drawing.Size(360, 50);
            this.groupBoxMap.TabIndex = 3;
            this.groupBoxMap.TabStop = false;
            this.groupBoxMap.Text = "Channel Map";
            // 
            // writeMapButton
            // 
            this.writeMapButton.Location = new System.Drawing.Point(252, 17);
            this.writeMapButton.Name = "writeMapButton";
            this.writeMapButton.Size = new System.Drawing.Size(100, 23);
            this.writeMapButton.TabIndex = 1;
            this.writeMapButton.Text = "Write Map";
            this.writeMapButton.UseVisualStyleBackColor = true;
            this.writeMapButton.Click += new System.EventHandler(this.writeMapButton_Click);
            // 
            // mapComboBox
            // 
            this.mapComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mapComboBox.FormattingEnabled = true;
            this.mapComboBox.Location = new System.Drawing.Point(6, 19);
            this.mapComboBox.Name = "mapComboBox";
            this.mapComboBox.Size = new System.Drawing.Size(240, 21);
            this.mapComboBox.TabIndex = 0;
            // 
            // checkBoxAimTether
            // 
            this.checkBoxAimTether.AutoSize = true;
            this.checkBoxAimTether.Location = new System.Drawing.Point(384, 403);
            this.checkBoxAimTether.Name = "checkBoxAimTether";
            this.checkBoxAimTether.Size = new System.Drawing.Size(100, 17);
            this.checkBoxAimTether.TabIndex = 4;
            this.checkBoxAimTether.Text = "AIM Tethered";
            this.checkBoxAimTether.UseVisualStyleBackColor = true;
            // 
            // writeButton
            // 
            this.writeButton.Location = new System.Drawing.Point(292, 445);
            this.writeButton.Name = "writeButton";
            this.writeButton.Size = new System.Drawing.Size(125, 23);
            this.writeButton.TabIndex = 5;
            this.writeButton.Text = "Write Configuration";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
            // 
            // continueButton
            // 
            this.continueButton.Location = new System.Drawing.Point(423, 445);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(125, 23);
            this.continueButton.TabIndex = 6;
            this.continueButton.Text = "Continue";
            this.continueButton.UseVisualStyleBackColor = true;
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // CogConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.writeButton);
            this.Controls.Add(this.checkBoxAimTether);
            this.Controls.Add(this.groupBoxMap);
            this.Controls.Add(this.groupBoxStream);
            this.Controls.Add(this.groupBoxADS);
            this.Controls.Add(this.groupBoxChannels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CogConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Configuration";
            this.groupBoxChannels.ResumeLayout(false);
            this.groupBoxChannels.PerformLayout();
            this.groupBoxADS.ResumeLayout(false);
            this.groupBoxADS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputModeNumeric)).EndInit();
            this.groupBoxStream.ResumeLayout(false);
            this.groupBoxStream.PerformLayout();
            this.groupBoxMap.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxChannels;
        private System.Windows.Forms.Label labelChannelCount;
        private System.Windows.Forms.FlowLayoutPanel channelPanel;
        private System.Windows.Forms.GroupBox groupBoxADS;
        private System.Windows.Forms.NumericUpDown extNumeric;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox impModeComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown inputModeNumeric;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxHiRes;
        private System.Windows.Forms.ComboBox sampleRateComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox gainComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxStream;
        private System.Windows.Forms.CheckBox checkBoxImpStart;
        private System.Windows.Forms.CheckBox checkBoxCompression;
        private System.Windows.Forms.CheckBox checkBoxTrigger;
        private System.Windows.Forms.CheckBox checkBoxAcc;
        private System.Windows.Forms.GroupBox groupBoxMap;
        private System.Windows.Forms.Button writeMapButton;
        private System.Windows.Forms.ComboBox mapComboBox;
        private System.Windows.Forms.CheckBox checkBoxAimTether;
        private System.Windows.Forms.Button writeButton;
        private System.Windows.Forms.Button continueButton;
    }
}
