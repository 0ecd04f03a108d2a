/*
 * Runs the log read on a BackgroundWorker once the form is shown, handing it the file name and
 * both tables the caller set beforehand. Worker reports move the bar and, when they carry a
 * LoadingInfo, the message; Cancel only asks the worker to stop. When the work ends, an exception
 * from the read is shown, and the form closes in every case.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Perception.Common;
using Perception.Components;

namespace Perception.ZENLELIX.LogFile2Table
{
	/// <summary>
	/// Reads the log file into the table on a background worker while it shows the progress, and
	/// closes itself when the read ends or is cancelled.
	/// </summary>
	public class DataReadingProgress : Form
	{
		#region Construction

		public DataReadingProgress()
		{
			InitializeComponent();
		}

		#endregion

		#region Control interface

		/// <summary>
		/// Set all three before showing the form, because DoWork reads them on the worker thread.
		/// </summary>
		public string XMLDataFileName { get; set; }
		public LogTable ParentLogtable { get; set; }
		public Table UserTable { get; set; }

		#endregion

		#region Event handling

		void DataReadingProgress_Shown(object sender, EventArgs e)
		{
			// Starting in Shown rather than the constructor means progress reports arrive at a
			// visible form.
			backgroundWorker1.RunWorkerAsync();
		}

		void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			ParentLogtable.GetValuesFromXMLLogIntoTable(XMLDataFileName, UserTable, backgroundWorker1);
		}

		void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The read reports steps past the end now and then, so the bar is kept within 0..100.
			progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
			if (e.UserState is LoadingInfo)
				lblMessage.Text = ((LoadingInfo)e.UserState).Message;
		}

		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
				PerceptionMessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			Close();
		}

		void btnCancel_Click(object sender, EventArgs e)
		{
			// CancelAsync only sets CancellationPending, so the form closes only when the read
			// returns.
			backgroundWorker1.CancelAsync();
		}

		#endregion

		#region Auto-generated code

		System.ComponentModel.BackgroundWorker backgroundWorker1;
		System.Windows.Forms.ProgressBar progressBar1;
		System.Windows.Forms.Label lblMessage;
		System.Windows.Forms.Button btnCancel;

		void InitializeComponent()
		{
			this.backgroundWorker1 = new BackgroundWorker();
			this.progressBar1 = new ProgressBar();
			this.lblMessage = new Label();
			this.btnCancel = new Button();
			SuspendLayout();
			//
			// backgroundWorker1
			//
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			//
			// lblMessage
			//
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(360, 18);
			this.lblMessage.TabIndex = 0;
			//
			// progressBar1
			//
			this.progressBar1.Location = new System.Drawing.Point(12, 36);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(360, 20);
			this.progressBar1.TabIndex = 1;
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(297, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// DataReadingProgress
			//
			ClientSize = new System.Drawing.Size(384, 100);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DataReadingProgress";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Reading log file";
			this.Shown += new EventHandler(this.DataReadingProgress_Shown);
			ResumeLayout(false);
		}

		#endregion
	}
}
