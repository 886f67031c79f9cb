namespace OblaTro.Main_GUI
{
    partial class DiagWindow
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
            this.diagListView = new System.Windows.Forms.ListView();
            this.groupBoxLimits = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.peakMaxValue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.peakMinValue = new System.Windows.Forms.NumericUpDown();
            this.dcCheck = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lpfValue = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peakMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lpfValue)).BeginInit();
            this.SuspendLayout();
            // 
            // diagListView
            // 
            this.diagListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagListView.Location = new System.Drawing.Point(0, 0);
            this.diagListView.Name = "diagListView";
            this.diagListView.Size = new System.Drawing.Size(484, 351);
            this.diagListView.TabIndex = 0;
            this.diagListView.UseCompatibleStateImageBehavior = false;
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.Controls.Add(this.label4);
            this.groupBoxLimits.Controls.Add(this.peakMaxValue);
            this.groupBoxLimits.Controls.Add(this.label3);
            this.groupBoxLimits.Controls.Add(this.peakMinValue);
            this.groupBoxLimits.Controls.Add(this.dcCheck);
            this.groupBoxLimits.Controls.Add(this.label2);
            this.groupBoxLimits.Controls.Add(this.lpfValue);
            this.groupBoxLimits.Controls.Add(this.label1);
            this.groupBoxLimits.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxLimits.Location = new System.Drawing.Point(0, 351);
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.Size = new System.Drawing.Size(484, 80);
            this.groupBoxLimits.TabIndex = 1;
            this.groupBoxLimits.TabStop = false;
            this.groupBoxLimits.Text = "Test Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Low Pass:";
            // 
            // lpfValue
            // 
            this.lpfValue.Location = new System.Drawing.Point(90, 19);
            this.lpfValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.lpfValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lpfValue.Name = "lpfValue";
            this.lpfValue.Size = new System.Drawing.Size(80, 20);
            this.lpfValue.TabIndex = 1;
            this.lpfValue.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(176, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Hz";
            // 
            // dcCheck
            // 
            this.dcCheck.AutoSize = true;
            this.dcCheck.Checked = true;
            this.dcCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dcCheck.Location = new System.Drawing.Point(260, 22);
            this.dcCheck.Name = "dcCheck";
            this.dcCheck.Size = new System.Drawing.Size(84, 17);
            this.dcCheck.TabIndex = 3;
            this.dcCheck.Text = "Remove DC";
            this.dcCheck.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Pk to Pk Min (\u03BCV):";
            // 
            // peakMinValue
            // 
            this.peakMinValue.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.peakMinValue.Location = new System.Drawing.Point(120, 47);
            this.peakMinValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.peakMinValue.Name = "peakMinValue";
            this.peakMinValue.Size = new System.Drawing.Size(80, 20);
            this.peakMinValue.TabIndex = 5;
            this.peakMinValue.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Max (\u03BCV):";
            // 
            // peakMaxValue
            // 
            this.peakMaxValue.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.peakMaxValue.Location = new System.Drawing.Point(330, 47);
            this.peakMaxValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.peakMaxValue.Name = "peakMaxValue";
            this.peakMaxValue.Size = new System.Drawing.Size(80, 20);
            this.peakMaxValue.TabIndex = 7;
            this.peakMaxValue.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // DiagWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 431);
            this.Controls.Add(this.diagListView);
            this.Controls.Add(this.groupBoxLimits);
            this.Name = "DiagWindow";
            this.Text = "Channel Diagnostics";
            this.groupBoxLimits.ResumeLayout(false);
            this.groupBoxLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peakMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lpfValue)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.ListView diagListView;
        private System.Windows.Forms.GroupBox groupBoxLimits;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown lpfValue;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.CheckBox dcCheck;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown peakMinValue;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.NumericUpDown peakMaxValue;
    }
}
