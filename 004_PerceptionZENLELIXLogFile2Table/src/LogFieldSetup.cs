/*
 * Builds the log-field part of a layout cell's text. InitDialog fills the field list behind a
 * blank first entry and reads the cell's field name, format and !Units and !Name markers through
 * LogFileHelper to preset the controls. OutputString later rewrites the kept cell text with the
 * chosen field and a format built from the controls. The static tables map list positions to
 * format codes, so their order must match the item lists added in the constructor.
 */
using System;
using System.Windows.Forms;
using Perception.ZENLELIX.LogFile2Table.Properties;

namespace Perception.ZENLELIX.LogFile2Table
{
	/// <summary>
	/// Edits the log field of a layout cell: the field, how its value is formatted, and whether its
	/// units and its name are shown. The cell text around the field is kept.
	/// </summary>
	public class LogFieldSetup : Form
	{
		/// <summary>
		/// Value formats, by kind in the order of the kind list; the date kind is built from the
		/// date and time lists.
		/// </summary>
		static readonly string[] s_Formats = { "", "0", "0.00", "G", "0.###E+0", "#.###k", "DATI-" };
		/// <summary>
		/// Position i in cbxDate and cbxTime maps to entry i here, with Blank first.
		/// </summary>
		static readonly LogFileHelper.DateTimeConversionFormat[] s_DateFormats = { LogFileHelper.DateTimeConversionFormat.Blank, LogFileHelper.DateTimeConversionFormat.ShortDate, LogFileHelper.DateTimeConversionFormat.LongDate };
		static readonly LogFileHelper.DateTimeConversionFormat[] s_TimeFormats = { LogFileHelper.DateTimeConversionFormat.Blank, LogFileHelper.DateTimeConversionFormat.ShortTime, LogFileHelper.DateTimeConversionFormat.LongTime };
		/// <summary>
		/// This is the index of "DATI-" in s_Formats and of the date/time entry in cbxKind.
		/// </summary>
		const int DATE_TIME_KIND = 6;

		string m_cCellText = "";

		#region Construction

		public LogFieldSetup()
		{
			InitializeComponent();
			cbxKind.Items.AddRange(new object[] { Resources.IDS_FORMAT_DEFAULT, Resources.IDS_FORMAT_INTEGER, Resources.IDS_FORMAT_FIXEDPOINT, Resources.IDS_FORMAT_FLOATINGPOINT, Resources.IDS_FORMAT_SCIENTIFIC, Resources.IDS_FORMAT_ENGINEERING, Resources.IDS_FORMAT_DATE_TIME });
			cbxDate.Items.AddRange(new object[] { Resources.IDS_DATE_FORMAT_BLANK, Resources.IDS_DATE_FORMAT_SHORT_DATE, Resources.IDS_DATE_FORMAT_LONG_DATE });
			cbxTime.Items.AddRange(new object[] { Resources.IDS_DATE_FORMAT_BLANK, Resources.IDS_DATE_FORMAT_SHORT_TIME, Resources.IDS_DATE_FORMAT_LONG_TIME });
		}

		#endregion

		#region Control interface

		/// <summary>
		/// Call this function first. Field names may carry their units field, as "Name;Name_Units".
		/// </summary>
		public void InitDialog(string[] aFieldNames, string cCellText)
		{
			m_cCellText = cCellText ?? "";
			cbxField.Items.Clear();
			// The blank entry at index 0 means no field, and OutputString then gives "{}".
			cbxField.Items.Add("");
			if (aFieldNames != null)
				foreach (string cField in aFieldNames)
					cbxField.Items.Add(LogFileHelper.LogFieldName(cField));

			string cField0 = LogFileHelper.GetLogFieldName(m_cCellText);
			// A field not in the list gives IndexOf -1, and that falls back to the blank entry.
			cbxField.SelectedIndex = Math.Max(0, cbxField.Items.IndexOf(cField0));

			string cFormatting = LogFileHelper.GetLogFieldFormatting(m_cCellText);
			cbxDate.SelectedIndex = 0;
			cbxTime.SelectedIndex = 0;
			// A date/time format is "DATI-" plus a date code at 5 and a time code at 8, each two
			// characters. For example, 5 + 2 + 1 + 2 gives the minimum length of 10 needed for
			// both Substring calls.
			if (cFormatting.StartsWith("DATI-") && cFormatting.Length >= 10)
			{
				cbxKind.SelectedIndex = DATE_TIME_KIND;
				cbxDate.SelectedIndex = Math.Max(0, Array.IndexOf(s_DateFormats, LogFileHelper.StrToDateTimeFormat(cFormatting.Substring(5, 2))));
				cbxTime.SelectedIndex = Math.Max(0, Array.IndexOf(s_TimeFormats, LogFileHelper.StrToDateTimeFormat(cFormatting.Substring(8, 2))));
			}
			else
				cbxKind.SelectedIndex = Math.Max(0, Array.IndexOf(s_Formats, cFormatting));

			// These search the whole cell text, not just its format part.
			chkUnits.Checked = m_cCellText.Contains("!Units");
			chkName.Checked = m_cCellText.Contains("!Name");
		}

