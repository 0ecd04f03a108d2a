namespace Perception.TriggerTableEx
{
    partial class DeltaTFormatting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeltaTFormatting));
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
            this.label4 = new System.Windows.Forms.Label();
            this.nupDT_ThresholdLevel = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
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
            resources.ApplyResources(this.lblNumberOfDigits, "lblNumberOfDigits");
            this.lblNumberOfDigits.Name = "lblNumberOfDigits";
            // 
            // nupDTDigits
            // 
            resources.ApplyResources(this.nupDTDigits, "nupDTDigits");
            this.nupDTDigits.Name = "nupDTDigits";
            this.nupDTDigits.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // radioSeconds
            // 
            resources.ApplyResources(this.radioSeconds, "radioSeconds");
            this.radioSeconds.Name = "radioSeconds";
            this.radioSeconds.Tag = "0";
            this.radioSeconds.UseVisualStyleBackColor = true;
            this.radioSeconds.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // radioHHMMSS
            // 
            resources.ApplyResources(this.radioHHMMSS, "radioHHMMSS");
            this.radioHHMMSS.Checked = true;
            this.radioHHMMSS.Name = "radioHHMMSS";
            this.radioHHMMSS.TabStop = true;
            this.radioHHMMSS.Tag = "1";
            this.radioHHMMSS.UseVisualStyleBackColor = true;
            this.radioHHMMSS.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // lblNumberOfDecimals
            // 
            resources.ApplyResources(this.lblNumberOfDecimals, "lblNumberOfDecimals");
            this.lblNumberOfDecimals.Name = "lblNumberOfDecimals";
            // 
            // nupDTDecimals
            // 
            resources.ApplyResources(this.nupDTDecimals, "nupDTDecimals");
            this.nupDTDecimals.Name = "nupDTDecimals";
            this.nupDTDecimals.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblBeforeSeparator
            // 
            resources.ApplyResources(this.lblBeforeSeparator, "lblBeforeSeparator");
            this.lblBeforeSeparator.Name = "lblBeforeSeparator";
            // 
            // updBeforeSeparator
            // 
            resources.ApplyResources(this.updBeforeSeparator, "updBeforeSeparator");
            this.updBeforeSeparator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updBeforeSeparator.Name = "updBeforeSeparator";
            this.updBeforeSeparator.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblAfterSeparator
            // 
            resources.ApplyResources(this.lblAfterSeparator, "lblAfterSeparator");
            this.lblAfterSeparator.Name = "lblAfterSeparator";
            // 
            // updAfterSeparator
            // 
            resources.ApplyResources(this.updAfterSeparator, "updAfterSeparator");
            this.updAfterSeparator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updAfterSeparator.Name = "updAfterSeparator";
            this.updAfterSeparator.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // cmbNotation
            // 
            resources.ApplyResources(this.cmbNotation, "cmbNotation");
            this.cmbNotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotation.FormattingEnabled = true;
            this.cmbNotation.Items.AddRange(new object[] {
            resources.GetString("cmbNotation.Items"),
            resources.GetString("cmbNotation.Items1"),
            resources.GetString("cmbNotation.Items2"),
            resources.GetString("cmbNotation.Items3")});
            this.cmbNotation.Name = "cmbNotation";
            this.cmbNotation.SelectedIndexChanged += new System.EventHandler(this.cmbNotation_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnlSeconds
            // 
            resources.ApplyResources(this.pnlSeconds, "pnlSeconds");
            this.pnlSeconds.Controls.Add(this.lblNumberOfDigits);
            this.pnlSeconds.Controls.Add(this.cmbNotation);
            this.pnlSeconds.Controls.Add(this.nupDTDigits);
            this.pnlSeconds.Controls.Add(this.label2);
            this.pnlSeconds.Controls.Add(this.updBeforeSeparator);
            this.pnlSeconds.Controls.Add(this.lblAfterSeparator);
            this.pnlSeconds.Controls.Add(this.lblBeforeSeparator);
            this.pnlSeconds.Controls.Add(this.updAfterSeparator);
            this.pnlSeconds.Name = "pnlSeconds";
            // 
            // radioAutoFormat
            // 
            resources.ApplyResources(this.radioAutoFormat, "radioAutoFormat");
            this.radioAutoFormat.Name = "radioAutoFormat";
            this.radioAutoFormat.Tag = "2";
            this.radioAutoFormat.UseVisualStyleBackColor = true;
            this.radioAutoFormat.CheckedChanged += new System.EventHandler(this.radioSeconds_CheckedChanged);
            // 
            // pnlAuto
            // 
            resources.ApplyResources(this.pnlAuto, "pnlAuto");
            this.pnlAuto.Controls.Add(this.label4);
            this.pnlAuto.Controls.Add(this.nupDT_ThresholdLevel);
            this.pnlAuto.Controls.Add(this.label3);
            this.pnlAuto.Controls.Add(this.label1);
            this.pnlAuto.Name = "pnlAuto";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nupDT_ThresholdLevel
            // 
            resources.ApplyResources(this.nupDT_ThresholdLevel, "nupDT_ThresholdLevel");
            this.nupDT_ThresholdLevel.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nupDT_ThresholdLevel.Name = "nupDT_ThresholdLevel";
            this.nupDT_ThresholdLevel.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DeltaTFormatting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAuto);
            this.Controls.Add(this.radioAutoFormat);
            this.Controls.Add(this.pnlSeconds);
            this.Controls.Add(this.radioSeconds);
            this.Controls.Add(this.radioHHMMSS);
            this.Controls.Add(this.lblNumberOfDecimals);
            this.Controls.Add(this.nupDTDecimals);
            this.Name = "DeltaTFormatting";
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
