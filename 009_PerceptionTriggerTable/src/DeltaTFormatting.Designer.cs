namespace Perception.TriggerTable
{
    partial class DeltaTFormatting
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblNumberOfDigits = new System.Windows.Forms.Label();
            this.nupDTDigits = new System.Windows.Forms.NumericUpDown();
            this.radioSeconds = new System.Windows.Forms.RadioButton();
            this.radioHHMMSS = new System.Windows.Forms.RadioButton();
            this.lblNumberOfDecimals = new System.Windows.Forms.Label();
            this.nupDTDecimals = new System.Windows.Forms.NumericUpDown();
            this.lblBeforeSeparator = new System.Windows.Forms.Label();
            this.updBeforeSeparator = new System.Windows.Forms.NumericUpDown();
            this.lblAfterSeparator = new System.Windows.Forms.Label();
            this.updAfterSeparator = new System.Windows.Forms.NumericUpDown();
            this.cmbNotation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSeconds = new System.Windows.Forms.Panel();
            this.radioAutoFormat = new System.Windows.Forms.RadioButton();
            this.pnlAuto = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nupDT_ThresholdLevel = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nupDTDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupDTDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updBeforeSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updAfterSeparator)).BeginInit();
            this.pnlSeconds.SuspendLayout();
            this.pnlAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDT_ThresholdLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumberOfDigits
            // 
            this.lblNumberOfDigits.AutoSize = true;
            this.lblNumberOfDigits.Location = new System.Drawing.Point(3, 32);
            this.lblNumberOfDigits.Name = "lblNumberOfDigits";
            this.lblNumberOfDigits.Size = new System.Drawing.Size(86, 13);
            this.lblNumberOfDigits.TabIndex = 2;
            this.lblNumberOfDigits.Text = "Number of &digits:";
            // 
            // nupDTDigits
            // 
            this.nupDTDigits.Location = new System.Drawing.Point(113, 30);
            this.nupDTDigits.Name = "nupDTDigits";
            this.nupDTDigits.Size = new System.Drawing.Size(37, 20);
            this.nupDTDigits.TabIndex = 3;
            this.nupDTDigits.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // radioSeconds
            // 
            this.radioSeconds.AutoSize = true;
            this.radioSeconds.Location = new System.Drawing.Point(12, 60);
            this.radioSeconds.Name = "radioSeconds";
            this.radioSeconds.Size = new System.Drawing.Size(67, 17);
            this.radioSeconds.TabIndex = 3;
            this.radioSeconds.Tag = "0";
            this.radioSeconds.Text = "&Seconds";
            this.radioSeconds.UseVisualStyleBackColor = true;
            this.radioSeconds.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // radioHHMMSS
            // 
            this.radioHHMMSS.AutoSize = true;
            this.radioHHMMSS.Checked = true;
            this.radioHHMMSS.Location = new System.Drawing.Point(12, 3);
            this.radioHHMMSS.Name = "radioHHMMSS";
            this.radioHHMMSS.Size = new System.Drawing.Size(69, 17);
            this.radioHHMMSS.TabIndex = 0;
            this.radioHHMMSS.Tag = "1";
            this.radioHHMMSS.Text = "&hh:mm:ss";
            this.radioHHMMSS.UseVisualStyleBackColor = true;
            this.radioHHMMSS.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // lblNumberOfDecimals
            // 
            this.lblNumberOfDecimals.AutoSize = true;
            this.lblNumberOfDecimals.Location = new System.Drawing.Point(31, 26);
            this.lblNumberOfDecimals.Name = "lblNumberOfDecimals";
            this.lblNumberOfDecimals.Size = new System.Drawing.Size(103, 13);
            this.lblNumberOfDecimals.TabIndex = 1;
            this.lblNumberOfDecimals.Text = "&Number of decimals:";
            // 
            // nupDTDecimals
            // 
            this.nupDTDecimals.Location = new System.Drawing.Point(140, 24);
            this.nupDTDecimals.Name = "nupDTDecimals";
            this.nupDTDecimals.Size = new System.Drawing.Size(37, 20);
            this.nupDTDecimals.TabIndex = 2;
            this.nupDTDecimals.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // lblBeforeSeparator
            // 
            this.lblBeforeSeparator.AutoSize = true;
            this.lblBeforeSeparator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBeforeSeparator.Location = new System.Drawing.Point(3, 66);
            this.lblBeforeSeparator.Name = "lblBeforeSeparator";
            this.lblBeforeSeparator.Size = new System.Drawing.Size(88, 13);
            this.lblBeforeSeparator.TabIndex = 4;
            this.lblBeforeSeparator.Text = "&Before separator:";
            // 
            // updBeforeSeparator
            // 
            this.updBeforeSeparator.Location = new System.Drawing.Point(113, 64);
            this.updBeforeSeparator.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updBeforeSeparator.Name = "updBeforeSeparator";
            this.updBeforeSeparator.Size = new System.Drawing.Size(37, 20);
            this.updBeforeSeparator.TabIndex = 5;
            this.updBeforeSeparator.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // lblAfterSeparator
            // 
            this.lblAfterSeparator.AutoSize = true;
            this.lblAfterSeparator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAfterSeparator.Location = new System.Drawing.Point(3, 92);
            this.lblAfterSeparator.Name = "lblAfterSeparator";
            this.lblAfterSeparator.Size = new System.Drawing.Size(79, 13);
            this.lblAfterSeparator.TabIndex = 6;
            this.lblAfterSeparator.Text = "&After separator:";
            // 
            // updAfterSeparator
            // 
            this.updAfterSeparator.Location = new System.Drawing.Point(113, 90);
            this.updAfterSeparator.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updAfterSeparator.Name = "updAfterSeparator";
            this.updAfterSeparator.Size = new System.Drawing.Size(37, 20);
            this.updAfterSeparator.TabIndex = 7;
            this.updAfterSeparator.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // cmbNotation
            // 
            this.cmbNotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotation.FormattingEnabled = true;
            this.cmbNotation.Items.AddRange(new object[] {
            "Engineering",
            "Scientific",
            "Fixed point",
            "Floating point"});
            this.cmbNotation.Location = new System.Drawing.Point(113, 3);
            this.cmbNotation.Name = "cmbNotation";
            this.cmbNotation.Size = new System.Drawing.Size(135, 21);
            this.cmbNotation.TabIndex = 1;
            this.cmbNotation.SelectedIndexChanged += new System.EventHandler(this.cmbNotation_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "N&otation:";
            // 
            // pnlSeconds
            // 
            this.pnlSeconds.Controls.Add(this.lblNumberOfDigits);
            this.pnlSeconds.Controls.Add(this.cmbNotation);
            this.pnlSeconds.Controls.Add(this.nupDTDigits);
            this.pnlSeconds.Controls.Add(this.label2);
            this.pnlSeconds.Controls.Add(this.updBeforeSeparator);
            this.pnlSeconds.Controls.Add(this.lblAfterSeparator);
            this.pnlSeconds.Controls.Add(this.lblBeforeSeparator);
            this.pnlSeconds.Controls.Add(this.updAfterSeparator);
            this.pnlSeconds.Location = new System.Drawing.Point(28, 84);
            this.pnlSeconds.Name = "pnlSeconds";
            this.pnlSeconds.Size = new System.Drawing.Size(255, 116);
            this.pnlSeconds.TabIndex = 4;
            // 
            // radioAutoFormat
            // 
            this.radioAutoFormat.AutoSize = true;
            this.radioAutoFormat.Location = new System.Drawing.Point(12, 219);
            this.radioAutoFormat.Name = "radioAutoFormat";
            this.radioAutoFormat.Size = new System.Drawing.Size(47, 17);
            this.radioAutoFormat.TabIndex = 5;
            this.radioAutoFormat.Tag = "2";
            this.radioAutoFormat.Text = "&Auto";
            this.radioAutoFormat.UseVisualStyleBackColor = true;
            this.radioAutoFormat.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // pnlAuto
            // 
            this.pnlAuto.Controls.Add(this.label4);
            this.pnlAuto.Controls.Add(this.nupDT_ThresholdLevel);
            this.pnlAuto.Controls.Add(this.label3);
            this.pnlAuto.Controls.Add(this.label1);
            this.pnlAuto.Location = new System.Drawing.Point(29, 240);
            this.pnlAuto.Name = "pnlAuto";
            this.pnlAuto.Size = new System.Drawing.Size(246, 74);
            this.pnlAuto.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 44);
            this.label1.TabIndex = 3;
            this.label1.Text = "If ΔT is below the treshold level it will be expressed in seconds else the hh:mm:ss format will be used.\r\n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(3, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Threshold level:";
            // 
            // nupDT_ThresholdLevel
            // 
            this.nupDT_ThresholdLevel.Location = new System.Drawing.Point(112, 47);
            this.nupDT_ThresholdLevel.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nupDT_ThresholdLevel.Name = "nupDT_ThresholdLevel";
            this.nupDT_ThresholdLevel.Size = new System.Drawing.Size(78, 20);
            this.nupDT_ThresholdLevel.TabIndex = 5;
            this.nupDT_ThresholdLevel.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(193, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "seconds";
            // 
            // DeltaTFormatting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAuto);
            this.Controls.Add(this.radioAutoFormat);
            this.Controls.Add(this.pnlSeconds);
            this.Controls.Add(this.radioSeconds);
            this.Controls.Add(this.radioHHMMSS);
            this.Controls.Add(this.lblNumberOfDecimals);
            this.Controls.Add(this.nupDTDecimals);
            this.Name = "DeltaTFormatting";
            this.Size = new System.Drawing.Size(286, 327);
            ((System.ComponentModel.ISupportInitialize)(this.nupDTDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupDTDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updBeforeSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updAfterSeparator)).EndInit();
            this.pnlSeconds.ResumeLayout(false);
            this.pnlSeconds.PerformLayout();
            this.pnlAuto.ResumeLayout(false);
            this.pnlAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDT_ThresholdLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblNumberOfDigits;
        private System.Windows.Forms.NumericUpDown nupDTDigits;
        private System.Windows.Forms.RadioButton radioSeconds;
        private System.Windows.Forms.RadioButton radioHHMMSS;
        private System.Windows.Forms.Label lblNumberOfDecimals;
        private System.Windows.Forms.NumericUpDown nupDTDecimals;
        private System.Windows.Forms.Label lblBeforeSeparator;
        private System.Windows.Forms.NumericUpDown updBeforeSeparator;
        private System.Windows.Forms.Label lblAfterSeparator;
        private System.Windows.Forms.NumericUpDown updAfterSeparator;
        private System.Windows.Forms.ComboBox cmbNotation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlSeconds;
        private System.Windows.Forms.RadioButton radioAutoFormat;
        private System.Windows.Forms.Panel pnlAuto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nupDT_ThresholdLevel;
        private System.Windows.Forms.Label label3;
    }
}
