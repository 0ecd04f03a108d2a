/*
 * The dialog shows an All box above five rows of controls, and row i edits Data[i]. InitDialog
 * makes a private copy of the given setup by writing it to XML and loading that XML back, and it
 * keeps the XML text. OK writes the rows into the copy and compares the copy's XML with the kept
 * text to set IsDirty. The caller's setup object is never changed.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Perception.ZENLELIX.LogFile2Table
{
	/// <summary>
	/// Edits a copy of the data selection: "all" recordings, or up to five conditions on log
	/// fields, each joined to the next one by "and" or "or".
	/// </summary>
	public class DataSelctionForm : Form
	{
		DataSelectionSetup m_DataSelectionSetup = new DataSelectionSetup();
		string m_cOriginalSetup = "";
		bool m_IsDirty = false;

		#region Construction

		public DataSelctionForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Control interface

		public DataSelectionSetup DataSelectionSetup
		{
			get { return m_DataSelectionSetup; }
		}

		/// <summary>
		/// True after OK when the selection differs from the one given to InitDialog.
		/// </summary>
		public bool IsDirty
		{
			get { return m_IsDirty; }
		}

		/// <summary>
		/// Call this function first. The dialog works on a copy of aSetup.
		/// </summary>
		public void InitDialog(string aFileName, DataSelectionSetup aSetup)
		{
			m_cOriginalSetup = GetAsXMLString(aSetup);
			XmlDocument xmlDoc = new XmlDocument();
			// LoadFromXml looks for the DataSelectionSetup element under a parent, so the saved
			// inner XML is wrapped in a Root element to give it one.
			xmlDoc.LoadXml("<Root>" + m_cOriginalSetup + "</Root>");
			m_DataSelectionSetup = new DataSelectionSetup();
			m_DataSelectionSetup.LoadFromXml(xmlDoc.DocumentElement);

			string[] aFieldNames;
			int nRows;
			// If the fields can't be read, the lists stay empty, but cbxField is not a
			// DropDownList, so a field name can still be typed.
			if (LogFileHelper.ReadAvailableLogFields(aFileName, out aFieldNames, out nRows))
				foreach (ComboBox cbxField in m_cbxField)
					foreach (string cField in aFieldNames)
						cbxField.Items.Add(LogFileHelper.LogFieldName(cField));

			chkAll.Checked = m_DataSelectionSetup.SelectAll;
			// This loop and the one in btnOK_Click index Data by row, so Data needs at least five
			// entries.
			for (int i = 0; i < m_chkUsed.Length; i++)
			{
				DataSelectionSetup.DataSelection aSelection = m_DataSelectionSetup.Data[i];
				m_chkUsed[i].Checked = aSelection.Used;
				m_cbxField[i].Text = aSelection.LogFieldName;
				// The operator items are built from Enum.GetNames in declaration order, so the
				// list index equals the enum value.
				m_cbxOperator[i].SelectedIndex = (int)aSelection.Operator;
				m_txtValue[i].Text = aSelection.Value.ToString();
				// Index 0 is "and" and index 1 is "or".
				m_cbxAndOr[i].SelectedIndex = aSelection.And_Or ? 0 : 1;
			}
			UpdateEnabled();
		}

		#endregion

		#region Helper functions

		static string GetAsXMLString(DataSelectionSetup aSetup)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode xmlRoot = xmlDoc.CreateElement("Root");
			aSetup.SaveToXml(xmlDoc, xmlRoot);
			return xmlRoot.InnerXml;
		}

		/// <summary>
		/// Text that reads as a date (and not as a number) is kept as a DateTime, any other as text.
		/// </summary>
		static object GetValue(string cText)
		{
			double dNumber;
			DateTime aDateTime;
			// A value that IsNumeric accepts stays a string even if it could also be read as a
			// date. For example, "12.5" stays text.
			if (!LogFileHelper.IsNumeric(cText, out dNumber) && LogFileHelper.StrToDateTime(cText, out aDateTime))
				return aDateTime;
			return cText;
		}

		void UpdateEnabled()
		{
			for (int i = 0; i < m_chkUsed.Length; i++)
			{
				m_chkUsed[i].Enabled = !chkAll.Checked;
				// Row controls are editable only when All is off and the row's own box is checked.
				m_cbxField[i].Enabled = m_cbxOperator[i].Enabled = m_txtValue[i].Enabled = m_cbxAndOr[i].Enabled = !chkAll.Checked && m_chkUsed[i].Checked;
			}
		}

		#endregion

		#region Event handling

		void chk_CheckedChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			m_DataSelectionSetup.SelectAll = chkAll.Checked;
			for (int i = 0; i < m_chkUsed.Length; i++)
			{
				DataSelectionSetup.DataSelection aSelection = m_DataSelectionSetup.Data[i];
				aSelection.Used = m_chkUsed[i].Checked;
				aSelection.LogFieldName = m_cbxField[i].Text;
				// With nothing selected, SelectedIndex is -1, which is clamped to 0 (Equals).
				aSelection.Operator = (DataSelectionSetup.ComparisionOperator)Math.Max(0, m_cbxOperator[i].SelectedIndex);
				aSelection.Value = GetValue(m_txtValue[i].Text);
				// Any index other than 1, including -1, counts as "and".
				aSelection.And_Or = m_cbxAndOr[i].SelectedIndex != 1;
			}
			// The copy is updated even when nothing changed. IsDirty is true only if the XML
			// differs, for example when a Value changed from text to DateTime.
			m_IsDirty = GetAsXMLString(m_DataSelectionSetup) != m_cOriginalSetup;
		}

		#endregion

		#region Auto-generated code

		System.Windows.Forms.CheckBox chkAll;
		System.Windows.Forms.CheckBox[] m_chkUsed;
		System.Windows.Forms.ComboBox[] m_cbxField;
		System.Windows.Forms.ComboBox[] m_cbxOperator;
		System.Windows.Forms.TextBox[] m_txtValue;
		System.Windows.Forms.ComboBox[] m_cbxAndOr;
		System.Windows.Forms.Button btnOK;
		System.Windows.Forms.Button btnCancel;

		void InitializeComponent()
		{
			const int ROWS = 5;
			this.chkAll = new CheckBox();
			this.m_chkUsed = new CheckBox[ROWS];
			this.m_cbxField = new ComboBox[ROWS];
			this.m_cbxOperator = new ComboBox[ROWS];
			this.m_txtValue = new TextBox[ROWS];
			this.m_cbxAndOr = new ComboBox[ROWS];
			this.btnOK = new Button();
			this.btnCancel = new Button();
			SuspendLayout();
			//
			// chkAll
			//
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(12, 12);
			this.chkAll.Name = "chkAll";
			this.chkAll.TabIndex = 0;
			this.chkAll.Text = "&All recordings";
			this.chkAll.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			this.Controls.Add(this.chkAll);
			//
			// one row per condition: used, field, operator, value, and/or
			//
			for (int i = 0; i < ROWS; i++)
			{
				int y = 42 + i * 30;
				this.m_chkUsed[i] = new CheckBox { Name = "chkUsed" + i, Location = new System.Drawing.Point(12, y + 2), Size = new System.Drawing.Size(20, 20), TabIndex = 1 + i * 5 };
				this.m_chkUsed[i].CheckedChanged += new EventHandler(this.chk_CheckedChanged);
				this.m_cbxField[i] = new ComboBox { Name = "cbxField" + i, Location = new System.Drawing.Point(36, y), Size = new System.Drawing.Size(150, 21), TabIndex = 2 + i * 5 };
				this.m_cbxOperator[i] = new ComboBox { Name = "cbxOperator" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(192, y), Size = new System.Drawing.Size(170, 21), TabIndex = 3 + i * 5 };
				foreach (string cOperator in Enum.GetNames(typeof(DataSelectionSetup.ComparisionOperator)))
					this.m_cbxOperator[i].Items.Add(cOperator.Replace('_', ' '));
				this.m_txtValue[i] = new TextBox { Name = "txtValue" + i, Location = new System.Drawing.Point(368, y), Size = new System.Drawing.Size(150, 20), TabIndex = 4 + i * 5 };
				this.m_cbxAndOr[i] = new ComboBox { Name = "cbxAndOr" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(524, y), Size = new System.Drawing.Size(60, 21), TabIndex = 5 + i * 5 };
				this.m_cbxAndOr[i].Items.AddRange(new object[] { "and", "or" });
				this.Controls.AddRange(new Control[] { this.m_chkUsed[i], this.m_cbxField[i], this.m_cbxOperator[i], this.m_txtValue[i], this.m_cbxAndOr[i] });
			}
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(428, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 30;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 31;
			this.btnCancel.Text = "Cancel";
			//
			// DataSelctionForm
			//
			AcceptButton = this.btnOK;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(596, 235);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DataSelctionForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Data Selection";
			ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
