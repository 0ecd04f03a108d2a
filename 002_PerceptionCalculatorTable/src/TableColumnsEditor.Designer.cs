namespace Perception.CalculatorTable
{
    partial class TableColumnsEditor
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
            this.checkedListBoxColumns = new System.Windows.Forms.CheckedListBox();
            this.cbxDisplays2 = new System.Windows.Forms.ComboBox();
            this.rbDataBetweenCursors = new System.Windows.Forms.RadioButton();
            this.cbxDisplays1 = new System.Windows.Forms.ComboBox();
            this.rbDisplayedDataDisplay = new System.Windows.Forms.RadioButton();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.rbTimeInterval = new System.Windows.Forms.RadioButton();
            this.rbCompleteRecording = new System.Windows.Forms.RadioButton();
            this.dssStartTime = new Perception.NavigatorTrees.DataSourceSelector();
            this.dssEndTime = new Perception.NavigatorTrees.DataSourceSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCalculationInterval = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlStatPeak2Peak = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtHeaderStatB = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nupPeak2PeakBBins = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPeak2PeakBPercentage = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHeaderStatA = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nupPeak2PeakABins = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPeak2PeakAPercentage = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlCalculationInterval.SuspendLayout();
            this.pnlStatPeak2Peak.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPeak2PeakBBins)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPeak2PeakABins)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxColumns
            // 
            this.checkedListBoxColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkedListBoxColumns.FormattingEnabled = true;
            this.checkedListBoxColumns.Location = new System.Drawing.Point(6, 29);
            this.checkedListBoxColumns.Name = "checkedListBoxColumns";
            this.checkedListBoxColumns.Size = new System.Drawing.Size(171, 424);
            this.checkedListBoxColumns.TabIndex = 1;
            // 
            // cbxDisplays2
            // 
            this.cbxDisplays2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplays2.FormattingEnabled = true;
            this.cbxDisplays2.Location = new System.Drawing.Point(196, 164);
            this.cbxDisplays2.Name = "cbxDisplays2";
            this.cbxDisplays2.Size = new System.Drawing.Size(121, 21);
            this.cbxDisplays2.TabIndex = 10;
            // 
            // rbDataBetweenCursors
            // 
            this.rbDataBetweenCursors.AutoSize = true;
            this.rbDataBetweenCursors.Location = new System.Drawing.Point(6, 164);
            this.rbDataBetweenCursors.Name = "rbDataBetweenCursors";
            this.rbDataBetweenCursors.Size = new System.Drawing.Size(179, 17);
            this.rbDataBetweenCursors.TabIndex = 9;
            this.rbDataBetweenCursors.TabStop = true;
            this.rbDataBetweenCursors.Text = "Data bet&ween cursors of display:";
            this.rbDataBetweenCursors.UseVisualStyleBackColor = true;
            this.rbDataBetweenCursors.CheckedChanged += new System.EventHandler(this.RadioSelectionChanged);
            // 
            // cbxDisplays1
            // 
            this.cbxDisplays1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplays1.FormattingEnabled = true;
            this.cbxDisplays1.Location = new System.Drawing.Point(196, 137);
            this.cbxDisplays1.Name = "cbxDisplays1";
            this.cbxDisplays1.Size = new System.Drawing.Size(121, 21);
            this.cbxDisplays1.TabIndex = 8;
            // 
            // rbDisplayedDataDisplay
            // 
            this.rbDisplayedDataDisplay.AutoSize = true;
            this.rbDisplayedDataDisplay.Location = new System.Drawing.Point(6, 141);
            this.rbDisplayedDataDisplay.Name = "rbDisplayedDataDisplay";
            this.rbDisplayedDataDisplay.Size = new System.Drawing.Size(145, 17);
            this.rbDisplayedDataDisplay.TabIndex = 7;
            this.rbDisplayedDataDisplay.TabStop = true;
            this.rbDisplayedDataDisplay.Text = "&Displayed data of display:";
            this.rbDisplayedDataDisplay.UseVisualStyleBackColor = true;
            this.rbDisplayedDataDisplay.CheckedChanged += new System.EventHandler(this.RadioSelectionChanged);
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(26, 107);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(51, 13);
            this.lblEndTime.TabIndex = 5;
            this.lblEndTime.Text = "&End time:";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(26, 80);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(54, 13);
            this.lblStartTime.TabIndex = 3;
            this.lblStartTime.Text = "&Start time:";
            // 
            // rbTimeInterval
            // 
            this.rbTimeInterval.AutoSize = true;
            this.rbTimeInterval.Location = new System.Drawing.Point(6, 49);
            this.rbTimeInterval.Name = "rbTimeInterval";
            this.rbTimeInterval.Size = new System.Drawing.Size(85, 17);
            this.rbTimeInterval.TabIndex = 2;
            this.rbTimeInterval.TabStop = true;
            this.rbTimeInterval.Text = "&Time interval";
            this.rbTimeInterval.UseVisualStyleBackColor = true;
            this.rbTimeInterval.CheckedChanged += new System.EventHandler(this.RadioSelectionChanged);
            // 
            // rbCompleteRecording
            // 
            this.rbCompleteRecording.AutoSize = true;
            this.rbCompleteRecording.Location = new System.Drawing.Point(6, 26);
            this.rbCompleteRecording.Name = "rbCompleteRecording";
            this.rbCompleteRecording.Size = new System.Drawing.Size(116, 17);
            this.rbCompleteRecording.TabIndex = 1;
            this.rbCompleteRecording.TabStop = true;
            this.rbCompleteRecording.Text = "&Complete recording";
            this.rbCompleteRecording.UseVisualStyleBackColor = true;
            this.rbCompleteRecording.CheckedChanged += new System.EventHandler(this.RadioSelectionChanged);
            // 
            // dssStartTime
            // 
            this.dssStartTime.Location = new System.Drawing.Point(97, 77);
            this.dssStartTime.MaximumSize = new System.Drawing.Size(1000, 24);
            this.dssStartTime.MinimumSize = new System.Drawing.Size(50, 24);
            this.dssStartTime.Name = "dssStartTime";
            this.dssStartTime.Size = new System.Drawing.Size(216, 24);
            this.dssStartTime.TabIndex = 4;
            // 
            // dssEndTime
            // 
            this.dssEndTime.Location = new System.Drawing.Point(97, 104);
            this.dssEndTime.MaximumSize = new System.Drawing.Size(1000, 24);
            this.dssEndTime.MinimumSize = new System.Drawing.Size(50, 24);
            this.dssEndTime.Name = "dssEndTime";
            this.dssEndTime.Size = new System.Drawing.Size(216, 24);
            this.dssEndTime.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Available calculations:";
            // 
            // pnlCalculationInterval
            // 
            this.pnlCalculationInterval.Controls.Add(this.label2);
            this.pnlCalculationInterval.Controls.Add(this.dssEndTime);
            this.pnlCalculationInterval.Controls.Add(this.rbCompleteRecording);
            this.pnlCalculationInterval.Controls.Add(this.dssStartTime);
            this.pnlCalculationInterval.Controls.Add(this.rbTimeInterval);
            this.pnlCalculationInterval.Controls.Add(this.cbxDisplays2);
            this.pnlCalculationInterval.Controls.Add(this.lblStartTime);
            this.pnlCalculationInterval.Controls.Add(this.rbDataBetweenCursors);
            this.pnlCalculationInterval.Controls.Add(this.lblEndTime);
            this.pnlCalculationInterval.Controls.Add(this.cbxDisplays1);
            this.pnlCalculationInterval.Controls.Add(this.rbDisplayedDataDisplay);
            this.pnlCalculationInterval.Location = new System.Drawing.Point(186, 3);
            this.pnlCalculationInterval.Name = "pnlCalculationInterval";
            this.pnlCalculationInterval.Size = new System.Drawing.Size(336, 196);
            this.pnlCalculationInterval.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Calculation interval:";
            // 
            // pnlStatPeak2Peak
            // 
            this.pnlStatPeak2Peak.Controls.Add(this.groupBox2);
            this.pnlStatPeak2Peak.Controls.Add(this.groupBox1);
            this.pnlStatPeak2Peak.Controls.Add(this.label3);
            this.pnlStatPeak2Peak.Location = new System.Drawing.Point(186, 210);
            this.pnlStatPeak2Peak.Name = "pnlStatPeak2Peak";
            this.pnlStatPeak2Peak.Size = new System.Drawing.Size(336, 243);
            this.pnlStatPeak2Peak.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtHeaderStatB);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.nupPeak2PeakBBins);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtPeak2PeakBPercentage);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(6, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(311, 99);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "B";
            // 
            // txtHeaderStatB
            // 
            this.txtHeaderStatB.Location = new System.Drawing.Point(91, 18);
            this.txtHeaderStatB.Name = "txtHeaderStatB";
            this.txtHeaderStatB.Size = new System.Drawing.Size(88, 20);
            this.txtHeaderStatB.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Header text:";
            // 
            // nupPeak2PeakBBins
            // 
            this.nupPeak2PeakBBins.Location = new System.Drawing.Point(91, 70);
            this.nupPeak2PeakBBins.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupPeak2PeakBBins.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupPeak2PeakBBins.Name = "nupPeak2PeakBBins";
            this.nupPeak2PeakBBins.Size = new System.Drawing.Size(86, 20);
            this.nupPeak2PeakBBins.TabIndex = 6;
            this.nupPeak2PeakBBins.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "# of bins:";
            // 
            // txtPeak2PeakBPercentage
            // 
            this.txtPeak2PeakBPercentage.Location = new System.Drawing.Point(91, 44);
            this.txtPeak2PeakBPercentage.Name = "txtPeak2PeakBPercentage";
            this.txtPeak2PeakBPercentage.Size = new System.Drawing.Size(88, 20);
            this.txtPeak2PeakBPercentage.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(185, 47);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "%";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(20, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Percentage:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHeaderStatA);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.nupPeak2PeakABins);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtPeak2PeakAPercentage);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 99);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " A ";
            // 
            // txtHeaderStatA
            // 
            this.txtHeaderStatA.Location = new System.Drawing.Point(91, 18);
            this.txtHeaderStatA.Name = "txtHeaderStatA";
            this.txtHeaderStatA.Size = new System.Drawing.Size(88, 20);
            this.txtHeaderStatA.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Header text:";
            // 
            // nupPeak2PeakABins
            // 
            this.nupPeak2PeakABins.Location = new System.Drawing.Point(91, 70);
            this.nupPeak2PeakABins.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupPeak2PeakABins.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupPeak2PeakABins.Name = "nupPeak2PeakABins";
            this.nupPeak2PeakABins.Size = new System.Drawing.Size(86, 20);
            this.nupPeak2PeakABins.TabIndex = 5;
            this.nupPeak2PeakABins.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "# of bins:";
            // 
            // txtPeak2PeakAPercentage
            // 
            this.txtPeak2PeakAPercentage.Location = new System.Drawing.Point(91, 44);
            this.txtPeak2PeakAPercentage.Name = "txtPeak2PeakAPercentage";
            this.txtPeak2PeakAPercentage.Size = new System.Drawing.Size(88, 20);
            this.txtPeak2PeakAPercentage.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(185, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "%";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Percentage:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Statistical Peak 2 Peak parameters:";
            // 
            // TableColumnsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStatPeak2Peak);
            this.Controls.Add(this.pnlCalculationInterval);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBoxColumns);
            this.Name = "TableColumnsEditor";
            this.Size = new System.Drawing.Size(530, 471);
            this.Load += new System.EventHandler(this.TableColumnsEditor_Load);
            this.Resize += new System.EventHandler(this.TableColumnsEditor_Resize);
            this.pnlCalculationInterval.ResumeLayout(false);
            this.pnlCalculationInterval.PerformLayout();
            this.pnlStatPeak2Peak.ResumeLayout(false);
            this.pnlStatPeak2Peak.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPeak2PeakBBins)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPeak2PeakABins)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckedListBox checkedListBoxColumns;
        private System.Windows.Forms.RadioButton rbTimeInterval;
        private System.Windows.Forms.RadioButton rbCompleteRecording;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.RadioButton rbDataBetweenCursors;
        private System.Windows.Forms.ComboBox cbxDisplays1;
        private System.Windows.Forms.RadioButton rbDisplayedDataDisplay;
        private System.Windows.Forms.ComboBox cbxDisplays2;
        private Perception.NavigatorTrees.DataSourceSelector dssEndTime;
        private Perception.NavigatorTrees.DataSourceSelector dssStartTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlCalculationInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlStatPeak2Peak;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtHeaderStatB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nupPeak2PeakBBins;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPeak2PeakBPercentage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHeaderStatA;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nupPeak2PeakABins;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPeak2PeakAPercentage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
    }
}
