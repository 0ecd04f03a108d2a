#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Runtime.Serialization;

using Perception.CalculatorTable;
using Perception.Components;
using Perception.XmlTools;
using Perception.XmlTools.Enumerations;
using Perception.Common;
using Perception.Common.EventArgs;
using Perception.Sheets.Calculator.Properties;
using TimeView;
using Perception.ZENLELIX.LogFile2Table;

#endregion

namespace Perception.Sheets.Calculator
{
	/// <summary>
    /// This is ZENLELIX control, that is shown in the scope application workbench custom data tab
    /// </summary>
    [SheetInformationProvider(typeof(SheetControlInfoProvider))]
    [SheetInfoRetriever(typeof(SheetControlInfoRetriever))]
    public partial class SheetControl : UserControl, ICalculatorSheet, ISheet, ISerializable, ISaveLoadSheet, ICommon
    {
        #region Fields (8)

        /// <summary>
        /// This is the sheet user name (with this name the sheet will be shown in the ModIO Buffer
        /// tab
        /// </summary>
        private string m_strUserName = Resources.IDS_USERNAME;

        /// <summary>
        /// This is the main application interface 
        /// </summary>
        private IProgram m_iProgram = null;

        /// <summary>
        /// This is the initialize state (description can be found where the property InitializeState is defined)  
        /// </summary>
        private InitializeState m_InitializeState = InitializeState.Uninitialized;

        /// <summary>
        /// The user interface state (description can be found where the property UIState is defined (its the reference to 
        /// the field)
        /// </summary>
        private UIState m_UIState = UIState.Avoid;

        private Display m_CalculatorDisplay = null;
        private Control m_ActiveComponent = null;
        private string m_strSerializationLocation = string.Empty;
        private bool m_bDisposed = false;
        private const string ZENLELIX_STORAGE_ID = "CalcSheet";

        #endregion Fields

        /// <summary>
        /// Call if you wish to regenerate the dynamic menu only
        /// </summary>
        public event EventHandler RebuildDynamicMenuRequested;

        #region Constructors (2)

        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetControl()
        {
            // When the trial is over, the notice panel is docked over the whole sheet.
            TrialMaker tm = TrialMaker.Instance;

            InitializeComponent();

            openZENLELIXFileDialog.Filter = Resources.IDS_LOADSAVE_FILTER_LOAD;
            saveZENLELIXFileDialog.Filter = Resources.IDS_LOADSAVE_FILTER_SAVE;

            if (tm.IsTrialOver() == true)
            {
                pnlDemoApplication.Dock = DockStyle.Fill;
                pnlDemoApplication.Visible = true;
            }
        }

        /// <summary>
        /// This is the codestandard constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public SheetControl(SerializationInfo info, StreamingContext context)
            : this()
        {
            // Only the location is captured here. The data are read later in PostLoad, once
            // Initialize has supplied m_iProgram.
            SetSerializiationLocation(context);
        }

        #endregion Constructors

        #region Events (2)

        /// <summary>
        /// This event occurs when the user changes his name.
        /// This event will rename his tab in the ModIO Buffer
        /// </summary>
        public event EventHandler UserNameChanged;

        /// <summary>
        /// This event occurs when the user has done something, that could affect the toolbar or menu
        /// This event occurs, if the sheet is active
        /// </summary>
        public event EventHandler ToolItemsUpdated;

        #endregion Events

        #region Properties (23)

