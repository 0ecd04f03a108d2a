/*
 * A fixed dialog whose caller reads nupColWidth.Value after OK; the value is limited to 5 through
 * 2000 and starts at 100.
 */
using System.Windows.Forms;

namespace Perception.ZENLELIX.LogFile2Table
{
	/// <summary>
	/// Asks for the width, in pixels, of the selected layout columns.
	/// </summary>
	public class SetColumnWidth : Form
	{
		#region Construction

		public SetColumnWidth()
		{
			InitializeComponent();
		}

		#endregion

		#region Auto-generated code

		System.Windows.Forms.Label label1;
		/// <summary>
		/// Public so the caller can preset and read the width; its Value is a decimal.
		/// </summary>
		public System.Windows.Forms.NumericUpDown nupColWidth;
		System.Windows.Forms.Button btnOK;
		System.Windows.Forms.Button btnCancel;

		void InitializeComponent()
		{
			this.label1 = new Label();
			this.nupColWidth = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.nupColWidth)).BeginInit();
			SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Column &width:";
			//
			// nupColWidth
			//
			this.nupColWidth.Location = new System.Drawing.Point(110, 14);
			this.nupColWidth.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
			this.nupColWidth.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
			this.nupColWidth.Name = "nupColWidth";
			this.nupColWidth.Size = new System.Drawing.Size(70, 20);
			this.nupColWidth.TabIndex = 1;
			this.nupColWidth.Value = new decimal(new int[] { 100, 0, 0, 0 });
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(24, 50);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(105, 50);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			//
			// SetColumnWidth
			//
			AcceptButton = this.btnOK;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(200, 86);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nupColWidth);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SetColumnWidth";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Set Column Width";
			((System.ComponentModel.ISupportInitialize)(this.nupColWidth)).EndInit();
			ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
