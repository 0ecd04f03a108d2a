namespace Perception.Sheets.STLVerification
{
	partial class STLFunctionInfoPage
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
            this.cbxFunctions = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblParam5Descr = new System.Windows.Forms.Label();
            this.lblParam4Descr = new System.Windows.Forms.Label();
            this.lblParam3Descr = new System.Windows.Forms.Label();
            this.lblParam2Descr = new System.Windows.Forms.Label();
            this.lblParam1Descr = new System.Windows.Forms.Label();
            this.lblParam5 = new System.Windows.Forms.Label();
            this.lblParam4 = new System.Windows.Forms.Label();
            this.lblParam3 = new System.Windows.Forms.Label();
            this.lblParam2 = new System.Windows.Forms.Label();
            this.lblParam1 = new System.Windows.Forms.Label();
            this.lblFunctionSignature = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCopyToCliboard = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxFunctions
            // 
            this.cbxFunctions.DropDownHeight = 75;
            this.cbxFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFunctions.FormattingEnabled = true;
            this.cbxFunctions.IntegralHeight = false;
            this.cbxFunctions.Location = new System.Drawing.Point(128, 38);
            this.cbxFunctions.Name = "cbxFunctions";
            this.cbxFunctions.Size = new System.Drawing.Size(286, 21);
            this.cbxFunctions.TabIndex = 0;
            this.cbxFunctions.SelectedIndexChanged += new System.EventHandler(this.cbxFunctions_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select STL function:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblParam5Descr);
            this.groupBox1.Controls.Add(this.lblParam4Descr);
            this.groupBox1.Controls.Add(this.lblParam3Descr);
            this.groupBox1.Controls.Add(this.lblParam2Descr);
            this.groupBox1.Controls.Add(this.lblParam1Descr);
            this.groupBox1.Controls.Add(this.lblParam5);
            this.groupBox1.Controls.Add(this.lblParam4);
            this.groupBox1.Controls.Add(this.lblParam3);
            this.groupBox1.Controls.Add(this.lblParam2);
            this.groupBox1.Controls.Add(this.lblParam1);
            this.groupBox1.Controls.Add(this.lblFunctionSignature);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(21, 156);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(748, 396);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Function information";
            // 
            // lblParam5Descr
            // 
            this.lblParam5Descr.AutoSize = true;
            this.lblParam5Descr.Location = new System.Drawing.Point(79, 166);
            this.lblParam5Descr.Name = "lblParam5Descr";
            this.lblParam5Descr.Size = new System.Drawing.Size(13, 13);
            this.lblParam5Descr.TabIndex = 13;
            this.lblParam5Descr.Text = "?";
            // 
            // lblParam4Descr
            // 
            this.lblParam4Descr.AutoSize = true;
            this.lblParam4Descr.Location = new System.Drawing.Point(79, 143);
            this.lblParam4Descr.Name = "lblParam4Descr";
            this.lblParam4Descr.Size = new System.Drawing.Size(13, 13);
            this.lblParam4Descr.TabIndex = 12;
            this.lblParam4Descr.Text = "?";
            // 
            // lblParam3Descr
            // 
            this.lblParam3Descr.AutoSize = true;
            this.lblParam3Descr.Location = new System.Drawing.Point(78, 120);
            this.lblParam3Descr.Name = "lblParam3Descr";
            this.lblParam3Descr.Size = new System.Drawing.Size(13, 13);
            this.lblParam3Descr.TabIndex = 11;
            this.lblParam3Descr.Text = "?";
            // 
            // lblParam2Descr
            // 
            this.lblParam2Descr.AutoSize = true;
            this.lblParam2Descr.Location = new System.Drawing.Point(79, 97);
            this.lblParam2Descr.Name = "lblParam2Descr";
            this.lblParam2Descr.Size = new System.Drawing.Size(13, 13);
            this.lblParam2Descr.TabIndex = 10;
            this.lblParam2Descr.Text = "?";
            // 
            // lblParam1Descr
            // 
            this.lblParam1Descr.AutoSize = true;
            this.lblParam1Descr.Location = new System.Drawing.Point(78, 74);
            this.lblParam1Descr.Name = "lblParam1Descr";
            this.lblParam1Descr.Size = new System.Drawing.Size(13, 13);
            this.lblParam1Descr.TabIndex = 9;
            this.lblParam1Descr.Text = "?";
            // 
            // lblParam5
            // 
            this.lblParam5.AutoSize = true;
            this.lblParam5.Location = new System.Drawing.Point(26, 166);
            this.lblParam5.Name = "lblParam5";
            this.lblParam5.Size = new System.Drawing.Size(46, 13);
            this.lblParam5.TabIndex = 8;
            this.lblParam5.Text = "Param5:";
            // 
            // lblParam4
            // 
            this.lblParam4.AutoSize = true;
            this.lblParam4.Location = new System.Drawing.Point(26, 143);
            this.lblParam4.Name = "lblParam4";
            this.lblParam4.Size = new System.Drawing.Size(46, 13);
            this.lblParam4.TabIndex = 7;
            this.lblParam4.Text = "Param4:";
            // 
            // lblParam3
            // 
            this.lblParam3.AutoSize = true;
            this.lblParam3.Location = new System.Drawing.Point(26, 120);
            this.lblParam3.Name = "lblParam3";
            this.lblParam3.Size = new System.Drawing.Size(46, 13);
            this.lblParam3.TabIndex = 6;
            this.lblParam3.Text = "Param3:";
            // 
            // lblParam2
            // 
            this.lblParam2.AutoSize = true;
            this.lblParam2.Location = new System.Drawing.Point(26, 97);
            this.lblParam2.Name = "lblParam2";
            this.lblParam2.Size = new System.Drawing.Size(46, 13);
            this.lblParam2.TabIndex = 5;
            this.lblParam2.Text = "Param2:";
            // 
            // lblParam1
            // 
            this.lblParam1.AutoSize = true;
            this.lblParam1.Location = new System.Drawing.Point(26, 74);
            this.lblParam1.Name = "lblParam1";
            this.lblParam1.Size = new System.Drawing.Size(46, 13);
            this.lblParam1.TabIndex = 4;
            this.lblParam1.Text = "Param1:";
            // 
            // lblFunctionSignature
            // 
            this.lblFunctionSignature.AutoSize = true;
            this.lblFunctionSignature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionSignature.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblFunctionSignature.Location = new System.Drawing.Point(78, 41);
            this.lblFunctionSignature.Name = "lblFunctionSignature";
            this.lblFunctionSignature.Size = new System.Drawing.Size(15, 15);
            this.lblFunctionSignature.TabIndex = 3;
            this.lblFunctionSignature.Text = "?";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Function:";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(79, 202);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(643, 167);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "? ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 202);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Description:";
            // 
            // btnCopyToCliboard
            // 
            this.btnCopyToCliboard.Location = new System.Drawing.Point(442, 36);
            this.btnCopyToCliboard.Name = "btnCopyToCliboard";
            this.btnCopyToCliboard.Size = new System.Drawing.Size(100, 23);
            this.btnCopyToCliboard.TabIndex = 3;
            this.btnCopyToCliboard.Text = "Copy to cliboard";
            this.btnCopyToCliboard.UseVisualStyleBackColor = true;
            this.btnCopyToCliboard.Click += new System.EventHandler(this.btnCopyToCliboard_Click);
            // 
            // STLFunctionInfoPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCopyToCliboard);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxFunctions);
            this.Name = "STLFunctionInfoPage";
            this.Size = new System.Drawing.Size(813, 601);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
