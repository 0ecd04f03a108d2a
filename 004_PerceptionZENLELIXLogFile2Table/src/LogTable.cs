/*
 * Loads an XML log file into a user-control table. Each child of the root "LogFile" element is one
 * recording, and its child elements become name/value pairs. Recordings are kept in a list
 * parallel to their raw data. The user's selection and a data filter decide which recordings are
 * written. Each selected recording becomes a block of rows laid out by a table setup, under one
 * caption row. The reading method can report progress and be cancelled through a BackgroundWorker.
 * Every table change it makes is posted to the UI thread with BeginInvoke when called from another
 * thread. Layout, filter, selection and dialog geometry are saved to and restored from XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

using Perception.Components;
using Perception.Common;

using Perception.ZENLELIX.LogFile2Table.Properties;


namespace Perception.ZENLELIX.LogFile2Table
{
  /// <summary>
  /// Hosts a docked side bar and a Table. Side bar buttons open the layout, recording-selection and
  /// data-selection dialogs, and a changed result reloads the file. The ICommon, ITable,
  /// ISheetComponent and ISerializable members mostly forward to the inner table.
  /// </summary>
  public class LogTable : UserControl, ICommon, ITable, ISheetComponent, ISerializable, ISheetComponentDragDrop
  {

    #region Sheet Component Drag Drop Interface

    /// <summary>
    /// These explicit drag-drop events have empty add and remove accessors, so handlers attached
    /// through the interface are dropped and never called.
    /// </summary>
    event MouseEventHandler ISheetComponentDragDrop.ComponentMouseDown
    {
      add { }
      remove { }
    }

    event MouseEventHandler ISheetComponentDragDrop.ComponentMouseMove
    {
      add { }
      remove { }
    }

    event DragEventHandler ISheetComponentDragDrop.ComponentDragEnter
    {
      add { }
      remove { }
    }

    event DragEventHandler ISheetComponentDragDrop.ComponentDragDrop
    {
      add { }
      remove { }
    }

    event DragEventHandler ISheetComponentDragDrop.ComponentDragOver
    {
      add { }
      remove { }
    }

    event EventHandler ISheetComponentDragDrop.ComponentDragLeave
    {
      add { }
      remove { }
    }

    #endregion Sheet Component Drag Drop Interface

    #region Member
    /// <summary>
    /// Start-up value only; the constructor replaces it with the path stored in the application
    /// settings.
    /// </summary>
    private string m_cLogFileName = @"c:\Export\LogFile.XML";

    /// <summary>
    /// Parallel to m_aDataList: the recording at index i owns the data array at index i.
    /// GetValuesFromXMLLogIntoTable rebuilds both lists together to keep this pairing.
    /// </summary>
    private List<RecordingInfo> m_Recordings;
    /// <summary>
    /// Each entry is a 2 x n array for one recording: row 0 holds the element names and row 1 their
    /// inner texts, in file order.
    /// </summary>
    private List<string[,]> m_aDataList = new List<string[,]>();

    /// <summary>
    /// Describes the table layout: Headers gives one caption cell per column, Rows gives the rows
    /// written per recording, and ColumnsWidths gives saved widths.
    /// </summary>
    private LogTableSetup m_LogTableSetup = null;
    private DataSelectionSetup m_DataSelectionSetup = null;

    private bool m_IsActive = false;

    private System.ComponentModel.IContainer components = null;
    internal Table table1;
    private SideBar sideBar1;

    #endregion Member

    #region Properties
    /// <summary>
    /// Setting the path also pushes it to the side bar. It is stored in the application settings
    /// only when the file exists.
    /// </summary>
    public string LogFileName
    {
      get { return m_cLogFileName; }
      set
      {
        m_cLogFileName = value;
        SetLogFileName();
      }
    }

    /// <summary>
    /// Read-only state lives in the side bar, not in this control.
    /// </summary>
    public bool ReadOnly
    {
      get { return sideBar1.ReadOnly; }
      set { sideBar1.ReadOnly = value; }
    }
    #endregion Properties

    #region Recording Selection Form Last Settings
    /// <summary>
    /// Geometry of the recording-selection form. It stays at -1 until that form has been closed
    /// with OK or values are restored by LoadFromXml, and it is written back on each OK.
    /// </summary>
    int m_RecSelForm_Left = -1;
    int m_RecSelForm_Top = -1;
    int m_RecSelForm_Width = -1;
    int m_RecSelForm_Height = -1;
    List<int> m_RecSelForm_ColumnsWidths = new List<int>();
    #endregion Recording Selection Form Last Settings

    #region Constructor
    /// <summary>
    /// m_Recordings must exist before InitializeComponent runs. The stored path is copied into the
    /// side bar directly, without going through SetLogFileName, so nothing is saved again at
    /// start-up.
    /// </summary>
    public LogTable()
    {
      m_Recordings = new List<RecordingInfo>();
      InitializeComponent();
      m_cLogFileName =Properties.Settings.Default.LogFileName;
      sideBar1.LogFileName = m_cLogFileName;
      m_LogTableSetup = new LogTableSetup();
      m_DataSelectionSetup = new DataSelectionSetup();
    }
    #endregion Constructor

    #region private Functions

    /// <summary>
    /// Saving only existing paths means a mistyped name never replaces the last good path in the
    /// settings.
    /// </summary>
    private void SetLogFileName()
    {
      sideBar1.LogFileName = m_cLogFileName;
      if (!string.IsNullOrEmpty(m_cLogFileName) && System.IO.File.Exists(m_cLogFileName))
      {
        Properties.Settings.Default.LogFileName = m_cLogFileName;
        Properties.Settings.Default.Save();
      }
    }

    /// <summary>
    /// A missing file returns silently; callers that need a warning check for the file first. The
    /// actual read happens inside the modal DataReadingProgress dialog, which receives this control
    /// and the target table.
    /// </summary>
    private void ReadLogTableFile()
    {
      if (!System.IO.File.Exists(LogFileName)) { return; }
      if (m_LogTableSetup == null)
      {
        m_LogTableSetup.CreateDefaultSetup(m_cLogFileName);
      }
      DataReadingProgress Progress = new DataReadingProgress();
      Progress.XMLDataFileName = m_cLogFileName;
      Progress.ParentLogtable = this;
      Progress.UserTable = table1;
      Progress.ShowDialog(this);

    }

    /// <summary>
    /// Reads every recording from the file, merges it with the previous recording list, filters it,
    /// sizes the table and fills it. It returns false on a missing file, a failed field scan,
    /// missing Rows or root node, or a cancellation. When a BackgroundWorker is passed, each phase
    /// checks CancellationPending and reports progress with a LoadingInfo.
    /// </summary>
    internal bool GetValuesFromXMLLogIntoTable(string aFileName, Table LogTable, BackgroundWorker BackWorker = null)
    {
      // A copy of the old list, so selections and order can be looked up while m_Recordings is
      // cleared and rebuilt.
      List<RecordingInfo> TmpRecordings = new List<RecordingInfo>(m_Recordings);
      List<string[,]> TmpDataList = new List<string[,]>();
      List<RecordingInfo> NewRecordings = new List<RecordingInfo>();

      LoadingInfo Info = new LoadingInfo();
      Info.Filename = aFileName;

      //Check if given LogFile File exists
      if (!System.IO.File.Exists(aFileName)) { return false; }

      //Check if we have a layout definition for the table
      if (m_LogTableSetup.Headers == null)
      {
        // A layout with no headers, whether null or empty, is replaced by a default built from the
        // file itself.
        m_LogTableSetup.CreateDefaultSetup(aFileName);
      }
      if (m_LogTableSetup.Headers.Count == 0)
      {
        m_LogTableSetup.CreateDefaultSetup(aFileName);
      }

      #region Read Logfile
      //*****************************************************************
      //
      // Read Logfile
      //
      //*****************************************************************
      Info.Message = "Read available Log Fields";
      if (BackWorker != null)
      {
        if (BackWorker.CancellationPending) return false;
        // A failing progress report is ignored so the read can go on.
        try
        {
          Info.nStep = 0;
          BackWorker.ReportProgress(0, Info);
        }
        catch
        {

        }
      }

      //first read all available Data from LogFile
      string[] aUsedHeaderStrArray = null;
      int aMaxLineFeedCount = 0;
      // A false result from the field scan aborts the load before the XML is parsed.
      if (!LogFileHelper.ReadAvailableLogFields(aFileName, out aUsedHeaderStrArray, out aMaxLineFeedCount)) { return false; }

      // Headers.Count is the table column count.
      int nNumColumns = m_LogTableSetup.Headers.Count;

      //get data for each row in advance
      if (m_LogTableSetup.Rows == null) return false;
      //Read XML File
      XmlDocument doc = new XmlDocument();
      doc.Load(aFileName);
      XmlNode LogFileNode = doc.SelectSingleNode("LogFile");
      if (LogFileNode == null) return false;

      int nStep = 0;
      // Progress counts every child of the root, empty ones included. For example, the 5th of 20
      // nodes reports 5 * 100 / 20 = 25 percent.
      int nTotalSteps = LogFileNode.ChildNodes.Count;
      Info.nTotalSteps = nTotalSteps;

      foreach (XmlNode RecordingNode in LogFileNode.ChildNodes)
      {
        nStep++;
        // Recordings without fields are skipped but still advance nStep, so progress still reaches
        // 100 at the last node.
        if (RecordingNode.ChildNodes.Count == 0) { continue; /*do nothing*/ }

        if (BackWorker != null)
        {
          if (BackWorker.CancellationPending) return false;
          Info.nStep = nStep;
          int prog = (nStep) * 100 / nTotalSteps;
          BackWorker.ReportProgress(prog, Info);
        }

        int nIDX = 0;
        // One column per field: a recording with 3 child elements gives a 2 x 3 array.
        string[,] cLines = new string[2, RecordingNode.ChildNodes.Count];

        #region Read Nodes and Childnodes
        foreach (XmlNode NameValueNode in RecordingNode.ChildNodes)
        {
          cLines[0, nIDX] = NameValueNode.Name;
          cLines[1, nIDX] = NameValueNode.InnerText;
          nIDX++;
        }
        #endregion Read Nodes and Childnodes

        // The "Recording_ID" value is the key that matches recordings between loads.
        string cRecordingName = LogFileHelper.GetLogValue("Recording_ID", cLines);


        // New recordings start selected. A recording seen before keeps its earlier Selected flag,
        // found by name.
        RecordingInfo NewRecording = new RecordingInfo(cRecordingName, true);
        RecordingInfo OldRecordingInfo = TmpRecordings.Find(delegate (RecordingInfo x) { return x.Name == cRecordingName; });
        if (OldRecordingInfo != null)
        {
          NewRecording.Selected = OldRecordingInfo.Selected;

        }

        NewRecordings.Add(NewRecording);
        TmpDataList.Add(cLines);

      }
      #endregion Read Logfile

      //update the recording lists so everything is in order again
      m_Recordings.Clear();
      m_aDataList.Clear();

      // Keeps the earlier order. Recordings still in the file go first, in their old positions,
      // and are removed from the new lists. Names that are gone are dropped. Each match removes
      // the data array at the same index, so the two new lists stay parallel.
      for (int i = 0; i < TmpRecordings.Count; i++)
      {
        //find item inside New List
        string cRecordingName = TmpRecordings[i].Name;
        int nFindIdx = NewRecordings.FindIndex(delegate (RecordingInfo x) { return x.Name == cRecordingName; });
        if (nFindIdx > -1)
        {
          //found in new list
          m_Recordings.Add(NewRecordings[nFindIdx]);
          m_aDataList.Add(TmpDataList[nFindIdx]);
          NewRecordings.RemoveAt(nFindIdx);
          TmpDataList.RemoveAt(nFindIdx);
        }
      }

      // Whatever was not matched is new to the list and is appended in file order.
      for (int i = 0; i < NewRecordings.Count; i++)
      {
        //add not yet added Items
        m_Recordings.Add(NewRecordings[i]);
        m_aDataList.Add(TmpDataList[i]);
      }

      // Only recordings that are selected and pass the data filter are written to the table.
      List<string[,]> lSelDataList = new List<string[,]>();
      for (int i = 0; i < m_Recordings.Count; i++)
      {
        if (m_Recordings[i].Selected && PassesFilter(m_aDataList[i], m_DataSelectionSetup))
        {
          lSelDataList.Add(m_aDataList[i]);
        }
      }

      // Size example: 4 selected recordings with 3 layout rows each give 12 data rows plus 1
      // caption row, so 13 rows.
      int NumRows_per_logline = m_LogTableSetup.Rows.Count;
      int NumRows_for_data = (lSelDataList.Count) * NumRows_per_logline;
      int nNumRows = NumRows_for_data + 1;//add 1 row for column captions
      Info.Message = string.Format("Set Table Size to {0} rows and {1} columns.", nNumRows, nNumColumns);
      if (BackWorker != null)
      {
        if (BackWorker.CancellationPending) return false; ;
        BackWorker.ReportProgress(0, Info);
        System.Threading.Thread.Sleep(100);
      }
      // From a worker thread the resize is only posted, so the loop polls every 100 ms until the
      // UI thread has applied both counts. Writing cells before that could address rows that do
      // not exist yet.
      SetTableRowandColumnCount(LogTable, nNumRows, nNumColumns);
      while (LogTable.TableRowCount != nNumRows || LogTable.TableColumnCount != nNumColumns)
      {
        System.Threading.Thread.Sleep(100);
      }
      //fill the rows with data in the table
      Info.Message = "Reading data...";
      if (BackWorker != null)
      {
        if (BackWorker.CancellationPending) return false;
        BackWorker.ReportProgress(0);
      }

      Info.nTotalSteps = nNumRows;

      bool Updated = false;
      // Row 1 is the caption row written by FillColumnHeaders, so data blocks start at row 2.
      int nRow = 2;//begin atrow 2 in ULTIMET User Datatable
      for (int nSetNum = 0; nSetNum < lSelDataList.Count; nSetNum++)
      {
        string[,] aLineData = lSelDataList[nSetNum];
        if (!PassesFilter(aLineData, m_DataSelectionSetup)) { continue; }
        // Captions are filled once, from the first recording written, so placeholders in header
        // text resolve against that recording's values.
        if (!Updated)
        {
          FillColumnHeaders(LogTable, aLineData);
          Updated = true;
        }
        FillUserTableBlock(LogTable, aLineData, nRow);
        // Each recording takes a block of Rows.Count rows: with 3 layout rows, blocks start at
        // rows 2, 5, 8 and so on.
        nRow += NumRows_per_logline;

        if (BackWorker != null)
        {
          if (BackWorker.CancellationPending) return false;

          Info.nStep = nRow;
          int prog = 0;
          if (Info.nTotalSteps > 0)
          {
            prog = (Info.nStep) * 100 / Info.nTotalSteps;
          }
          BackWorker.ReportProgress(prog, Info);
        }

      }

      if (!Updated)
      {
        // With no recording written, captions are still filled, with null line data.
        FillColumnHeaders(LogTable, null);
      }


      // nRow - 1 is the last row written. For example, 3 recordings with 2 rows each leave nRow at
      // 8, which matches the 7 rows set above, so nothing changes. The count is set again only
      // when the two differ.
      if (LogTable.TableRowCount != nRow - 1)
      {
        int row = nRow - 1;
        int col = LogTable.TableColumnCount;
        SetTableRowandColumnCount(LogTable, row, col);
      }

      SetTableColumnWidths(LogTable, m_LogTableSetup.ColumnsWidths);

      return (true);
    }

    /// <summary>
    /// Applies saved widths column by column and stops at the first column without a saved width.
    /// With 5 columns and 3 widths, columns 0 to 2 are set and columns 3 and 4 keep theirs. Off the
    /// UI thread the call is posted and returns at once.
    /// </summary>
    private void SetTableColumnWidths(Table logTable, List<int> columnsWidths)
    {
      if (this.InvokeRequired)//if the UserTableView isnt owned by this thread
      {
        SetTableColumnWidthsDelegate d = new SetTableColumnWidthsDelegate(SetTableColumnWidths);
        this.BeginInvoke(d, new object[] { logTable, columnsWidths }); //invoke this method in the thread of the UI

      }
      else
      {
        // The finally block makes EndColumnWidthUpdate run even when the loop leaves early through
        // return.
        logTable.BeginColumnWidthUpdate();
        try
        {
          for (int i = 0; i < logTable.dataGridView.ColumnCount; i++)
          {
            if (columnsWidths.Count > i)
            {
              logTable.dataGridView.Columns[i].Width = columnsWidths[i];
            }
            else
            { return; }
          }
        }
        finally
        { logTable.EndColumnWidthUpdate(); }
      }
    }

    /// <summary>
    /// Off the UI thread this posts itself with BeginInvoke and returns before the change is
    /// applied. That is why the reader polls the counts afterwards.
    /// </summary>
    private void SetTableRowandColumnCount(Table LogTable, int NumberOfRows, int NumberOfCols)
    {
      if (this.InvokeRequired)//if the UserTableView isnt owned by this thread
      {
        SetTableRowandColumnCountDelegate d = new SetTableRowandColumnCountDelegate(SetTableRowandColumnCount);
        this.BeginInvoke(d, new object[] { LogTable, NumberOfRows, NumberOfCols }); //invoke this method in the thread of the UserTableView

      }
      else
      {
        // The row count is assigned only when it differs, while the column count is always
        // assigned.
        if (LogTable.TableRowCount != NumberOfRows)
        {
          LogTable.TableRowCount = NumberOfRows;
        }
        LogTable.TableColumnCount = NumberOfCols;
      }
    }

    /// <summary>
    /// Writes caption row 1. Table column i (1-based) uses Headers[i - 1], so Headers must have at
    /// least TableColumnCount entries.
    /// </summary>
    private void FillColumnHeaders(Table LogTable, string[,] aLineData)
    {
      for (int i = 1; i <= LogTable.TableColumnCount; i++)
      {
        CellSetup aCellSetup = m_LogTableSetup.Headers[i - 1];
        ICell aUserTableCell = LogTable.UserTable.Columns[i].Cells[1];
        FillUserTableCell(aLineData, aCellSetup, aUserTableCell);
      }
    }

    /// <summary>
    /// SelectAll passes everything. Otherwise only entries marked Used count, and if none is used
    /// no recording passes.
    /// </summary>
    private bool PassesFilter(string[,] aLineData, DataSelectionSetup SelectionSetup)
    {

      if (SelectionSetup.SelectAll) { return true; }

      List<bool> lFilterResults = new List<bool>();
      List<bool> lAndOrs = new List<bool>();

      for (int i = 0; i < SelectionSetup.Data.Length; i++)
      {
        if (SelectionSetup.Data[i].Used)
        {
          lAndOrs.Add(SelectionSetup.Data[i].And_Or);
          lFilterResults.Add(GetFilterResult(aLineData, SelectionSetup.Data[i]));
        }
      }
      if (lFilterResults.Count == 0) { return false; }
      if (lFilterResults.Count == 1) { return (lFilterResults[0]); }

      // Terms are combined strictly from left to right, with no precedence. The And_Or flag of
      // entry i - 1 joins result i. For example, A, B, C with flags true then false give (A && B)
      // || C.
      bool bResult = lFilterResults[0];
      for (int i = 1; i < lFilterResults.Count; i++)
      {
        if (lAndOrs[i - 1])//=and
        {
          bResult = bResult && lFilterResults[i];
        }
        else // or = false
        {
          bResult = bResult || lFilterResults[i];
        }
      }
      return (bResult);
    }

    /// <summary>
    /// Evaluates one filter condition against the value of the named field. There are three modes,
    /// tried in order: numeric when both the log value and the search value parse as numbers, date
    /// when the search value is a DateTime, and otherwise trimmed text.
    /// </summary>
    private bool GetFilterResult(string[,] aLineData, DataSelectionSetup.DataSelection aDataSelection)
    {
      string aValue = LogFileHelper.GetLogValue(aDataSelection.LogFieldName, aLineData);
      if (aDataSelection.Value is double) { return (false); }

      double dCurVal = 0;
      bool aLogValueIsNumber = LogFileHelper.IsNumeric(aValue, out dCurVal);

      string aSearchValue = aDataSelection.Value.ToString();
      double dSearch = 0;
      if (LogFileHelper.IsNumeric(aSearchValue, out dSearch) && aLogValueIsNumber)
      {
        // Relational operators compare the two parsed doubles.
        switch (aDataSelection.Operator)
        {
          case DataSelectionSetup.ComparisionOperator.Equals:
            return (dCurVal == dSearch);
          case DataSelectionSetup.ComparisionOperator.Does_not_equal:
            return (!(dCurVal == dSearch));
          case DataSelectionSetup.ComparisionOperator.Is_greater_than:
            return (dCurVal > dSearch);
          case DataSelectionSetup.ComparisionOperator.Is_greater_than_or_equal_to:
            return (dCurVal >= dSearch);
          case DataSelectionSetup.ComparisionOperator.Is_less_than:
            return (dCurVal < dSearch);
          case DataSelectionSetup.ComparisionOperator.Is_less_than_or_equal_to:
            return (dCurVal <= dSearch);
          case DataSelectionSetup.ComparisionOperator.Begins_with:
            return (dCurVal == dSearch);
          case DataSelectionSetup.ComparisionOperator.Does_not_begin_with:
            return (!(dCurVal == dSearch));
          case DataSelectionSetup.ComparisionOperator.Ends_with:
            return (dCurVal == dSearch);
          case DataSelectionSetup.ComparisionOperator.Does_not_end_with:
            return (!(dCurVal == dSearch));
          case DataSelectionSetup.ComparisionOperator.Contains:
            return (dCurVal == dSearch);
          case DataSelectionSetup.ComparisionOperator.Does_not_contain:
            return (!(dCurVal == dSearch));
          default:
            return (false);
        }
      }

      // Date mode: a log value that cannot be parsed fails the condition.
      if (aDataSelection.Value is DateTime)
      {
        aValue = aValue.Trim();
        DateTime aDateTime;
        if (!LogFileHelper.StrToDateTime(aValue, out aDateTime))
        {
          return false;
        }
        DateTime aSearchDateTime = (DateTime)aDataSelection.Value;

        DateTime aCurrentDate;
        // A search value at exactly 00:00:00 means "whole day". The log time is cut to its date
        // before comparing, so any time on that day equals it.
        if ((aSearchDateTime.Hour == 0) && (aSearchDateTime.Minute == 0) && (aSearchDateTime.Second == 0))
        {
          //Use only the Date Part
          aCurrentDate = new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day);
        }
        else
        {
          aCurrentDate = aDateTime;
        }

        // Operators not listed here return false in date mode.
        switch (aDataSelection.Operator)
        {
          case DataSelectionSetup.ComparisionOperator.Equals:
            return (aCurrentDate == aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Does_not_equal:
            return (aCurrentDate != aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Is_greater_than:
            return (aCurrentDate > aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Is_greater_than_or_equal_to:
            return (aCurrentDate >= aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Is_less_than:
            return (aCurrentDate < aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Is_less_than_or_equal_to:
            return (aCurrentDate <= aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Begins_with:
            return (aCurrentDate == aSearchDateTime);
          case DataSelectionSetup.ComparisionOperator.Does_not_contain:
            return (aCurrentDate != aSearchDateTime);
          default:
            return (false);
        }
      }
      // Text mode compares trimmed strings. string.Compare orders them with the current culture
      // and is case-sensitive.
      aSearchValue = aSearchValue.Trim();
      aValue = aValue.Trim();
      switch (aDataSelection.Operator)
      {
        case DataSelectionSetup.ComparisionOperator.Equals:
          return (aValue == aSearchValue);
        case DataSelectionSetup.ComparisionOperator.Does_not_equal:
          return !(aValue == aSearchValue);
        case DataSelectionSetup.ComparisionOperator.Is_greater_than:
          return (string.Compare(aValue, aSearchValue) > 0);

        case DataSelectionSetup.ComparisionOperator.Is_greater_than_or_equal_to:
          return (string.Compare(aValue, aSearchValue) >= 0);
        case DataSelectionSetup.ComparisionOperator.Is_less_than:
          return (string.Compare(aValue, aSearchValue) < 0);

        case DataSelectionSetup.ComparisionOperator.Is_less_than_or_equal_to:
          return (string.Compare(aValue, aSearchValue) <= 0);
        case DataSelectionSetup.ComparisionOperator.Begins_with:
          return (aValue.StartsWith(aSearchValue));
        case DataSelectionSetup.ComparisionOperator.Does_not_begin_with:
          return !(aValue.StartsWith(aSearchValue));
        case DataSelectionSetup.ComparisionOperator.Ends_with:
          return (aValue.EndsWith(aSearchValue));
        case DataSelectionSetup.ComparisionOperator.Does_not_end_with:
          return !(aValue.EndsWith(aSearchValue));
        case DataSelectionSetup.ComparisionOperator.Contains:
          return (aValue.Contains(aSearchValue));
        case DataSelectionSetup.ComparisionOperator.Does_not_contain:
          return !(aValue.Contains(aSearchValue));
      }

      return (false);
    }


    /// <summary>
    /// Writes one recording's block. Layout row i goes to table row nRow + i, and layout cell j
    /// goes to table column j + 1. For example, nRow 2 with 2 layout rows fills rows 2 and 3.
    /// </summary>
    private void FillUserTableBlock(Table LogTable, string[,] aLineData, int nRow)
    {

      int ioffsetRow = nRow;
      for (int i = 0; i < m_LogTableSetup.Rows.Count; i++)
      {
        for (int j = 0; j < m_LogTableSetup.Rows[i].Cells.Count; j++)
        {
          CellSetup aCellSetup = m_LogTableSetup.Rows[i].Cells[j];
          ICell aUserTableCell = LogTable.UserTable.Columns[j + 1].Cells[ioffsetRow];

          FillUserTableCell(aLineData, aCellSetup, aUserTableCell);
        }
        ioffsetRow++;
      }

    }

    /// <summary>
    /// Off the UI thread the update is posted and returns at once. On the UI thread the text is
    /// assigned only when it differs, so unchanged cells are not rewritten.
    /// </summary>
    private void UpdateUserTableCell(ICell aUserTableCell, string cText)
    {


      if (this.InvokeRequired)//if the UserTableView isn't owned by this thread
      {
        SetTextCallback d = new SetTextCallback(UpdateUserTableCell);
        this.BeginInvoke(d, new object[] { aUserTableCell, cText }); //invoke this method in the thread of the UserTableView

      }
      else
      {
        if (aUserTableCell != null && aUserTableCell.OriginalText != cText)
        {
          aUserTableCell.OriginalText = cText;

        }
      }
    }

    /// <summary>
    /// A cell with a layout font gets a new Font copied from it when the two differ. Without a
    /// layout font, a cell that has a font is reset to SystemFonts.DialogFont. Null cells are
    /// ignored.
    /// </summary>
    private void UpdateUserTableFontCell(ICell aUserTableCell, CellSetup aCellSetup, Font aFont, FontStyle aFontStyle)
    {

      if (this.InvokeRequired)//if the UserTableView isn't owned by this thread
      {
        SetTextFontCallback d = new SetTextFontCallback(UpdateUserTableFontCell);
        this.BeginInvoke(d, new object[] { aUserTableCell, aCellSetup, aFont, aFontStyle }); //invoke this method in the thread of the UserTableView

      }
      else
      {
        if (aUserTableCell == null) { return; }
        if (aCellSetup.Font != null)
        {
          if (!PersistencyHelperFunctions.FontsEqual(aCellSetup.Font, aUserTableCell.Font))
          {
            aUserTableCell.Font = new Font(aCellSetup.Font, aCellSetup.Font.Style);
          }
        }
        else
        {
          if (aUserTableCell.Font != null)
          {
            if (!PersistencyHelperFunctions.FontsEqual(aUserTableCell.Font, SystemFonts.DialogFont))
            {
              aUserTableCell.Font = SystemFonts.DialogFont;
            }
          }
        }
      }
    }

    /// <summary>
    /// An empty FixedText gives an empty cell. Otherwise LogFileHelper.ParseText resolves the text
    /// against the recording's name/value pairs. Text is set before font.
    /// </summary>
    private void FillUserTableCell(string[,] aLineData, CellSetup aCellSetup, ICell aUserTableCell)
    {
      string cText = aCellSetup.FixedText;
      if (string.IsNullOrEmpty(cText))
      {
        cText = "";
      }
      else
      {
        cText = LogFileHelper.ParseText(cText, aLineData);
      }

      UpdateUserTableCell(aUserTableCell, cText);


      if (aCellSetup.Font != null)
      {
        UpdateUserTableFontCell(aUserTableCell, aCellSetup, aCellSetup.Font, aCellSetup.Font.Style);
      }
      else
      {
        UpdateUserTableFontCell(aUserTableCell, aCellSetup, null, FontStyle.Regular);
      }
    }

    /// <summary>
    /// Signatures match the marshaling methods, so each can post itself through BeginInvoke.
    /// </summary>
    private delegate void SetTableColumnWidthsDelegate(Table LogTable, List<int> columnsWidths);
    private delegate void SetTableRowandColumnCountDelegate(Table LogTable, int NumberOfRows, int NumberOfCols);
    private delegate void SetTextCallback(ICell aUserTableCell, string ctext);
    private delegate void SetTextFontCallback(ICell aUserTableCell, CellSetup aCellSetup, Font aFont, FontStyle aFontStyle);

    #endregion private Functions

    #region Sidebar Events
    /// <summary>
    /// Assigning through LogFileName also updates the settings. A missing file raises a warning box
    /// instead of a read.
    /// </summary>
    private void sideBar1_OnLogFileSelect(object sender, EventArgs e)
    {
      LogFileName = sideBar1.LogFileName;
      if (!System.IO.File.Exists(m_cLogFileName))
      {
        string msg = string.Format(Resources.IDS_READ_NO_LOGFILE_FOUND, m_cLogFileName);
        PerceptionMessageBox.Show( this, msg, Resources.IDS_READ_LOGFILE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      ReadLogTableFile();

    }

   

    private void sideBar1_OnReadLogFileClick(object sender, EventArgs e)
    {
      if (!System.IO.File.Exists(m_cLogFileName))
      {
        string msg = string.Format(Resources.IDS_READ_NO_LOGFILE_FOUND, m_cLogFileName);
        PerceptionMessageBox.Show( this, msg, Resources.IDS_READ_LOGFILE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      ReadLogTableFile();
    }

    /// <summary>
    /// Copies the grid's current column widths into the layout before the dialog opens: existing
    /// entries are overwritten and extra columns are appended. The layout is serialized before and
    /// after the dialog, and the file is re-read only when the two XML strings differ.
    /// </summary>
    private void sideBar1_OnTableLayoutClick(object sender, EventArgs e)
    {
      if (!CheckIfLogFileHasBeenLoaded()) { return; }

      for (int i = 0; i < table1.dataGridView.ColumnCount; i++)
      {
        if (m_LogTableSetup.ColumnsWidths.Count > i)
        {
          m_LogTableSetup.ColumnsWidths[i] = table1.dataGridView.Columns[i].Width;
        }
        else
        {
          m_LogTableSetup.ColumnsWidths.Add(table1.dataGridView.Columns[i].Width);
        }
      }

      string cSetupSettings = m_LogTableSetup.GetAsXMLString();
      LogFileTableProperties LogTableProperties = new LogFileTableProperties();
      LogTableProperties.DefaultCellFont = table1.dataGridView.DefaultCellStyle.Font;
      LogTableProperties.InitDialog(m_cLogFileName, m_LogTableSetup);
      if (m_LogTableSetup.Headers.Count == 0)
      {
        LogTableProperties.SetDefaultSetup();
      }
      LogTableProperties.RestoreLocation();
      if (LogTableProperties.ShowDialog(this) == DialogResult.OK)
      {
        LogTableProperties.SaveLogTableSetup(); //update the logtablesettings (grid property) with the values of the dialog
        LogTableProperties.SaveLocation();
        m_LogTableSetup = LogTableProperties.LogTableSetup; // get the logtablesettings (grid property) from the dialog
        string cSetupSettingsNEW = m_LogTableSetup.GetAsXMLString();
        if (cSetupSettings != cSetupSettingsNEW)
        {
          ReadLogTableFile();
        }
      }
    }

    private async Task PutTaskDelay(int millisecondsdelay)
    {
      await Task.Delay(millisecondsdelay);
    }

    /// <summary>
    /// async void: returns to the caller at the first await, so the caller continues without
    /// waiting for the delay.
    /// </summary>
    private async void AsyncDelay(int millisecondsdelay)
    {
      await PutTaskDelay(millisecondsdelay);
    }

    /// <summary>
    /// When no recordings or data are held yet, this tries to read the file first. It returns false
    /// only when the file is missing, after showing a warning.
    /// </summary>
    private bool CheckIfLogFileHasBeenLoaded()
    {
      if (m_Recordings.Count == 0 || m_aDataList.Count == 0)
      {
        if (!System.IO.File.Exists(m_cLogFileName))
        {
          string msg = string.Format(Resources.IDS_READ_NO_LOGFILE_FOUND, m_cLogFileName);
          PerceptionMessageBox.Show( this, msg, Resources.IDS_READ_LOGFILE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        }
        ReadLogTableFile();
        AsyncDelay(4000);
      }
      return true;
    }

    /// <summary>
    /// Restores the form's last geometry and column widths, then fills it with the recordings and
    /// their data. On OK it stores the new geometry and reloads only if GetCheckedData reports a
    /// changed selection.
    /// </summary>
    private void sideBar1_OnRecordingSelectionClick(object sender, EventArgs e)
    {
      if (!CheckIfLogFileHasBeenLoaded()) { return; }

      if (m_aDataList == null) { return; }
      if (m_aDataList.Count < 1) { return; }
      RecordingSelectionForm frmRecordingSelection = new RecordingSelectionForm();

      frmRecordingSelection.SetPosition(m_RecSelForm_Left, m_RecSelForm_Top, m_RecSelForm_Width, m_RecSelForm_Height);

      frmRecordingSelection.FillData(m_Recordings, m_aDataList);
      frmRecordingSelection.SetColumnWidths(m_RecSelForm_ColumnsWidths);
      if (frmRecordingSelection.ShowDialog(this) == DialogResult.OK)
      {
        bool bChange = frmRecordingSelection.GetCheckedData(m_Recordings);
        m_RecSelForm_Left = frmRecordingSelection.Left;
        m_RecSelForm_Top = frmRecordingSelection.Top;

        m_RecSelForm_Width = frmRecordingSelection.Width;
        m_RecSelForm_Height = frmRecordingSelection.Height;
        frmRecordingSelection.GetColumnWidths(m_RecSelForm_ColumnsWidths);
        if (bChange)
        {
          ReadLogTableFile();
        }
      }
    }

    /// <summary>
    /// Takes the edited filter on OK. The table is re-read only when the form reports IsDirty.
    /// </summary>
    private void sideBar1_OnDataSelectionClick(object sender, EventArgs e)
    {
      if (!CheckIfLogFileHasBeenLoaded()) { return; }
      DataSelctionForm tmpDataSelectionForm = new DataSelctionForm();
      tmpDataSelectionForm.InitDialog(m_cLogFileName, m_DataSelectionSetup);
      if (tmpDataSelectionForm.ShowDialog(this) == DialogResult.OK)
      {
        m_DataSelectionSetup = tmpDataSelectionForm.DataSelectionSetup;
        if (tmpDataSelectionForm.IsDirty)
        {
          ReadLogTableFile();
        }
      }


    }



    #endregion Sidebar Events
    /// <summary>
    /// Element names here must match those read by LoadFromXml. Column widths are joined with ';',
    /// so [80, 120, 60] becomes "80;120;60". The element is written only when at least one width
    /// exists.
    /// </summary>
    internal void SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
    {
      XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LogFileName", LogFileName);
      PersistencyHelperFunctions.AddTableToXmlDoc("UserTable", table1, xmlDoc, xmlParent);
      m_LogTableSetup.SaveToXml(xmlDoc, xmlParent);
      m_DataSelectionSetup.SaveToXml(xmlDoc, xmlParent);
      SaveRecordingListToXml(xmlDoc, xmlParent);
      XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "RecSelFormTop", m_RecSelForm_Top);
      XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "RecSelFormLeft", m_RecSelForm_Left);
      XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "RecSelFormWidth", m_RecSelForm_Width);
      XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "RecSelFormHeight", m_RecSelForm_Height);
      if (m_RecSelForm_ColumnsWidths.Count > 0)
      {
        string sWidths = m_RecSelForm_ColumnsWidths[0].ToString();
        for (int i = 1; i < m_RecSelForm_ColumnsWidths.Count; i++)
        {
          sWidths += ";" + m_RecSelForm_ColumnsWidths[i].ToString();
        }
        XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "RecSelFormColumnWidths", sWidths);

      }
    }

    /// <summary>
    /// Stores only each recording's name and Selected flag, not its data. It returns false if the
    /// list node cannot be created or an exception occurs.
    /// </summary>
    private bool SaveRecordingListToXml(XmlDocument xmlDoc, XmlNode xmlParent)
    {
      try
      {
        XmlNode RecordingsListNode = XmlHelper.CreateNode(xmlDoc, xmlParent, "RecordingInfos");
        if (RecordingsListNode == null) { return false; }
        for (int i = 0; i < m_Recordings.Count; i++)
        {
          XmlNode RecordingInfo = XmlHelper.CreateNode(xmlDoc, RecordingsListNode, "RecordingInfo");
          if (RecordingInfo != null)
          {
            XmlHelper.CreateAndFillElement(xmlDoc, RecordingInfo, "Name", m_Recordings[i].Name);
            XmlHelper.CreateAndFillElement(xmlDoc, RecordingInfo, "Selected", m_Recordings[i].Selected);
          }
        }

      }
      catch (Exception)
      { return false; }
      return true;


    }
    //===========================================================================
    // Description: LoadFromXml
    //===========================================================================
    internal bool LoadFromXml(XmlNode xmlParent)
    {
      // The result reflects only the table load. The other sections are read without affecting it.
      bool bResult = true;

      // Going through the property also updates the side bar and, if the file exists, the saved
      // settings.
      LogFileName = XmlHelper.GetElement(xmlParent, "LogFileName", string.Empty);
      bResult = bResult && PersistencyHelperFunctions.LoadTableFromXmlNode("UserTable", table1, xmlParent);
      m_LogTableSetup.LoadFromXml(xmlParent);
      m_DataSelectionSetup.LoadFromXml(xmlParent);
      LoadRecordingListFromXml(xmlParent);
      m_RecSelForm_Top = XmlHelper.GetElement(xmlParent, "RecSelFormTop", -1);
      m_RecSelForm_Left = XmlHelper.GetElement(xmlParent, "RecSelFormLeft", -1);
      m_RecSelForm_Width = XmlHelper.GetElement(xmlParent, "RecSelFormWidth", -1);
      m_RecSelForm_Height = XmlHelper.GetElement(xmlParent, "RecSelFormHeight", -1);
      // The reverse of the save format. Entries that are not integers are skipped, and the old
      // list is cleared only when a non-empty string was found.
      string sWidths = XmlHelper.GetElement(xmlParent, "RecSelFormColumnWidths", "");
      if (!string.IsNullOrEmpty(sWidths))
      {
        string[] Widths = sWidths.Split(';');
        m_RecSelForm_ColumnsWidths.Clear();
        for (int i = 0; i < Widths.Length; i++)
        {
          int aTemp = 0;
          if (Int32.TryParse(Widths[i], out aTemp))
          {
            m_RecSelForm_ColumnsWidths.Add(aTemp);
          }

        }
      }
      return bResult;
    }

    /// <summary>
    /// m_Recordings is cleared only when a "RecordingInfos" node exists. Entries with an empty name
    /// are skipped. Any exception returns false, possibly after the list was already cleared.
    /// </summary>
    internal bool LoadRecordingListFromXml(XmlNode xmlParent)
    {
      try
      {
        if (xmlParent != null)
        {
          XmlNode RecordingsListNode = XmlHelper.GetNode(xmlParent, "RecordingInfos");
          if (RecordingsListNode != null)
          {
            try
            {
              m_Recordings.Clear();
              foreach (XmlNode RecordingInfoNode in RecordingsListNode.SelectNodes("RecordingInfo"))
              {
                string cName = XmlHelper.GetElement(RecordingInfoNode, "Name", "");
                bool bSelected = XmlHelper.GetElement(RecordingInfoNode, "Selected", false);
                if (!string.IsNullOrEmpty(cName))
                {
                  RecordingInfo Inf = new RecordingInfo(cName, bSelected);
                  m_Recordings.Add(Inf);
                }
              }
            }
            catch (Exception)
            { return false; }
          }
        }

      }
      catch (Exception)
      { return false; }
      return true;
    }



    private void LogTable_Load(object sender, EventArgs e)
    {
      // Reloads the stored path and shows it in the side bar, as the constructor does.
      m_cLogFileName = Perception.ZENLELIX.LogFile2Table.Properties.Settings.Default.LogFileName;
      sideBar1.LogFileName=m_cLogFileName;
    }

    #region ICommon

    /// <summary>
    /// ICommon commands act on the inner table.
    /// </summary>
    public bool CanExecute(CommonOption Option)
    {
      return (table1.CanExecute(Option));
    }

    public void Copy()
    {
      table1.Copy();
    }


    public void Cut()
    {
      table1.Cut();
    }

    public void Default()
    {
      table1.Default();
    }

    public void Paste()
    {
      table1.Paste();
    }

    public void Print(PrintOption Option)
    {
      table1.Print(Option);
    }
    #endregion ICommon

    #region ITable
    public IUserTable UserTable => table1.UserTable;
    #endregion ITable

    #region ICommon Events

    public event EventHandler DeleteRequested;
    public event EventHandler RebuildDynamicMenuRequested;
    public event EventHandler ToolItemsUpdated;
    public event EventHandler UserNameChanged;
    #endregion ICommon Events

    #region ISheetComponent
    public ToolStripItem[] GetDynamicMenu()
    {
      return table1.GetDynamicMenu();

    }

    public ToolStripItem[] GetDynamicToolBar()
    {
      return table1.GetDynamicToolBar();

    }

    public void PostLoad()
    {
      table1.PostLoad();
    }

    public void UpdateDynamicMenuStatus()
    {
      table1.UpdateDynamicMenuStatus();
    }

    public void UpdateDynamicToolBarStatus()
    {
      table1.UpdateDynamicToolBarStatus();
    }

    public string UserName
    {
      get { return table1.UserName; }
      set { table1.UserName = value; }
    }

    /// <summary>
    /// A stored flag only; setting it has no other effect here.
    /// </summary>
    bool ISheetComponent.IsActive
    {
      get { return m_IsActive; }
      set { m_IsActive = value; }
    }

    /// <summary>
    /// Forwards to the control's own Enter event.
    /// </summary>
    event EventHandler ISheetComponent.Enter
    {
      add { Enter += value; }
      remove { Enter -= value; }
    }

    #endregion ISheetComponent

    #region ISerializable Members
    /// <summary>
    /// Adds only what the inner table writes. Layout, filter and recording state are persisted
    /// through SaveToXml instead.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      table1.GetObjectData(info, context);
    }
    #endregion ISerializable Members

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the inner table and the side bar and wires the side bar's five events to the handlers
    /// above. The table is added first and the side bar last, so the side bar takes the left edge
    /// and the table fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.table1 = new Table();
      this.sideBar1 = new SideBar();
      this.SuspendLayout();
      // 
      // table1
      // 
      this.table1.BackColor = System.Drawing.SystemColors.Control;
      this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.table1.Location = new System.Drawing.Point(195, 0);
      this.table1.Name = "table1";
      this.table1.Restrictions = default(RestrictionsType);
      this.table1.RestrictionsID_Callback = null;
      this.table1.Size = new System.Drawing.Size(652, 536);
      this.table1.TabIndex = 1;
      this.table1.UserName = "Logfile Table";
      // 
      // sideBar1
      // 
      this.sideBar1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.sideBar1.Dock = System.Windows.Forms.DockStyle.Left;
      this.sideBar1.Location = new System.Drawing.Point(0, 0);
      this.sideBar1.LogFileName = "";
      this.sideBar1.Name = "sideBar1";
      this.sideBar1.ReadOnly = false;
      this.sideBar1.Size = new System.Drawing.Size(195, 536);
      this.sideBar1.TabIndex = 7;
      this.sideBar1.OnLogFileSelect += new System.EventHandler(this.sideBar1_OnLogFileSelect);
      this.sideBar1.OnReadLogFileClick += new System.EventHandler(this.sideBar1_OnReadLogFileClick);
      this.sideBar1.OnTableLayoutClick += new System.EventHandler(this.sideBar1_OnTableLayoutClick);
      this.sideBar1.OnDataSelectionClick += new System.EventHandler(this.sideBar1_OnDataSelectionClick);
      this.sideBar1.OnRecordingSelectionClick += new System.EventHandler(this.sideBar1_OnRecordingSelectionClick);
      // 
      // LogTable
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.table1);
      this.Controls.Add(this.sideBar1);
      this.Name = "LogTable";
      this.Size = new System.Drawing.Size(847, 536);
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
  }
}
