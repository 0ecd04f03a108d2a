/*
 * A user control for one extra column whose properties pass straight through to its child
 * controls; the format button edits the format text in a FormatEditDialog and keeps the result
 * only when the dialog returns OK.
 */
using Perception.NavigatorTrees;
using System;
using System.Windows.Forms;

namespace Perception.TriggerTableEx
{
	public partial class ExtraColumnEntry : UserControl
	{
		public ExtraColumnEntry()
		{
			InitializeComponent();
		}

		public string ColumnNumber
		{
			get { return tblNumber.Text; }
			set { tblNumber.Text = value; }
		}

		public string ColumnTitle
		{
			get { return txtColumnTitle.Text; }
			set { txtColumnTitle.Text = value; }
		}

		public string ColumnDataSource
		{
			get { return dssColumnDataSource.DataSourceName; }
			set { dssColumnDataSource.DataSourceName = value; }
		}

		public string FormatString
		{
			get { return txtFormatString.Text; }
			set { txtFormatString.Text = value; }
		}

		private void btnFormatString_Click(object sender, EventArgs e)
		{
			using (var dlg = new FormatEditDialog())
			{
				dlg.FormatString = txtFormatString.Text;
				if( dlg.ShowDialog(this)==System.Windows.Forms.DialogResult.OK)
				{
					this.txtFormatString.Text = dlg.FormatString;
				}
			}
		}

		private void dssColumnDataSource_DataSourceTextChanged(object sender, EventArgs e)
		{
			// Copies the chosen data source's name into the title only while the title is empty,
			// so a title the user typed is kept.
			if (string.IsNullOrEmpty(txtColumnTitle.Text))
			{
				txtColumnTitle.Text = dssColumnDataSource?.DataSource?.DataSource.Name;
			}
		}
	}
}
