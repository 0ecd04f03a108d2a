/*
 * A dialog that shows one tickable row per recording and hands the ticks back. Rows are matched to
 * the caller's recordings by list index, so the same Recordings list must be passed to FillData
 * and to GetCheckedData. FillData rebuilds all columns, so SetColumnWidths only has an effect
 * after it. A field name gets one column the first time any recording uses it, and later
 * recordings reuse that column.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Perception.ZENLELIX.LogFile2Table
{
	/// <summary>
	/// Lists the recordings of the log file, one tickable row each with its logged values; the
	/// ticked ones are written into the table.
	/// </summary>
	public class RecordingSelectionForm : Form
	{
		#region Construction

		public RecordingSelectionForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Control interface

		/// <summary>
		/// Places the form; -1 in any value keeps the default place and size.
		/// </summary>
		public void SetPosition(int nLeft, int nTop, int nWidth, int nHeight)
		{
			// If any value is -1, the method returns here and the form keeps the CenterParent
			// start from InitializeComponent.
			if (nLeft == -1 || nTop == -1 || nWidth == -1 || nHeight == -1)
				return;
			// Without Manual, the CenterParent start would override these bounds when the form is
			// shown.
			StartPosition = FormStartPosition.Manual;
			SetBounds(nLeft, nTop, nWidth, nHeight);
		}

		/// <summary>
		/// One row per recording: its name, then its values (row 1 of its data) in the columns named
		/// by row 0. A recording without data shows its name only.
		/// </summary>
		public void FillData(List<RecordingInfo> Recordings, List<string[,]> DataList)
		{
			lvRecordings.BeginUpdate();
			lvRecordings.Items.Clear();
			// Columns are rebuilt on every call, and column 0 always holds the recording name.
			lvRecordings.Columns.Clear();
			lvRecordings.Columns.Add("Recording", 120);
			List<string> lFieldNames = new List<string>();
			for (int i = 0; i < Recordings.Count; i++)
			{
				ListViewItem item = new ListViewItem(Recordings[i].Name);
				item.Checked = Recordings[i].Selected;
				// DataList may be shorter than Recordings; the recordings beyond its end get a
				// name and a tick only.
				if (i < DataList.Count)
				{
					string[,] aLineData = DataList[i];
					for (int n = 0; n < aLineData.GetLength(1); n++)
					{
						// Columns are shared across recordings. For example, if A has fields X and
						// Y, they get columns 1 and 2. If B then has Y and Z, Y reuses column 2, Z
						// adds column 3, and B's column 1 stays empty.
						int nColumn = lFieldNames.IndexOf(aLineData[0, n]);
						if (nColumn < 0)
						{
							lFieldNames.Add(aLineData[0, n]);
							lvRecordings.Columns.Add(aLineData[0, n], 100);
							nColumn = lFieldNames.Count - 1;
						}
						// Sub item 0 is the name, so field column n sits at sub item n+1; empty
						// sub items are added up to that index.
						while (item.SubItems.Count <= nColumn + 1)
							item.SubItems.Add("");
						item.SubItems[nColumn + 1].Text = aLineData[1, n];
					}
				}
				lvRecordings.Items.Add(item);
			}
			lvRecordings.EndUpdate();
		}

		/// <summary>
		/// Widths beyond the current column count are ignored.
		/// </summary>
		public void SetColumnWidths(List<int> ColumnWidths)
		{
			for (int i = 0; i < ColumnWidths.Count && i < lvRecordings.Columns.Count; i++)
				lvRecordings.Columns[i].Width = ColumnWidths[i];
		}

		public void GetColumnWidths(List<int> ColumnWidths)
		{
			ColumnWidths.Clear();
			foreach (ColumnHeader column in lvRecordings.Columns)
				ColumnWidths.Add(column.Width);
		}

		/// <summary>
		/// Copies the ticks into Selected; true when any recording changed.
		/// </summary>
		public bool GetCheckedData(List<RecordingInfo> Recordings)
		{
			bool bChanged = false;
			// The loop stops at the shorter of the two lists.
			for (int i = 0; i < Recordings.Count && i < lvRecordings.Items.Count; i++)
			{
				if (Recordings[i].Selected != lvRecordings.Items[i].Checked)
				{
					Recordings[i].Selected = lvRecordings.Items[i].Checked;
					bChanged = true;
				}
			}
			return bChanged;
		}

		#endregion

		#region Auto-generated code

		System.Windows.Forms.ListView lvRecordings;
		System.Windows.Forms.Button btnOK;
		System.Windows.Forms.Button btnCancel;

		void InitializeComponent()
		{
			this.lvRecordings = new ListView();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			SuspendLayout();
			//
			// lvRecordings
			//
			this.lvRecordings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lvRecordings.CheckBoxes = true;
			this.lvRecordings.FullRowSelect = true;
			this.lvRecordings.Location = new System.Drawing.Point(12, 12);
			this.lvRecordings.Name = "lvRecordings";
			this.lvRecordings.Size = new System.Drawing.Size(460, 300);
			this.lvRecordings.TabIndex = 0;
			this.lvRecordings.View = View.Details;
			//
			// btnOK
			//
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(316, 322);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			//
			// btnCancel
			//
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(397, 322);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			//
			// RecordingSelectionForm
			//
			AcceptButton = this.btnOK;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(484, 357);
			this.Controls.Add(this.lvRecordings);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			MinimizeBox = false;
			Name = "RecordingSelectionForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Recording Selection";
			ResumeLayout(false);
		}

		#endregion
	}
}
