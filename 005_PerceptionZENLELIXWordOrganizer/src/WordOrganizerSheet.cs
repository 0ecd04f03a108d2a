/*
 * Hosts a WordDocumentSelector as a sheet and keeps its state across sessions. The two helper
 * classes reach the host through the attributes on WordOrganizerSheet, giving it the sheet's name,
 * icon, creation rule and description. The constructor builds the selector and covers it with an
 * expiry panel when TrialMaker says the trial is over. It then loads the stored folder and master
 * document from Settings. The serialization constructor overwrites that state with the values
 * GetObjectData saved. The IWordOrganizer members forward to the selector, and the ISheet members
 * keep the user name, the UI and initialize states and the one dynamic menu item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Sheets;
using Perception.ZENLELIX.WordOrganizer.Properties;

namespace Perception.ZENLELIX.WordOrganizer
{
    #region Helper Classes

    public class SheetControlInfoProvider : ISheetInformationProvider
    {
        #region ISheetInformationProvider Members

        public string Name
        {
            get { return Resources.IDS_USERNAME_TRIAL; }
        }

        public Icon Icon
        {
            get { return Resources.SheetIcon; }
        }

        public int PreferredSheetIndex
        {
            get { return -1; }
        }

        public ManuallyCreateType ManuallyCreatable
        {
            get { return ManuallyCreateType.MultipleOnly; }
        }

        #endregion ISheetInformationProvider Members
    }

    public class SheetControlInfoRetriever : ISheetInfoRetriever
    {
        #region ISheetInfoRetriever Members

        /// <summary>
        /// Only the Description item carries data: it gets the resource string, and every other
        /// item gets a bare object. The returned Type is the runtime type of Information, so a
        /// caller can tell the two cases apart by it.
        /// </summary>
        public Type GetInformation(InformationItem item, out object Information)
        {
            if (item == InformationItem.Description)
                Information = Resources.IDS_SHEET_DESCRIPTION;
            else
                Information = new object();

            return Information.GetType();
        }

        #endregion ISheetInfoRetriever Members
    }

    #endregion Helper Classes

    /// <summary>
    /// The Word Organizer sheet: the document selector, its settings and its final reports.
    /// </summary>
    [SheetInfoRetriever(typeof(SheetControlInfoRetriever))]
    [SheetInformationProvider(typeof(SheetControlInfoProvider))]
    public class WordOrganizerSheet : UserControl, IWordOrganizer
    {
        private IProgram m_iProgram = null;
        private InitializeState m_InitializeState = InitializeState.NotInitialized;
        private UIState m_UIState = UIState.Off;
        private string m_strUserName = Resources.IDS_USERNAME_TRIAL;
        internal WordDocumentSelector selector;
        private Panel pnlDemoApplication;
        private ToolStripMenuItem m_SheetPropertiesMenuItem;

        public WordOrganizerSheet()
        {
            // The trial is checked once, here, and the expiry panel is not shown or hidden again
            // later in the sheet's life.
            TrialMaker trialMaker = TrialMaker.Instance;
            bool bTrialOver = trialMaker.IsTrialOver();

            selector = new WordDocumentSelector();
            selector.Dock = DockStyle.Fill;
            pnlDemoApplication = new Panel();
            pnlDemoApplication.Visible = false;
            Label lblDemo = new Label();
            lblDemo.Text = "The demo period of this application has been expired.";
            lblDemo.Dock = DockStyle.Fill;
            lblDemo.TextAlign = ContentAlignment.MiddleCenter;
            pnlDemoApplication.Controls.Add(lblDemo);
            // The selector is added first and the panel second. BringToFront below then lifts the
            // panel above the selector in the z-order, so the panel covers it.
            Controls.Add(selector);
            Controls.Add(pnlDemoApplication);

            // The expiry panel fills the sheet and covers the selector.
            if (bTrialOver)
            {
                pnlDemoApplication.Dock = DockStyle.Fill;
                pnlDemoApplication.Visible = true;
                pnlDemoApplication.BringToFront();
            }

            // One menu item serves the whole life of the sheet, and GetDynamicMenu hands out this
            // same instance each time.
            m_SheetPropertiesMenuItem = new ToolStripMenuItem("Sheet properties...");
            m_SheetPropertiesMenuItem.Click += SheetPropertiesMenuItem_Click;

            // The watcher can only be armed for an existing folder, so it is armed again after
            // every rebuild of the list.
            selector.WordBrowser1.FilesChanged += WordBrowser1_FilesChanged;

            // The stored folder, selected folder and master document must be set before
            // UpdateListView, because the list is built from them.
            selector.DocPath = Settings.Default.WordSelectorPath;
            selector.SelectedFolder = Settings.Default.SelectedFolder;
            selector.MasterDocument = Settings.Default.WordSelectorMasterDocument;
            selector.UpdateListView();
        }

        /// <summary>
        /// Restores the property columns and the folder first, so the list and its column widths
        /// can be rebuilt, then the rest.
        /// </summary>
        protected WordOrganizerSheet(SerializationInfo info, StreamingContext context)
            : this()
        {
            // Because of ": this()", the list has already been built once from Settings. The saved
            // columns replace the defaults in place before the list is rebuilt.
            selector.PropertyColumns.Clear();
            selector.PropertyColumns.AddRange((string[])info.GetValue("PropertyColumns", typeof(string[])));
            selector.PropertyList.Clear();
            selector.PropertyList.AddRange((string[])info.GetValue("PropertyList", typeof(string[])));
            selector.ShowExtraPropertyColumns = info.GetBoolean("ShowExtraPropertyColumns");
            selector.DocPath = info.GetString("DocPath");
            // The rebuild comes after the columns and DocPath are restored and before the widths
            // are applied, so the saved widths land on the restored columns.
            selector.UpdateListView();
            selector.SetColumnWidthsAvailableGrid(info.GetString("ColumnWidthsAvailableGrid"));
            selector.SetColumnWidthsSelectedGrid(info.GetString("ColumnWidthsSelectedGrid"));

            // These go through the sheet's own properties, so UserName raises UserNameChanged when
            // the saved name differs from the default.
            UserName = info.GetString("UserName");
            MasterDocument = info.GetString("MasterDocument");
            CreatePDF = info.GetBoolean("CreatePDF");
            Unlinked = info.GetBoolean("Unlinked");
            ViewInWordAftercreation = info.GetBoolean("ViewInWordAftercreation");
            selector.SelectedFolder = info.GetString("SelectedFolder");
            // The sub-documents are filled last, after the selected folder, and
            // SetSelectedSubDocuments replaces whatever the rebuild left in listView1.
            SetSelectedSubDocuments((string[])info.GetValue("SubDocuments", typeof(string[])));
        }

        /// <summary>
        /// Every key written here must match a key read by the serialization constructor, because
        /// GetValue there throws when a name is not found.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserName", UserName);
            info.AddValue("MasterDocument", MasterDocument);
            info.AddValue("CreatePDF", CreatePDF);
            info.AddValue("Unlinked", Unlinked);
            info.AddValue("ViewInWordAftercreation", ViewInWordAftercreation);
            // Stored as the full paths held in the item tags, in list order.
            info.AddValue("SubDocuments", GetSelectedSubDocuments());
            info.AddValue("DocPath", selector.DocPath);
            info.AddValue("SelectedFolder", selector.SelectedFolder);
            info.AddValue("PropertyColumns", selector.PropertyColumns.ToArray());
            info.AddValue("PropertyList", selector.PropertyList.ToArray());
            info.AddValue("ShowExtraPropertyColumns", selector.ShowExtraPropertyColumns);
            info.AddValue("ColumnWidthsAvailableGrid", selector.GetColumnWidthsAvailableGrid());
            info.AddValue("ColumnWidthsSelectedGrid", selector.GetColumnWidthsSelectedGrid());
        }

        private void WordBrowser1_FilesChanged(object sender, EventArgs e)
        {
            selector.WordBrowser1.EnableFileWatching();
        }

        private void SheetPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog's choices are written back into PropertyColumns and PropertyList, and the
            // view rebuilt, only on OK. Any other result leaves both lists and the view untouched.
            using (SheetSetup dlg = new SheetSetup())
            {
                dlg.SetComboBoxesAndCheckedListBoxes(selector.PropertyColumns, selector.PropertyList);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    dlg.GetSelectedColumns(selector.PropertyColumns);
                    dlg.GetSelectedPropertyList(selector.PropertyList);
                    selector.UpdateListView();
                }
            }
        }

        #region IWordOrganizer Members

        public string MasterDocument
        {
            get { return selector.MasterDocument; }
            set { selector.MasterDocument = value; }
        }

        public bool CreatePDF
        {
            get { return selector.CreatePDF; }
            set { selector.CreatePDF = value; }
        }

        public bool Unlinked
        {
            get { return selector.Unlinked; }
            set { selector.Unlinked = value; }
        }

        public bool ViewInWordAftercreation
        {
            get { return selector.ViewInWordAftercreation; }
            set { selector.ViewInWordAftercreation = value; }
        }

        public bool CreateFinalReport(string cMasterFile, string[] aSubdocuments, string cOutputFile, bool bCreatePDF, bool bUnlinked, bool bViewInWordAftercreation)
        {
            return selector.CreateFinalReport(cMasterFile, aSubdocuments, cOutputFile, bCreatePDF, bUnlinked, bViewInWordAftercreation);
        }

        public bool GenerateCombinedDocument()
        {
            return selector.GenerateCombinedDocument();
        }

        public string[] GetSelectedSubDocuments()
        {
            // One slot per list item, in display order, so an empty list gives an empty array.
            // Each Tag holds the full path that SetSelectedSubDocuments stored.
            string[] aSubDocuments = new string[selector.listView1.Items.Count];
            for (int iIndex = 0; iIndex < aSubDocuments.Length; iIndex++)
                aSubDocuments[iIndex] = selector.listView1.Items[iIndex].Tag.ToString();
            return aSubDocuments;
        }

        public void SetSelectedSubDocuments(string[] aSubDocuments)
        {
            // The list is cleared first, so a call replaces the items rather than adding to them.
            // A path given twice appears twice.
            selector.listView1.Items.Clear();
            foreach (string strFile in aSubDocuments)
            {
                FileInfo fileInfo = new FileInfo(strFile);
                // The item shows only the file name, with image index 1, and keeps the full path
                // in Tag for GetSelectedSubDocuments.
                ListViewItem item = new ListViewItem(Path.GetFileName(strFile), 1);
                item.Tag = strFile;
                // The second column is the file's creation time, written as a short date and a
                // short time in the current culture.
                item.SubItems.Add(fileInfo.CreationTime.ToShortDateString() + " " + fileInfo.CreationTime.ToShortTimeString());
                selector.listView1.Items.Add(item);
            }
            // Called after the list is filled, so the selector's buttons match the new items.
            selector.SetStatusButtons();
        }

        #endregion IWordOrganizer Members

        #region ISheet Members

        public event EventHandler UserNameChanged;
        public event EventHandler ToolItemsUpdated;
        public event EventHandler RebuildDynamicMenuRequested;

        public string UserName
        {
            get { return m_strUserName; }
            set
            {
                // String.Compare is case-sensitive here, so a change only in case still raises the
                // event. Setting the same name raises nothing.
                if (String.Compare(m_strUserName, value) != 0)
                {
                    m_strUserName = value;

                    if (UserNameChanged != null)
                        UserNameChanged(this, new EventArgs());
                }
            }
        }

        public string MenuName
        {
            get
            {
                // A null or empty name falls back to the IDS_USERNAME resource for the menu text.
                if (String.IsNullOrEmpty(m_strUserName)) return Resources.IDS_USERNAME;
                return m_strUserName;
            }
        }

        public Icon Icon
        {
            get { return Resources.SheetIcon; }
        }

        public bool DeleteActiveItemSupported
        {
            get { return false; }
        }

        public UIState UIState
        {
            get { return m_UIState; }
            set { m_UIState = value; }
        }

        public InitializeState InitializeState
        {
            get { return m_InitializeState; }
        }

        public void UpdateMenuItems()
        {
        }

        public void DeleteActiveItem()
        {
        }

        public void AutoConfig()
        {
        }

        /// <summary>
        /// Keeps the host program and always reports Initialized; nothing else is checked.
        /// </summary>
        public InitializeState Initialize(IProgram iProgram)
        {
            m_iProgram = iProgram;
            m_InitializeState = InitializeState.Initialized;
            return m_InitializeState;
        }

        public void PostLoad()
        {
        }

        public ToolStripItem[] GetDynamicMenu()
        {
            // Always the single sheet-properties item made in the constructor.
            return new ToolStripItem[] { m_SheetPropertiesMenuItem };
        }

        public ToolStripItem[] GetDynamicToolBar()
        {
            // No toolbar items: the result is an empty array, not null.
            return new ToolStripItem[0];
        }

        #endregion ISheet Members
    }
}
