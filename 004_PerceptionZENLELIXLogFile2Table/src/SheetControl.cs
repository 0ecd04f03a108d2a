/*
 * Hosts a log-file table inside a workbench sheet, registers that table with the program's
 * component manager, and saves and restores the sheet's settings as XML. On save, GetRootName
 * picks a node name that is kept in m_strDataName, SaveToXml writes the user name plus the log
 * table's own XML under that node, and the workbench stores the bytes under the same name. Loading
 * reverses this: the workbench hands back a stream, LoadFromStream parses it, and LoadFromXml
 * finds the node by name or by fallback suffixes. Initialize must run first, because the file,
 * delete and naming paths depend on m_iProgram. Clipboard copy and paste reuse the same XML stream
 * under a private clipboard format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Runtime.Serialization;
using System.ComponentModel;
using Perception.Sheets;
using Perception.Common;
using Perception.Common.EventArgs;
using Perception.Components;
using Perception.Win32;
using Perception.Interfaces;
using Perception.Controls;
using Perception.ZENLELIX.LogFile2Table.Properties;

namespace Perception.ZENLELIX.LogFile2Table
{
    #region Helper Classes

    /// <summary>
    /// Fixed registration metadata for the sheet type: a display name taken from the same resource
    /// as the sheet's initial user name, the sheet icon, and a creation mode of MultipleOnly.
    /// </summary>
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
        /// Only Description yields a string resource; any other item yields a bare object, so the
        /// returned Type (string or object) tells the caller whether real information came back.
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
    /// These attributes tie the sheet class to the two helper classes above, which supply its
    /// description and registration data.
    /// </summary>
    [SheetInfoRetrieverAttribute(typeof(SheetControlInfoRetriever))]
    [SheetInformationProviderAttribute(typeof(SheetControlInfoProvider))]
    public class SheetControl : UserControl, ILogFile2TableSheet, ISaveLoadSheet, ICommon
    {
        /// <summary>
        /// Stays null until Initialize runs; the save, load and delete paths check it and quietly
        /// do nothing while it is null.
        /// </summary>
        private IProgram m_iProgram = null;
        private InitializeState m_InitializeState = InitializeState.NotInitialized;
        /// <summary>
        /// A sentinel file name. GetRootName maps it straight to suffix 1 without asking the sheet
        /// manager, and SaveToXml and LoadFromXml use it when no file operation has set a data name
        /// yet.
        /// </summary>
        internal const string TEST_LOGTABLE = "xxTest.LogTable";

        // A flag to determine if Dispose() has already been called
        private bool m_bDisposed = false;

        /// <summary>
        /// Set by SetSerializiationLocation; while it is empty, SerializationLocation falls back to
        /// the workbench's current vwb.
        /// </summary>
        private string m_strSerializationLocation = String.Empty;
        /// <summary>
        /// Serves both as the XML node name and as the key the workbench stores the data under.
        /// Each file save or load resets it, and SaveToXml and LoadFromXml then read the value that
        /// operation chose.
        /// </summary>
        private string m_strDataName = "";

        public SheetControl()
        {
            TrialMaker trialMaker = TrialMaker.Instance;
            InitializeComponent();

            // Once the trial has expired, the panel is stretched over the whole control and raised
            // above the docked log table, so the table can no longer be reached.
            if (trialMaker.IsTrialOver())
            {
                pnlDemoApplication.Dock = DockStyle.Fill;
                pnlDemoApplication.Visible = true;
                pnlDemoApplication.BringToFront();
            }
        }

        #region Events

        public event EventHandler UserNameChanged;

        public event EventHandler ToolItemsUpdated;
        public event EventHandler RebuildDynamicMenuRequested;

        #endregion Events

        string m_strUserName = Resources.IDS_USERNAME_TRIAL;
        /// <summary>
        /// The private clipboard format name shared by Copy, Paste and CanExecute.
        /// </summary>
        const string CF_LOGFILE2_TABLE = "Perception.ZENLELIX.LogFile2Table.Stream";
        UIState m_UIState = UIState.Off;

        public string UserName
        {
            get { return m_strUserName; }
            set
            {
                // The event is raised only for a real change, so assigning the current name again
                // notifies no one.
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
                // Falls back to a resource name whenever the user name is null or empty.
                if (String.IsNullOrEmpty(m_strUserName)) return Resources.IDS_USERNAME;
                return m_strUserName;
            }
        }

        #region ISheet Members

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
        /// Gives the log table a name made unique by the component manager from the "Logfile Table"
        /// base, then registers it. CleanUp later removes the same table, so the two calls form a
        /// pair.
        /// </summary>
        public InitializeState Initialize(IProgram iProgram)
        {
            m_iProgram = iProgram;

            logTable1.table1.UserName = m_iProgram.ComponentManager.CreateUniqueName("Logfile Table");
            m_iProgram.ComponentManager.Add(logTable1.table1);

            m_InitializeState = InitializeState.Initialized;
            return m_InitializeState;
        }

        /// <summary>
        /// The progress notices at 0 and 100 bracket the load. Because load errors are swallowed
        /// here and ShowError is false, the finishing notice is always sent and no message box
        /// appears.
        /// </summary>
        public void PostLoad()
        {
            string msg = Resources.IDS_LOADING_SETTINGS;
            ProgressNotifier.Notify("LoadVwb", new ProgressNotifierEventArgs(0, msg, msg, Resources.IDS_NOTIFICATION_CATEGORY, Perception.XmlTools.Enumerations.EntryType.Sort_Load));
            try
            {
                if ((m_iProgram != null) && (!String.IsNullOrEmpty(SerializationLocation)))
                    LoadFromFile(SerializationLocation, false); 
            }
            catch
            { }
            msg = Resources.IDS_LOADING_SETTINGS_FINISHED;
            ProgressNotifier.Notify("LoadVwb", new ProgressNotifierEventArgs(100, msg, msg, Resources.IDS_NOTIFICATION_CATEGORY, Perception.XmlTools.Enumerations.EntryType.Sort_Load));
        }

        /// <summary>
        /// Returns a fresh array, but it holds the same ToolStripItem objects as the context menu.
        /// </summary>
        public ToolStripItem[] GetDynamicMenu()
        {
            ToolStripItem[] tfi = new ToolStripItem[contextMenuStrip1.Items.Count];
            contextMenuStrip1.Items.CopyTo(tfi, 0);
            return tfi;
        }

        public ToolStripItem[] GetDynamicToolBar()
        {
            ToolStrip tst = toolStrip1;

            // After disposal the host receives null instead of an array.
            if (IsDisposed || (tst == null)) return null;
            ToolStripItem[] tsi = new ToolStripItem[tst.Items.Count];
            tst.Items.CopyTo(tsi, 0);
            return tsi;
        }

        #endregion ISheet Members

        /// <summary>
        /// This deserialization constructor runs the normal constructor, including the trial check,
        /// and only records where the data lives. Nothing is read from info; the settings are
        /// loaded later by PostLoad from that location.
        /// </summary>
        public SheetControl(SerializationInfo info, StreamingContext context)
            : this()
        {
            SetSerializiationLocation(context);
        }

        /// <summary>
        /// Writes nothing into info. It records the location and then saves the sheet's XML there
        /// through the workbench, with error dialogs turned off.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SetSerializiationLocation(context);

            // If the parent object isn't set then this sheet hasn't been included in the
            // worksheet so we don't bother to save its data.
            if (m_iProgram == null)
                return;

            try
            {
                string strDataLocation = this.SerializationLocation;

                if (String.IsNullOrEmpty(strDataLocation))
                    return;

                SaveToFile(strDataLocation, true); 
            }
            catch
            { }
        }

        // Normally contains the name of the vwb file, but could also contain the name of the orw file if the
        // sheet was just removed to the recycle bin.
        protected string SerializationLocation
        {
            get
            {
                // When no location has been recorded and a workbench exists, the vwb that is
                // currently open is used.
                if ((String.IsNullOrEmpty(m_strSerializationLocation)) && (m_iProgram != null) && (m_iProgram.Workbench != null))
                    return m_iProgram.Workbench.CurrentVwb;
                return m_strSerializationLocation;
            }
        }

        /// <summary>
        /// A string passed in the streaming context wins. Otherwise the current vwb is used if
        /// there is one, and if not the location stays empty.
        /// </summary>
        private void SetSerializiationLocation(StreamingContext context)
        {
            m_strSerializationLocation = String.Empty;

            if (context.Context is string)
                m_strSerializationLocation = context.Context as string;
            else if ((m_iProgram != null) && (m_iProgram.Workbench != null))
                m_strSerializationLocation = m_iProgram.Workbench.CurrentVwb;
        }

        #region ISaveLoadSheet

        public string Filter
        {
            get { return Resources.IDS_LOGSHEET_EXTENSION; }
        }

        public bool Load()
        {
            return LoadFromFile();
        }

        /// <summary>
        /// This overload is reachable only through the ISaveLoadSheet interface, and it never shows
        /// an error dialog.
        /// </summary>
        bool ISaveLoadSheet.Load(string Location)
        {
            return LoadFromFile(Location, false);
        }

        public bool Save()
        {
            return SaveToFile();
        }

        public bool Save(string Location)
        {
            return SaveToFile(Location, false);
        }

        /// <summary>
        /// Asks the user for a target file and then saves with error dialogs enabled.
        /// </summary>
        public bool SaveToFile()
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = Resources.IDS_LOGSHEET_FILTER;

            if (sd.ShowDialog(this) != DialogResult.OK)
                return false;
            return SaveToFile(sd.FileName, true);
        }

        /// <summary>
        /// Returns false for an empty name, a failed stream write, a workbench refusal or any
        /// exception. An error dialog appears only for the workbench refusal, and only when
        /// ShowError is set.
        /// </summary>
        private bool SaveToFile(string strFile, bool ShowError)
        {
            if (String.IsNullOrEmpty(strFile))
                return false;
            MemoryStream ms = new MemoryStream();

            try
            {
				// The name is set before SaveToStream, so the XML node is written under the same
				// name as the key the workbench stores the stream under.
				m_strDataName = GetRootName(strFile);

                if (!SaveToStream(ms))
                {
                    return false;
                }

                if (ms == null)
                {
                    if (ShowError) PerceptionMessageBox.Show(this, String.Format(Resources.IDS_ERRORSAVINGFILE, strFile), Resources.TXT_TITLE_ERROR_SAVE_TO_FILE, PerceptionMessageBoxButtons.OK, PerceptionMessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Depends on Initialize having run; if m_iProgram is still null, the exception is
                // caught and false is returned.
                if (!m_iProgram.Workbench.SaveData(strFile, m_strDataName, ms))
                {
                    if (ShowError) PerceptionMessageBox.Show(this, String.Format(Resources.IDS_ERRORSAVINGFILE, strFile), Resources.TXT_TITLE_ERROR_SAVE_TO_FILE, PerceptionMessageBoxButtons.OK, PerceptionMessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
        }

        /// <summary>
        /// The document itself is passed as the root, so the sheet's node becomes the document
        /// element of a new document. The written stream is left positioned at its end.
        /// </summary>
        private bool SaveToStream(System.IO.Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            SaveToXml(doc, doc);

            doc.Save(stream);
            return true;
        }

        /// <summary>
        /// The node for m_strDataName is looked up in xmlDoc. If it already exists, RemoveAll
        /// strips its children and attributes so old content is replaced rather than merged;
        /// otherwise a new node is created under xmlRoot. A lookup failure returns false before
        /// anything is written.
        /// </summary>
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlRoot)
        {
            XmlNode n = null;
            try
            {
				if(String.IsNullOrEmpty(m_strDataName))
					m_strDataName = GetRootName(TEST_LOGTABLE);
                n = XmlHelper.GetNode(xmlDoc, m_strDataName);

                if (n != null)
                    n.RemoveAll();
                else
                    n = XmlHelper.CreateNode(xmlDoc, xmlRoot, m_strDataName);
            }
            catch
            {
                return false;
            }

            if (n == null)
                return false;

            XmlHelper.CreateAndFillElement(xmlDoc, n, "UserName", UserName);
            logTable1.SaveToXml(xmlDoc, n);
            return true;
        }

        public bool LoadFromFile()
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = Resources.IDS_LOGSHEET_FILTER;

            if (d.ShowDialog(this) != DialogResult.OK)
                return false;

            return LoadFromFile(d.FileName, true);
        }

        /// <summary>
        /// Because the early return for a null program still runs the finally block, the caller
        /// also sees the error dialog in that case when ShowError is true. The stream the workbench
        /// returns is closed here in every case.
        /// </summary>
        protected bool LoadFromFile(string FileName, bool ShowError)
        {
            bool bRet = false;
            Stream stream = null;
            try
            {
                if (m_iProgram == null)
                    return bRet;

                m_strDataName = GetRootName(FileName);

                if (!m_iProgram.Workbench.LoadData(FileName, m_strDataName, out stream))
                    return bRet;

                LoadFromStream(stream);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();

                if ((!bRet) && (ShowError))
                    PerceptionMessageBox.Show(this, String.Format(Resources.IDS_ERRORLOADINGFILE, FileName), Resources.TXT_TITLE_ERROR_LOAD_FROM_FILE, PerceptionMessageBoxButtons.OK, PerceptionMessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return bRet;
        }

        /// <summary>
        /// The stream is rewound first because it may arrive positioned at its end, as the
        /// MemoryStream written by Copy does. The wait cursor is restored even when parsing throws;
        /// the exception then goes on to the caller.
        /// </summary>
        private void LoadFromStream(Stream stream)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                stream.Position = 0;
                xmlDoc.Load(stream);
                LoadFromXml(xmlDoc);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public bool LoadFromXml(XmlNode xmlRoot)
        {
			// Uses the same sentinel fallback as SaveToXml, so data written before any file
			// operation can be read back under the same name.
			if(String.IsNullOrEmpty(m_strDataName))
				m_strDataName = GetRootName(TEST_LOGTABLE);
            XmlNode nodeMe = XmlHelper.GetNode(xmlRoot, m_strDataName);
            // If the node for this sheet's own name is missing, suffixes 1 to 19 are tried in
            // order and the first one found is loaded. With no match, nothing is changed and
            // false is returned.
            for(int i = 1; (nodeMe == null) && (i < 20); i++)
            {
				string entryName = Resources.IDS_XMLROOTENTRYNAME + i.ToString();
				nodeMe = XmlHelper.GetNode(xmlRoot, entryName);
			}

            if (nodeMe == null)
                return false;

            // Because it goes through the UserName setter, UserNameChanged is raised only when the
            // stored name differs from the current one.
            UserName = XmlHelper.GetElement(nodeMe, "UserName", this.UserName);
            logTable1.LoadFromXml(nodeMe);
            return true;
        }

        #endregion ISaveLoadSheet
        /// <summary>
        /// Runs only once because of m_bDisposed. It unregisters the table that Initialize added,
        /// ignores any failure, and marks the control disposed regardless.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed) return;

            try
            {
                if ((m_iProgram != null)
                    && (m_iProgram.ComponentManager != null)
                    && (logTable1.table1 != null))
                    m_iProgram.ComponentManager.Remove(logTable1.table1);
            }
            catch
            { }

            m_bDisposed = true;
        }

        private void saveLogFileTableConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveToFile();
        }

        private void loadLogFileTableConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadFromFile();
        }

        /// <summary>
        /// Leaves the name unchanged when the dialog is cancelled, when the same name is entered
        /// again, or when the dialog reports the new name as not unique.
        /// </summary>
        private void miMainRename_Click(object sender, EventArgs e)
        {
            string strFormerName = this.UserName;

            EditSheetName d = new EditSheetName(this, m_iProgram);
            d.SheetName = this.UserName;

            if (d.ShowDialog(this) != DialogResult.OK)
                return;

            string strNewName = d.SheetName;
            if (strNewName == strFormerName)
                return;

            if (!d.IsUniqueSheetName(strNewName))
                return;

            UserName = strNewName;

            if (UserNameChanged != null)
                UserNameChanged(this, e);
        }

        /// <summary>
        /// The workbench does the deletion; without a program nothing happens.
        /// </summary>
        private void miMainDelete_Click(object sender, EventArgs e)
        {
            if (m_iProgram != null)
                m_iProgram.Workbench.DeleteSheet(this);
        }

        private void tsb_ExcelPost_Click(object sender, EventArgs e)
        {
            PostToExcel();
        }

        private void tsb_ExcelAppend_Click(object sender, EventArgs e)
        {
            AppendToExcel();
        }

        private void tsb_ExcelCopy_Click(object sender, EventArgs e)
        {
            CopyToExcel();
        }

        private void tsbPostToWord_Click(object sender, EventArgs e)
        {
            PostToWord();
        }

        /// <summary>
        /// Does nothing when the table has no user table. Export errors are swallowed, and focus
        /// returns to the sheet in every case; the Append, Copy and Word methods below follow the
        /// same pattern.
        /// </summary>
        public void PostToExcel()
        {
            IUserTable tbl = logTable1.table1.UserTable;
            if (tbl != null)
            {
                TableToExcel tbl2Exl = new TableToExcel();
                try
                {
                    tbl2Exl.Post(tbl, logTable1.table1.UserName);
                }
                catch
                { }
            }
            this.Focus();
        }

        public void AppendToExcel()
        {
            IUserTable tbl = logTable1.table1.UserTable;
            if (tbl != null)
            {
                TableToExcel tbl2Exl = new TableToExcel();
                try
                {
                    tbl2Exl.Append(tbl, logTable1.table1.UserName);
                }
                catch
                { }
            }
            this.Focus();
        }

        public void CopyToExcel()
        {
            IUserTable tbl = logTable1.table1.UserTable;
            if (tbl != null)
            {
                TableToExcel tbl2Exl = new TableToExcel();
                try
                {
                    tbl2Exl.CopyToCurrentCell(tbl);
                }
                catch { }
            }
            this.Focus();
        }

        public void PostToWord()
        {
            IUserTable tbl = logTable1.table1.UserTable;
            if (tbl != null)
            {
                TableToWord tbl2Wrd = new TableToWord();
                try
                {
                    tbl2Wrd.Post(tbl, logTable1.table1.UserName);
                }
                catch { }
            }
            this.Focus();
        }

        #region ICommon interface and implementation

        /// <summary>
        /// Only RestrictionsType.Read counts as read-only; every other value allows writing.
        /// </summary>
        private bool IsReadWrite()
        { return (m_Restrictions != RestrictionsType.Read) ? true : false; }
        private RestrictionsType m_Restrictions = RestrictionsType.Full;
        /// <summary>
        /// Assigning the current value does nothing; any real change is pushed down to the table
        /// and menus through SetRestrictions.
        /// </summary>
        public RestrictionsType Restrictions
        {
            get { return m_Restrictions; }
            set
            {
                if (m_Restrictions == value)
                    return;

                m_Restrictions = value;

                SetRestrictions();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog(this);
        }

        /// <summary>
        /// Paste is offered for this sheet's own format, for the table's format or for plain text.
        /// Copy is offered once the table has at least one row; every other case, including a Paste
        /// with none of those formats present, is decided by the log table.
        /// </summary>
        public bool CanExecute(CommonOption Option)
        {
            if (Option == CommonOption.Paste)
            {
                //Check the Clipboard for proper item format
                if (Clipboard.ContainsData(CF_LOGFILE2_TABLE))
                    return true;
                else if (Clipboard.ContainsData("Perception.Components.Table.Original") || Clipboard.ContainsText(TextDataFormat.Text))
                    return true;
            }

            if ((Option == CommonOption.Copy) && (logTable1.table1.TableRowCount > 0))
                return true;

            return logTable1.CanExecute(Option);
        }
        
        /// <summary>
        /// Serializes the whole sheet the same way a file save does, using the data name from the
        /// last file operation or the sentinel name if there was none. Passing true to
        /// SetDataObject keeps the data on the clipboard after the application exits.
        /// </summary>
        public void Copy()
        {
            Stream dataStream = new MemoryStream();

            if (!SaveToStream(dataStream))
                return;

            if (dataStream == null)
                return;

            DataObject data = new DataObject();
            if (data != null)
            {
                data.SetData(CF_LOGFILE2_TABLE, dataStream);

                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(data, true);
                }
                catch
                {
                    percLib32.PERC_ASSERT_FAILURE();
                }
            }
        }

        public void Cut()
        {
            logTable1.Cut();
        }

        public void Default()
        {
            logTable1.Default();
        }

        /// <summary>
        /// When the private format is on the clipboard, the whole sheet configuration is replaced
        /// from that stream. Otherwise pasting is left to the log table.
        /// </summary>
        public void Paste()
        {
            if (String.IsNullOrEmpty(CF_LOGFILE2_TABLE))
                return;

            DataFormats.Format format = DataFormats.GetFormat(CF_LOGFILE2_TABLE);
            object objStream = (Clipboard.GetDataObject() as DataObject).GetData(format.Name);

            if (objStream != null)
            {
                Stream stream = (Stream)objStream;
                LoadFromStream(stream);
            }
            else
                logTable1.Paste();
        }

        public void Print(PrintOption Option)
        {
            logTable1.Print(Option);
        }

        #endregion

        /// <summary>
        /// Derives the node name. The sentinel gives suffix 1, and so does a file with the exact,
        /// case-sensitive ".LogTable" extension. For any other file, such as a vwb, the suffix is
        /// this sheet's 1-based position among all log-table sheets: the third of three sheets gets
        /// suffix 3, and a sheet not found in that list keeps 1.
        /// </summary>
        private string GetRootName(string strFilename)
        {
			if (strFilename == TEST_LOGTABLE)
				return Properties.Resources.IDS_XMLROOTENTRYNAME + "1";

			int instance = 1;
			string Extension = ".LogTable";

			if (Path.GetExtension(strFilename) != Extension)
			{
				ReadOnlyCollection<ILogFile2TableSheet> colTableSheets = m_iProgram.SheetManager.GetAllOfType<ILogFile2TableSheet>();
				if (colTableSheets.Count > 0)
				{
					for (int i = 0; i < colTableSheets.Count; i++)
					{
						if (colTableSheets[i] == this)
						{
							instance = i + 1;
						}
					}
				}
			}
			return Resources.IDS_XMLROOTENTRYNAME + instance.ToString();
        }

        /// <summary>
        /// The handler is copied to a local first so an unsubscribe between the null check and the
        /// call cannot leave it null.
        /// </summary>
        protected virtual void OnRebuildDynamicMenuRequested(EventArgs e)
        {
            EventHandler handler = RebuildDynamicMenuRequested;

            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnToolItemsUpdated(EventArgs e)
        {
            EventHandler handler = ToolItemsUpdated;

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The table and read-only state are updated before the events fire, so when the host
        /// rebuilds its menus and toolbar it sees the new restrictions.
        /// </summary>
        private void SetRestrictions()
        {
            UpdateMenuItems();
            logTable1.table1.Restrictions = m_Restrictions;

            SetMenuRestrictions();
            OnRebuildDynamicMenuRequested(EventArgs.Empty);
            OnToolItemsUpdated(EventArgs.Empty);
        }

        private void SetMenuRestrictions()
        {
            bool bRO = ((m_Restrictions != RestrictionsType.Read) ? false : true);
            logTable1.ReadOnly = bRO;
        }

        #region Private members

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
        
        /// <summary>
        /// CleanUp runs whatever the disposing flag is, so the table is unregistered from the
        /// component manager even on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CleanUp();

            if (disposing && components != null)
                components.Dispose();
           
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.loadLogFileTableConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogFileTableConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsb_ExcelPost = new System.Windows.Forms.ToolStripButton();
            this.tsb_ExcelAppend = new System.Windows.Forms.ToolStripButton();
            this.tsb_ExcelCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPostToWord = new System.Windows.Forms.ToolStripButton();
            this.logTable1 = new Perception.ZENLELIX.LogFile2Table.LogTable();
            this.pnlDemoApplication = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();

            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlDemoApplication.SuspendLayout();
            this.SuspendLayout();

            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadLogFileTableConfigurationToolStripMenuItem,
            this.saveLogFileTableConfigurationToolStripMenuItem,
            this.toolStripMenuItem1,
            this.aboutToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(291, 98);

            // loadLogFileTableConfigurationToolStripMenuItem
            this.loadLogFileTableConfigurationToolStripMenuItem.Name = "loadLogFileTableConfigurationToolStripMenuItem";
            this.loadLogFileTableConfigurationToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.loadLogFileTableConfigurationToolStripMenuItem.Text = "&Load log file reader sheet configuration...";
            this.loadLogFileTableConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadLogFileTableConfigurationToolStripMenuItem_Click);

            // saveLogFileTableConfigurationToolStripMenuItem
            this.saveLogFileTableConfigurationToolStripMenuItem.Name = "saveLogFileTableConfigurationToolStripMenuItem";
            this.saveLogFileTableConfigurationToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.saveLogFileTableConfigurationToolStripMenuItem.Text = "&Save log file reader sheet configuration...";
            this.saveLogFileTableConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveLogFileTableConfigurationToolStripMenuItem_Click);

            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(287, 6);

            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(290, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);

            // toolStrip1
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_ExcelPost,
            this.tsb_ExcelAppend,
            this.tsb_ExcelCopy,
            this.toolStripSeparator1,
            this.tsbPostToWord});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(698, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;

            // tsb_ExcelPost
            this.tsb_ExcelPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelPost.Image = global::Perception.ZENLELIX.LogFile2Table.Properties.Resources.CurTable_ExcelPost_16x16;
            this.tsb_ExcelPost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_ExcelPost.Name = "tsb_ExcelPost";
            this.tsb_ExcelPost.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelPost.Text = "&Post to Excel";
            this.tsb_ExcelPost.Click += new System.EventHandler(this.tsb_ExcelPost_Click);

            // tsb_ExcelAppend
            this.tsb_ExcelAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelAppend.Image = global::Perception.ZENLELIX.LogFile2Table.Properties.Resources.CurTable_ExcelAppend_16x16;
            this.tsb_ExcelAppend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_ExcelAppend.Name = "tsb_ExcelAppend";
            this.tsb_ExcelAppend.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelAppend.Text = "Append to E&xcel";
            this.tsb_ExcelAppend.Click += new System.EventHandler(this.tsb_ExcelAppend_Click);

            // tsb_ExcelCopy
            this.tsb_ExcelCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelCopy.Image = global::Perception.ZENLELIX.LogFile2Table.Properties.Resources.CurTable_ExcelCell_16x16;
            this.tsb_ExcelCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_ExcelCopy.Name = "tsb_ExcelCopy";
            this.tsb_ExcelCopy.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelCopy.Text = "C&opy to Excel";
            this.tsb_ExcelCopy.Click += new System.EventHandler(this.tsb_ExcelCopy_Click);

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);

            // tsbPostToWord
            this.tsbPostToWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPostToWord.Image = global::Perception.ZENLELIX.LogFile2Table.Properties.Resources.PostToWord_Icon16x16;
            this.tsbPostToWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPostToWord.Name = "tsbPostToWord";
            this.tsbPostToWord.Size = new System.Drawing.Size(23, 22);
            this.tsbPostToWord.Text = "Post to &Word";
            this.tsbPostToWord.Click += new System.EventHandler(this.tsbPostToWord_Click);

            // logTable1
            this.logTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTable1.Location = new System.Drawing.Point(0, 0);
            this.logTable1.LogFileName = "";
            this.logTable1.Name = "logTable1";
            this.logTable1.ReadOnly = false;
            this.logTable1.Size = new System.Drawing.Size(698, 520);
            this.logTable1.TabIndex = 0;
            this.logTable1.UserName = "Logfile Table";

            // pnlDemoApplication
            this.pnlDemoApplication.Controls.Add(this.label1);
            this.pnlDemoApplication.Location = new System.Drawing.Point(197, 354);
            this.pnlDemoApplication.Name = "pnlDemoApplication";
            this.pnlDemoApplication.Size = new System.Drawing.Size(310, 68);
            this.pnlDemoApplication.TabIndex = 6;
            this.pnlDemoApplication.Visible = false;

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The demo period of this application has been expired. ";

            // SheetControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDemoApplication);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.logTable1);
            this.Name = "SheetControl";
            this.Size = new System.Drawing.Size(698, 520);

            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlDemoApplication.ResumeLayout(false);
            this.pnlDemoApplication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// The child control that owns table1, the table registered with the component manager and
        /// the source of every export and copy.
        /// </summary>
        private LogTable logTable1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem loadLogFileTableConfigurationToolStripMenuItem;
        private ToolStripMenuItem saveLogFileTableConfigurationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsb_ExcelPost;
        private ToolStripButton tsb_ExcelAppend;
        private ToolStripButton tsb_ExcelCopy;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbPostToWord;
        private Panel pnlDemoApplication;
        private Label label1;
        private ToolStripMenuItem aboutToolStripMenuItem;
    }
}
