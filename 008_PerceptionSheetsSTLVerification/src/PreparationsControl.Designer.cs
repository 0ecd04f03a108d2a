namespace Perception.Sheets.STLVerification
{
    partial class PreparationsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label41 = new System.Windows.Forms.Label();
            this.btnRecordingOpener = new System.Windows.Forms.Button();
            this.lblMakeActive = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnInitFormulas = new System.Windows.Forms.Button();
            this.btnGetActiveSTCSignal = new System.Windows.Forms.Button();
            this.lblPreparationLabel = new System.Windows.Forms.Label();
            this.txtSTCSignal = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 16);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(464, 13);
            this.label41.TabIndex = 12;
            this.label41.Text = "If you do not have opened a recording yet you can do this quickly via this Open r" +
    "ecording button.";
            // 
            // btnRecordingOpener
            // 
            this.btnRecordingOpener.Location = new System.Drawing.Point(476, 11);
            this.btnRecordingOpener.Name = "btnRecordingOpener";
            this.btnRecordingOpener.Size = new System.Drawing.Size(118, 23);
            this.btnRecordingOpener.TabIndex = 11;
            this.btnRecordingOpener.Text = "&Open recording";
            this.btnRecordingOpener.UseVisualStyleBackColor = true;
            this.btnRecordingOpener.Click += new System.EventHandler(this.btnRecordingOpener_Click);
            // 
            // lblMakeActive
            // 
            this.lblMakeActive.AutoSize = true;
            this.lblMakeActive.Location = new System.Drawing.Point(12, 53);
            this.lblMakeActive.Name = "lblMakeActive";
            this.lblMakeActive.Size = new System.Drawing.Size(532, 26);
            this.lblMakeActive.TabIndex = 10;
            this.lblMakeActive.Text = "Before you can continue drag / drop the {0} signal in the display above.\r\nMake i" +
    "t the active signal and press the Get button below to get the data source name " +
    "of the selected {0} signal.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnInitFormulas);
            this.groupBox1.Controls.Add(this.btnGetActiveSTCSignal);
            this.groupBox1.Controls.Add(this.lblPreparationLabel);
            this.groupBox1.Controls.Add(this.txtSTCSignal);
            this.groupBox1.Location = new System.Drawing.Point(15, 93);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(579, 127);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preparation";
            // 
            // btnInitFormulas
            // 
            this.btnInitFormulas.Location = new System.Drawing.Point(12, 85);
            this.btnInitFormulas.Name = "btnInitFormulas";
            this.btnInitFormulas.Size = new System.Drawing.Size(269, 23);
            this.btnInitFormulas.TabIndex = 0;
            this.btnInitFormulas.Text = "Generate {0} calculating Formulas";
            this.btnInitFormulas.UseVisualStyleBackColor = true;
            this.btnInitFormulas.Click += new System.EventHandler(this.btnInitFormulas_Click);
            // 
            // btnGetActiveSTCSignal
            // 
            this.btnGetActiveSTCSignal.Location = new System.Drawing.Point(287, 41);
            this.btnGetActiveSTCSignal.Name = "btnGetActiveSTCSignal";
            this.btnGetActiveSTCSignal.Size = new System.Drawing.Size(33, 23);
            this.btnGetActiveSTCSignal.TabIndex = 4;
            this.btnGetActiveSTCSignal.Text = "&Get";
            this.btnGetActiveSTCSignal.UseVisualStyleBackColor = true;
            this.btnGetActiveSTCSignal.Click += new System.EventHandler(this.btnGetActiveSTCSignal_Click);
            // 
            // lblPreparationLabel
            // 
            this.lblPreparationLabel.AutoSize = true;
            this.lblPreparationLabel.Location = new System.Drawing.Point(9, 27);
            this.lblPreparationLabel.Name = "lblPreparationLabel";
            this.lblPreparationLabel.Size = new System.Drawing.Size(243, 13);
            this.lblPreparationLabel.TabIndex = 2;
            this.lblPreparationLabel.Text = "The {0} Signal is the active trace of the {0}Display";
            // 
            // txtSTCSignal
            // 
            this.txtSTCSignal.Location = new System.Drawing.Point(12, 43);
            this.txtSTCSignal.Name = "txtSTCSignal";
            this.txtSTCSignal.Size = new System.Drawing.Size(269, 20);
            this.txtSTCSignal.TabIndex = 3;
            // 
            // PreparationsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label41);
            this.Controls.Add(this.btnRecordingOpener);
            this.Controls.Add(this.lblMakeActive);
            this.Controls.Add(this.groupBox1);
            this.Name = "PreparationsControl";
            this.Size = new System.Drawing.Size(601, 227);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button btnRecordingOpener;
        private System.Windows.Forms.Label lblMakeActive;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnInitFormulas;
        private System.Windows.Forms.Button btnGetActiveSTCSignal;
        private System.Windows.Forms.Label lblPreparationLabel;
        private System.Windows.Forms.TextBox txtSTCSignal;
    }
}
