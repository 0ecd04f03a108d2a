using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Common layout of the small dialogs: labelled fields one below the other and OK / Cancel.
    /// </summary>
    public class OkCancelForm : Form
    {
        private int m_nNextTop = 12;

        protected OkCancelForm(string cTitle)
        {
            Text = cTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 60);
        }

        /// <summary>Adds a label and its field on the next row; returns the label.</summary>
        protected Label AddRow(string cLabel, Control aField)
        {
            Label aLabel = new Label();
            aLabel.Text = cLabel;
            aLabel.Location = new Point(12, m_nNextTop + 3);
            aLabel.Size = new Size(110, 20);
            aField.Location = new Point(125, m_nNextTop);
            aField.Width = 280;
            Controls.Add(aLabel);
            Controls.Add(aField);
            m_nNextTop += 30;
            return aLabel;
        }

        /// <summary>Adds OK and Cancel below the rows.</summary>
        protected void AddButtons()
        {
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(249, m_nNextTop + 8);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(330, m_nNextTop + 8);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(420, m_nNextTop + 42);
        }
    }

    /// <summary>Picks the recording's source to show in the display.</summary>
    public class AddTraceToDisplay : OkCancelForm
    {
        internal ComboBox cbxAvailableTraces = new ComboBox();

        public AddTraceToDisplay()
            : base("Add trace to display")
        {
            cbxAvailableTraces.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("Trace:", cbxAvailableTraces);
            AddButtons();
        }
    }

    /// <summary>Picks the current and the voltage source of the recording.</summary>
    public class AddTracesToDisplay : OkCancelForm
    {
        internal ComboBox cbxAvailableTraces1 = new ComboBox();
        internal ComboBox cbxAvailableTraces2 = new ComboBox();
        internal Label lblVoltageTrace;

        public AddTracesToDisplay()
            : base("Add traces to display")
        {
            cbxAvailableTraces1.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxAvailableTraces2.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("Current trace:", cbxAvailableTraces1);
            lblVoltageTrace = AddRow("Voltage trace:", cbxAvailableTraces2);
            AddButtons();
        }
    }

    /// <summary>
    /// Asks for the selection mask of the Data Sources Inspector, offering the masks used before.
    /// </summary>
    public class DataSourceSelecionRefreshDialog : OkCancelForm
    {
        internal ComboBox cbxSelectionMask = new ComboBox();

        public DataSourceSelecionRefreshDialog()
            : base("Refresh selection")
        {
            AddRow("Selection mask:", cbxSelectionMask);
            AddButtons();
        }

        /// <summary>Lists the stored masks; the text shown stays as it is.</summary>
        public void InitSelectionInfo()
        {
            string cText = cbxSelectionMask.Text;
            cbxSelectionMask.Items.Clear();
            foreach (string cMask in Properties.Settings.Default.SelectionMaskList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                cbxSelectionMask.Items.Add(cMask);
            cbxSelectionMask.Text = cText;
        }

        /// <summary>Stores the mask as the last used one and puts it first in the stored list.</summary>
        public void SaveSelectionInfo()
        {
            string cMask = cbxSelectionMask.Text;
            string cList = cMask;
            foreach (string cOld in Properties.Settings.Default.SelectionMaskList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (cOld != cMask)
                    cList += ";" + cOld;
            Properties.Settings.Default.LastUsedSelectionMask = cMask;
            Properties.Settings.Default.SelectionMaskList = cList;
            Properties.Settings.Default.Save();
        }
    }

    /// <summary>Shows an RTF help text.</summary>
    public class InfoRTFForm : Form
    {
        private readonly RichTextBox richTextBox1 = new RichTextBox();

        public InfoRTFForm()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Dock = DockStyle.Bottom;
            richTextBox1.ReadOnly = true;
            richTextBox1.Dock = DockStyle.Fill;
            Controls.Add(richTextBox1);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }

        /// <summary>The text shown, as RTF.</summary>
        public string RTF
        {
            get { return richTextBox1.Rtf; }
            set { richTextBox1.Rtf = value; }
        }
    }
}
