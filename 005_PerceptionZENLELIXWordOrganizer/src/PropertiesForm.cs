/*
 * A code-built dialog listing facts about one file. The constructor restores the position, size,
 * column widths and the Show all tick from Settings. Mode 1 uses its own saved position, while
 * every other mode uses the second one; size and columns are shared. FillGrid stores the file and
 * property names, then RefillGrid rebuilds the rows, and toggling the checkbox rebuilds them
 * again. The form never writes Settings itself; it exposes the tick and column widths for the
 * caller to store.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Perception.Common.Office_Controllers;
using Perception.ZENLELIX.WordOrganizer.Properties;

namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// Lists the facts of one file. Mode 1 adds the chosen document properties of Word files, or
    /// all of them when "Show all properties" is ticked; mode 2 lists the file facts only.
    /// </summary>
    public class PropertiesForm : Form
    {
        /// <summary>
        /// Only the value 1 is tested, so any other value behaves as mode 2.
        /// </summary>
        private int m_iMode;
        /// <summary>
        /// Set by FillGrid; RefillGrid reads it again on each checkbox change.
        /// </summary>
        private string m_FileName = string.Empty;
        /// <summary>
        /// FillGrid stores the caller's list reference, not a copy; the list is used in mode 1 when
        /// Show all is not ticked.
        /// </summary>
        private List<string> m_PropertyNames = new List<string>();
        private ListView m_ListView;
        private ColumnHeader m_Column1;
        private ColumnHeader m_Column2;
        private CheckBox m_chkShowAll;

        public PropertiesForm(int iMode)
        {
            m_iMode = iMode;

            m_ListView = new ListView();
            m_ListView.Dock = DockStyle.Fill;
            m_ListView.View = View.Details;
            m_ListView.FullRowSelect = true;
            m_Column1 = m_ListView.Columns.Add("Property", 150);
            m_Column2 = m_ListView.Columns.Add("Value", 300);

            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Dock = DockStyle.Right;

            m_chkShowAll = new CheckBox();
            m_chkShowAll.Text = "&Show all properties";
            m_chkShowAll.AutoSize = true;
            m_chkShowAll.Dock = DockStyle.Left;
            // Mode 2 never reads document properties, so the checkbox would have no effect there.
            m_chkShowAll.Visible = (iMode == 1);

            Panel pnlBottom = new Panel();
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Height = 30;
            pnlBottom.Padding = new Padding(4);
            pnlBottom.Controls.Add(m_chkShowAll);
            pnlBottom.Controls.Add(btnClose);

            // Docking is laid out from the last added control back. The bottom panel therefore
            // claims its strip first and the list fills the rest; added the other way round, the
            // list would cover the panel.
            Controls.Add(m_ListView);
            Controls.Add(pnlBottom);
            // Close serves as both accept and cancel, so Enter and Esc both close the dialog with
            // OK.
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Text = Resources.IDS_TITLE_PROPERTIESGRID;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(480, 360);

            // The callers store the last position, size and choices; 0 or less keeps the default.
            Settings settings = Settings.Default;
            int iLeft = (iMode == 1) ? settings.PropDialog1Left : settings.PropDialog2Left;
            int iTop = (iMode == 1) ? settings.PropDialog1Top : settings.PropDialog2Top;
            // The saved size is used only when both values are positive; the default 0 keeps 480
            // by 360.
            if (settings.PropDialogWidth > 0 && settings.PropDialogHeight > 0)
                Size = new Size(settings.PropDialogWidth, settings.PropDialogHeight);
            // The size is restored first because the screen check uses the current Width and
            // Height. A saved place of 0 or less in either coordinate, such as the default 0,
            // centres the dialog.
            if (iLeft > 0 && iTop > 0 && WordHelperClass.IsOnScreen(iLeft, iTop, Width, Height))
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(iLeft, iTop);
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
            }
            if (settings.PropDialogCol1Width > 0)
                m_Column1.Width = settings.PropDialogCol1Width;
            if (settings.PropDialogCol2Width > 0)
                m_Column2.Width = settings.PropDialogCol2Width;
            // The tick is restored before the handler is attached, so restoring it does not refill
            // an empty grid.
            m_chkShowAll.Checked = settings.PropDialogShowAll;
            m_chkShowAll.CheckedChanged += chkShowAll_CheckedChanged;
        }

        /// <summary>
        /// Setting a different value raises CheckedChanged and so refills the grid.
        /// </summary>
        public bool ShowAllProperties
        {
            get { return m_chkShowAll.Checked; }
            set { m_chkShowAll.Checked = value; }
        }

        /// <summary>
        /// The column widths are read by the caller to save them.
        /// </summary>
        public int Column1Width
        {
            get { return m_Column1.Width; }
        }

        public int Column2Width
        {
            get { return m_Column2.Width; }
        }

        internal ListView Grid
        {
            get { return m_ListView; }
        }

        /// <summary>
        /// Shows the file and, in mode 1, the named properties of a Word file.
        /// </summary>
        public void FillGrid(string cFileName, List<string> aPropertyNames)
        {
            m_FileName = cFileName;
            m_PropertyNames = aPropertyNames;
            RefillGrid();
        }

        private void chkShowAll_CheckedChanged(object sender, System.EventArgs e)
        {
            RefillGrid();
        }

        private void RefillGrid()
        {
            // Clearing comes first, so a file that does not exist leaves the list empty.
            m_ListView.Items.Clear();
            FileInfo info = new FileInfo(m_FileName);
            if (!info.Exists)
                return;
            AddRow("Name", info.Name);
            AddRow("Folder", info.DirectoryName);
            // "N0" adds group separators; for example, 1234567 shows as "1,234,567 bytes" under an
            // English culture.
            AddRow("Size", info.Length.ToString("N0") + " bytes");
            AddRow("Created", info.CreationTime.ToString());
            AddRow("Modified", info.LastWriteTime.ToString());

            // In mode 2, or for a file the helper does not call a Word file, only the five fact
            // rows above are shown.
            if (m_iMode != 1 || !WordHelperClass.IsWordFile(m_FileName))
                return;

            WordController oWord = new WordController();
            object oDoc = oWord.OpenDocument(m_FileName, true);
            // If the document cannot be opened, the fact rows stay and no property rows are added.
            if (oDoc == null)
                return;
            if (ShowAllProperties)
            {
                string[] aNames;
                string[] aValues;
                // The property sets are read twice, with false and then with true, and their rows
                // are appended in that order. A false return skips that set only.
                if (oWord.ReadAllWordProperties(oDoc, false, out aNames, out aValues))
                    for (int i = 0; i < aNames.Length; i++)
                        AddRow(aNames[i], aValues[i]);
                if (oWord.ReadAllWordProperties(oDoc, true, out aNames, out aValues))
                    for (int i = 0; i < aNames.Length; i++)
                        AddRow(aNames[i], aValues[i]);
            }
            else
            {
                // One row per requested name, in the order the caller gave.
                for (int i = 0; i < m_PropertyNames.Count; i++)
                    AddRow(m_PropertyNames[i], BackgroundPropertyReader.GetWordProperty(oDoc, m_PropertyNames[i]));
            }
            // The document is closed with false once its rows are added.
            oWord.CloseDocument(oDoc, false);
        }

        private void AddRow(string cName, string cValue)
        {
            ListViewItem item = new ListViewItem(cName);
            item.SubItems.Add(cValue);
            m_ListView.Items.Add(item);
        }
    }
}
