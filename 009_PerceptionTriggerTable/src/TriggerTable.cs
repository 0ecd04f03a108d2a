/*
 * Shows the time markers of a recording in a read-only grid, one row per marker, and keeps that
 * grid in step with the shared RecordingTriggerReader. The reader raises add, insert, modify and
 * clear events, which may come from other threads. Each handler moves the call onto the UI thread
 * and then writes cells through UserTable. UserTable rows and columns are 1-based with row 1 as
 * the header, while dataGridView is 0-based, so UserTable row n is grid row n-1. Rows whose sweep
 * is not yet known are left blank and filled later by a two-second timer that asks the reader
 * again, using the time stored in a grid cell's Tag. The table can also be copied to the clipboard
 * or sent to Excel or Word on worker threads, double-clicking a row moves a linked display to that
 * marker, and preferences plus column widths round-trip through XML for serialization.
 */
using Perception.Common;
using Perception.Components;
using Perception.Interfaces;
using RecordingInterface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TimeView;

namespace Perception.TriggerTable
{
    /// <summary>
    /// Serialization goes through ISerializable: GetObjectData writes the user name and an XML
    /// string, and the protected constructor reads them back through Deserialize.
    /// </summary>
    [Serializable]
    public class TriggerTable :
           Perception.TriggerTableEx.TriggerBaseTableEx,              // Form with Data Grid
           ITriggerTable, ISerializable   // Functionality common to all user tables
    {
        /// <summary>
        /// These are 1-based column numbers in UserTable; the same column in dataGridView is this
        /// number minus 1, as the width and Tag code shows. ClearTriggerTable sets exactly six
        /// columns to match them.
        /// </summary>
        private const int COL_TIMEMARKER_COUNT      = 1;
        private const int COL_TIMEMARKER_TIME    = 2;
        private const int COL_TIMEMARKER_DELTA_TIME = 3;
        private const int COL_TIMEMARKER_SWEEP       = 4;
        private const int COL_TIMEMARKER_EVENTTYPE   = 5;
        private const int COL_TIMEMARKER_EVENTINFO   = 6;

        /// <summary>
        /// Set to the shared RecordingTriggerReader.Instance by InitTriggerReader and set back to
        /// null in CleanUp. Methods that use it without a null check expect the control to be
        /// running outside the designer and not yet disposed.
        /// </summary>
        private RecordingTriggerReader  m_RecTrgReader = null;
        private System.Windows.Forms.ContextMenuStrip DynamicContextMenuStrip;
        private ToolStripMenuItem dymi_Refresh;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem dymi_PostToExcel;
        private ToolStripMenuItem dymi_AppendToExcel;
        private ToolStripMenuItem dymi_CopyToExcel;
        private ToolStripMenuItem dymi_PostToWord;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem dymi_CopyToClipboard;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem micCopyToClipBoard;
        private ToolStripMenuItem micRefresh;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsb_ExcelPost;
        private ToolStripButton tsb_ExcelAppend;
        private ToolStripButton tsb_ExcelCopy;
        private ToolStripButton tsbPostToWord;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbCopyToClipboard;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton tsbCalculate;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Ticks every 2000 ms once AddTrigger or InsertTrigger enables it. The tick handler
        /// disables it at once, so it runs one scan per enabling.
        /// </summary>
        private System.Windows.Forms.Timer TimerGetSweepID;
        private ToolStripMenuItem propertiesToolStripMenuItem1;
        private ToolStripButton tsbProperties;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Returns the display name from the resource string, independent of any instance.
        /// </summary>
        public static string GetDefaultUserName()
        {
            return Properties.Resources.TriggerTableName;
        }
        /// <summary>
        /// Lets CleanUp unhook only once, even when Dispose is called more than once.
        /// </summary>
        private bool m_bDisposed        = false;
        /// <summary>
        /// Each busy flag guards one export. It is set on the UI thread before the worker starts
        /// and cleared in the worker's finally block, so a second request made while one is running
        /// is ignored.
        /// </summary>
        private bool m_bPostToWordBusy  = false;
        private bool m_bPostToExcelBusy = false;
        private bool m_bAppendToExcelBusy = false;
        private bool m_bCopyToExcelBusy = false;
        /// <summary>
        /// Keeps the timer tick from re-entering its scan.
        /// </summary>
        private bool m_bBusyGetSweepID   = false;

        public TriggerTable()
        {
            Construct();
        }

        /// <summary>
        /// Serialization constructor. The grid and reader are set up first, so Deserialize loads
        /// preferences and column widths into a built control; in the designer nothing is read.
        /// </summary>
        protected TriggerTable(SerializationInfo info, StreamingContext c)
        {
            Construct();

            if (!IsInDesignMode)
            {
                Deserialize(info, c);
            }
        }

        /// <summary>
        /// Shared by both constructors. The designer code builds the grid, widths are set on the
        /// 0-based grid columns, then the table is reset to its header row and the reader is
        /// hooked.
        /// </summary>
        private void Construct()
        {
            InitializeComponent();

            dataGridView.Columns[COL_TIMEMARKER_COUNT  - 1].Width = 40;
            dataGridView.Columns[COL_TIMEMARKER_TIME - 1].Width = 100;
            dataGridView.Columns[COL_TIMEMARKER_DELTA_TIME - 1].Width = 100;
            dataGridView.Columns[COL_TIMEMARKER_SWEEP - 1].Width = 40;
            dataGridView.Columns[COL_TIMEMARKER_EVENTINFO - 1].Width = 100;
            dataGridView.Columns[COL_TIMEMARKER_EVENTTYPE - 1].Width = 100;

            // Read-only with single-row selection; CopyDataGrid switches MultiSelect on for a
            // moment to copy every cell.
            dataGridView.ReadOnly = true;
            dataGridView.MultiSelect = false;
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // At runtime InitTriggerReader clears the table a second time. In design mode this is
            // the only clear, so the header row still appears there.
            ClearTriggerTable();
            InitTriggerReader();
            SyncWithDataGrid();
        }

        /// <summary>
        /// DesignMode is not yet set while a constructor runs, because the site is assigned later,
        /// so LicenseManager.UsageMode covers the case where Construct runs under the designer.
        /// </summary>
        private bool IsInDesignMode
        {
            get
            {
                if (this.DesignMode)
                    return true;

                return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        /// <summary>
        /// Clears the table, takes the shared reader, initializes it and subscribes. It is called
        /// from Construct and again from GetObjectData, so it must be safe to repeat.
        /// </summary>
        public void InitTriggerReader()
        {
            if (!IsInDesignMode)
            {
                ClearTriggerTable();

                // Instance is shared, so every trigger table subscribes to the same reader and
                // sees the same markers.
                m_RecTrgReader = RecordingTriggerReader.Instance;
                m_RecTrgReader.Initialize();
                HookToTriggerReader();
            }
        }

        private void HookToTriggerReader()
        {
            if (m_RecTrgReader == null)
                return;

            // Unhooking first keeps a repeated call from subscribing each handler twice, which
            // would add every marker as two rows. Removing with a new delegate works because
            // delegates compare equal by target and method.
            UnHookFromTriggerReader();
            try
            {
                m_RecTrgReader.OnTimeMarkerAdded += new TimeMarkerEventHandler(OnTimeMarkerAdded);
                m_RecTrgReader.OnTimeMarkerInserted += new TimeMarkerEventHandler(OnTimeMarkerInserted);
                m_RecTrgReader.OnTimeMarkerModified += new TimeMarkerEventHandler(OnTimeMarkerModified);
                m_RecTrgReader.OnClearTimeMarkerTable += new EventHandler(OnClearTimeMarkerTable);
                m_RecTrgReader.RebuildDynamicMenuRequested += new EventHandler(OnRebuildDynamicMenuRequested);
            }
            catch
            {
                // ignore errors
            }
        }

        /// <summary>
        /// Called before each re-subscribe and from CleanUp; any exception while removing handlers
        /// is swallowed.
        /// </summary>
        private void UnHookFromTriggerReader()
        {
            if (m_RecTrgReader == null)
                return;

            try
            {
                m_RecTrgReader.OnTimeMarkerAdded -= new TimeMarkerEventHandler(OnTimeMarkerAdded);
                m_RecTrgReader.OnTimeMarkerInserted -= new TimeMarkerEventHandler(OnTimeMarkerInserted);
                m_RecTrgReader.OnTimeMarkerModified -= new TimeMarkerEventHandler(OnTimeMarkerModified);
                m_RecTrgReader.OnClearTimeMarkerTable -= new EventHandler(OnClearTimeMarkerTable);
                m_RecTrgReader.RebuildDynamicMenuRequested -= new EventHandler(OnRebuildDynamicMenuRequested);
            }
            catch
            {
                // ignore errors
            }
        }

        /// <summary>
        /// Reader events may arrive off the UI thread. The handler posts itself back with the same
        /// arguments and, once on the UI thread, refreshes the menu state.
        /// </summary>
        private void OnRebuildDynamicMenuRequested(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(OnRebuildDynamicMenuRequested), new object[] { sender, e });
            else
                UpdateDynamicMenuStatus();
        }

        private void OnClearTimeMarkerTable(object sender, EventArgs e)
        {
            // The clear is posted even on the UI thread, so rows the reader posted before it are
            // cleared too.
            if (this.IsHandleCreated)
                this.BeginInvoke(new MethodInvoker(ClearTriggerTable));
            else
            {
                // Without a window handle BeginInvoke cannot be used, so the table is cleared at
                // once on the calling thread.
                ClearTriggerTable();
            }
        }

        /// <summary>
        /// BeginInvoke queues each call in turn, so rows are added in the order the reader raised
        /// the events.
        /// </summary>
        private void OnTimeMarkerAdded(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerAdded), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
            else
                AddTrigger(nIndex, TriggerNumber, aTimemarker);
        }

        /// <summary>
        /// Routes to InsertTrigger, which falls back to AddTrigger when the index lies outside the
        /// table.
        /// </summary>
        private void OnTimeMarkerInserted(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerInserted), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
            else
                InsertTrigger(nIndex, TriggerNumber, aTimemarker);
        }

