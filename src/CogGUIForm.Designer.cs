namespace OblaTro
{
    partial class CogGUIForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogGUIForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDeviceConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baudRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualBaudMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.twelveMbitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sixMbitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.threeMbitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.oneMbitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.nineKbitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.inputShortTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAutoconfigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.channelDiagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptedStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tabDevControl = new System.Windows.Forms.TabControl();
            this.deviceTabPage = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.startRDAButton = new System.Windows.Forms.Button();
            this.startLSLButton = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.numericSec = new System.Windows.Forms.NumericUpDown();
            this.numericMin = new System.Windows.Forms.NumericUpDown();
            this.numericHr = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTimer = new System.Windows.Forms.CheckBox();
            this.buttonRecordSD = new System.Windows.Forms.Button();
            this.fileNameTextBox = new System.Windows.Forms.TextBox();
            this.recordButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.devSampleRateBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBoxDevAux = new System.Windows.Forms.CheckBox();
            this.checkBoxDevAcc = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDevChs = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonDevConnect = new System.Windows.Forms.Button();
            this.devFoundList = new System.Windows.Forms.ListBox();
            this.displayTabPage = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.exgScaleComboBox = new System.Windows.Forms.ComboBox();
            this.auxScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.ppgScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.respScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.extScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.gsrScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelTC = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.dispLPComboBox = new System.Windows.Forms.ComboBox();
            this.dispHPComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.threshNumeric = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.accScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.timeComboBox = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dispScaleComboBox = new System.Windows.Forms.ComboBox();
            this.dispNumChannelsPageComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dispNumCurPageComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.channelTabPage = new System.Windows.Forms.TabPage();
            this.buttonImpOff = new System.Windows.Forms.Button();
            this.buttonImpOn = new System.Windows.Forms.Button();
            this.channelListView = new System.Windows.Forms.ListView();
            this.elecPanel = new System.Windows.Forms.Panel();
            this.impLargeButton = new System.Windows.Forms.Button();
            this.markerTabPage = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.tcpPortNumber = new System.Windows.Forms.NumericUpDown();
            this.buttonStartTCP = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBoxTriggerStat = new System.Windows.Forms.GroupBox();
            this.labelTriggerStatus = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.mark8Button = new System.Windows.Forms.Button();
            this.mark7Button = new System.Windows.Forms.Button();
            this.mark6Button = new System.Windows.Forms.Button();
            this.mark5Button = new System.Windows.Forms.Button();
            this.mark4Button = new System.Windows.Forms.Button();
            this.mark3Button = new System.Windows.Forms.Button();
            this.mark2Button = new System.Windows.Forms.Button();
            this.mark1Button = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.trigRcvListBox = new System.Windows.Forms.ListBox();
            this.tabDevStatus = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxBatteryVoltage2 = new System.Windows.Forms.TextBox();
            this.batteryBar2 = new System.Windows.Forms.ProgressBar();
            this.textBoxBatteryVoltage = new System.Windows.Forms.TextBox();
            this.batteryBar = new System.Windows.Forms.ProgressBar();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.textBoxSpO2 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxTemp = new System.Windows.Forms.TextBox();
            this.textBoxHR = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBoxRxRate = new System.Windows.Forms.TextBox();
            this.textBoxCompressionRate = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxLostPackets = new System.Windows.Forms.TextBox();
            this.textBoxDataRate = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.displayWorker = new System.ComponentModel.BackgroundWorker();
            this.handlerWorker = new System.ComponentModel.BackgroundWorker();
            this.asrCalibLabel = new System.Windows.Forms.Label();
            this.asrCalibComboBox = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.asrCalibButton = new System.Windows.Forms.Button();
            this.asrStartButton = new System.Windows.Forms.Button();
            this.progressASRCalib = new System.Windows.Forms.ProgressBar();
            this.buttonRecordASR = new System.Windows.Forms.Button();
            this.textBoxASRRecordLength = new System.Windows.Forms.TextBox();
            this.mainDisplayPanel = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.tabDevControl.SuspendLayout();
            this.deviceTabPage.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHr)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.displayTabPage.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshNumeric)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.channelTabPage.SuspendLayout();
            this.elecPanel.SuspendLayout();
            this.markerTabPage.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortNumber)).BeginInit();
            this.groupBoxTriggerStat.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabDevStatus.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadDeviceConfigToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadDeviceConfigToolStripMenuItem
            // 
            this.loadDeviceConfigToolStripMenuItem.Name = "loadDeviceConfigToolStripMenuItem";
            this.loadDeviceConfigToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.loadDeviceConfigToolStripMenuItem.Text = "Load Device Configuration";
            this.loadDeviceConfigToolStripMenuItem.Click += new System.EventHandler(this.loadDeviceConfigToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.baudRateToolStripMenuItem,
            this.inputShortTestToolStripMenuItem,
            this.disableAutoconfigureToolStripMenuItem,
            this.channelDiagnosticsToolStripMenuItem,
            this.encryptedStreamToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // baudRateToolStripMenuItem
            // 
            this.baudRateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualBaudMenu,
            this.twelveMbitMenu,
            this.sixMbitMenu,
            this.threeMbitMenu,
            this.oneMbitMenu,
            this.nineKbitMenu});
            this.baudRateToolStripMenuItem.Name = "baudRateToolStripMenuItem";
            this.baudRateToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.baudRateToolStripMenuItem.Text = "Baud Rate";
            // 
            // manualBaudMenu
            // 
            this.manualBaudMenu.CheckOnClick = true;
            this.manualBaudMenu.Name = "manualBaudMenu";
            this.manualBaudMenu.Size = new System.Drawing.Size(196, 22);
            this.manualBaudMenu.Text = "Manual Baud Rate";
            // 
            // twelveMbitMenu
            // 
            this.twelveMbitMenu.Name = "twelveMbitMenu";
            this.twelveMbitMenu.Size = new System.Drawing.Size(196, 22);
            this.twelveMbitMenu.Text = "12,000 Kbit/sec";
            this.twelveMbitMenu.Click += new System.EventHandler(this.twelveMbitMenu_Click);
            // 
            // sixMbitMenu
            // 
            this.sixMbitMenu.Name = "sixMbitMenu";
            this.sixMbitMenu.Size = new System.Drawing.Size(196, 22);
            this.sixMbitMenu.Text = "6,000 Kbit/sec";
            this.sixMbitMenu.Click += new System.EventHandler(this.sixMbitMenu_Click);
            // 
            // threeMbitMenu
            // 
            this.threeMbitMenu.Checked = true;
            this.threeMbitMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.threeMbitMenu.Name = "threeMbitMenu";
            this.threeMbitMenu.Size = new System.Drawing.Size(196, 22);
            this.threeMbitMenu.Text = "3,000 Kbit/sec (Default)";
            this.threeMbitMenu.Click += new System.EventHandler(this.threeMbitMenu_Click);
            // 
            // oneMbitMenu
            // 
            this.oneMbitMenu.Name = "oneMbitMenu";
            this.oneMbitMenu.Size = new System.Drawing.Size(196, 22);
            this.oneMbitMenu.Text = "1,000 Kbit/sec";
            this.oneMbitMenu.Click += new System.EventHandler(this.oneMbitMenu_Click);
            // 
            // nineKbitMenu
            // 
            this.nineKbitMenu.Name = "nineKbitMenu";
            this.nineKbitMenu.Size = new System.Drawing.Size(196, 22);
            this.nineKbitMenu.Text = "921,600 Kbit/sec";
            this.nineKbitMenu.Click += new System.EventHandler(this.nineKbitMenu_Click);
            // 
            // inputShortTestToolStripMenuItem
            // 
            this.inputShortTestToolStripMenuItem.CheckOnClick = true;
            this.inputShortTestToolStripMenuItem.Name = "inputShortTestToolStripMenuItem";
            this.inputShortTestToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.inputShortTestToolStripMenuItem.Text = "Input Short Test";
            // 
            // disableAutoconfigureToolStripMenuItem
            // 
            this.disableAutoconfigureToolStripMenuItem.Name = "disableAutoconfigureToolStripMenuItem";
            this.disableAutoconfigureToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.disableAutoconfigureToolStripMenuItem.Text = "Disable Auto-configure";
            this.disableAutoconfigureToolStripMenuItem.Click += new System.EventHandler(this.disableAutoconfigureToolStripMenuItem_Click);
            // 
            // channelDiagnosticsToolStripMenuItem
            // 
            this.channelDiagnosticsToolStripMenuItem.Name = "channelDiagnosticsToolStripMenuItem";
            this.channelDiagnosticsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.channelDiagnosticsToolStripMenuItem.Text = "Channel Diagnostics";
            this.channelDiagnosticsToolStripMenuItem.Click += new System.EventHandler(this.channelDiagnosticsToolStripMenuItem_Click);
            // 
            // encryptedStreamToolStripMenuItem
            // 
            this.encryptedStreamToolStripMenuItem.CheckOnClick = true;
            this.encryptedStreamToolStripMenuItem.Name = "encryptedStreamToolStripMenuItem";
            this.encryptedStreamToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.encryptedStreamToolStripMenuItem.Text = "Encrypted Stream";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Location = new System.Drawing.Point(0, 659);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tabDevControl
            // 
            this.tabDevControl.Controls.Add(this.deviceTabPage);
            this.tabDevControl.Controls.Add(this.displayTabPage);
            this.tabDevControl.Controls.Add(this.channelTabPage);
            this.tabDevControl.Controls.Add(this.markerTabPage);
            this.tabDevControl.Controls.Add(this.tabDevStatus);
            this.tabDevControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabDevControl.Location = new System.Drawing.Point(932, 24);
            this.tabDevControl.Name = "tabDevControl";
            this.tabDevControl.SelectedIndex = 0;
            this.tabDevControl.Size = new System.Drawing.Size(252, 635);
            this.tabDevControl.TabIndex = 2;
            // 
            // deviceTabPage
            // 
            this.deviceTabPage.Controls.Add(this.groupBox9);
            this.deviceTabPage.Controls.Add(this.groupBox6);
            this.deviceTabPage.Controls.Add(this.groupBox2);
            this.deviceTabPage.Controls.Add(this.groupBox1);
            this.deviceTabPage.Location = new System.Drawing.Point(4, 22);
            this.deviceTabPage.Name = "deviceTabPage";
            this.deviceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.deviceTabPage.Size = new System.Drawing.Size(244, 609);
            this.deviceTabPage.TabIndex = 0;
            this.deviceTabPage.Text = "Device";
            this.deviceTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.startRDAButton);
            this.groupBox9.Controls.Add(this.startLSLButton);
            this.groupBox9.Location = new System.Drawing.Point(6, 417);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(234, 78);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Data Streaming";
            // 
            // startRDAButton
            // 
            this.startRDAButton.Location = new System.Drawing.Point(9, 48);
            this.startRDAButton.Name = "startRDAButton";
            this.startRDAButton.Size = new System.Drawing.Size(219, 23);
            this.startRDAButton.TabIndex = 1;
            this.startRDAButton.Text = "Start RDA Server";
            this.startRDAButton.UseVisualStyleBackColor = true;
            this.startRDAButton.Click += new System.EventHandler(this.startRDAButton_Click);
            // 
            // startLSLButton
            // 
            this.startLSLButton.Location = new System.Drawing.Point(9, 19);
            this.startLSLButton.Name = "startLSLButton";
            this.startLSLButton.Size = new System.Drawing.Size(219, 23);
            this.startLSLButton.TabIndex = 0;
            this.startLSLButton.Text = "Start LabStreamingLayer";
            this.startLSLButton.UseVisualStyleBackColor = true;
            this.startLSLButton.Click += new System.EventHandler(this.startLSLButton_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label44);
            this.groupBox6.Controls.Add(this.label43);
            this.groupBox6.Controls.Add(this.label42);
            this.groupBox6.Controls.Add(this.label41);
            this.groupBox6.Controls.Add(this.label40);
            this.groupBox6.Controls.Add(this.numericSec);
            this.groupBox6.Controls.Add(this.numericMin);
            this.groupBox6.Controls.Add(this.numericHr);
            this.groupBox6.Controls.Add(this.checkBoxTimer);
            this.groupBox6.Controls.Add(this.buttonRecordSD);
            this.groupBox6.Controls.Add(this.fileNameTextBox);
            this.groupBox6.Controls.Add(this.recordButton);
            this.groupBox6.Location = new System.Drawing.Point(6, 263);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(234, 147);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Data Recording";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(150, 103);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(49, 13);
            this.label44.TabIndex = 11;
            this.label44.Text = "Seconds";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(78, 103);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(44, 13);
            this.label43.TabIndex = 10;
            this.label43.Text = "Minutes";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 103);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(30, 13);
            this.label42.TabIndex = 9;
            this.label42.Text = "Hour";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(63, 117);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(12, 18);
            this.label41.TabIndex = 8;
            this.label41.Text = ":";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(135, 119);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(12, 18);
            this.label40.TabIndex = 7;
            this.label40.Text = ":";
            // 
            // numericSec
            // 
            this.numericSec.Location = new System.Drawing.Point(153, 119);
            this.numericSec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericSec.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericSec.Name = "numericSec";
            this.numericSec.Size = new System.Drawing.Size(48, 20);
            this.numericSec.TabIndex = 6;
            this.numericSec.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numericMin
            // 
            this.numericMin.Location = new System.Drawing.Point(81, 119);
            this.numericMin.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericMin.Name = "numericMin";
            this.numericMin.Size = new System.Drawing.Size(48, 20);
            this.numericMin.TabIndex = 5;
            // 
            // numericHr
            // 
            this.numericHr.Location = new System.Drawing.Point(9, 119);
            this.numericHr.Name = "numericHr";
            this.numericHr.Size = new System.Drawing.Size(48, 20);
            this.numericHr.TabIndex = 4;
            // 
            // checkBoxTimer
            // 
            this.checkBoxTimer.AutoSize = true;
            this.checkBoxTimer.Location = new System.Drawing.Point(9, 83);
            this.checkBoxTimer.Name = "checkBoxTimer";
            this.checkBoxTimer.Size = new System.Drawing.Size(94, 17);
            this.checkBoxTimer.TabIndex = 3;
            this.checkBoxTimer.Text = "Timer Enabled";
            this.checkBoxTimer.UseVisualStyleBackColor = true;
            // 
            // buttonRecordSD
            // 
            this.buttonRecordSD.Location = new System.Drawing.Point(124, 45);
            this.buttonRecordSD.Name = "buttonRecordSD";
            this.buttonRecordSD.Size = new System.Drawing.Size(104, 23);
            this.buttonRecordSD.TabIndex = 2;
            this.buttonRecordSD.Text = "Record to uSD";
            this.buttonRecordSD.UseVisualStyleBackColor = true;
            this.buttonRecordSD.Click += new System.EventHandler(this.buttonRecordSD_Click);
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileNameTextBox.Location = new System.Drawing.Point(9, 19);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.ReadOnly = true;
            this.fileNameTextBox.Size = new System.Drawing.Size(219, 20);
            this.fileNameTextBox.TabIndex = 1;
            this.fileNameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // recordButton
            // 
            this.recordButton.Location = new System.Drawing.Point(9, 45);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(104, 23);
            this.recordButton.TabIndex = 0;
            this.recordButton.Text = "Record to File";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.devSampleRateBox);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.checkBoxDevAux);
            this.groupBox2.Controls.Add(this.checkBoxDevAcc);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxDevChs);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(234, 96);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Device Configuration";
            // 
            // devSampleRateBox
            // 
            this.devSampleRateBox.Location = new System.Drawing.Point(137, 48);
            this.devSampleRateBox.Name = "devSampleRateBox";
            this.devSampleRateBox.Size = new System.Drawing.Size(91, 20);
            this.devSampleRateBox.TabIndex = 7;
            this.devSampleRateBox.Text = "500";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 51);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Data Sample Rate:";
            // 
            // checkBoxDevAux
            // 
            this.checkBoxDevAux.AutoSize = true;
            this.checkBoxDevAux.Location = new System.Drawing.Point(137, 74);
            this.checkBoxDevAux.Name = "checkBoxDevAux";
            this.checkBoxDevAux.Size = new System.Drawing.Size(93, 17);
            this.checkBoxDevAux.TabIndex = 5;
            this.checkBoxDevAux.Text = "Extension Box";
            this.checkBoxDevAux.UseVisualStyleBackColor = true;
            // 
            // checkBoxDevAcc
            // 
            this.checkBoxDevAcc.AutoSize = true;
            this.checkBoxDevAcc.Location = new System.Drawing.Point(9, 74);
            this.checkBoxDevAcc.Name = "checkBoxDevAcc";
            this.checkBoxDevAcc.Size = new System.Drawing.Size(125, 17);
            this.checkBoxDevAcc.TabIndex = 4;
            this.checkBoxDevAcc.Text = "3-Axis Accelerometer";
            this.checkBoxDevAcc.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "System EEG Channels:";
            // 
            // textBoxDevChs
            // 
            this.textBoxDevChs.Location = new System.Drawing.Point(137, 22);
            this.textBoxDevChs.Name = "textBoxDevChs";
            this.textBoxDevChs.Size = new System.Drawing.Size(91, 20);
            this.textBoxDevChs.TabIndex = 0;
            this.textBoxDevChs.Text = "32";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonDevConnect);
            this.groupBox1.Controls.Add(this.devFoundList);
            this.groupBox1.Location = new System.Drawing.Point(6, 108);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 149);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Discovered Devices";
            // 
            // buttonDevConnect
            // 
            this.buttonDevConnect.Location = new System.Drawing.Point(9, 118);
            this.buttonDevConnect.Name = "buttonDevConnect";
            this.buttonDevConnect.Size = new System.Drawing.Size(219, 23);
            this.buttonDevConnect.TabIndex = 2;
            this.buttonDevConnect.Text = "Connect";
            this.buttonDevConnect.UseVisualStyleBackColor = true;
            this.buttonDevConnect.Click += new System.EventHandler(this.buttonDevConnect_Click);
            // 
            // devFoundList
            // 
            this.devFoundList.FormattingEnabled = true;
            this.devFoundList.Location = new System.Drawing.Point(9, 19);
            this.devFoundList.Name = "devFoundList";
            this.devFoundList.Size = new System.Drawing.Size(219, 95);
            this.devFoundList.TabIndex = 1;
            // 
            // displayTabPage
            // 
            this.displayTabPage.Controls.Add(this.groupBox14);
            this.displayTabPage.Controls.Add(this.groupBox5);
            this.displayTabPage.Controls.Add(this.groupBox4);
            this.displayTabPage.Controls.Add(this.groupBox3);
            this.displayTabPage.Location = new System.Drawing.Point(4, 22);
            this.displayTabPage.Name = "displayTabPage";
            this.displayTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.displayTabPage.Size = new System.Drawing.Size(244, 609);
            this.displayTabPage.TabIndex = 1;
            this.displayTabPage.Text = "Display";
            this.displayTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label35);
            this.groupBox14.Controls.Add(this.label19);
            this.groupBox14.Controls.Add(this.exgScaleComboBox);
            this.groupBox14.Controls.Add(this.auxScaleComboBox);
            this.groupBox14.Controls.Add(this.label27);
            this.groupBox14.Controls.Add(this.label36);
            this.groupBox14.Controls.Add(this.label28);
            this.groupBox14.Controls.Add(this.label33);
            this.groupBox14.Controls.Add(this.label30);
            this.groupBox14.Controls.Add(this.ppgScaleComboBox);
            this.groupBox14.Controls.Add(this.label34);
            this.groupBox14.Controls.Add(this.respScaleComboBox);
            this.groupBox14.Controls.Add(this.label31);
            this.groupBox14.Controls.Add(this.extScaleComboBox);
            this.groupBox14.Controls.Add(this.label29);
            this.groupBox14.Controls.Add(this.gsrScaleComboBox);
            this.groupBox14.Controls.Add(this.label18);
            this.groupBox14.Controls.Add(this.label32);
            this.groupBox14.Location = new System.Drawing.Point(7, 174);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(234, 189);
            this.groupBox14.TabIndex = 3;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Scaling: AIM-2";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(191, 162);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(28, 13);
            this.label35.TabIndex = 38;
            this.label35.Text = "/Div";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 18;
            this.label19.Text = "Scale (EXT):";
            // 
            // exgScaleComboBox
            // 
            this.exgScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exgScaleComboBox.FormattingEnabled = true;
            this.exgScaleComboBox.Items.AddRange(new object[] {
            "10µV",
            "20µV",
            "50µV",
            "100µV",
            "200µV",
            "500µV",
            "1mV",
            "2mV",
            "5mV",
            "10mV",
            "20mV",
            "50mV",
            "100mV",
            "200mV",
            "500mV",
            "1V"});
            this.exgScaleComboBox.Location = new System.Drawing.Point(84, 51);
            this.exgScaleComboBox.Name = "exgScaleComboBox";
            this.exgScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.exgScaleComboBox.TabIndex = 25;
            // 
            // auxScaleComboBox
            // 
            this.auxScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.auxScaleComboBox.FormattingEnabled = true;
            this.auxScaleComboBox.Items.AddRange(new object[] {
            "10µV",
            "20µV",
            "50µV",
            "100µV",
            "200µV",
            "500µV",
            "1mV",
            "2mV",
            "5mV",
            "10mV",
            "20mV",
            "50mV",
            "100mV",
            "200mV",
            "500mV",
            "1V"});
            this.auxScaleComboBox.Location = new System.Drawing.Point(84, 159);
            this.auxScaleComboBox.Name = "auxScaleComboBox";
            this.auxScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.auxScaleComboBox.TabIndex = 37;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(191, 54);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(28, 13);
            this.label27.TabIndex = 26;
            this.label27.Text = "/Div";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 162);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(64, 13);
            this.label36.TabIndex = 36;
            this.label36.Text = "Scale (Aux):";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 54);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(66, 13);
            this.label28.TabIndex = 24;
            this.label28.Text = "Scale (ExG):";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(191, 135);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(28, 13);
            this.label33.TabIndex = 35;
            this.label33.Text = "/Div";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 81);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 13);
            this.label30.TabIndex = 27;
            this.label30.Text = "Scale (Resp):";
            // 
            // ppgScaleComboBox
            // 
            this.ppgScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ppgScaleComboBox.FormattingEnabled = true;
            this.ppgScaleComboBox.Items.AddRange(new object[] {
            "10µADU",
            "20µADU",
            "50µADU",
            "100µADU",
            "200µADU",
            "500µADU",
            "1mADU",
            "2mADU",
            "5mADU",
            "10mADU",
            "20mADU",
            "50mADU",
            "100mADU",
            "200mADU",
            "500mADU",
            "1ADU"});
            this.ppgScaleComboBox.Location = new System.Drawing.Point(84, 132);
            this.ppgScaleComboBox.Name = "ppgScaleComboBox";
            this.ppgScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.ppgScaleComboBox.TabIndex = 34;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 135);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(68, 13);
            this.label34.TabIndex = 33;
            this.label34.Text = "Scale (PPG):";
            // 
            // respScaleComboBox
            // 
            this.respScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.respScaleComboBox.FormattingEnabled = true;
            this.respScaleComboBox.Items.AddRange(new object[] {
            "10µS",
            "20µS",
            "50µS",
            "100µS",
            "200µS",
            "500µS",
            "1mS",
            "2mS",
            "5mS",
            "10mS",
            "20mS",
            "50mS",
            "100mS",
            "200mS",
            "500mS",
            "1S"});
            this.respScaleComboBox.Location = new System.Drawing.Point(84, 78);
            this.respScaleComboBox.Name = "respScaleComboBox";
            this.respScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.respScaleComboBox.TabIndex = 28;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(191, 108);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(28, 13);
            this.label31.TabIndex = 32;
            this.label31.Text = "/Div";
            // 
            // extScaleComboBox
            // 
            this.extScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.extScaleComboBox.FormattingEnabled = true;
            this.extScaleComboBox.Items.AddRange(new object[] {
            "10µV",
            "20µV",
            "50µV",
            "100µV",
            "200µV",
            "500µV",
            "1mV",
            "2mV",
            "5mV",
            "10mV",
            "20mV",
            "50mV",
            "100mV",
            "200mV",
            "500mV",
            "1V"});
            this.extScaleComboBox.Location = new System.Drawing.Point(84, 24);
            this.extScaleComboBox.Name = "extScaleComboBox";
            this.extScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.extScaleComboBox.TabIndex = 19;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(191, 81);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(28, 13);
            this.label29.TabIndex = 29;
            this.label29.Text = "/Div";
            // 
            // gsrScaleComboBox
            // 
            this.gsrScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gsrScaleComboBox.FormattingEnabled = true;
            this.gsrScaleComboBox.Items.AddRange(new object[] {
            "10µS",
            "20µS",
            "50µS",
            "100µS",
            "200µS",
            "500µS",
            "1mS",
            "2mS",
            "5mS",
            "10mS",
            "20mS",
            "50mS",
            "100mS",
            "200mS",
            "500mS",
            "1S"});
            this.gsrScaleComboBox.Location = new System.Drawing.Point(84, 105);
            this.gsrScaleComboBox.Name = "gsrScaleComboBox";
            this.gsrScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.gsrScaleComboBox.TabIndex = 31;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(191, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "/Div";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 108);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(69, 13);
            this.label32.TabIndex = 30;
            this.label32.Text = "Scale (GSR):";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelTC);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.dispLPComboBox);
            this.groupBox5.Controls.Add(this.dispHPComboBox);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(7, 369);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(234, 100);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Filtering";
            // 
            // labelTC
            // 
            this.labelTC.AutoSize = true;
            this.labelTC.Location = new System.Drawing.Point(81, 44);
            this.labelTC.Name = "labelTC";
            this.labelTC.Size = new System.Drawing.Size(81, 13);
            this.labelTC.TabIndex = 12;
            this.labelTC.Text = "Time Constant: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(191, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Hz";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(191, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Hz";
            // 
            // dispLPComboBox
            // 
            this.dispLPComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dispLPComboBox.FormattingEnabled = true;
            this.dispLPComboBox.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.dispLPComboBox.Location = new System.Drawing.Point(84, 70);
            this.dispLPComboBox.Name = "dispLPComboBox";
            this.dispLPComboBox.Size = new System.Drawing.Size(101, 21);
            this.dispLPComboBox.TabIndex = 9;
            // 
            // dispHPComboBox
            // 
            this.dispHPComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dispHPComboBox.FormattingEnabled = true;
            this.dispHPComboBox.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "0.5",
            "1",
            "2",
            "5",
            "10",
            "0"});
            this.dispHPComboBox.Location = new System.Drawing.Point(84, 20);
            this.dispHPComboBox.Name = "dispHPComboBox";
            this.dispHPComboBox.Size = new System.Drawing.Size(101, 21);
            this.dispHPComboBox.TabIndex = 8;
            this.dispHPComboBox.SelectedIndexChanged += new System.EventHandler(this.dispHPComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Low Pass:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "High Pass:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.threshNumeric);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Location = new System.Drawing.Point(7, 475);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(233, 48);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Mask Hi-Z Channels";
            // 
            // threshNumeric
            // 
            this.threshNumeric.CausesValidation = false;
            this.threshNumeric.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.threshNumeric.Location = new System.Drawing.Point(84, 19);
            this.threshNumeric.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.threshNumeric.Name = "threshNumeric";
            this.threshNumeric.Size = new System.Drawing.Size(101, 20);
            this.threshNumeric.TabIndex = 13;
            this.threshNumeric.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(191, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "kΩ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Threshold:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.accScaleComboBox);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.timeComboBox);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.dispScaleComboBox);
            this.groupBox3.Controls.Add(this.dispNumChannelsPageComboBox);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dispNumCurPageComboBox);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(7, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(233, 162);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Scaling: Headset";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 77);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(67, 13);
            this.label21.TabIndex = 21;
            this.label21.Text = "Scale (ACC):";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(191, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 13);
            this.label14.TabIndex = 17;
            this.label14.Text = " x";
            // 
            // accScaleComboBox
            // 
            this.accScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accScaleComboBox.FormattingEnabled = true;
            this.accScaleComboBox.Items.AddRange(new object[] {
            "10µg",
            "20µg",
            "50µg",
            "100µg",
            "200µg",
            "500µg",
            "1mg",
            "2mg",
            "5mg",
            "10mg",
            "20mg",
            "50mg",
            "100mg",
            "200mg",
            "500mg",
            "1g"});
            this.accScaleComboBox.Location = new System.Drawing.Point(84, 74);
            this.accScaleComboBox.Name = "accScaleComboBox";
            this.accScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.accScaleComboBox.TabIndex = 22;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(191, 77);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 13);
            this.label20.TabIndex = 23;
            this.label20.Text = "/Div";
            // 
            // timeComboBox
            // 
            this.timeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeComboBox.FormattingEnabled = true;
            this.timeComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.timeComboBox.Location = new System.Drawing.Point(84, 20);
            this.timeComboBox.Name = "timeComboBox";
            this.timeComboBox.Size = new System.Drawing.Size(101, 21);
            this.timeComboBox.TabIndex = 16;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(191, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(28, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "/Div";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Channels:";
            // 
            // dispScaleComboBox
            // 
            this.dispScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dispScaleComboBox.FormattingEnabled = true;
            this.dispScaleComboBox.Items.AddRange(new object[] {
            "10µV",
            "20µV",
            "50µV",
            "100µV",
            "200µV",
            "500µV",
            "1mV",
            "2mV",
            "5mV",
            "10mV",
            "20mV",
            "50mV",
            "100mV",
            "200mV",
            "500mV",
            "1V"});
            this.dispScaleComboBox.Location = new System.Drawing.Point(84, 47);
            this.dispScaleComboBox.Name = "dispScaleComboBox";
            this.dispScaleComboBox.Size = new System.Drawing.Size(101, 21);
            this.dispScaleComboBox.TabIndex = 14;
            // 
            // dispNumChannelsPageComboBox
            // 
            this.dispNumChannelsPageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dispNumChannelsPageComboBox.FormattingEnabled = true;
            this.dispNumChannelsPageComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "ALL"});
            this.dispNumChannelsPageComboBox.Location = new System.Drawing.Point(84, 101);
            this.dispNumChannelsPageComboBox.Name = "dispNumChannelsPageComboBox";
            this.dispNumChannelsPageComboBox.Size = new System.Drawing.Size(101, 21);
            this.dispNumChannelsPageComboBox.TabIndex = 6;
            this.dispNumChannelsPageComboBox.SelectedIndexChanged += new System.EventHandler(this.dispNumChannelsPageComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Scale (EEG):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Time:";
            // 
            // dispNumCurPageComboBox
            // 
            this.dispNumCurPageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dispNumCurPageComboBox.FormattingEnabled = true;
            this.dispNumCurPageComboBox.Location = new System.Drawing.Point(84, 128);
            this.dispNumCurPageComboBox.Name = "dispNumCurPageComboBox";
            this.dispNumCurPageComboBox.Size = new System.Drawing.Size(101, 21);
            this.dispNumCurPageComboBox.TabIndex = 7;
            this.dispNumCurPageComboBox.SelectedIndexChanged += new System.EventHandler(this.dispNumCurPageComboBox_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(191, 104);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "/Page";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 131);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Show Page:";
            // 
            // channelTabPage
            // 
            this.channelTabPage.Controls.Add(this.buttonImpOff);
            this.channelTabPage.Controls.Add(this.buttonImpOn);
            this.channelTabPage.Controls.Add(this.channelListView);
            this.channelTabPage.Controls.Add(this.elecPanel);
            this.channelTabPage.Location = new System.Drawing.Point(4, 22);
            this.channelTabPage.Name = "channelTabPage";
            this.channelTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.channelTabPage.Size = new System.Drawing.Size(244, 609);
            this.channelTabPage.TabIndex = 2;
            this.channelTabPage.Text = "Channels";
            this.channelTabPage.UseVisualStyleBackColor = true;
            // 
            // buttonImpOff
            // 
            this.buttonImpOff.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonImpOff.Location = new System.Drawing.Point(131, 248);
            this.buttonImpOff.Name = "buttonImpOff";
            this.buttonImpOff.Size = new System.Drawing.Size(110, 23);
            this.buttonImpOff.TabIndex = 3;
            this.buttonImpOff.Text = "Impedance Off";
            this.buttonImpOff.UseVisualStyleBackColor = true;
            this.buttonImpOff.Click += new System.EventHandler(this.buttonImpOff_Click);
            // 
            // buttonImpOn
            // 
            this.buttonImpOn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonImpOn.Location = new System.Drawing.Point(3, 248);
            this.buttonImpOn.Name = "buttonImpOn";
            this.buttonImpOn.Size = new System.Drawing.Size(110, 23);
            this.buttonImpOn.TabIndex = 2;
            this.buttonImpOn.Text = "Impedance On";
            this.buttonImpOn.UseVisualStyleBackColor = true;
            this.buttonImpOn.Click += new System.EventHandler(this.buttonImpOn_Click);
            // 
            // channelListView
            // 
            this.channelListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.channelListView.Location = new System.Drawing.Point(3, 1);
            this.channelListView.Name = "channelListView";
            this.channelListView.Size = new System.Drawing.Size(240, 242);
            this.channelListView.TabIndex = 0;
            this.channelListView.UseCompatibleStateImageBehavior = false;
            // 
            // elecPanel
            // 
            this.elecPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elecPanel.Controls.Add(this.impLargeButton);
            this.elecPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elecPanel.Location = new System.Drawing.Point(3, 366);
            this.elecPanel.Name = "elecPanel";
            this.elecPanel.Size = new System.Drawing.Size(240, 240);
            this.elecPanel.TabIndex = 1;
            // 
            // impLargeButton
            // 
            this.impLargeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.impLargeButton.Location = new System.Drawing.Point(213, 214);
            this.impLargeButton.Name = "impLargeButton";
            this.impLargeButton.Size = new System.Drawing.Size(23, 23);
            this.impLargeButton.TabIndex = 0;
            this.impLargeButton.Text = "^";
            this.impLargeButton.UseVisualStyleBackColor = true;
            this.impLargeButton.Click += new System.EventHandler(this.impLargeButton_Click);
            // 
            // markerTabPage
            // 
            this.markerTabPage.Controls.Add(this.groupBox13);
            this.markerTabPage.Controls.Add(this.groupBoxTriggerStat);
            this.markerTabPage.Controls.Add(this.groupBox8);
            this.markerTabPage.Controls.Add(this.groupBox7);
            this.markerTabPage.Location = new System.Drawing.Point(4, 22);
            this.markerTabPage.Name = "markerTabPage";
            this.markerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.markerTabPage.Size = new System.Drawing.Size(244, 609);
            this.markerTabPage.TabIndex = 3;
            this.markerTabPage.Text = "Markers";
            this.markerTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.tcpPortNumber);
            this.groupBox13.Controls.Add(this.buttonStartTCP);
            this.groupBox13.Controls.Add(this.label26);
            this.groupBox13.Location = new System.Drawing.Point(6, 356);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(233, 75);
            this.groupBox13.TabIndex = 9;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "TCP Triggers";
            // 
            // tcpPortNumber
            // 
            this.tcpPortNumber.Location = new System.Drawing.Point(91, 17);
            this.tcpPortNumber.Maximum = new decimal(new int[] {
            51000,
            0,
            0,
            0});
            this.tcpPortNumber.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.tcpPortNumber.Name = "tcpPortNumber";
            this.tcpPortNumber.Size = new System.Drawing.Size(137, 20);
            this.tcpPortNumber.TabIndex = 3;
            this.tcpPortNumber.Value = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            // 
            // buttonStartTCP
            // 
            this.buttonStartTCP.Location = new System.Drawing.Point(5, 43);
            this.buttonStartTCP.Name = "buttonStartTCP";
            this.buttonStartTCP.Size = new System.Drawing.Size(222, 23);
            this.buttonStartTCP.TabIndex = 2;
            this.buttonStartTCP.Text = "Start TCP Reciever";
            this.buttonStartTCP.UseVisualStyleBackColor = true;
            this.buttonStartTCP.Click += new System.EventHandler(this.buttonStartTCP_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 19);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(69, 13);
            this.label26.TabIndex = 1;
            this.label26.Text = "Port Number:";
            // 
            // groupBoxTriggerStat
            // 
            this.groupBoxTriggerStat.Controls.Add(this.labelTriggerStatus);
            this.groupBoxTriggerStat.Location = new System.Drawing.Point(6, 437);
            this.groupBoxTriggerStat.Name = "groupBoxTriggerStat";
            this.groupBoxTriggerStat.Size = new System.Drawing.Size(234, 48);
            this.groupBoxTriggerStat.TabIndex = 8;
            this.groupBoxTriggerStat.TabStop = false;
            this.groupBoxTriggerStat.Text = "Wireless Trigger Link";
            // 
            // labelTriggerStatus
            // 
            this.labelTriggerStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTriggerStatus.Location = new System.Drawing.Point(6, 16);
            this.labelTriggerStatus.Name = "labelTriggerStatus";
            this.labelTriggerStatus.Size = new System.Drawing.Size(221, 23);
            this.labelTriggerStatus.TabIndex = 10;
            this.labelTriggerStatus.Text = "Disconnected";
            this.labelTriggerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.mark8Button);
            this.groupBox8.Controls.Add(this.mark7Button);
            this.groupBox8.Controls.Add(this.mark6Button);
            this.groupBox8.Controls.Add(this.mark5Button);
            this.groupBox8.Controls.Add(this.mark4Button);
            this.groupBox8.Controls.Add(this.mark3Button);
            this.groupBox8.Controls.Add(this.mark2Button);
            this.groupBox8.Controls.Add(this.mark1Button);
            this.groupBox8.Location = new System.Drawing.Point(6, 212);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(234, 137);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Insert Manual Triggers";
            // 
            // mark8Button
            // 
            this.mark8Button.Location = new System.Drawing.Point(128, 106);
            this.mark8Button.Name = "mark8Button";
            this.mark8Button.Size = new System.Drawing.Size(100, 23);
            this.mark8Button.TabIndex = 7;
            this.mark8Button.Text = "Mark 8";
            this.mark8Button.UseVisualStyleBackColor = true;
            this.mark8Button.Click += new System.EventHandler(this.mark8Button_Click);
            // 
            // mark7Button
            // 
            this.mark7Button.Location = new System.Drawing.Point(128, 77);
            this.mark7Button.Name = "mark7Button";
            this.mark7Button.Size = new System.Drawing.Size(100, 23);
            this.mark7Button.TabIndex = 6;
            this.mark7Button.Text = "Mark 7";
            this.mark7Button.UseVisualStyleBackColor = true;
            this.mark7Button.Click += new System.EventHandler(this.mark7Button_Click);
            // 
            // mark6Button
            // 
            this.mark6Button.Location = new System.Drawing.Point(128, 48);
            this.mark6Button.Name = "mark6Button";
            this.mark6Button.Size = new System.Drawing.Size(100, 23);
            this.mark6Button.TabIndex = 5;
            this.mark6Button.Text = "Mark 6";
            this.mark6Button.UseVisualStyleBackColor = true;
            this.mark6Button.Click += new System.EventHandler(this.mark6Button_Click);
            // 
            // mark5Button
            // 
            this.mark5Button.Location = new System.Drawing.Point(128, 19);
            this.mark5Button.Name = "mark5Button";
            this.mark5Button.Size = new System.Drawing.Size(100, 23);
            this.mark5Button.TabIndex = 4;
            this.mark5Button.Text = "Mark 5";
            this.mark5Button.UseVisualStyleBackColor = true;
            this.mark5Button.Click += new System.EventHandler(this.mark5Button_Click);
            // 
            // mark4Button
            // 
            this.mark4Button.Location = new System.Drawing.Point(6, 106);
            this.mark4Button.Name = "mark4Button";
            this.mark4Button.Size = new System.Drawing.Size(100, 23);
            this.mark4Button.TabIndex = 3;
            this.mark4Button.Text = "Mark 4";
            this.mark4Button.UseVisualStyleBackColor = true;
            this.mark4Button.Click += new System.EventHandler(this.mark4Button_Click);
            // 
            // mark3Button
            // 
            this.mark3Button.Location = new System.Drawing.Point(6, 77);
            this.mark3Button.Name = "mark3Button";
            this.mark3Button.Size = new System.Drawing.Size(100, 23);
            this.mark3Button.TabIndex = 2;
            this.mark3Button.Text = "Mark 3";
            this.mark3Button.UseVisualStyleBackColor = true;
            this.mark3Button.Click += new System.EventHandler(this.mark3Button_Click);
            // 
            // mark2Button
            // 
            this.mark2Button.Location = new System.Drawing.Point(6, 48);
            this.mark2Button.Name = "mark2Button";
            this.mark2Button.Size = new System.Drawing.Size(100, 23);
            this.mark2Button.TabIndex = 1;
            this.mark2Button.Text = "Mark 2";
            this.mark2Button.UseVisualStyleBackColor = true;
            this.mark2Button.Click += new System.EventHandler(this.mark2Button_Click);
            // 
            // mark1Button
            // 
            this.mark1Button.Location = new System.Drawing.Point(6, 19);
            this.mark1Button.Name = "mark1Button";
            this.mark1Button.Size = new System.Drawing.Size(100, 23);
            this.mark1Button.TabIndex = 0;
            this.mark1Button.Text = "Mark 1";
            this.mark1Button.UseVisualStyleBackColor = true;
            this.mark1Button.Click += new System.EventHandler(this.mark1Button_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.buttonClearHistory);
            this.groupBox7.Controls.Add(this.trigRcvListBox);
            this.groupBox7.Location = new System.Drawing.Point(6, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(234, 200);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Recieved Triggers";
            // 
            // buttonClearHistory
            // 
            this.buttonClearHistory.Location = new System.Drawing.Point(6, 171);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(222, 23);
            this.buttonClearHistory.TabIndex = 1;
            this.buttonClearHistory.Text = "Clear History";
            this.buttonClearHistory.UseVisualStyleBackColor = true;
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // trigRcvListBox
            // 
            this.trigRcvListBox.FormattingEnabled = true;
            this.trigRcvListBox.Location = new System.Drawing.Point(6, 19);
            this.trigRcvListBox.Name = "trigRcvListBox";
            this.trigRcvListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.trigRcvListBox.Size = new System.Drawing.Size(222, 147);
            this.trigRcvListBox.TabIndex = 0;
            // 
            // tabDevStatus
            // 
            this.tabDevStatus.Controls.Add(this.groupBox12);
            this.tabDevStatus.Controls.Add(this.groupBox11);
            this.tabDevStatus.Controls.Add(this.groupBox10);
            this.tabDevStatus.Location = new System.Drawing.Point(4, 22);
            this.tabDevStatus.Name = "tabDevStatus";
            this.tabDevStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevStatus.Size = new System.Drawing.Size(244, 609);
            this.tabDevStatus.TabIndex = 4;
            this.tabDevStatus.Text = "Status";
            this.tabDevStatus.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label25);
            this.groupBox12.Controls.Add(this.label24);
            this.groupBox12.Controls.Add(this.textBoxBatteryVoltage2);
            this.groupBox12.Controls.Add(this.batteryBar2);
            this.groupBox12.Controls.Add(this.textBoxBatteryVoltage);
            this.groupBox12.Controls.Add(this.batteryBar);
            this.groupBox12.Location = new System.Drawing.Point(9, 253);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(227, 80);
            this.groupBox12.TabIndex = 7;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Battery Level";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 51);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(39, 13);
            this.label25.TabIndex = 6;
            this.label25.Text = "Batt B:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 26);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(39, 13);
            this.label24.TabIndex = 5;
            this.label24.Text = "Batt A:";
            // 
            // textBoxBatteryVoltage2
            // 
            this.textBoxBatteryVoltage2.Location = new System.Drawing.Point(174, 48);
            this.textBoxBatteryVoltage2.Name = "textBoxBatteryVoltage2";
            this.textBoxBatteryVoltage2.Size = new System.Drawing.Size(47, 20);
            this.textBoxBatteryVoltage2.TabIndex = 4;
            this.textBoxBatteryVoltage2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // batteryBar2
            // 
            this.batteryBar2.Location = new System.Drawing.Point(51, 48);
            this.batteryBar2.Name = "batteryBar2";
            this.batteryBar2.Size = new System.Drawing.Size(117, 23);
            this.batteryBar2.TabIndex = 3;
            // 
            // textBoxBatteryVoltage
            // 
            this.textBoxBatteryVoltage.Location = new System.Drawing.Point(174, 19);
            this.textBoxBatteryVoltage.Name = "textBoxBatteryVoltage";
            this.textBoxBatteryVoltage.Size = new System.Drawing.Size(47, 20);
            this.textBoxBatteryVoltage.TabIndex = 2;
            this.textBoxBatteryVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // batteryBar
            // 
            this.batteryBar.Location = new System.Drawing.Point(51, 19);
            this.batteryBar.Name = "batteryBar";
            this.batteryBar.Size = new System.Drawing.Size(117, 23);
            this.batteryBar.TabIndex = 1;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.textBoxSpO2);
            this.groupBox11.Controls.Add(this.label37);
            this.groupBox11.Controls.Add(this.label38);
            this.groupBox11.Controls.Add(this.textBoxTemp);
            this.groupBox11.Controls.Add(this.textBoxHR);
            this.groupBox11.Controls.Add(this.label39);
            this.groupBox11.Location = new System.Drawing.Point(9, 142);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(227, 104);
            this.groupBox11.TabIndex = 6;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "AIM Sensors";
            // 
            // textBoxSpO2
            // 
            this.textBoxSpO2.Location = new System.Drawing.Point(127, 46);
            this.textBoxSpO2.Name = "textBoxSpO2";
            this.textBoxSpO2.Size = new System.Drawing.Size(94, 20);
            this.textBoxSpO2.TabIndex = 5;
            this.textBoxSpO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 75);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(70, 13);
            this.label37.TabIndex = 4;
            this.label37.Text = "Temperature:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 49);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(37, 13);
            this.label38.TabIndex = 3;
            this.label38.Text = "SpO2:";
            // 
            // textBoxTemp
            // 
            this.textBoxTemp.Location = new System.Drawing.Point(127, 72);
            this.textBoxTemp.Name = "textBoxTemp";
            this.textBoxTemp.Size = new System.Drawing.Size(94, 20);
            this.textBoxTemp.TabIndex = 2;
            this.textBoxTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxHR
            // 
            this.textBoxHR.Location = new System.Drawing.Point(127, 19);
            this.textBoxHR.Name = "textBoxHR";
            this.textBoxHR.Size = new System.Drawing.Size(94, 20);
            this.textBoxHR.TabIndex = 1;
            this.textBoxHR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 22);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(62, 13);
            this.label39.TabIndex = 0;
            this.label39.Text = "Heart Rate:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.textBoxRxRate);
            this.groupBox10.Controls.Add(this.textBoxCompressionRate);
            this.groupBox10.Controls.Add(this.label23);
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.textBoxLostPackets);
            this.groupBox10.Controls.Add(this.textBoxDataRate);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Location = new System.Drawing.Point(9, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(227, 130);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Transmission";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 101);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(76, 13);
            this.label45.TabIndex = 7;
            this.label45.Text = "RX Rate (sps):";
            // 
            // textBoxRxRate
            // 
            this.textBoxRxRate.Location = new System.Drawing.Point(127, 97);
            this.textBoxRxRate.Name = "textBoxRxRate";
            this.textBoxRxRate.Size = new System.Drawing.Size(94, 20);
            this.textBoxRxRate.TabIndex = 6;
            this.textBoxRxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxCompressionRate
            // 
            this.textBoxCompressionRate.Location = new System.Drawing.Point(127, 46);
            this.textBoxCompressionRate.Name = "textBoxCompressionRate";
            this.textBoxCompressionRate.Size = new System.Drawing.Size(94, 20);
            this.textBoxCompressionRate.TabIndex = 5;
            this.textBoxCompressionRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 75);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(72, 13);
            this.label23.TabIndex = 4;
            this.label23.Text = "Lost Packets:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 49);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(98, 13);
            this.label22.TabIndex = 3;
            this.label22.Text = "Compression Ratio:";
            // 
            // textBoxLostPackets
            // 
            this.textBoxLostPackets.Location = new System.Drawing.Point(127, 72);
            this.textBoxLostPackets.Name = "textBoxLostPackets";
            this.textBoxLostPackets.Size = new System.Drawing.Size(94, 20);
            this.textBoxLostPackets.TabIndex = 2;
            this.textBoxLostPackets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxDataRate
            // 
            this.textBoxDataRate.Location = new System.Drawing.Point(127, 19);
            this.textBoxDataRate.Name = "textBoxDataRate";
            this.textBoxDataRate.Size = new System.Drawing.Size(94, 20);
            this.textBoxDataRate.TabIndex = 1;
            this.textBoxDataRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Data Rate:";
            // 
            // handlerWorker
            // 
            this.handlerWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.handlerWorker_DoWork);
            this.handlerWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.handlerWorker_RunWorkerCompleted);
            // 
            // asrCalibLabel
            // 
            this.asrCalibLabel.AutoSize = true;
            this.asrCalibLabel.Location = new System.Drawing.Point(6, 24);
            this.asrCalibLabel.Name = "asrCalibLabel";
            this.asrCalibLabel.Size = new System.Drawing.Size(95, 13);
            this.asrCalibLabel.TabIndex = 1;
            // 
            // asrCalibComboBox
            // 
            this.asrCalibComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.asrCalibComboBox.FormattingEnabled = true;
            this.asrCalibComboBox.Items.AddRange(new object[] {
            "20",
            "30",
            "60",
            "90",
            "120",
            "240"});
            this.asrCalibComboBox.Location = new System.Drawing.Point(107, 21);
            this.asrCalibComboBox.Name = "asrCalibComboBox";
            this.asrCalibComboBox.Size = new System.Drawing.Size(78, 21);
            this.asrCalibComboBox.TabIndex = 16;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(191, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(24, 13);
            this.label15.TabIndex = 17;
            // 
            // asrCalibButton
            // 
            this.asrCalibButton.Location = new System.Drawing.Point(6, 57);
            this.asrCalibButton.Name = "asrCalibButton";
            this.asrCalibButton.Size = new System.Drawing.Size(222, 23);
            this.asrCalibButton.TabIndex = 18;
            this.asrCalibButton.Text = "Calibrate";
            this.asrCalibButton.UseVisualStyleBackColor = true;
            this.asrCalibButton.Click += new System.EventHandler(this.asrCalibButton_Click);
            // 
            // asrStartButton
            // 
            this.asrStartButton.Location = new System.Drawing.Point(6, 115);
            this.asrStartButton.Name = "asrStartButton";
            this.asrStartButton.Size = new System.Drawing.Size(222, 23);
            this.asrStartButton.TabIndex = 18;
            this.asrStartButton.Text = "Start ASR";
            this.asrStartButton.UseVisualStyleBackColor = true;
            this.asrStartButton.Click += new System.EventHandler(this.asrStartButton_Click);
            // 
            // progressASRCalib
            // 
            this.progressASRCalib.Location = new System.Drawing.Point(6, 86);
            this.progressASRCalib.Name = "progressASRCalib";
            this.progressASRCalib.Size = new System.Drawing.Size(222, 23);
            this.progressASRCalib.TabIndex = 19;
            // 
            // buttonRecordASR
            // 
            this.buttonRecordASR.Location = new System.Drawing.Point(9, 45);
            this.buttonRecordASR.Name = "buttonRecordASR";
            this.buttonRecordASR.Size = new System.Drawing.Size(219, 23);
            this.buttonRecordASR.TabIndex = 0;
            this.buttonRecordASR.Text = "Record Artifact Corrected EEG";
            this.buttonRecordASR.UseVisualStyleBackColor = true;
            this.buttonRecordASR.Click += new System.EventHandler(this.buttonRecordASR_Click);
            // 
            // textBoxASRRecordLength
            // 
            this.textBoxASRRecordLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxASRRecordLength.Location = new System.Drawing.Point(9, 19);
            this.textBoxASRRecordLength.Name = "textBoxASRRecordLength";
            this.textBoxASRRecordLength.ReadOnly = true;
            this.textBoxASRRecordLength.Size = new System.Drawing.Size(219, 20);
            this.textBoxASRRecordLength.TabIndex = 1;
            this.textBoxASRRecordLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mainDisplayPanel
            // 
            this.mainDisplayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainDisplayPanel.Location = new System.Drawing.Point(0, 24);
            this.mainDisplayPanel.Margin = new System.Windows.Forms.Padding(10);
            this.mainDisplayPanel.Name = "mainDisplayPanel";
            this.mainDisplayPanel.Size = new System.Drawing.Size(932, 635);
            this.mainDisplayPanel.TabIndex = 3;
            // 
            // CogGUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 681);
            this.Controls.Add(this.mainDisplayPanel);
            this.Controls.Add(this.tabDevControl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1194, 622);
            this.Name = "CogGUIForm";
            this.Text = "SOLVIMEX Acquisition";
            this.Load += new System.EventHandler(this.CogGUIForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabDevControl.ResumeLayout(false);
            this.deviceTabPage.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHr)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.displayTabPage.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshNumeric)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.channelTabPage.ResumeLayout(false);
            this.elecPanel.ResumeLayout(false);
            this.markerTabPage.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortNumber)).EndInit();
            this.groupBoxTriggerStat.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tabDevStatus.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabDevControl;
        private System.Windows.Forms.TabPage deviceTabPage;
        private System.Windows.Forms.TabPage displayTabPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox devFoundList;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDevChs;
        private System.Windows.Forms.CheckBox checkBoxDevAux;
        private System.Windows.Forms.CheckBox checkBoxDevAcc;
        private System.Windows.Forms.Button buttonDevConnect;
        private System.ComponentModel.BackgroundWorker displayWorker;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabPage channelTabPage;
        private System.Windows.Forms.TabPage markerTabPage;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button mark8Button;
        private System.Windows.Forms.Button mark7Button;
        private System.Windows.Forms.Button mark6Button;
        private System.Windows.Forms.Button mark5Button;
        private System.Windows.Forms.Button mark4Button;
        private System.Windows.Forms.Button mark3Button;
        private System.Windows.Forms.Button mark2Button;
        private System.Windows.Forms.Button mark1Button;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.ListBox trigRcvListBox;
        private System.Windows.Forms.ComboBox dispLPComboBox;
        private System.Windows.Forms.ComboBox dispHPComboBox;
        private System.Windows.Forms.ComboBox dispNumCurPageComboBox;
        private System.Windows.Forms.ComboBox dispNumChannelsPageComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ListView channelListView;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.Button recordButton;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button startLSLButton;
        private System.Windows.Forms.Panel elecPanel;
        private System.Windows.Forms.ToolStripMenuItem loadDeviceConfigToolStripMenuItem;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox timeComboBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox dispScaleComboBox;
        private System.Windows.Forms.TextBox devSampleRateBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button buttonImpOff;
        private System.Windows.Forms.Button buttonImpOn;
        private System.ComponentModel.BackgroundWorker handlerWorker;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baudRateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem threeMbitMenu;
        private System.Windows.Forms.ToolStripMenuItem oneMbitMenu;
        private System.Windows.Forms.ToolStripMenuItem nineKbitMenu;
        private System.Windows.Forms.Button impLargeButton;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox accScaleComboBox;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox extScaleComboBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button startRDAButton;
        private System.Windows.Forms.Label asrCalibLabel;
        private System.Windows.Forms.ComboBox asrCalibComboBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button asrCalibButton;
        private System.Windows.Forms.Button asrStartButton;
        private System.Windows.Forms.ProgressBar progressASRCalib;
        private System.Windows.Forms.Button buttonRecordASR;
        private System.Windows.Forms.TextBox textBoxASRRecordLength;
        private System.Windows.Forms.Panel mainDisplayPanel;
        private System.Windows.Forms.ToolStripMenuItem twelveMbitMenu;
        private System.Windows.Forms.ToolStripMenuItem sixMbitMenu;
        private System.Windows.Forms.TabPage tabDevStatus;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxDataRate;
        private System.Windows.Forms.TextBox textBoxLostPackets;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBoxTriggerStat;
        private System.Windows.Forms.TextBox textBoxCompressionRate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonRecordSD;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.NumericUpDown tcpPortNumber;
        private System.Windows.Forms.Button buttonStartTCP;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label labelTriggerStatus;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox auxScaleComboBox;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox ppgScaleComboBox;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox gsrScaleComboBox;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox respScaleComboBox;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox exgScaleComboBox;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox textBoxSpO2;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBoxTemp;
        private System.Windows.Forms.TextBox textBoxHR;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown numericSec;
        private System.Windows.Forms.NumericUpDown numericMin;
        private System.Windows.Forms.NumericUpDown numericHr;
        private System.Windows.Forms.CheckBox checkBoxTimer;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage2;
        private System.Windows.Forms.ProgressBar batteryBar2;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage;
        private System.Windows.Forms.ProgressBar batteryBar;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ToolStripMenuItem manualBaudMenu;
        private System.Windows.Forms.ToolStripMenuItem inputShortTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableAutoconfigureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem channelDiagnosticsToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox textBoxRxRate;
        private System.Windows.Forms.Label labelTC;
        private System.Windows.Forms.ToolStripMenuItem encryptedStreamToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.NumericUpDown threshNumeric;
    }
}