		/// <summary>
		/// The cell text with the chosen field and format; "{}" when no field is chosen.
		/// </summary>
		public string OutputString
		{
			get
			{
				string cField = cbxField.Text;
				if (string.IsNullOrEmpty(cField))
					return "{}";

				string cText = m_cCellText;
				LogFileHelper.AddOrReplaceFieldInText(ref cText, cField);

				string cFormat = "";
				// InitDialog reads the codes back at offsets 5 and 8, so each DateTimeFormat code
				// must stay two characters for this text to load again.
				if (cbxKind.SelectedIndex == DATE_TIME_KIND)
					cFormat = "Value,DATI-" + LogFileHelper.DateTimeFormat(s_DateFormats[cbxDate.SelectedIndex]) + "-" + LogFileHelper.DateTimeFormat(s_TimeFormats[cbxTime.SelectedIndex]);
				else if (cbxKind.SelectedIndex > 0)
					cFormat = "Value," + s_Formats[cbxKind.SelectedIndex];
				// For example, the Integer kind with both boxes checked gives
				// "Value,0!Units!Name", and no kind with only units checked gives "Units".
				if (chkUnits.Checked)
					cFormat += (cFormat.Length > 0 ? "!" : "") + "Units";
				if (chkName.Checked)
					cFormat += (cFormat.Length > 0 ? "!" : "") + "Name";

				// With an empty format, the cell's existing format part is left untouched here.
				if (cFormat.Length > 0)
					LogFileHelper.AddOrReplaceFormatFieldInText(ref cText, cFormat);
				return cText;
			}
		}

		#endregion

		#region Event handling

		void cbxKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The date and time lists count only for the date/time kind, so they are greyed out
			// otherwise.
			cbxDate.Enabled = cbxTime.Enabled = (cbxKind.SelectedIndex == DATE_TIME_KIND);
		}

		#endregion

		#region Auto-generated code

		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.ComboBox cbxField;
		System.Windows.Forms.ComboBox cbxKind;
		System.Windows.Forms.ComboBox cbxDate;
		System.Windows.Forms.ComboBox cbxTime;
		System.Windows.Forms.CheckBox chkUnits;
		System.Windows.Forms.CheckBox chkName;
		System.Windows.Forms.Button btnOK;
		System.Windows.Forms.Button btnCancel;

		void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.cbxField = new ComboBox();
			this.cbxKind = new ComboBox();
			this.cbxDate = new ComboBox();
			this.cbxTime = new ComboBox();
			this.chkUnits = new CheckBox();
			this.chkName = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Log &field:";
			//
			// cbxField
			//
			this.cbxField.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxField.Location = new System.Drawing.Point(100, 12);
			this.cbxField.Name = "cbxField";
			this.cbxField.Size = new System.Drawing.Size(220, 21);
			this.cbxField.TabIndex = 1;
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "F&ormat:";
			//
			// cbxKind
			//
			this.cbxKind.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxKind.Location = new System.Drawing.Point(100, 42);
			this.cbxKind.Name = "cbxKind";
			this.cbxKind.Size = new System.Drawing.Size(220, 21);
			this.cbxKind.TabIndex = 3;
			this.cbxKind.SelectedIndexChanged += new EventHandler(this.cbxKind_SelectedIndexChanged);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 75);
			this.label3.Name = "label3";
			this.label3.Text = "&Date, time:";
			//
			// cbxDate
			//
			this.cbxDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxDate.Location = new System.Drawing.Point(100, 72);
			this.cbxDate.Name = "cbxDate";
			this.cbxDate.Size = new System.Drawing.Size(107, 21);
			this.cbxDate.TabIndex = 5;
			//
			// cbxTime
			//
			this.cbxTime.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxTime.Location = new System.Drawing.Point(213, 72);
			this.cbxTime.Name = "cbxTime";
			this.cbxTime.Size = new System.Drawing.Size(107, 21);
			this.cbxTime.TabIndex = 6;
			//
			// chkUnits
			//
			this.chkUnits.AutoSize = true;
			this.chkUnits.Location = new System.Drawing.Point(100, 102);
			this.chkUnits.Name = "chkUnits";
			this.chkUnits.TabIndex = 7;
			this.chkUnits.Text = "Show &units";
			//
			// chkName
			//
			this.chkName.AutoSize = true;
			this.chkName.Location = new System.Drawing.Point(213, 102);
			this.chkName.Name = "chkName";
			this.chkName.TabIndex = 8;
			this.chkName.Text = "Show &name";
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(164, 135);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(245, 135);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			//
			// LogFieldSetup
			//
			AcceptButton = this.btnOK;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(334, 170);
			this.Controls.AddRange(new Control[] { this.label1, this.cbxField, this.label2, this.cbxKind, this.label3, this.cbxDate, this.cbxTime, this.chkUnits, this.chkName, this.btnOK, this.btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LogFieldSetup";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Resources.IDS_LOG_FIELD_PROPERTIES;
			ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