        /// <summary>
        /// Routes to ModifyTrigger, which ignores indexes outside the table.
        /// </summary>
        private void OnTimeMarkerModified(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerModified), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
            else
                ModifyTrigger(nIndex, TriggerNumber, aTimemarker);
        }

        /// <summary>
        /// The reader formats the delta time.
        /// </summary>
        private string DeltaT2String(double dDeltaT)
        {
            return m_RecTrgReader.Seconds2String(dDeltaT);
        }

        /// <summary>
        /// Add the trigger to our internal data structure and add a row to the user table
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="TriggerNumber"></param>
        /// <param name="aTimemarker"></param>
        private void AddTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            // Writes to the debug output only.
            Debug.WriteLine(string.Format("AddTrigger: Info: '{2}' Time: {3} nIndex: {0}, TriggerNumber: {1}",nIndex, TriggerNumber, aTimemarker.Info, aTimemarker.Time));
            string strTime = m_RecTrgReader.GetTimeString(aTimemarker);
            // The trigger number itself is used as the sweep; a negative value marks the sweep as
            // not yet known.
            int nSweepID = TriggerNumber;

            int nRow = dataGridView.RowCount;
            // AddRow runs outside the try, so the row exists even if filling its cells fails
            // below; a failure leaves a partly blank row.
            IRow row = UserTable.AddRow();

            try
            {
                // After AddRow the new row is the last one, so with the header as row 1 the first
                // marker lands on row 2.
                nRow = UserTable.RowCount;

                // row ("nRow-1"): ID = NOTE the # is left on purpose or the columns gets hidden
                UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[nRow].OriginalText = TriggerNumber.ToString() + TimeMarker2ShortString(aTimemarker.MarkerType);
                UserTable.Columns[COL_TIMEMARKER_TIME].Cells[nRow].OriginalText = strTime;
                // The raw time goes into the Tag of grid row nRow-1, column index 1, because the
                // cell itself shows formatted text. TimerGetSweepID_Tick reads this Tag back to
                // look up the sweep.
                dataGridView.Rows[nRow - 1].Cells[COL_TIMEMARKER_TIME - 1].Tag = aTimemarker.Time;
                UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[nRow].OriginalText = DeltaT2String(aTimemarker.DeltaTime);

                if (nSweepID < 0)  // if we don't know the sweepID because it's not synced yet, set a timer to update it
                {
                    UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = "";
                    TimerGetSweepID.Enabled = true;
                }
                else
                    UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = Convert.ToString(nSweepID);

                // The info column is written only if there are at least six columns, and the type
                // column only if there are at least five.
                if (UserTable.ColumnCount >= COL_TIMEMARKER_EVENTINFO)
                    UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText = aTimemarker.Info;
                if (UserTable.ColumnCount >= COL_TIMEMARKER_EVENTTYPE)
                    UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[nRow].OriginalText = aTimemarker.EventType;
            }
            catch
            {

            }

            // Forces a repaint for nIndex 1, 11, 21 and so on, so a burst of markers stays visible
            // without repainting on every row. For nIndex 0, C# gives -1 % 10 = -1, so there is no
            // repaint.
            if ((nIndex - 1) % 10 == 0) // update every 10
                dataGridView.Update();

            // A recording end also starts the timer, so rows still missing a sweep get another
            // lookup.
            if (aTimemarker.EventType == "Recording End") {
                TimerGetSweepID.Enabled = true;
            }
        }

        /// <summary>
        /// Gives the one-letter suffix shown after the trigger number. For example, trigger 3 of
        /// TTL type shows as "3T"; any type not listed gets a space.
        /// </summary>
        private string TimeMarker2ShortString(TimeMarkType aTimeMarkType)
        {
            switch (aTimeMarkType)
            {
                case TimeMarkType.TimeMarkType_BeginRecording:
                    return "B";
                case TimeMarkType.TimeMarkType_EndRecording:
                    return "E";
                case TimeMarkType.TimeMarkType_Module:
                    return "M";
                case TimeMarkType.TimeMarkType_TTL:
                    return "T";
                case TimeMarkType.TimeMarkType_AcquisitionState:
                    return "A";
                case TimeMarkType.TimeMarkType_VoltageOutputExceeded:
                    return "V";
            }
            return " ";
        }

        /// <summary>
        /// Replace the old row of time marker data on the Trigger Table with the new Timemarker
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="TriggerNumber"></param>
        /// <param name="aTimemarker"></param>
        internal void ModifyTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            // Here the sweep comes from the reader's lookup and is written as returned; this
            // method never starts TimerGetSweepID.
            string strTime = m_RecTrgReader.GetTimeString(aTimemarker);
            int nSweepID = m_RecTrgReader.FindSweepID(aTimemarker);

            int nRow = nIndex + 2;  // index=0 => row=2, due to the header row

            // Indexes that don't map to an existing data row are ignored. For example, nIndex -1
            // gives row 1, the header, and is rejected.
            if (nRow < 2 || nRow > UserTable.RowCount)
            {
                return;
            }

            // NOTE the # is left on purpose or the columns gets hidden
            UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[nRow].OriginalText = TriggerNumber.ToString() + TimeMarker2ShortString(aTimemarker.MarkerType);
            UserTable.Columns[COL_TIMEMARKER_TIME].Cells[nRow].OriginalText = strTime;
            UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[nRow].OriginalText = DeltaT2String(aTimemarker.DeltaTime);
            UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = Convert.ToString(nSweepID);
            UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText = aTimemarker.Info;
            UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[nRow].OriginalText = aTimemarker.EventType;
        }

        /// <summary>
        /// Fills a new row at nIndex + 2 the same way AddTrigger does, but takes the sweep from the
        /// reader's lookup instead of the trigger number.
        /// </summary>
        internal void InsertTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
        {
            string strTime = m_RecTrgReader.GetTimeString(aTimemarker);
            int nSweepID = m_RecTrgReader.FindSweepID(aTimemarker);

            int nRow = nIndex + 2;  // index=0 => row=2, due to the header row

            // With a header plus four rows (RowCount 5), nIndex 3 inserts at row 5, while nIndex 4
            // gives row 6 and is appended by AddTrigger instead.
            if (nRow < 2 || nRow > UserTable.RowCount)  // try to add instead of insert
            {
                AddTrigger(nIndex, TriggerNumber, aTimemarker);
                return;
            }

            // The new row sits at nRow, and its grid counterpart, where the raw time Tag goes, is
            // row nRow-1.
            UserTable.InsertRow(nRow);

            // NOTE the # is left on purpose or the columns gets hidden
            UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[nRow].OriginalText = TriggerNumber.ToString() + TimeMarker2ShortString(aTimemarker.MarkerType);
            UserTable.Columns[COL_TIMEMARKER_TIME].Cells[nRow].OriginalText = strTime;
            dataGridView.Rows[nRow - 1].Cells[COL_TIMEMARKER_TIME - 1].Tag = aTimemarker.Time;
            UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[nRow].OriginalText = DeltaT2String(aTimemarker.DeltaTime);
            if (nSweepID < 0)  // sweep not known yet, let the timer fill it in
            {
                UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = "";
                TimerGetSweepID.Enabled = true;
            }
            else
                UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = Convert.ToString(nSweepID);
            UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText = aTimemarker.Info;
            UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[nRow].OriginalText = aTimemarker.EventType;
        }

        /// <summary>
        /// Writes the user name and the XML form of preferences and column widths, then
        /// reinitializes the reader and asks it to refresh. InitTriggerReader clears the table, so
        /// serializing also resets the grid to its header row.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserName", UserName);


            info.AddValue("TriggerTable", GetTriggerTableXMLString());
            InitTriggerReader();
            RefreshTriggerTable();
        }

        /// <summary>
        /// Builds the XML inside a document made from the template resource and returns only the
        /// inner XML of its TriggerTable_Data node. Returns an empty string if the template lacks
        /// that node; the SaveToXml result is not checked.
        /// </summary>
        public string GetTriggerTableXMLString()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(Properties.Resources.XMLHeader_template);
            XmlNode xmlParent;

            xmlParent = XmlHelper.GetNode(xmlDoc, "TriggerTable_Data");

            if (xmlParent == null)
                return "";

            SaveToXml(xmlDoc, xmlParent);
            return xmlParent.InnerXml;
        }

        /// <summary>
        /// Reverses GetTriggerTableXMLString: the saved inner XML goes back under TriggerTable_Data
        /// of a fresh template document and is loaded from there.
        /// </summary>
        private void Deserialize(SerializationInfo info, StreamingContext c)
        {
            UserName = (string)info.GetValue("UserName", typeof(string));

            string xml = (string)info.GetValue("TriggerTable", typeof(string));

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(Properties.Resources.XMLHeader_template);
            XmlNode xmlParent;

            xmlParent = XmlHelper.GetNode(xmlDoc, "TriggerTable_Data");

            if (xmlParent == null)
                return;

            // A null or empty string leaves the template content in place. An XmlException from
            // bad input is swallowed, and LoadFromXml still runs.
            try
            {
                if (!string.IsNullOrEmpty(xml))
                    xmlParent.InnerXml = xml;
            }
            catch (XmlException)
            {
            }

            LoadFromXml(xmlParent);
        }

        /// <summary>
        /// Resets the table to a single header row of six columns. The time and delta-time header
        /// texts follow the current Preferences formats, so a format change needs this method to
        /// relabel them.
        /// </summary>
        public void ClearTriggerTable()
        {
            Preferences aPref = Preferences.Instance;

            UserTable.ClearTable();
            // Six matches the constants COL_TIMEMARKER_COUNT through COL_TIMEMARKER_EVENTINFO.
            TableColumnCount = 6;  // #, time, delta t, sweep, type, info
            TableRowCount = 1;     // header row

            UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[1].OriginalText = "#";
            // The default branches here and below fall back to the relative-time and seconds
            // labels for any other enum value.
            switch (aPref.TimemarkerTimeFormat)
            {
                case TrigTimeFormat.Relative:
                    UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = "Time";
                    break;
                case TrigTimeFormat.Local:
                    UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = "Time (Local)";
                    break;
                case TrigTimeFormat.UTC:
                    UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = "Time (UTC)";
                    break;
                default:
                    UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = "Time";
                    break;
            }

            switch (aPref.DT_Format)
            {
                case DeltaTFormat.InSeconds:
                    UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (s)";
                    break;
                case DeltaTFormat.InHoursMinutesSeconds:
                    UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (hh:mm:ss)";
                    break;
                case DeltaTFormat.Auto:
                    UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (auto)";
                    break;
                default:
                    UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (s)";
                    break;
            }

            UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[1].OriginalText = "Sweep";
            UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[1].OriginalText = "Info";
            UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[1].OriginalText = "Type";

            // The bold font is built from the first header cell's current font, then applied with
            // the same colors to all six header cells; if that cell is null, no styling is done.
            ICell cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_COUNT];

            if (cell != null)
            {
                Font boldFont = new Font(cell.Font, FontStyle.Bold);
                Color foreColor = System.Drawing.SystemColors.ControlText;
                Color backColor = SystemColors.ActiveBorder;

                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

                cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_TIME];
                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

                cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_DELTA_TIME];
                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

                cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_SWEEP];
                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

                cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_EVENTINFO];
                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

                cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_EVENTTYPE];
                SetCellColorAndFont(cell, boldFont, foreColor, backColor);

            }
        }

        /// <summary>
        /// Sets the Foreground and Background color and font of a cell
        /// </summary>
        private void SetCellColorAndFont(ICell aCell, Font aFont, Color aForeColor, Color aBackColor)
        {
            // ICell indexes are 1-based and grid indexes 0-based, so header cell (row 1, column 1)
            // styles grid cell [0,0].
            int nColumn = aCell.Column.Index - 1;
            int nRow = aCell.Row.Index - 1;
            aCell.Font = aFont;

            // Change visual (but not cell table) appearance
            if (nColumn < dataGridView.ColumnCount && nRow < dataGridView.RowCount)
            {
                DataGridViewCell viewCell = dataGridView.Rows[nRow].Cells[nColumn];
                // The cell's existing style is copied, so its other settings are kept while the
                // colors and font change.
                DataGridViewCellStyle dgvStyle = new DataGridViewCellStyle(viewCell.Style);
                dgvStyle.ForeColor = aForeColor;
                dgvStyle.BackColor = aBackColor;
                dgvStyle.Font = aFont;
                viewCell.Style = dgvStyle;
            }
        }

        /// <summary>
        /// Runs once, guarded by m_bDisposed. It unsubscribes from the shared reader and drops the
        /// reference, so the reader stops raising events into this control. Exceptions are
        /// swallowed, and the flag is set either way.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed)
                return;

            try
            {
                UnHookFromTriggerReader();
                m_RecTrgReader = null;

            }
            catch
            {

            }
            m_bDisposed = true;
        }

        /// <summary>
        /// Refreshes the enabled states first, then returns the items of the hidden toolStrip1 as
        /// an array for the host to show.
        /// </summary>
        public override ToolStripItem[] GetDynamicToolBar()
        {
            ToolStripItem[] tsItems = null;
            UpdateToolStrip();
            tsItems = new ToolStripItem[toolStrip1.Items.Count];
            toolStrip1.Items.CopyTo(tsItems, 0);
            return tsItems;
        }

        public override ToolStripItem[] GetDynamicMenu()
        {
            // Returns null once the control is disposed or disposing.
            if (this.IsDisposed || this.Disposing)
                return null;

            UpdateMenuItems();
            // A ToolStripItem has one owner at a time, so if the returned items were placed on
            // another strip, this one is left empty. It is then refilled with the six command
            // items only, without the separators or the Properties item.
            if (DynamicContextMenuStrip.Items.Count == 0) {
                DynamicContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            dymi_Refresh,
            dymi_PostToExcel,
            dymi_AppendToExcel,
            dymi_CopyToExcel,
            dymi_PostToWord,
        dymi_CopyToClipboard});
            }
            ToolStripItem[] tsItems = new ToolStripItem[DynamicContextMenuStrip.Items.Count];
            DynamicContextMenuStrip.Items.CopyTo(tsItems, 0);
            return tsItems;
        }

        /// <summary>
        /// The export and copy entries are enabled only when the reader holds at least one time
        /// marker; Refresh is always enabled.
        /// </summary>
        public override void UpdateMenuItems()
        {
            bool bData = false;
            if (m_RecTrgReader != null)
            {
                if (m_RecTrgReader.TimeMarkers.Count > 0)
                    bData = true;
            }

            dymi_Refresh.Enabled = true;
            dymi_PostToExcel.Enabled = bData;
            dymi_AppendToExcel.Enabled = bData;
            dymi_CopyToExcel.Enabled = bData;
            dymi_PostToWord.Enabled = bData;
            dymi_CopyToClipboard.Enabled = bData;
        }

        /// <summary>
        /// Runs as the grid's context menu opens, so the copy item reflects the current marker
        /// count.
        /// </summary>
        private void UpdatecontextMenuStrip()
        {
            bool bData = false;
            if (m_RecTrgReader != null)
            {
                if (m_RecTrgReader.TimeMarkers.Count > 0)
                    bData = true;
            }

            micCopyToClipBoard.Enabled = bData;
            dymi_Refresh.Enabled = true;
        }
        /// <summary>
        /// Applies the same marker-count rule as UpdateMenuItems to the tool strip buttons.
        /// </summary>
        private void UpdateToolStrip()
        {
            bool bData = false;
            if (m_RecTrgReader != null)
            {
                if (m_RecTrgReader.TimeMarkers.Count > 0)
                    bData = true;
            }

            dymi_Refresh.Enabled = true;
            tsb_ExcelPost.Enabled = bData;
            tsb_ExcelAppend.Enabled = bData;
            tsb_ExcelCopy.Enabled = bData;
            tsbPostToWord.Enabled = bData;
            tsbCopyToClipboard.Enabled = bData;
        }

        /// <summary>
        /// Copies every grid cell to the clipboard without column header text. The table's own
        /// header row is grid row 0, so it is still included. Layout is suspended during the copy,
        /// and the selection is cleared afterwards.
        /// </summary>
        private void CopyDataGrid(DataGridView Grid)
        {
            Grid.SuspendLayout();
            Grid.MultiSelect = true;
            Grid.SelectAll();
            Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            DataObject dataObj = Grid.GetClipboardContent();
            if (dataObj != null)
            {
                Clipboard.Clear();
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(dataObj, true);
            }
            Grid.MultiSelect = false;
            Grid.ClearSelection();
            Grid.MultiSelect = true;
            Grid.ResumeLayout();
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            CopyToClipboard();

        }

        public void CopyToClipboard()
        {
            CopyDataGrid(this.dataGridView);
        }

        /// <summary>
        /// Runs the Word export on a new thread so the UI stays responsive; a request made while an
        /// export is running is ignored because of the busy flag.
        /// </summary>
        public void PostToWord()
        {
            if (m_bPostToWordBusy)
                return;

            m_bPostToWordBusy = true;
            ThreadStart ts = new ThreadStart(DoPostToWord);
            Thread Worker = new Thread(ts);
            Worker.Start();
            this.Focus();
        }

        /// <summary>
        /// Worker body. Any exception from the export is swallowed, and the finally block always
        /// clears the busy flag so the next request can start.
        /// </summary>
        public void DoPostToWord()
        {
            try
            {
                TableToWord aConv = new TableToWord();
                try
                {
                    aConv.Post(m_UserTable, m_strUserName);
                }
                catch
                {
                }
            }
            finally
            {
                m_bPostToWordBusy = false;
            }

        }
        /// <summary>
        /// Same pattern as PostToWord, posting the table to Excel.
        /// </summary>
        public void PostToExcel()
        {
            if (m_bPostToExcelBusy)
                return;

            m_bPostToExcelBusy = true;
            ThreadStart ts = new ThreadStart(DoPostToExcel);
            Thread Worker = new Thread(ts);
            Worker.Start();
            this.Focus();
        }

        public void DoPostToExcel()
        {
            try
            {
                TableToExcel aConv = new TableToExcel();
                try
                {
                    aConv.Post(m_UserTable, m_strUserName);
                }
                catch
                {
                }
            }
            finally
            {
                m_bPostToExcelBusy = false;
            }

        }
        /// <summary>
        /// Same pattern as PostToWord, appending the table to Excel.
        /// </summary>
        public void AppendToExcel()
        {
            if (m_bAppendToExcelBusy)
                return;

            m_bAppendToExcelBusy = true;
            ThreadStart ts = new ThreadStart(DoAppendToExcel);
            Thread Worker = new Thread(ts);
            Worker.Start();
            this.Focus();
        }

        public void DoAppendToExcel()
        {
            try
            {
                TableToExcel aConv = new TableToExcel();
                try
                {
                    aConv.Append(m_UserTable, m_strUserName);
                }
                catch
                {
                }
            }
            finally
            {
                m_bAppendToExcelBusy = false;
            }

        }
        /// <summary>
        /// Same pattern as PostToWord, copying into Excel's current cell; no user name is passed.
        /// </summary>
        public void CopyToExcel()
        {
            if (m_bCopyToExcelBusy)
                return;

            m_bCopyToExcelBusy = true;
            ThreadStart ts = new ThreadStart(DoCopyToExcel);
            Thread Worker = new Thread(ts);
            Worker.Start();
            this.Focus();
        }

        public void DoCopyToExcel()
        {
            try
            {
                TableToExcel aConv = new TableToExcel();
                try
                {
                    aConv.CopyToCurrentCell(m_UserTable);
                }
                catch
                {
                }
            }
            finally
            {
                m_bCopyToExcelBusy = false;
            }
        }
        void tsbExcelPost_Click(object sender, EventArgs e)
        {
            PostToExcel();
        }

        void tsbExcelAppend_Click(object sender, EventArgs e)
        {
            AppendToExcel();
        }

        void tsbExcelCopy_Click(object sender, EventArgs e)
        {
            CopyToExcel();
        }

        void tsbWord_Click(object sender, EventArgs e)
        {
            PostToWord();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            UpdatecontextMenuStrip();
        }

        /// <summary>
        /// Only asks the reader to reload; any row changes arrive through the reader event handlers
        /// above.
        /// </summary>
        public void RefreshTriggerTable()
        {
            m_RecTrgReader.RefreshTimeMarkerReader();
        }

        private void micRefresh_Click(object sender, EventArgs e)
        {
            RefreshTriggerTable();
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditTriggerTableProperties();
        }

        /// <summary>
        /// Edits the Properties of the Trigger Table
        /// </summary>
        private void EditTriggerTableProperties()
        {
            // Preferences are written and the reader refreshed only when the dialog returns OK and
            // reports a change.
            TriggerTableProperties dialog = new TriggerTableProperties();
            dialog.InitParams();
            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (dialog.IsDirty)
                {
                    dialog.UpdatePreferences();
                    m_RecTrgReader.RefreshTimeMarkerReader();
                }
            }
        }

        /// <summary>
        /// Define OnCellDoubleClick handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal override void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Grid row 0 is the table's header, so grid row 1 maps to marker index 0. This relies
            // on the rows being in the same order as the reader's TimeMarkers.
            int rowIndex = e.RowIndex-1;

            if (rowIndex > -1 && rowIndex < m_RecTrgReader.TimeMarkers.Count)
            {
                SetDisplayTime(m_RecTrgReader.TimeMarkers[rowIndex]);
            }
        }

        /// <summary>
        /// Searches all IDisplay components for the first whose UserName matches exactly. Returns
        /// null when none matches or when the match is not a Display.
        /// </summary>
        private Display GetDisplay(string cDisplayName)
        {
            ReadOnlyCollection<IDisplay> displays = null;
            IProgram program = ProgramProvider.Program;
            displays = program.ComponentManager.GetAllOfType<IDisplay>();

            if (displays == null)
                return null;

            foreach (IDisplay aDisplay in displays)
            {
                if (aDisplay.UserName == cDisplayName)
                    return aDisplay as Display;
            }
            return null;

        }

        /// <summary>
        /// Moves the display named in Preferences.LinkedDisplay to the marker; does nothing if no
        /// display is linked or the named one cannot be found.
        /// </summary>
        private void SetDisplayTime(Timemarker aTimemarker)
        {
            Preferences aPref = Preferences.Instance;

            if (string.IsNullOrEmpty(aPref.LinkedDisplay))
                return;
            Display LinkedDisplay = GetDisplay(aPref.LinkedDisplay);
            if (LinkedDisplay == null)
                return;

            if (LinkedDisplay.TimeDisplay.ReviewType == ReviewModeType.Triggered)
            {
                int nSweepID;

                // In triggered review, a TTL marker selects its own sweep, falling back to the
                // marker's number.
                if (aTimemarker.MarkerType == TimeMarkType.TimeMarkType_TTL)
                {
                    nSweepID = m_RecTrgReader.FindSweepID(aTimemarker);
                    if (nSweepID < 0)
                        nSweepID = aTimemarker.Number;  // In case it isn't set yet, use the trigger's own number.

                    LinkedDisplay.TimeDisplay.CtlLayout.SweepID = nSweepID;
                    return;
                }

                int nMatchTriggerIndex;
                int nMatchSweepID;
                // Any other marker selects the sweep of the nearest trigger in time, falling back
                // to the sweep the reader reports for that match; if no trigger is found, the
                // display is left unchanged.
                if (m_RecTrgReader.FindNearestTrigger(aTimemarker.Time, out nMatchTriggerIndex, out nMatchSweepID))
                {
                    nSweepID = m_RecTrgReader.FindSweepID(m_RecTrgReader.TimeMarkers[nMatchTriggerIndex]);
                    if (nSweepID < 0)
                        nSweepID = nMatchSweepID;  // It isn't set yet in the trigger report, use the one from the acq timemarker
                    LinkedDisplay.TimeDisplay.CtlLayout.SweepID = nSweepID;
                }
            }
            else if (LinkedDisplay.TimeDisplay.ReviewType == ReviewModeType.Interval)
            {
                // Interval review keeps the window's width but centers it on the marker time.
                double dTime = aTimemarker.Time;
                double displayTimeRStart = LinkedDisplay.TimeDisplay.TimeController.StartTime;
                double displayTimeREnd = LinkedDisplay.TimeDisplay.TimeController.EndTime;


                double rStart = displayTimeRStart;
                double rEnd = displayTimeREnd;

                // If Linked display time was an offset into trace, need to convert it to a relative time from beginning of file.
                DTrace curTrace = LinkedDisplay.TimeDisplay.ActiveTrace;
                if (curTrace != null)
                {
                    LinkedDisplay.TimeDisplay.ConvertDisplayTimeToRelativeTraceTime(curTrace, displayTimeRStart, ref rStart);
                    LinkedDisplay.TimeDisplay.ConvertDisplayTimeToRelativeTraceTime(curTrace, displayTimeREnd, ref rEnd);
                }

                // For example, a window from 10 s to 14 s has span 4, so a marker at 20 s gives a
                // window from 18 s to 22 s.
                double span = rEnd - rStart;  // Display Window Delta T in relative trigger time
                
                rStart = dTime - span / 2;
                rEnd = dTime + span / 2;

                double sStart = rStart;
                double sEnd = rEnd;
                //Converter from the display relative to the display absolute

                if (curTrace != null)
                {
                    LinkedDisplay.TimeDisplay.ConvertRelativeTraceTimeToDisplayTime(curTrace, rStart, ref sStart);
                    LinkedDisplay.TimeDisplay.ConvertRelativeTraceTimeToDisplayTime(curTrace, rEnd, ref sEnd);
                }

                LinkedDisplay.TimeDisplay.TimeController.StartTime = sStart;
                LinkedDisplay.TimeDisplay.TimeController.EndTime = sEnd;

                LinkedDisplay.TimeDisplay.CtlLayout.Cursors.ActiveItem.time = dTime;  // Sync the Cursor to the TimeMarker time
            }
        }
        #region XML Serialization Support

        /// <summary>
        /// Saves the object to XML
        /// </summary>
        /// <param name="xmlDoc">The document to write the data to</param>
        /// <param name="xmlParent">The parent under which this object should be saved</param>
        /// <returns>true if succeeded, false if an error occured</returns>
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            // Writes a TriggerTable node with Preferences and ColumnSizes children. Preferences is
            // a singleton, so the saved settings are shared by all trigger tables. Any exception
            // or a null node returns false.
            try
            {
                XmlNode xmlThis = XmlHelper.CreateNode(xmlDoc, xmlParent, "TriggerTable");

                XmlNode xmlNode = XmlHelper.CreateNode(xmlDoc, xmlThis, "Preferences");

                if (xmlNode == null)
                    return false;

                Preferences Pref = Preferences.Instance;
                Pref.SaveToXml(xmlDoc, xmlNode);

                xmlNode = XmlHelper.CreateNode(xmlDoc, xmlThis, "ColumnSizes");
                if (xmlNode == null)
                    return false;
                SaveColumnSizesToXml(xmlDoc, xmlNode);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the object from XML
        /// </summary>  
        /// <param name="xmlParent">the XML element containing the data</param>
        /// <returns>true if succeeded, false if error occurred</returns>
        public bool LoadFromXml(XmlNode xmlParent)
        {
            // Missing nodes are skipped, keeping the current settings. The refresh after the try
            // runs only on success, because the catch returns first.
            try
            {
                XmlNode xmlThis = XmlHelper.GetNode(xmlParent, "TriggerTable");
                if (xmlThis != null)
                {
                    XmlNode xmlNode = XmlHelper.GetNode(xmlThis, "Preferences");
                    if (xmlNode != null)
                    {
                        Preferences Pref = Preferences.Instance;
                        Pref.LoadFromXml(xmlNode);
                    }
                    xmlNode = XmlHelper.GetNode(xmlThis, "ColumnSizes");
                    if (xmlNode != null)
                    {
                        LoadColumnSizesFromXml(xmlNode);
                    }
                }
            }
            catch
            {
                return false;
            }
            // apply changes
            RefreshTriggerTable();

            return true;
        }

        /// <summary>
        /// Export Column sizes to XML
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlParent"></param>
        private void SaveColumnSizesToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                // Element names use the 0-based grid index, for example Column_0_Width for the #
                // column.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, string.Format("Column_{0}_Width",i), (double)dataGridView.Columns[i].Width);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load the Column sizes 
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        public bool LoadColumnSizesFromXml(XmlNode xmlNode)
        {
            try
            {
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    // The current width is passed as the default, so a missing element leaves that
                    // column unchanged.
                    dataGridView.Columns[i].Width = XmlHelper.GetElement(xmlNode, string.Format("Column_{0}_Width", i), dataGridView.Columns[i].Width);
                }
            }
            catch
            {
                return false;   // report load error
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Reads and writes the shared Preferences singleton, so setting it on one table affects
        /// every table.
        /// </summary>
        public string LinkedDisplay { 
            get 
            {
                Preferences aPref = Preferences.Instance;
                return aPref.LinkedDisplay; 
            }

            set
            {
                Preferences aPref = Preferences.Instance;
                aPref.LinkedDisplay = value;
            }

        }

        /// <summary>
        /// Scans data rows 2 through RowCount for rows with info text but an empty sweep cell. For
        /// each, it asks the reader for a TTL sweep using the stored time Tag and the info text.
        /// Only a positive result is written; unresolved rows stay blank and are retried only when
        /// AddTrigger or InsertTrigger enables the timer again.
        /// </summary>
        private void TimerGetSweepID_Tick(object sender, EventArgs e)
        {
            if (m_bBusyGetSweepID)
                return;

            try
            {
                m_bBusyGetSweepID = true;
                // Disabled before the scan so the timer cannot fire again while the loop runs.
                TimerGetSweepID.Enabled = false;

                for (int nRow = 2; nRow <= UserTable.RowCount; nRow++)
                {
                    if (!(string.IsNullOrEmpty(UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText)))  // Note this column has both trigger numbers and other stuff, we only want the trigger numbers...
                        if (UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText == "")
                        {
                            object oTime = dataGridView.Rows[nRow - 1].Cells[COL_TIMEMARKER_TIME - 1].Tag;  // 0-based

                            // Rows without a stored time are skipped.
                            if (oTime != null)
                            {
                                double fTime = (double)oTime;
                                int sweepID = m_RecTrgReader.FindSweepID(fTime, UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText, TimeMarkType.TimeMarkType_TTL);

                                if (sweepID > 0)
                                {
                                    UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = sweepID.ToString();
                                }
                            }

                        }
                }
            }
            finally
            {
                m_bBusyGetSweepID = false;
            }

        }

        /// <summary>
        /// Dispose objects. Overridden from Control.
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Unhooks from the shared reader before the base class disposes the grid, so the
            // reader stops sending events to this control.
            CleanUp();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Generated InitializeComponent

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DynamicContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dymi_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.dymi_PostToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.dymi_AppendToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.dymi_CopyToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.dymi_PostToWord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.dymi_CopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.micRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.micCopyToClipBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCalculate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_ExcelPost = new System.Windows.Forms.ToolStripButton();
            this.tsb_ExcelAppend = new System.Windows.Forms.ToolStripButton();
            this.tsb_ExcelCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPostToWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.TimerGetSweepID = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.DynamicContextMenuStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DynamicContextMenuStrip
            // 
            this.DynamicContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dymi_Refresh,
            this.toolStripSeparator8,
            this.dymi_PostToExcel,
            this.dymi_AppendToExcel,
            this.dymi_CopyToExcel,
            this.dymi_PostToWord,
            this.toolStripSeparator9,
            this.dymi_CopyToClipboard,
            this.toolStripSeparator2,
            this.propertiesToolStripMenuItem1});
            this.DynamicContextMenuStrip.Name = "DynamicContextMenuStrip";
            this.DynamicContextMenuStrip.Size = new System.Drawing.Size(238, 198);
            // 
            // dymi_Refresh
            // 
            this.dymi_Refresh.Image = global::Perception.TriggerTable.Properties.Resources.Refresh;
            this.dymi_Refresh.Name = "dymi_Refresh";
            this.dymi_Refresh.Size = new System.Drawing.Size(237, 22);
            this.dymi_Refresh.Text = "&Refresh";
            this.dymi_Refresh.Click += new System.EventHandler(this.micRefresh_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(234, 6);
            // 
            // dymi_PostToExcel
            // 
            this.dymi_PostToExcel.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelPost_16x16;
            this.dymi_PostToExcel.Name = "dymi_PostToExcel";
            this.dymi_PostToExcel.Size = new System.Drawing.Size(237, 22);
            this.dymi_PostToExcel.Text = "&Post to Excel";
            this.dymi_PostToExcel.Click += new System.EventHandler(this.tsbExcelPost_Click);
            // 
            // dymi_AppendToExcel
            // 
            this.dymi_AppendToExcel.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelAppend_16x16;
            this.dymi_AppendToExcel.Name = "dymi_AppendToExcel";
            this.dymi_AppendToExcel.Size = new System.Drawing.Size(237, 22);
            this.dymi_AppendToExcel.Text = "Append to &Excel";
            this.dymi_AppendToExcel.Click += new System.EventHandler(this.tsbExcelAppend_Click);
            // 
            // dymi_CopyToExcel
            // 
            this.dymi_CopyToExcel.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelCell_16x16;
            this.dymi_CopyToExcel.Name = "dymi_CopyToExcel";
            this.dymi_CopyToExcel.Size = new System.Drawing.Size(237, 22);
            this.dymi_CopyToExcel.Text = "C&opy to Excel";
            this.dymi_CopyToExcel.Click += new System.EventHandler(this.tsbExcelCopy_Click);
            // 
            // dymi_PostToWord
            // 
            this.dymi_PostToWord.Image = global::Perception.TriggerTable.Properties.Resources.PostToWord_Icon16x16;
            this.dymi_PostToWord.Name = "dymi_PostToWord";
            this.dymi_PostToWord.Size = new System.Drawing.Size(237, 22);
            this.dymi_PostToWord.Text = "Post to &Word";
            this.dymi_PostToWord.Click += new System.EventHandler(this.tsbWord_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(234, 6);
            // 
            // dymi_CopyToClipboard
            // 
            this.dymi_CopyToClipboard.Image = global::Perception.TriggerTable.Properties.Resources.PasteInClipBoard;
            this.dymi_CopyToClipboard.Name = "dymi_CopyToClipboard";
            this.dymi_CopyToClipboard.Size = new System.Drawing.Size(237, 22);
            this.dymi_CopyToClipboard.Text = "&Copy Trigger Table to Clipboard";
            this.dymi_CopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
            // 
            // propertiesToolStripMenuItem1
            // 
            this.propertiesToolStripMenuItem1.Image = global::Perception.TriggerTable.Properties.Resources.Properties_16x16;
            this.propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
            this.propertiesToolStripMenuItem1.Size = new System.Drawing.Size(237, 22);
            this.propertiesToolStripMenuItem1.Text = "Proper&ties";
            this.propertiesToolStripMenuItem1.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.micRefresh,
            this.micCopyToClipBoard,
            this.toolStripMenuItem1,
            this.propertiesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(252, 76);
            // 
            // micRefresh
            // 
            this.micRefresh.Image = global::Perception.TriggerTable.Properties.Resources.Refresh;
            this.micRefresh.Name = "micRefresh";
            this.micRefresh.Size = new System.Drawing.Size(251, 22);
            this.micRefresh.Text = "&Refresh";
            this.micRefresh.Click += new System.EventHandler(this.micRefresh_Click);
            // 
            // micCopyToClipBoard
            // 
            this.micCopyToClipBoard.Image = global::Perception.TriggerTable.Properties.Resources.PasteInClipBoard;
            this.micCopyToClipBoard.Name = "micCopyToClipBoard";
            this.micCopyToClipBoard.Size = new System.Drawing.Size(251, 22);
            this.micCopyToClipBoard.Text = "&Copy Trigger Table to Clipboard";
            this.micCopyToClipBoard.Click += new System.EventHandler(this.OnCopyToClipboard);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(248, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = global::Perception.TriggerTable.Properties.Resources.Properties_16x16;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.propertiesToolStripMenuItem.Text = "&Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.tsbCalculate,
            this.toolStripSeparator5,
            this.tsb_ExcelPost,
            this.tsb_ExcelAppend,
            this.tsb_ExcelCopy,
            this.tsbPostToWord,
            this.toolStripSeparator6,
            this.tsbCopyToClipboard,
            this.toolStripSeparator10});
            this.toolStrip1.Location = new System.Drawing.Point(25, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(614, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::Perception.TriggerTable.Properties.Resources.Properties_16x16;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Properties";
            this.toolStripButton1.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCalculate
            // 
            this.tsbCalculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCalculate.Image = global::Perception.TriggerTable.Properties.Resources.Refresh;
            this.tsbCalculate.Name = "tsbCalculate";
            this.tsbCalculate.Size = new System.Drawing.Size(23, 22);
            this.tsbCalculate.Text = "&Refresh";
            this.tsbCalculate.Click += new System.EventHandler(this.micRefresh_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb_ExcelPost
            // 
            this.tsb_ExcelPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelPost.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelPost_16x16;
            this.tsb_ExcelPost.Name = "tsb_ExcelPost";
            this.tsb_ExcelPost.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelPost.Text = "&Post to Excel";
            this.tsb_ExcelPost.Click += new System.EventHandler(this.tsbExcelPost_Click);
            // 
            // tsb_ExcelAppend
            // 
            this.tsb_ExcelAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelAppend.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelAppend_16x16;
            this.tsb_ExcelAppend.Name = "tsb_ExcelAppend";
            this.tsb_ExcelAppend.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelAppend.Text = "Append to E&xcel";
            this.tsb_ExcelAppend.Click += new System.EventHandler(this.tsbExcelAppend_Click);
            // 
            // tsb_ExcelCopy
            // 
            this.tsb_ExcelCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_ExcelCopy.Image = global::Perception.TriggerTable.Properties.Resources.CurTable_ExcelCell_16x16;
            this.tsb_ExcelCopy.Name = "tsb_ExcelCopy";
            this.tsb_ExcelCopy.Size = new System.Drawing.Size(23, 22);
            this.tsb_ExcelCopy.Text = "C&opy to Excel";
            this.tsb_ExcelCopy.Click += new System.EventHandler(this.tsbExcelCopy_Click);
            // 
            // tsbPostToWord
            // 
            this.tsbPostToWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPostToWord.Image = global::Perception.TriggerTable.Properties.Resources.PostToWord_Icon16x16;
            this.tsbPostToWord.Name = "tsbPostToWord";
            this.tsbPostToWord.Size = new System.Drawing.Size(23, 22);
            this.tsbPostToWord.Text = "Post to &Word";
            this.tsbPostToWord.Click += new System.EventHandler(this.tsbWord_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopyToClipboard
            // 
            this.tsbCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyToClipboard.Image = global::Perception.TriggerTable.Properties.Resources.PasteInClipBoard;
            this.tsbCopyToClipboard.Name = "tsbCopyToClipboard";
            this.tsbCopyToClipboard.Size = new System.Drawing.Size(23, 22);
            this.tsbCopyToClipboard.Text = "&Copy to Clipboard";
            this.tsbCopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // TimerGetSweepID
            // 
            this.TimerGetSweepID.Interval = 2000;
            this.TimerGetSweepID.Tick += new System.EventHandler(this.TimerGetSweepID_Tick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(234, 6);
            // 
            // TriggerTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.toolStrip1);
            this.Name = "TriggerTable";
            this.Size = new System.Drawing.Size(639, 250);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.DynamicContextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
