/*
 * Modal dialog for choosing a log file name, either typed in, picked from a combo box of earlier
 * names or browsed for. The constructor fills the combo from a semicolon-separated history
 * setting. SavePrefs writes the current name, followed by the rest of the history, back to
 * settings. The caller must call SavePrefs after an OK result for the choice to persist.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Perception.ZENLELIX.LogFile2Table
{
	public class LogFileNameEditor : Form
	{
		#region Construction

		public LogFileNameEditor()
		{
			InitializeComponent();
            if (!string.IsNullOrEmpty(Properties.Settings.Default.LogFileNameHistoryList))
            {
                // Entries are separated by ';'. Empty entries, such as one left by a trailing
                // separator, are skipped below.
                string[] items = Properties.Settings.Default.LogFileNameHistoryList.Split(new char[] { ';' });
                this.cbxFileName.Items.Clear();
                for (int i = 0; i < items.Length; i++)
                {
                    if (!string.IsNullOrEmpty(items[i]))
                    {
                        this.cbxFileName.Items.Add(items[i]);
                    }
                }
            }
		}

		#endregion

		#region Event handling

		void btnLogFileName_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = Properties.Resources.IDS_LOG_FILE_FILTER;
			dlg.FileName = LogFileName;

			// The browser starts in the current name's folder only when that folder exists;
			// otherwise the dialog chooses its own start folder.
			if (!string.IsNullOrEmpty(LogFileName))
			{
				string initialDir = Path.GetDirectoryName(LogFileName);
				if (Directory.Exists(initialDir))
					dlg.InitialDirectory = initialDir;
			}

			if (dlg.ShowDialog (this) == DialogResult.OK)
			{
				LogFileName = dlg.FileName;
			}
		}

		public void SavePrefs()
		{
            string str = this.cbxFileName.Text;
            Properties.Settings.Default.LogFileName = str;

            // The current name goes first and is not repeated. For example, text b.log with items
            // a.log, b.log and c.log gives b.log;a.log;c.log.
            string list = str;
            for (int i = 0; i < this.cbxFileName.Items.Count; i++)
            {
                string item = this.cbxFileName.Items[i].ToString();
                if ((this.cbxFileName.Text != item) && (!string.IsNullOrEmpty(item)))
                {
                    list += ";" + item;
                }
            }

            Properties.Settings.Default.LogFileNameHistoryList = list;
            // Persists both the single name and the history list in one save.
            Properties.Settings.Default.Save();
		}

		#endregion

		#region Control interface
		public string LogFileName
		{
			get => cbxFileName.Text;
            set => cbxFileName.Text = value;
        }

        #endregion

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Auto-generated code

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button btnLogFileName;
        System.Windows.Forms.Button btnOK;
        System.Windows.Forms.Button btnCancel;
        ComboBox cbxFileName;

        void InitializeComponent()
		{
			this.label1 = new Label();
			this.btnLogFileName = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.cbxFileName = new ComboBox();
			SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Name:";
			//
			// btnLogFileName
			//
			this.btnLogFileName.Location = new System.Drawing.Point(380, 32);
			this.btnLogFileName.Name = "btnLogFileName";
			this.btnLogFileName.Size = new System.Drawing.Size(25, 23);
			this.btnLogFileName.TabIndex = 2;
			this.btnLogFileName.Text = "...";
			this.btnLogFileName.UseVisualStyleBackColor = true;
			this.btnLogFileName.Click += new EventHandler(this.btnLogFileName_Click);
			//
			// btnOK
			//
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(248, 75);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			//
			// btnCancel
			//
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(329, 75);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			//
			// cbxFileName
			//
			this.cbxFileName.FormattingEnabled = true;
			this.cbxFileName.Location = new System.Drawing.Point(12, 34);
			this.cbxFileName.Name = "cbxFileName";
			this.cbxFileName.Size = new System.Drawing.Size(362, 21);
			this.cbxFileName.TabIndex = 12;
			//
			// LogFileNameEditor
			//
			AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(416, 110);
			this.Controls.Add(this.cbxFileName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnLogFileName);
			this.Controls.Add(this.label1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LogFileNameEditor";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Set Log File Name";
			ResumeLayout(false);
            this.PerformLayout();
        }


		#endregion

		#endregion
	}
}