        /// <summary>
        /// This is the property to change the username. 
        /// In the setter it will check, if the name has changed, and if true it will
        /// raise the UserNameChanged event
        /// </summary>
        public string UserName
        {
            get { return m_strUserName; }
            set
            {
                // An ordinal comparison; the event fires only when the name really changes.
                if (String.Compare(m_strUserName, value) != 0)
                {
                    m_strUserName = value;

                    // raise the user name changed event 
                    if (UserNameChanged != null)
                        UserNameChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Define the menu name as the user name if he has defined one
        /// </summary>
        public string MenuName
        {
            get
            {
                // Falls back to the resource name when the user name is null or empty.
                if (String.IsNullOrEmpty(m_strUserName))
                    return Resources.IDS_USERNAME;
                else
                    return m_strUserName;
            }
        }

        /// <summary>
        /// This is the icon, that will be shown in the ModIO Buffer tab
        /// </summary>
        public Icon Icon
        {
            get { return Resources.SheetIcon; }
        }

        /// <summary>
        /// Is the Sheet able to delete items
        /// Not Available in this Sheet
        /// </summary>
        public bool DeleteActiveItemSupported
        {
            get { return false; }
        }

        /// <summary>
        /// The UIState property shows if the control has an own
        /// toolbar and menu, such controls can't be in the same
        /// form as an other control with its own toolbar and menu
        /// </summary>
        public UIState UIState
        {
            get
            {
                return m_UIState;
            }
            set
            {
                m_UIState = value;
            }
        }

        /// <summary>
        /// The property InitializeState tells the frame, if the
        /// control was initialized already
        /// </summary>
        /// <remarks>If there will already a initialized control an
        /// other perceptual sheet, it will be added by the frame,
        /// but the frame will not call the initialize method.
        /// That are very important faults, because for example the
        /// GeneralStatistics sheets must always be style-initialized,
        /// each GeneralStatistics sheet have their own WorkspaceLib
        /// instance, and the ScopeApplication contains no copies of
        /// the registered style lists
        /// </remarks>
        public InitializeState InitializeState
        {
            get { return m_InitializeState; }
        }

        #endregion Properties

        #region ICalculatorSheet Members (4)

        /// <summary>
        /// Update the menu items
        /// </summary>
        public void UpdateMenuItems()
        {
            calculatorTable1.UpdateMenuItems();

            // Add and Delete Display are mutually exclusive, because the sheet holds at most one
            // display.
            if (m_CalculatorDisplay == null)
            {
                this.addDisplayToolStripMenuItem.Enabled = true;
                this.deleteDisplayToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addDisplayToolStripMenuItem.Enabled = false;
                this.deleteDisplayToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void DeleteActiveItem()
        {
            // This sheet does not support this item...
        }

        /// <summary>
        /// Auto configure
        /// </summary>
        public void AutoConfig()
        {
            calculatorTable1.AutoConfigure();
        }

        /// <summary>
        /// Initialize the control, 
        /// set the private m_iProgram to the param, because you will need
        /// it later
        /// Populate your menu
        /// set the InitializeState to Initialized
        /// </summary>
        /// <param name="iProgram">Reference to the main
        /// program interface</param>
        /// <returns>Returns InitializeState.Initialized if the control
        /// is successfully initialized, else
        /// it will return InitializeState.Failed</returns>
        public InitializeState Initialize(IProgram iProgram)
        {
            // The table is given a name that is unique within the component manager before it is
            // added, because several calculator sheets can exist at once. A display created before
            // initialization is registered here.
            m_iProgram = iProgram;

            // Make sure our user name is unique...
            string strUserName = m_iProgram.ComponentManager.CreateUniqueName("CalculatorTable");
            calculatorTable1.UserName = strUserName;
            m_iProgram.ComponentManager.Add(calculatorTable1);

            if (m_CalculatorDisplay != null)
                m_iProgram.ComponentManager.Add(m_CalculatorDisplay);

            // the control is initialized
            m_InitializeState = InitializeState.Initialized;

            // return the result
            return m_InitializeState;
        }

        #endregion

        #region ISheet Members (8)

        /// <summary>
        /// This method is called when the user loads a vwb file. 
        /// You can use it to load your specific data.
        /// NOTE: the m_iProgram may be null delivered in the ()Initialize method
        /// </summary>
        public void PostLoad()
        {
            string strUserName = this.UserName;
            ProgressNotifier.Notify("LoadVwb",
                new ProgressNotifierEventArgs(0,
                    String.Format(Tools.GetInvariantResourceString(Resources.ResourceManager, "IDS_LOAD_SHEET_CALCULATOR"),
                    strUserName),
                    String.Format(Resources.IDS_LOAD_SHEET_CALCULATOR, strUserName),
                    "Calculator Sheet", EntryType.Cover
                )
            );

            // Load errors are swallowed so that one bad sheet does not abort loading the whole
            // workbench. The closing progress notice is still sent.
            try
            {
                // is there an initialized program object
                // will any data transfer make sense
                if (m_iProgram != null && !String.IsNullOrEmpty(SerializationLocation))
                    LoadFromFile(SerializationLocation, false);
            }
            catch
            {
            }

            ProgressNotifier.Notify("LoadVwb",
                new ProgressNotifierEventArgs(100,
                    String.Format(Tools.GetInvariantResourceString(Resources.ResourceManager, "IDS_LOAD_SHEET_CALCULATOR_END"),
                    strUserName),
                    String.Format(Resources.IDS_LOAD_SHEET_CALCULATOR_END, strUserName),
                    "Calculator Sheet", EntryType.Cover
                )
            );
        }

        /// <summary>
        /// Adds the Drop Down items to the main menu.
        /// This method will not be called, if the sheet is not initialized
        /// </summary>
        /// <returns>return an object-array with ToolStrip items that are part 
        /// of the main menu. If the method returns null no menu items
        /// are added</returns>
        public ToolStripItem[] GetDynamicMenu()
        {
            ToolStripItem[] dynamicMenu;
            // A disposed sheet returns null, which the host treats as "no menu items", instead of
            // touching disposed controls.
            if (this.IsDisposed || this.Disposing)
                return null;

            dynamicMenu = calculatorTable1.GetDynamicMenu();
            List<ToolStripItem> ts = new List<ToolStripItem>();
            ToolStripItem[] ts2 = new ToolStripItem[contextMenuStripTable.Items.Count];

            contextMenuStripTable.Items.CopyTo(ts2, 0);
            ts.InsertRange(0, ts2);

            // The table's own items are placed just before tssBeginActive, preceded by a
            // separator. The sheet's load and save items stay at the top, and add, delete and
            // about stay at the bottom.
            if (dynamicMenu != null && dynamicMenu.Length > 0)
            {
                int idx = ts.IndexOf(tssBeginActive);
                ts.Insert(idx, new ToolStripSeparator());
                ts.InsertRange(idx + 1, dynamicMenu);
            }

            return ts.ToArray();
        }

        /// <summary>
        /// Adds Buttons to the main toolbar
        /// This method will not be called, if the sheet is not initialized
        /// </summary>
        /// <returns>return an array with toolstrip-items that are 
        /// part of the main toolbar</returns>
        public ToolStripItem[] GetDynamicToolBar()
        {
            ToolStripItem[] dynamicToolbar = null;
            ToolStripItem[] interimToolbar = null;

            dynamicToolbar = new ToolStripItem[toolStrip1.Items.Count];
            toolStrip1.Items.CopyTo(dynamicToolbar, 0);

            // Only an active component that implements ISheetComponent and returns a non-null
            // toolbar gets its items appended. Otherwise only the sheet's own buttons are
            // returned.
            if (m_ActiveComponent == null)
                return dynamicToolbar;
            if (!(m_ActiveComponent is ISheetComponent))
                return dynamicToolbar;

            // Get active item's toolbar...
            interimToolbar = ((ISheetComponent)m_ActiveComponent).GetDynamicToolBar();
            if (interimToolbar == null)
                return dynamicToolbar;

            // combine toolbars...
            ToolStripItem[] tsAll = new ToolStripItem[dynamicToolbar.Length + 1 + interimToolbar.Length];
            dynamicToolbar.CopyTo(tsAll, 0);
            tsAll[dynamicToolbar.Length] = new ToolStripSeparator();
            interimToolbar.CopyTo(tsAll, dynamicToolbar.Length + 1);
            return tsAll;
        }
        /// <summary>
        /// This property returns the persisted sheet location
        /// </summary>
        protected string SerializationLocation
        {
            get
            {
                // When no location was captured during serialization, this falls back to the
                // workbench's current vwb. It returns an empty string when neither is available,
                // which callers treat as "nothing to save or load".
                if ((String.IsNullOrEmpty(m_strSerializationLocation))
                        && (m_iProgram != null)
                        && (m_iProgram.Workbench != null)
                        )
                    return m_iProgram.Workbench.CurrentVwb;

                return m_strSerializationLocation;
            }
        }

        /// <summary>
        /// GetObjectData; this is called when a ZENLELIX is being persisted. 
        /// It is used just as is.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The sheet data are not written into SerializationInfo. They go as a separate stream
            // into the workbench file at the captured location, so this needs an initialized
            // program.
            SetSerializiationLocation(context);

            // is there an initialized program object??
            // will any data transfer make sense
            if (m_iProgram == null)
                return;

            string strLocation = SerializationLocation;
            if (String.IsNullOrEmpty(strLocation))
                return;

            SaveToFile(strLocation, false);
        }

        /// <summary>
        /// The host's streaming context may carry the target file path as a string. Otherwise the
        /// current vwb is used. The value is reset first so that a location from an earlier save is
        /// never reused.
        /// </summary>
        private void SetSerializiationLocation(StreamingContext context)
        {
            m_strSerializationLocation = string.Empty;
            if (context.Context is string)
            {
                m_strSerializationLocation = context.Context as string;
            }
            else if ((m_iProgram != null) && (m_iProgram.Workbench != null))
            {
                m_strSerializationLocation = m_iProgram.Workbench.CurrentVwb;
            }
        }
        #endregion

        #region ISaveLoadSheet Members (4)

        /// <summary>
        /// Save the sheet to a vwb file
        /// </summary>
        /// <returns></returns>
        public bool SaveToFile()
        {
            saveZENLELIXFileDialog.Filter = Resources.IDS_LOADSAVE_FILTER_SAVE;
            // The save only runs when the user confirms the dialog. Errors are reported to the
            // user, because the overload passes ShowError true.
            return saveZENLELIXFileDialog.ShowDialog(this) == DialogResult.OK &&
                SaveToFile(saveZENLELIXFileDialog.FileName);
        }

        /// <summary>
        /// Saves this sheet to the file with errors shown, under its own key "CalcSheet" plus its
        /// 1-based place among the calculator sheets, e.g. "CalcSheet2". An empty name returns
        /// false.
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        private bool SaveToFile(string Filename)
        {
            if (String.IsNullOrEmpty(Filename))
                return false;

            return SaveToFile(Filename, true);
        }

        /// <summary>
        /// Returns this sheet's 1-based place among the ICalculatorSheet entries in the sheet
        /// manager, ignoring other sheet types. For example, with sheets [Display, Calc, Stats,
        /// Calc(this)] it returns 2. If this sheet is not listed, it returns 1. It needs m_iProgram
        /// to be set.
        /// </summary>
        private int GetSheetID()
        {
            int iID = 0;

            for (int i = 0; i < m_iProgram.SheetManager.Count; i++)
            {
                ISheet zenlelix = m_iProgram.SheetManager[i];

                if (!(zenlelix is ICalculatorSheet))
                    continue;

                ++iID;
                if (zenlelix == this)
                {
                    return iID;
                }
            }
            return 1;
        }


        /// <summary>
        /// Save to vwb file
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="ShowError"></param>
        /// <returns></returns>
        public bool SaveToFile(string strFile, bool ShowError)
        {
            if (String.IsNullOrEmpty(strFile))
                return false;

            // The XML is built in memory first, so a failure while building it never reaches the
            // workbench file.
            MemoryStream ms = new MemoryStream();

            try
            {
                // SaveToStream rewinds the stream to 0, so SaveData reads the whole document from
                // the start.
                if (!SaveToStream(ms))
                    return false;

                if (ms == null)
                {
                    if (ShowError)
                        MessageBox.Show(this, string.Format(Resources.IDS_ERROR_SAVING_FILE, strFile), Application.ProductName);
                    return false;
                }

                // The storage key is "CalcSheet" plus the ordinal, e.g. "CalcSheet2". LoadFromFile
                // builds the same key, so both methods must use the same prefix and numbering.
                int sheetId = GetSheetID();
                if (!m_iProgram.Workbench.SaveData(strFile, ZENLELIX_STORAGE_ID + sheetId.ToString(), ms))
                {
                    if (ShowError)
                        MessageBox.Show(this, string.Format(Resources.IDS_ERROR_SAVING_FILE, strFile), Application.ProductName);
                    return false;
                }

                return true;
            }
            catch
            {
                if (ShowError)
                    MessageBox.Show(this, string.Format(Resources.IDS_ERROR_SAVING_FILE, strFile), Application.ProductName);
                return false;
            }
            finally
            {
                // The stream is closed on every path, including early returns and exceptions.
                if (ms != null)
                    ms.Close();
            }
        }


        /// <summary>
        /// Returns false when the template lacks a "CalcSheet_Data" node or the table node cannot
        /// be created. The "Splitter" and display entries are written only while a display exists,
        /// and LoadFromStream relies on the "CalculatorDisplay" node to decide whether to create or
        /// remove the display.
        /// </summary>
        private bool SaveToStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Properties.Resources.XMLHeader_template);
            XmlNode n = XmlHelper.GetNode(doc, "CalcSheet_Data");
            if (n == null)
                return false;

            XmlNode tableNode = XmlHelper.CreateNode(doc, n, "CalcTable");
            if (tableNode == null)
                return false;

            calculatorTable1.SaveToXml(doc, tableNode);
            if (m_CalculatorDisplay != null)
            {
                // Stores the splitter as total height divided by splitter distance, not in pixels,
                // so the split keeps its proportion at another sheet size. Example: height 426 and
                // distance 142 give 3.0.
                double dSplitterRatio = 1.0 * splitContainer1.Height / splitContainer1.SplitterDistance;
                XmlHelper.CreateAndFillElement(doc, n, "Splitter", dSplitterRatio);
                PersistencyHelperFunctions.AddDisplayToXmlDoc("CalculatorDisplay", m_CalculatorDisplay, doc, n);
            }
            doc.Save(stream);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return true;
        }


        /// <summary>
        /// load calculator sheet event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miLoadCalculatorSheet_Click(object sender, EventArgs e)
        {
            LoadFromFile();
        }

        /// <summary>
        /// load calculator sheet file
        /// </summary>
        /// <returns></returns>
        public bool LoadFromFile()
        {
            openZENLELIXFileDialog.Filter = Resources.IDS_LOADSAVE_FILTER_LOAD;
            // The load only runs when the user confirms the dialog, and errors are shown to the
            // user.
            return openZENLELIXFileDialog.ShowDialog(this) == DialogResult.OK &&
                LoadFromFile(openZENLELIXFileDialog.FileName);
        }

        /// <summary>
        /// Loads this sheet from the file with errors shown, from its own key "CalcSheet" plus its
        /// 1-based place among the calculator sheets, as SaveToFile writes it; if that key is
        /// missing, keys 1 to 9 are tried. An empty name returns false.
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        protected virtual bool LoadFromFile(string Filename)
        {
            if (String.IsNullOrEmpty(Filename))
                return false;

            return LoadFromFile(Filename, true);
        }

        /// <summary>
        /// Loads from the filename.
        /// </summary>
        /// <param name="FileName">Filename</param>
        /// <param name="ShowError"></param>
        /// <returns></returns>
        protected bool LoadFromFile(string FileName, bool ShowError)
        {
            bool bResult = false;
            Stream stream = null;

            try
            {
                // Is there an initialized program object
                // It won't any data transfer make sense...
                if (m_iProgram == null)
                    return false;

                // Each calculator sheet reads its own storage key, "CalcSheet" plus its 1-based
                // place among the calculator sheets, so several sheets in one workbench file each
                // read back their own data. The key must match the one SaveToFile writes, so the
                // sheet order has to be the same at save and at load.
                int sheetId = GetSheetID();
                if (!m_iProgram.Workbench.LoadData(FileName, ZENLELIX_STORAGE_ID + sheetId.ToString(), out stream))
                {
                    if (ShowError)
                    {
                        // Only interactive loads (ShowError true) try other keys. Keys 1 to 9,
                        // skipping this sheet's own, are tried in order and the first hit is used,
                        // so a file saved from another sheet position can still be opened.
                        // Workbench loads pass false and never take another sheet's data.
                        for (int i = 1; i < 10; ++i)
                        {
                            if (i != sheetId && m_iProgram.Workbench.LoadData(FileName, ZENLELIX_STORAGE_ID + i.ToString(), out stream))
                            {
                                bResult = true;
                                break;
                            }
                        }
                    }

                    // Neither this sheet's key nor any fallback key was found, so the load is a
                    // failure. The finally block still shows the error when ShowError is set.
                    if (!bResult)
                        return false;
                }
                LoadFromStream(stream);
                bResult = true;
            }
            catch
            {
                bResult = false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (!bResult && ShowError)
                    MessageBox.Show(this, string.Format(Resources.IDS_ERROR_READING_FILE, FileName),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return bResult;

        }

        private void LoadFromStream(Stream stream)
        {
            // Clears the table first, so a file without a "CalcTable" node leaves an empty table
            // instead of the previous contents.
            Default();

            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlNode n = XmlHelper.GetNode(doc, "CalcSheet_Data");
            // this is not an valid file
            if (n == null)
                return;


            // The presence of "CalculatorDisplay" decides the layout: with it, a display is
            // created or reused, and without it, any existing display is removed, so the sheet
            // matches the file.
            if (XmlHelper.GetNode(n, "CalculatorDisplay") != null)
            {
                // AddCalculatorDisplay must run before the display settings are read, because
                // LoadDisplayFromXmlNode fills the existing m_CalculatorDisplay. The splitter is
                // only restored when the display is newly created here.
                if (m_CalculatorDisplay == null)
                {
                    AddCalculatorDisplay();
                    // This default ratio is used only when the file has no "Splitter" element. The
                    // stored value is then applied against the current height, e.g. ratio 3.0 at
                    // height 600 gives distance 200.
                    double splitter = 1.0 * (this.splitContainer1.Width) / (this.splitContainer1.SplitterDistance);
                    splitter = XmlHelper.GetElement(n, "Splitter", splitter);
                    // A stored ratio of zero is skipped, which keeps the division below from
                    // producing an infinite distance.
                    if (splitter != 0)
                    {
                        this.splitContainer1.SplitterDistance = (int)(this.splitContainer1.Height / splitter);
                    }
                }
                if (m_CalculatorDisplay != null)
                {
                    PersistencyHelperFunctions.LoadDisplayFromXmlNode("CalculatorDisplay", m_CalculatorDisplay, n);
                }
            }
            else
            {
                // No calculator display in this sheet, but maybe
                // one defined ?
                if (m_CalculatorDisplay != null)
                    RemoveCalculatorDisplay();
            }

            // The order matters: load the XML, then Reconfigure, then update the interval bounds,
            // then link to the manager, so the manager sees the table only after its interval is
            // set.
            XmlNode tableNode = XmlHelper.GetNode(n, "CalcTable");
            if (tableNode != null)
            {
                calculatorTable1.LoadFromXml(tableNode);
                calculatorTable1.Reconfigure();
                UpdateCalculatorTable();
                calculatorTable1.LinkTableToManager(true);
            }

            calculatorTable1.ReDraw();
        }

        /// <summary>
        /// Updates the delimiters of the calculation interval according to the
        /// calcIntervalType; CompleteRecording resets them to the default range
        ///</summary>
        private void UpdateCalculatorTable()
        {
            // CompleteRecording opens the interval to the full double range. The display mode takes
            // its bounds from the display named in CalcIntervalDisplayName1, the cursor mode from
            // the one in CalcIntervalDisplayName2. Any other interval type leaves the bounds
            // unchanged.
            switch (calculatorTable1.CalcGridManager.CalcIntervalType)
            {
                case calcIntervalType.CompleteRecording:
                    calculatorTable1.CalcGridManager.StartTime = double.MinValue;
                    calculatorTable1.CalcGridManager.EndTime = double.MaxValue;
                    break;
                case calcIntervalType.Displayed:
                {
                    string varDisplayName = calculatorTable1.CalcGridManager.CalcIntervalDisplayName1;
                    calculatorTable1.CalcGridManager.UpdateStartEndPoolVariablesDisplayed(varDisplayName);
                }
                break;
                case calcIntervalType.BetweenCursors:
                    {
                        string varDisplayName = calculatorTable1.CalcGridManager.CalcIntervalDisplayName2;
                        calculatorTable1.CalcGridManager.UpdateStartEndPoolVariablesBetweenCursors(varDisplayName);
                    }
                   break;
            }
        }

        /// <summary>
        /// GetFilter; Used to show the user a save file dialog and to supply
        /// the file extension when saving vwbs automatically.
        /// </summary>
        /// <returns></returns>
        public string Filter
        {
            get { return Resources.IDS_CALCSHEET_EXTENSIONNAME; }
        }

        /// <summary>
        /// Load a data custom sheet info file
        /// </summary>
        /// <returns>returns true if the section is opened
        /// and all data loadded without error</returns>
        public bool Load()
        {
            return LoadFromFile();
        }

        /// <summary>
        /// The host-driven load passes ShowError false: no message boxes and no fallback to other
        /// sheets' keys.
        /// </summary>
        bool ISaveLoadSheet.Load(string Location)
        {
            return LoadFromFile(Location, false);
        }

        /// <summary>
        /// Save the Data to a Vwb
        /// </summary>
        /// <returns>return true if the data are saved in the vwb without error</returns>
        public bool Save()
        {
            return SaveToFile();
        }

        /// <summary>
        /// Save the sheet data to the given location
        /// </summary>
        /// <param name="Location"></param>
        /// <returns></returns>
        public bool Save(string Location)
        {
            // Saves silently to the given location. Failures are only reported through the return
            // value.
            return SaveToFile(Location, false);
        }

        #endregion

        #region ICommon Members (7)

        /// <summary>
        /// This method is called, when one of the following common options must be performed
        /// </summary>
        /// <param name="Option">the option, for which the test should be done</param>
        /// <returns>return true if the option can be executed for this object (for example if 
        /// the Copy option is asked, and the program can copy, return true, else return false</returns>
        public bool CanExecute(CommonOption Option)
        {
            // Only Copy and Load are offered; Cut, Paste and every other option report false.
            switch (Option)
            {
                case CommonOption.Copy:
                case CommonOption.Load:
                    return true;

                case CommonOption.Cut:
                case CommonOption.Paste:
                    return false;
                default:
                    return false;
            }

        }

        /// <summary>
        /// This method resets all data to the default values
        /// </summary>
        public void Default()
        {
            calculatorTable1.Clear();
        }

        /// <summary>
        /// This method copies the data to a different object
        /// </summary>
        public void Copy()
        {
            this.calculatorTable1.Copy();
        }

        /// <summary>
        /// This method cuts the data from the current object, and makes the data available for other objects
        /// </summary>
        public void Cut()
        {
            // nothing to be done
        }

        /// <summary>
        /// This method pastes available data from other objects to the current one
        /// </summary>
        public void Paste()
        {
            // nothing to be done
        }

        /// <summary>
        /// This method is called when the user wants to print the data on the object
        /// </summary>
        public void Print(PrintOption Option)
        {
        }

        #endregion

        #region calculator sheet related code (9)

        private void miAboutCalculatorTableSheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
        }

        /// <summary>
        /// call the saveToVwb method of the underlying the calculatorTable
        /// occurs when user chooses "Store Calculator Table to Vwb" menu item from the
        /// context menu of current table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miSaveCalculatorSheet_Click(object sender, EventArgs e)
        {
            SaveToFile();
        }

        private void calculatorTable1_RebuildDynamicMenuRequested(object sender, EventArgs e)
        {
            EventHandler handler = RebuildDynamicMenuRequested;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Methods (4)

        /// <summary>
        /// This will release or dispose all resources that are used by this class
        /// Usually called by the Dispose method that is called on app shutdown
        /// </summary>
        private void CleanUp()
        {
            // Guarded so that repeated Dispose calls clean up only once. It needs m_iProgram, and
            // without it the resulting exception is caught and the components stay registered.
            if (m_bDisposed)
                return;
            try
            {
                UnHookFromTriggerDisplay();
                m_ActiveComponent = null;
                if (m_CalculatorDisplay != null)
                {
                    m_iProgram.ComponentManager.Remove(m_CalculatorDisplay);
                    m_CalculatorDisplay.Dispose();
                    m_CalculatorDisplay = null;
                }
                m_iProgram.ComponentManager.Remove(calculatorTable1);
            }
            catch
            {
            }
            m_bDisposed = true;
        }

        private void addDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCalculatorDisplay();
        }

        /// <summary>
        /// Does nothing if a display already exists, so the sheet has at most one display. The
        /// panel is expanded before the display is added. Both interval display names are set to
        /// the display's user name with spaces replaced by underscores ("Calculator_Display").
        /// </summary>
        private void AddCalculatorDisplay()
        {
            if (m_CalculatorDisplay != null)
                return;

            splitContainer1.Panel1Collapsed = false;
            this.m_CalculatorDisplay = new Perception.Components.Display();
            this.m_CalculatorDisplay.AcquisitionView = TimeView.AcquisitionView.XYRecordingView;
            this.m_CalculatorDisplay.AutoExpandOnRecordingFinished = false;
            this.m_CalculatorDisplay.CursorWindowShowing = false;
            this.m_CalculatorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CalculatorDisplay.Location = new System.Drawing.Point(0, 0);
            this.m_CalculatorDisplay.Name = "displayCalculator";
            this.m_CalculatorDisplay.ReviewType = TimeView.ReviewModeType.RealTime;
            this.m_CalculatorDisplay.SingleView = false;
            this.m_CalculatorDisplay.Size = new System.Drawing.Size(384, 580);
            this.m_CalculatorDisplay.StatisticsWindowShowing = false;
            this.m_CalculatorDisplay.TabIndex = 0;
            this.m_CalculatorDisplay.UserName = "Calculator Display";
            this.splitContainer1.Panel1.Controls.Add(this.m_CalculatorDisplay);

            string calculatorDisplay = this.m_CalculatorDisplay.UserName.Replace(' ', '_');

            if (this.calculatorTable1 != null)
            {
                this.calculatorTable1.CalcGridManager.CalcIntervalDisplayName1 = calculatorDisplay;
                this.calculatorTable1.CalcGridManager.CalcIntervalDisplayName2 = calculatorDisplay;
            }

            // The display is registered with the component manager only when the sheet is
            // initialized. Otherwise Initialize registers it later.
            HookToTriggerDisplay();

            if (m_iProgram != null)
            {
                m_iProgram.ComponentManager.Add(m_CalculatorDisplay);
            }
        }

        /// <summary>
        /// The display is unregistered and detached before it is disposed, so neither the manager
        /// nor the panel keeps a disposed control. Errors are swallowed, and a failure part way can
        /// leave m_CalculatorDisplay still set.
        /// </summary>
        private void RemoveCalculatorDisplay()
        {
            if (m_CalculatorDisplay == null)
                return;

            try
            {
                m_iProgram.ComponentManager.Remove(m_CalculatorDisplay);
                splitContainer1.Panel1.Controls.Remove(m_CalculatorDisplay);
                UnHookFromTriggerDisplay();
                m_CalculatorDisplay.Dispose();
                m_CalculatorDisplay = null;
                splitContainer1.Panel1Collapsed = true;
            }
            catch
            {
            }
        }

        private void HookToTriggerDisplay()
        {
            if (m_CalculatorDisplay == null)
                return;

            // Unhooking first keeps repeated calls from attaching the handlers twice.
            UnHookFromTriggerDisplay();

            try
            {
                m_CalculatorDisplay.DeleteRequested += new EventHandler(DisplayTrigger_DeleteRequested);
                m_CalculatorDisplay.Enter += new EventHandler(ComponentEnter);
            }
            catch
            {
            }
        }

        private void UnHookFromTriggerDisplay()
        {
            if (m_CalculatorDisplay == null)
                return;

            try
            {
                // Removing a new delegate instance works because delegates for the same method and
                // target compare equal.
                m_CalculatorDisplay.DeleteRequested -= new EventHandler(DisplayTrigger_DeleteRequested);
                m_CalculatorDisplay.Enter -= new EventHandler(ComponentEnter);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the control that last got focus, so GetDynamicToolBar can append that control's
        /// toolbar, and then asks the host to rebuild the menu.
        /// </summary>
        private void ComponentEnter(object sender, EventArgs e)
        {
            m_ActiveComponent = sender as Control;
            OnRebuildDynamicMenuRequested(new EventArgs());
        }

        private void OnRebuildDynamicMenuRequested(EventArgs e)
        {
            EventHandler handler = RebuildDynamicMenuRequested;
            if (handler != null)
                handler(this, e);
        }

        private void DisplayTrigger_DeleteRequested(object sender, EventArgs e)
        {
            RemoveCalculatorDisplay();
        }

        private void deleteDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CalculatorDisplay == null)
                return;
            RemoveCalculatorDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // CleanUp runs before the base dispose so the components are still alive while they
            // are unregistered.
            CleanUp();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
