/*
 * Sidebar panel that shows the current log file name and passes its button clicks to its owner as
 * events. The '...' button opens LogFileNameEditor, filled with the current name. Only an OK
 * result stores the new name, saves the editor's history settings and raises OnLogFileSelect.
 * Every other button forwards its Click unchanged, with the original sender and arguments, and
 * leaves the real work to subscribers.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Perception.ZENLELIX.LogFile2Table.Properties;

namespace Perception.ZENLELIX.LogFile2Table
{
    public class LogFileControl : UserControl
    {
        #region Construction

        public LogFileControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handling

        void btnLogFileName_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes. A Cancel result returns before
            // OnLogFileSelect, so subscribers hear only about confirmed choices.
            using (var dlg = new LogFileNameEditor { LogFileName = LogFileName })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    LogFileName = dlg.LogFileName;
                    // Saving runs only after OK, so a cancelled dialog leaves the stored name and
                    // history untouched.
                    dlg.SavePrefs();
                }
                else
                    return;

            // The sender passed on is btnLogFileName, not this control.
            OnLogFileSelect?.Invoke(sender, e);
        }

        void btnReadLogFile_Click(object sender, EventArgs e)
        {
            OnReadLogFileClick?.Invoke(sender, e);
        }

        void btnTableProperties_Click(object sender, EventArgs e)
        {
            OnTableLayoutClick?.Invoke(sender, e);
        }

        void btnRecordingSelection_Click(object sender, EventArgs e)
        {
            OnRecordingSelectionClick?.Invoke(sender, e);
        }

        void btnDataSelection_Click(object sender, EventArgs e)
        {
            OnDataSelectionClick?.Invoke(sender, e);
        }

        public event EventHandler OnLogFileSelect;
        public event EventHandler OnReadLogFileClick;
        public event EventHandler OnTableLayoutClick;
        public event EventHandler OnRecordingSelectionClick;
        public event EventHandler OnDataSelectionClick;

        #endregion

        #region Control interface
        string m_cLogFileName;

        /// <summary>
        /// Assigning through the property also refreshes the label; writing m_cLogFileName directly
        /// would leave the label stale.
        /// </summary>
        public string LogFileName
        {
            get => m_cLogFileName;
	        set
            {
                m_cLogFileName = value;
                UpdateTextLabel();
            }
        }

        /// <summary>
        /// ReadOnly disables only the Table layout button; reading, selection and file choice stay
        /// usable.
        /// </summary>
        public bool ReadOnly
        {
            get => !btnTableProperties.Enabled;
	        set => btnTableProperties.Enabled = !value;
        }
        #endregion

        #region Helper functions
        void UpdateTextLabel()
        {
            // Only the file part of the path is shown, so for example C:\logs\run.log displays as
            // run.log.
            lblLogFileName.Text = Path.GetFileName(m_cLogFileName);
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
        private System.ComponentModel.IContainer components;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button btnLogFileName;
        System.Windows.Forms.Button btnReadLogFile;
        System.Windows.Forms.Button btnTableProperties;
        System.Windows.Forms.Button btnDataSelection;
        System.Windows.Forms.Label lblLogFileName;
        System.Windows.Forms.Button btnRecordingSelection;

        void InitializeComponent()
        {
            label1 = new Label();
            btnLogFileName = new Button();
            btnReadLogFile = new Button();
            btnTableProperties = new Button();
            btnDataSelection = new Button();
            lblLogFileName = new Label();
            btnRecordingSelection = new Button();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(73, 13);
            label1.TabIndex = 0;
            label1.Text = "Log file &name:";
            //
            // btnLogFileName
            //
            btnLogFileName.Location = new System.Drawing.Point(126, 15);
            btnLogFileName.Name = "btnLogFileName";
            btnLogFileName.Size = new System.Drawing.Size(25, 23);
            btnLogFileName.TabIndex = 2;
            btnLogFileName.Text = "...";
            btnLogFileName.UseVisualStyleBackColor = true;
            btnLogFileName.Click += new EventHandler(btnLogFileName_Click);
            //
            // btnReadLogFile
            //
            btnReadLogFile.Location = new System.Drawing.Point(8, 55);
            btnReadLogFile.Name = "btnReadLogFile";
            btnReadLogFile.Size = new System.Drawing.Size(116, 23);
            btnReadLogFile.TabIndex = 3;
            btnReadLogFile.Text = "(re)&Read log file";
            btnReadLogFile.UseVisualStyleBackColor = true;
            btnReadLogFile.Click += new EventHandler(btnReadLogFile_Click);
            //
            // btnTableProperties
            //
            btnTableProperties.Location = new System.Drawing.Point(8, 84);
            btnTableProperties.Name = "btnTableProperties";
            btnTableProperties.Size = new System.Drawing.Size(116, 23);
            btnTableProperties.TabIndex = 4;
            btnTableProperties.Text = "Table &layout";
            btnTableProperties.UseVisualStyleBackColor = true;
            btnTableProperties.Click += new EventHandler(btnTableProperties_Click);
            //
            // btnDataSelection
            //
            btnDataSelection.Location = new System.Drawing.Point(8, 158);
            btnDataSelection.Name = "btnDataSelection";
            btnDataSelection.Size = new System.Drawing.Size(116, 23);
            btnDataSelection.TabIndex = 6;
            btnDataSelection.Text = "&Data selection";
            btnDataSelection.UseVisualStyleBackColor = true;
            btnDataSelection.Click += new EventHandler(btnDataSelection_Click);
            //
            // lblLogFileName
            //
            lblLogFileName.BorderStyle = BorderStyle.Fixed3D;
            lblLogFileName.Location = new System.Drawing.Point(8, 18);
            lblLogFileName.Name = "lblLogFileName";
            lblLogFileName.Size = new System.Drawing.Size(116, 18);
            lblLogFileName.TabIndex = 1;
            lblLogFileName.Text = "ThisIsLogfilename";
            lblLogFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnRecordingSelection
            //
            btnRecordingSelection.Location = new System.Drawing.Point(8, 129);
            btnRecordingSelection.Name = "btnRecordingSelection";
            btnRecordingSelection.Size = new System.Drawing.Size(116, 23);
            btnRecordingSelection.TabIndex = 5;
            btnRecordingSelection.Text = "&Recording selection";
            btnRecordingSelection.UseVisualStyleBackColor = true;
            btnRecordingSelection.Click += new EventHandler(btnRecordingSelection_Click);
            //
            // LogFileControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(btnRecordingSelection);
            Controls.Add(lblLogFileName);
            Controls.Add(btnDataSelection);
            Controls.Add(btnTableProperties);
            Controls.Add(btnReadLogFile);
            Controls.Add(btnLogFileName);
            Controls.Add(label1);
            Name = "LogFileControl";
            Size = new System.Drawing.Size(157, 212);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion
    }
}
