/*
 * A modal dialog that lets the user map up to four table columns to document property names and
 * tick which properties should be shown. A static list of known property names feeds both the four
 * drop-downs and the checked list, and RefreshUI rebuilds those controls from that list while
 * keeping the current choices by their text. The list starts with six default names. Reading a
 * chosen setup document replaces the list with that document's built-in and custom property names.
 * Callers seed the dialog with SetComboBoxesAndCheckedListBoxes and read the results back through
 * GetSelectedColumns and GetSelectedPropertyList, and the chosen document path is kept in user
 * settings.
 */
using Perception.Common;
using Perception.Common.Office_Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Perception.ZENLELIX.WordOrganizer
{
    public partial class SheetSetup : Form
    {
        /// <summary>
        /// Placed first in every drop-down; a column whose selection equals this text is left out
        /// by GetSelectedColumns.
        /// </summary>
        public const string COLUMN_NOT_USED = "Not used";
        /// <summary>
        /// Static, so names added by one dialog instance stay in the list for later instances in
        /// the same process.
        /// </summary>
        static List<string> m_PropertyList;
        /// <summary>
        /// Names that RefreshUI ticks in the checked list; SetComboBoxesAndCheckedListBoxes and
        /// ReadWordSetupDocument replace its contents whole.
        /// </summary>
        List<string> m_SelectedPropertyList;
        /// <summary>
        /// The four column drop-downs in order, so index i here matches position i in a
        /// SelectedColumns list.
        /// </summary>
        private ComboBox[] m_aComboBox;
        private string[] m_ColumnProperty = new string[4];

        public SheetSetup()
        {
            for (int i = 0; i < m_ColumnProperty.Length; i++)
                m_ColumnProperty[i] = COLUMN_NOT_USED;

            // InitializeComponent must run before the controls are put into m_aComboBox and before
            // RefreshUI reads them.
            InitializeComponent();
            SetPropertyListToDefaultValues();

            m_SelectedPropertyList = new List<string>();

            m_aComboBox = new ComboBox[4];
            m_aComboBox[0] = cbxCustomColun1;
            m_aComboBox[1] = cbxCustomColun2;
            m_aComboBox[2] = cbxCustomColun3;
            m_aComboBox[3] = cbxCustomColun4;

            // Restores the last path only if that file still exists, so a stale setting leaves the
            // text box empty.
            if (File.Exists(Properties.Settings.Default.WordSetupDocument))
                WordSetupDocument = Properties.Settings.Default.WordSetupDocument;

            // No drop-down has a selection yet, so each ends on index 0, "Not used", and every
            // known name is listed unticked.
            RefreshUI();
        }

        #region -- Static Methods --

        /// <summary>
        /// Fills the list only when it is empty, so names gathered earlier are kept;
        /// GetAllWordProperties also calls this as a fallback when a document yields no names.
        /// </summary>
        private static void SetPropertyListToDefaultValues()
        {
            if (m_PropertyList == null)
                m_PropertyList = new List<string>();

            if (m_PropertyList.Count == 0)
            {
                m_PropertyList.Add("Title");
                m_PropertyList.Add("Author");
                m_PropertyList.Add("Keywords");
                m_PropertyList.Add("Comments");
                m_PropertyList.Add("Subject");
                m_PropertyList.Add("Category");
            }
        }

        #endregion
        
        #region -- Public Methods --

        /// <summary>
        /// The text box holds the value; the setter saves settings only when the new path differs
        /// from the stored one.
        /// </summary>
        public string WordSetupDocument
        {
            get { return txtWordDoc.Text; }
            set 
            { 
                txtWordDoc.Text = value;
                if (Properties.Settings.Default.WordSetupDocument != value)
                {
                    Properties.Settings.Default.WordSetupDocument = value;
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Gets the selected columns in the setup
        /// </summary>
        /// <param name="SelectedColumns">List of selected columns</param>
        public void GetSelectedColumns(List<string> SelectedColumns)
        {
            // Clears the caller's list, then adds the chosen names in drop-down order; for example
            // Title, Not used, Author, Not used gives [Title, Author].
            SelectedColumns.Clear();
            for (int i = 0; i < m_aComboBox.Length; i++)
            {
                if (m_aComboBox[i].SelectedItem.ToString() != COLUMN_NOT_USED)
                {
                    SelectedColumns.Add(m_aComboBox[i].SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the property values according to a table columns and selected properties
        /// </summary>
        internal void SetComboBoxesAndCheckedListBoxes(List<string> SelectedColumns, List<string> SelectedProperties)
        {
            // Entry i is matched only against drop-down i's items; a name not found is appended to
            // that drop-down and to the static list so the RefreshUI at the end keeps it selected.
            bool isFound = false;
            for (int i = 0; i < SelectedColumns.Count; i++)
            {
                isFound = false;
                for (int j = 0; j < m_aComboBox[i].Items.Count; j++)
                {
                    if (SelectedColumns[i] == m_aComboBox[i].Items[j].ToString())
                    {
                        m_aComboBox[i].SelectedIndex = j;
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    m_aComboBox[i].Items.Add(SelectedColumns[i]);
                    m_aComboBox[i].SelectedItem = SelectedColumns[i];
                    if (m_PropertyList.FindIndex(item => item == SelectedColumns[i]) < 0)
                        m_PropertyList.Add(SelectedColumns[i]);
                }
            }

            // Drop-downs left without a selection are set to the "Not used" item.
            for (int i = 0; i < m_aComboBox.Length; i++)
            {
                if (m_aComboBox[i].SelectedIndex < 0)
                    m_aComboBox[i].SelectedItem = COLUMN_NOT_USED;
            }

            // Selected names not yet known are added to the static list so they appear, ticked, in
            // the checked list after refresh.
            m_SelectedPropertyList.Clear();
            for (int i = 0; i < SelectedProperties.Count; i++)
            {
                m_SelectedPropertyList.Add(SelectedProperties[i]);
                if (m_PropertyList.FindIndex(item => item == SelectedProperties[i]) < 0)
                    m_PropertyList.Add(SelectedProperties[i]);
            }

            RefreshUI();
        }

        #endregion
        
        #region -- UI Events --

        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
            if(openFileDialog1.ShowDialog(this) == DialogResult.OK)
                WordSetupDocument = openFileDialog1.FileName;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reports an empty path or a missing file to the user; ReadWordSetupDocument itself
            // returns silently in both cases.
            if (string.IsNullOrEmpty(WordSetupDocument))
            {
                string msg1 = Properties.Resources.IDS_ENTER_FILENAME;
                string msg2 = Properties.Resources.IDS_TITLE_REFRESH_REQUEST;
                PerceptionMessageBox.Show(msg1, msg2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!File.Exists(WordSetupDocument))
            {
                string msg1 = String.Format(Properties.Resources.IDS_CAN_NOT_CONTINUE, WordSetupDocument);
                string msg2 = Properties.Resources.IDS_TITLE_REFRESH_REQUEST;
                PerceptionMessageBox.Show(msg1, msg2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ReadWordSetupDocument();
            RefreshUI();
        }

        public void ReadWordSetupDocument()
        {
            if (string.IsNullOrEmpty(WordSetupDocument))
                return;

            if (!File.Exists(WordSetupDocument))
                return;
            
            GetAllWordProperties(WordSetupDocument);

            // Names ticked before the reload are kept as the selected list, so their ticks survive
            // if the document still has those names.
            m_SelectedPropertyList.Clear();
            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
                m_SelectedPropertyList.Add(checkedListBox1.CheckedItems[i].ToString());

            RefreshUI();
        }

        private void GetAllWordProperties(string cFileName)
        {
            // Word is started hidden; built-in names are read first (flag false), then custom
            // names (flag true), and the document is closed without saving.
            WordController myWordControl = new WordController();
            myWordControl.StartWord(true);
            myWordControl.Visible = false;
            List<string> myAllProperties = new List<string>();

            object oWordDoc = myWordControl.OpenDocument(cFileName);
            if (oWordDoc != null)
            {
                string[] StaticPropertyList;
                string[] CustomPropertyList;
                string[] StaticPropertyValues;
                string[] CustomPropertyValues;
                if (myWordControl.ReadAllWordProperties(oWordDoc, false, out StaticPropertyList, out StaticPropertyValues))
                {
                    for (int i = 0; i < StaticPropertyList.Length; i++)
                        myAllProperties.Add(StaticPropertyList[i]);
                }
                if (myWordControl.ReadAllWordProperties(oWordDoc, true, out CustomPropertyList, out CustomPropertyValues))
                {
                    for (int i = 0; i < CustomPropertyList.Length; i++)
                        myAllProperties.Add(CustomPropertyList[i]);
                }
            }

            myWordControl.CloseDocument(oWordDoc, false);

            // The list is replaced, so names added earlier are dropped; if nothing was read, for
            // example when the document did not open, the six defaults are restored.
            m_PropertyList.Clear();
            for (int i = 0; i < myAllProperties.Count; i++)
            {
                m_PropertyList.Add(myAllProperties[i]);
            }

            if (m_PropertyList.Count < 1)
            {
                SetPropertyListToDefaultValues();
            }
        }

        public void RefreshUI()
        {
            // Each drop-down is rebuilt as "Not used" plus the property list and reselected by its
            // old text; if Author was chosen and the new list lacks it, the selection falls back
            // to index 0, "Not used".
            for (int i = 0; i < m_aComboBox.Length; i++)
            {
                string selectedCob = string.Empty;
                if (m_aComboBox[i].SelectedItem != null)
                    selectedCob = m_aComboBox[i].SelectedItem.ToString();

                m_aComboBox[i].Items.Clear();
                m_aComboBox[i].Items.Add(COLUMN_NOT_USED);
                for (int j = 0; j < m_PropertyList.Count; j++)
                    m_aComboBox[i].Items.Add(m_PropertyList[j]);

                int indexSelected = -1;
                for (int j = 0; j < m_aComboBox[i].Items.Count; j++)
                {
                    if (m_aComboBox[i].Items[j].ToString() == selectedCob)
                    {
                        indexSelected = j;
                        break;
                    }
                }

                if (indexSelected > -1)
                    m_aComboBox[i].SelectedIndex = indexSelected;
                else
                    m_aComboBox[i].SelectedIndex = 0;
            }

            string cProperty; 
            // Walks backward so removing an item does not shift the ones still to visit; Find
            // returns null for a name no longer in the list.
            for (int i = checkedListBox1.Items.Count - 1; i > -1; i--)
            {
                cProperty = checkedListBox1.Items[i].ToString();
                if (string.IsNullOrEmpty(m_PropertyList.Find(cItem => cItem == cProperty)))
                {
                    checkedListBox1.Items.Remove(cProperty);
                }
            }

            // New names are appended, so items already present keep their order.
            for (int i = 0; i < m_PropertyList.Count; i++)
            {
                cProperty = m_PropertyList[i];
                if (checkedListBox1.Items.IndexOf(cProperty) < 0)
                {
                    checkedListBox1.Items.Add(cProperty);
                }
            }

            // Ticks are reset from m_SelectedPropertyList, so any tick not recorded there is
            // cleared on each refresh.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                string cPropName = checkedListBox1.Items[i].ToString();
                int checkedIndex = m_SelectedPropertyList.FindIndex(item => item == cPropName);
                checkedListBox1.SetItemChecked(i, checkedIndex > -1);
            }
        }

        /// <summary>
        /// Reads the ticks straight from the control, so changes made since the last refresh are
        /// included.
        /// </summary>
        internal void GetSelectedPropertyList(List<string> NewPropertyList)
        {
            NewPropertyList.Clear();
            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
                NewPropertyList.Add(checkedListBox1.CheckedItems[i].ToString());
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
                checkedListBox1.SetItemChecked(i, true);
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
                checkedListBox1.SetItemChecked(i, false);
        }

        #endregion
    }
}
