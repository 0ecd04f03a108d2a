/*
 * Presents an editable grid inside a WinForms user control with a title sidebar, and keeps a
 * DataGridView in step with an IUserTable model. Model events (row, column and cell changes,
 * alignment) drive the grid, while grid events only renumber rows, clamp header width or clear
 * model rows. The code addresses model rows and columns at the grid index plus one, so grid row 0
 * is model row 1. Both constructors call Construct, which builds the controls and hooks the
 * handlers, and then SyncWithDataGrid pushes the model into the grid. Binary serialization saves
 * and restores the model together with the display flags.
 */
using Perception.Common;
using Perception.Components;
using Perception.Controls;
using Perception.Controls.Extended_Controls;
using Perception.Interfaces;
using Perception.TriggerTableEx.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Settings = Perception.TriggerTableEx.Properties.Settings;

namespace Perception.TriggerTableEx;

/// <summary>
/// The sidebar panel shows the table's name and locked state. The grid is the only view of the
/// model, and the model is the source of truth: grid size, cell text, fonts and alignment are
/// derived from it.
/// </summary>
[Serializable]
public class TriggerBaseTableEx : UserControl, ITable, ISheetComponent, ISerializable, ISheetComponentDragDrop, ISettings, ICommon
{
    /// <summary>
    /// Number of columns a table rebuilt by ResetUserTable gets. The normal constructor uses its
    /// own count of 16 instead.
    /// </summary>
    private const int Design_Column_Count = 6;

    /// <summary>
    /// Fallback row count when the application setting cannot be read.
    /// </summary>
    private const int Design_Row_Count = 10;

    /// <summary>
    /// Fallback row-heading mode when the application setting cannot be read; it hides both the
    /// header and the numbers.
    /// </summary>
    private const RowHeadingSelection Design_Row_Heading_Selection = RowHeadingSelection.NoHeading;

    /// <summary>
    /// Lower bound that DataGridView_RowHeadersWidthChanged enforces on the row header width, in
    /// pixels.
    /// </summary>
    private const int Minimum_RowHeader_Width = 24;

    private bool m_bShowControlName = true;

    private bool m_bLocked;

    private bool m_bShowLineNumbers = true;

    private bool m_bShowRowHeader = true;

    /// <summary>
    /// Saved and restored by serialization; no other code shown reads it.
    /// </summary>
    private int m_nFirstColumnWidth = 90;

    protected string m_strUserName = Resources.TableName;

    /// <summary>
    /// When true, UserTable_CellChanged updates fonts and row heights but leaves the grid cell's
    /// displayed value alone.
    /// </summary>
    private bool m_bUserEditing;

    /// <summary>
    /// The model behind the grid. Its events are hooked by HookUserTableEvents, so replacing it
    /// requires unhooking the old instance first, as ResetUserTable does.
    /// </summary>
    protected IUserTable m_UserTable;

    /// <summary>
    /// Read when the field initializers run, so every constructor sees the program current at that
    /// moment. It may be null, which the default lookups allow for.
    /// </summary>
    protected IProgram m_Program = ProgramProvider.Program;

    /// <summary>
    /// Returned as-is by SettingControls; callers fill and read it.
    /// </summary>
    private Dictionary<string, ISettingsControl> m_SettingsControls = new Dictionary<string, ISettingsControl>();

    private IContainer components;

    private ToolTip toolTip1;

    private TitleBarPanel pnlSidebar;

    internal DataGridView dataGridView;

    /// <summary>
    /// Grid column whose cells are UserTableCell instances, so editing uses
    /// UserTableEditingControl.
    /// </summary>
    internal class UserTableColumn : DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is let through. Any other value whose type is not assignable
                // from UserTableCell throws InvalidCastException and leaves the template
                // unchanged.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(UserTableCell)))
                {
                    throw new InvalidCastException("Must be a UserTableCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Passing a UserTableCell to the base constructor makes it the initial cell template.
        /// </summary>
        public UserTableColumn()
            : base(new UserTableCell())
        {
        }
    }

    /// <summary>
    /// Text cell that edits through UserTableEditingControl and seeds the editor from the cell's
    /// stored value.
    /// </summary>
    internal class UserTableCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// After base setup, the editor text is overwritten with Value.ToString(), so the cell must
        /// hold a non-null value when editing starts.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            (base.DataGridView.EditingControl as UserTableEditingControl).Text = base.Value.ToString();
        }

        /// <summary>
        /// DataGridView creates or reuses an instance of this type as the cell's editor.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(UserTableEditingControl);
            }
        }
    }

    /// <summary>
    /// TextBox editor that implements the grid's editing contract directly. Its formatted value is
    /// simply its Text.
    /// </summary>
    internal class UserTableEditingControl : TextBox, IDataGridViewEditingControl
    {
        private DataGridView m_DataGridView;

        private bool m_bValueChanged;

        private int m_nRowIndex;

        public object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
                // Values that are not strings are ignored, so the text stays unchanged.
                if (value is string)
                {
                    Text = value.ToString();
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Copies only font and colours from the cell style; alignment and padding are not applied.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get
            {
                return m_nRowIndex;
            }
            set
            {
                m_nRowIndex = value;
            }
        }

        /// <summary>
        /// Returns true only for the listed keys, which the text box then handles itself. Every
        /// other key, including Up, Down and Tab, goes to the grid for navigation, whatever
        /// dataGridViewWantsInputKey says.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                case Keys.D1:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D7:
                case Keys.D9:
                case Keys.Q:
                case Keys.Decimal:
                case Keys.OemPeriod:
                case Keys.OemQuotes:
                    return true;
                default:
                    return false;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// False, so the grid does not move the editor when the value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return m_DataGridView;
            }
            set
            {
                m_DataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return m_bValueChanged;
            }
            set
            {
                m_bValueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }
    }

    public event EventHandler UserNameChanged;

    public event EventHandler DeleteRequested;

    public event EventHandler ToolItemsUpdated;

    public event EventHandler RebuildDynamicMenuRequested;

    [Browsable(false)]
    public string TypeName
    {
        get
        {
            return Resources.IDS_TYPE_TABLE;
        }
    }

    /// <summary>
    /// Display name of the table. Setting it updates the sidebar caption and notifies subscribers.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("UserTable")]
    public string UserName
    {
        get
        {
            return m_strUserName;
        }
        set
        {
            // Assigning the current value returns early, so neither the sidebar nor
            // UserNameChanged fires.
            if (!(value != m_strUserName))
            {
                return;
            }
            m_strUserName = value;
            // The null check covers assignment before Construct has created the sidebar.
            if (pnlSidebar != null)
            {
                pnlSidebar.Name = m_strUserName;
                pnlSidebar.Invalidate();
            }
            if (this.UserNameChanged != null)
            {
                this.UserNameChanged(this, EventArgs.Empty);
            }
        }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowControlName
    {
        get
        {
            return m_bShowControlName;
        }
        set
        {
            m_bShowControlName = value;
            // Unlike the other setters, this one has no change check and no null check, so it
            // requires the sidebar to exist.
            pnlSidebar.ShowControlName = m_bShowControlName;
        }
    }

    [Browsable(true)]
    [DefaultValue(false)]
    public bool TableLocked
    {
        get
        {
            return m_bLocked;
        }
        set
        {
            // Locking drives both the sidebar's indicator and the grid's ReadOnly flag together.
            if (value != m_bLocked)
            {
                m_bLocked = value;
                pnlSidebar.ControlLocked = m_bLocked;
                dataGridView.ReadOnly = m_bLocked;
            }
        }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowLineNumbers
    {
        get
        {
            return m_bShowLineNumbers;
        }
        set
        {
            if (value != m_bShowLineNumbers)
            {
                m_bShowLineNumbers = value;
                // Rewrites every header cell, either filling in the numbers or clearing them.
                UpdateRowNumbering();
            }
        }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    public bool ShowRowHeader
    {
        get
        {
            return m_bShowRowHeader;
        }
        set
        {
            if (value != m_bShowRowHeader)
            {
                m_bShowRowHeader = value;
                // Only the grid's header visibility changes; the numbers are kept or cleared
                // separately by ShowLineNumbers.
                dataGridView.RowHeadersVisible = m_bShowRowHeader;
            }
        }
    }

    [Browsable(true)]
    [DefaultValue(3)]
    public int TableColumnCount
    {
        // Returns 1 when there is no model or when reading the count throws, so callers always get
        // a positive value.
        get
        {
            try
            {
                if (m_UserTable != null)
                {
                    return m_UserTable.ColumnCount;
                }
                return 1;
            }
            catch
            {
            }
            return 1;
        }
        set
        {
            if (m_UserTable == null)
            {
                return;
            }
            // Growing appends columns one at a time. Each add raises ColumnAdded, which adds a
            // matching grid column.
            if (value > m_UserTable.ColumnCount)
            {
                while (value > m_UserTable.ColumnCount)
                {
                    m_UserTable.AddColumn();
                }
            }
            else
            {
                if (value >= m_UserTable.ColumnCount)
                {
                    return;
                }
                while (value < m_UserTable.ColumnCount)
                {
                    // Columns[ColumnCount] is taken as the last column, following the model's
                    // base-1 indexing. It is removed until the count matches; for example, going
                    // from 8 to 6 removes columns 8 and then 7.
                    IColumn itfColumn = m_UserTable.Columns[m_UserTable.ColumnCount];
                    m_UserTable.RemoveColumn(itfColumn);
                }
            }
        }
    }

    [Browsable(true)]
    [DefaultValue(10)]
    public int TableRowCount
    {
        get
        {
            try
            {
                if (m_UserTable != null)
                {
                    return m_UserTable.RowCount;
                }
                return 1;
            }
            catch
            {
            }
            return 1;
        }
        set
        {
            if (m_UserTable == null)
            {
                return;
            }
            // Same grow and shrink scheme as TableColumnCount, applied to rows. Each AddRow or
            // RemoveRow is mirrored in the grid by the row handlers.
            if (value > m_UserTable.RowCount)
            {
                while (value > m_UserTable.RowCount)
                {
                    m_UserTable.AddRow();
                }
            }
            else
            {
                if (value >= m_UserTable.RowCount)
                {
                    return;
                }
                while (value < m_UserTable.RowCount)
                {
                    // Removes from the bottom. Rows[RowCount] is the last row in base-1 indexing.
                    IRow itfRow = m_UserTable.Rows[m_UserTable.RowCount];
                    m_UserTable.RemoveRow(itfRow);
                }
            }
        }
    }

    /// <summary>
    /// Builds a fresh table of 16 columns and the configured default row count, then applies the
    /// default heading mode.
    /// </summary>
    public TriggerBaseTableEx(string userName)
    {
        m_UserTable = new UserTableGrid();
        // Construct runs before the model is filled, so the adds below already raise hooked events
        // and grow the grid as they happen.
        Construct();
        UserName = userName;
        pnlSidebar.Name = UserName;
        // Columns are added up to 16 regardless of Design_Column_Count.
        while (m_UserTable.ColumnCount < 16)
        {
            m_UserTable.AddColumn();
        }
        // Index 1 is the first column in the model's base-1 indexing.
        m_UserTable.Columns[1].Width = 20.0;
        // The row target comes from the application setting, or 10 when the setting is missing or
        // unreadable.
        while (m_UserTable.RowCount < GetDefaultRowCount())
        {
            m_UserTable.AddRow();
        }
        // The heading setters act only when their value changes, so a mode that keeps a default
        // value leaves that flag untouched.
        RowHeadingSelection itfRowHeadingSelection = GetDefaultRowHeading();
        SetRowHeading(itfRowHeadingSelection);
        // Set explicitly because InitializeComponent hides row headers. When ShowRowHeader stays
        // at its default of true, its setter never runs, so without this line the headers would
        // stay hidden.
        dataGridView.RowHeadersVisible = ShowRowHeader;
        // Copies text, fonts and alignment from every model cell into the grid, and adds any rows
        // or columns still missing.
        SyncWithDataGrid();
    }

    public TriggerBaseTableEx()
        : this("TriggerBaseTable")
    {
    }

    /// <summary>
    /// Serialization constructor. Field initializers still run first, so any entry missing from the
    /// stream keeps its initializer value.
    /// </summary>
    protected TriggerBaseTableEx(SerializationInfo info, StreamingContext c)
    {
        // Deserialize comes before Construct so that the events are hooked on the restored model,
        // not on a null field. It also writes fields directly, because the property setters would
        // touch controls that do not exist yet.
        Deserialize(info, c);
        Construct();
        pnlSidebar.Name = UserName;
        pnlSidebar.ShowControlName = ShowControlName;
        pnlSidebar.ControlLocked = TableLocked;
        // The restored flags are pushed onto the controls by hand, since the setters were bypassed
        // while deserializing.
        dataGridView.RowHeadersVisible = ShowRowHeader;
        dataGridView.ReadOnly = TableLocked;
        SyncWithDataGrid();
    }

    /// <summary>
    /// Maps a heading mode onto the two flags. Any value other than the two named cases turns on
    /// both the header and the numbers.
    /// </summary>
    private void SetRowHeading(RowHeadingSelection rowheader)
    {
        switch (rowheader)
        {
            case RowHeadingSelection.RowHeadingOnlyNumbers:
                ShowRowHeader = true;
                ShowLineNumbers = false;
                break;
            case RowHeadingSelection.NoHeading:
                ShowRowHeader = false;
                ShowLineNumbers = false;
                break;
            default:
                ShowRowHeader = true;
                ShowLineNumbers = true;
                break;
        }
    }

    /// <summary>
    /// Control creation must come first, because both hook methods use dataGridView or m_UserTable.
    /// </summary>
    private void Construct()
    {
        InitializeComponent();
        HookDataGridViewEvents();
        HookUserTableEvents();
    }

    /// <summary>
    /// Only grows the grid, never shrinks it, so extra grid rows or columns survive. Cell values
    /// and fonts are then refreshed through the same handler the model's CellChanged event uses.
    /// </summary>
    public void SyncWithDataGrid()
    {
        while (dataGridView.Columns.Count < m_UserTable.ColumnCount)
        {
            dataGridView.Columns.Add(new UserTableColumn());
        }
        // Raising RowCount one at a time fires RowsAdded each time, which renumbers the rows.
        while (dataGridView.Rows.Count < m_UserTable.RowCount)
        {
            dataGridView.RowCount++;
        }
        // Cells are visited row by row. Each call also recomputes that row's height from its
        // content.
        foreach (IRow row in m_UserTable.Rows)
        {
            foreach (ICell cell in row.Cells)
            {
                UserTable_CellChanged(cell);
            }
        }
        // Copies each column's horizontal alignment into the grid column's default style.
        foreach (IColumn column in m_UserTable.Columns)
        {
            UserTable_ColumnAlignmentChanged(column);
        }
    }

    /// <summary>
    /// Empties the grid and replaces the model with a new one of 6 columns and 1 row.
    /// </summary>
    private void ResetUserTable()
    {
        dataGridView.RowCount = 0;
        dataGridView.ColumnCount = 0;
        if (m_UserTable != null)
        {
            // The old model's handlers are detached so that its later events no longer reach this
            // grid.
            UnhookUserTableEvents();
            m_UserTable = null;
        }
        m_UserTable = new UserTableGrid();
        // The hook comes before the adds below, so each AddColumn and AddRow already extends the
        // grid through the event handlers. The loops after it only fill any remaining gap.
        HookUserTableEvents();
        while (m_UserTable.ColumnCount < GetDefaultColumnCount())
        {
            m_UserTable.AddColumn();
        }
        // Keeps at least one row, so the table is never empty after a reset.
        while (m_UserTable.RowCount < 1)
        {
            m_UserTable.AddRow();
        }
        while (dataGridView.Columns.Count < m_UserTable.ColumnCount)
        {
            dataGridView.Columns.Add(new UserTableColumn());
        }
        while (dataGridView.Rows.Count < m_UserTable.RowCount)
        {
            dataGridView.RowCount++;
        }
    }

    private int GetDefaultColumnCount()
    {
        return Design_Column_Count;
    }

    /// <summary>
    /// Reads the integer setting; a missing program, missing key or failed cast falls back to
    /// Design_Row_Count.
    /// </summary>
    private int GetDefaultRowCount()
    {
        try
        {
            if (m_Program != null && m_Program.ApplicationSettings != null)
            {
                // The setting is cast straight to int, so a stored value of another type throws
                // and hits the fallback.
                return (int)m_Program.ApplicationSettings.Settings["UserTableDefaultRowCount"];
            }
        }
        catch
        {
        }
        return Design_Row_Count;
    }

    /// <summary>
    /// Same lookup and fallback scheme as GetDefaultRowCount, for the row-heading mode.
    /// </summary>
    private RowHeadingSelection GetDefaultRowHeading()
    {
        try
        {
            if (m_Program != null && m_Program.ApplicationSettings != null)
            {
                return (RowHeadingSelection)m_Program.ApplicationSettings.Settings["UserTableDefaultRowHeading"];
            }
        }
        catch
        {
        }
        return Design_Row_Heading_Selection;
    }

    /// <summary>
    /// Labels grid row i as i + 1, or clears the label when numbers are hidden, and alternates the
    /// row background. For example, row 0 shows "1" on Window and row 1 shows "2" on ControlLight.
    /// </summary>
    private void UpdateRowNumbering()
    {
        for (int i = 0; i < dataGridView.Rows.Count; i++)
        {
            dataGridView.Rows[i].HeaderCell.Value = (m_bShowLineNumbers ? (i + 1).ToString() : null);
            // Striping is based on grid position, so inserts and removes recolour every later row;
            // this is why both row events call this method.
            if (i % 2 == 0)
            {
                dataGridView.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
            }
            else
            {
                dataGridView.Rows[i].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            }
        }
    }

    /// <summary>
    /// True only when exactly one whole row is selected.
    /// </summary>
    private bool HasSelectedRow()
    {
        return dataGridView.SelectedRows.Count == 1;
    }

    /// <summary>
    /// True when exactly one cell is selected and no single row is.
    /// </summary>
    private bool HasSelectedCell()
    {
        if (dataGridView.SelectedCells.Count == 1)
        {
            return !HasSelectedRow();
        }
        return false;
    }

    private void UnselectCells(bool updateMenu)
    {
        dataGridView.ClearSelection();
    }

    /// <summary>
    /// Drops the vertical part of the alignment; for example, TopRight and BottomRight both give
    /// Right. NotSet and any other value map to Left.
    /// </summary>
    private HorizontalAlign ConvertAlignment(DataGridViewContentAlignment alignment)
    {
        switch (alignment)
        {
            case DataGridViewContentAlignment.MiddleCenter:
            case DataGridViewContentAlignment.TopCenter:
            case DataGridViewContentAlignment.BottomCenter:
                return HorizontalAlign.Center;
            case DataGridViewContentAlignment.MiddleLeft:
            case DataGridViewContentAlignment.TopLeft:
            case DataGridViewContentAlignment.BottomLeft:
                return HorizontalAlign.Left;
            case DataGridViewContentAlignment.MiddleRight:
            case DataGridViewContentAlignment.TopRight:
            case DataGridViewContentAlignment.BottomRight:
                return HorizontalAlign.Right;
            default:
                return HorizontalAlign.Left;
        }
    }

    /// <summary>
    /// Always returns the Middle variant, so a round trip turns TopRight into Right and then into
    /// MiddleRight.
    /// </summary>
    private DataGridViewContentAlignment ConvertAlignment(HorizontalAlign alignment)
    {
        return alignment switch
        {
            HorizontalAlign.Left => DataGridViewContentAlignment.MiddleLeft,
            HorizontalAlign.Center => DataGridViewContentAlignment.MiddleCenter,
            HorizontalAlign.Right => DataGridViewContentAlignment.MiddleRight,
            _ => DataGridViewContentAlignment.MiddleLeft,
        };
    }

    /// <summary>
    /// Walks up from the bottom past empty rows. For 5 rows where rows 4 and 5 are empty, nRow goes
    /// 6, 5, 4 and stops because row 3 has text, so the result is 4. It returns RowCount + 1 when
    /// the last row has text, and 1 when every row is empty.
    /// </summary>
    private int GetEmptyRowFromBottom()
    {
        int nRow = m_UserTable.RowCount + 1;
        while (nRow > 1 && IsRowEmpty(nRow - 1))
        {
            nRow--;
        }
        return nRow;
    }

    private bool IsCellEmpty(int column, int row)
    {
        return IsCellEmpty(m_UserTable.Rows[row].Cells[column]);
    }

    private bool IsRowEmpty(int row)
    {
        return IsRowEmpty(m_UserTable.Rows[row]);
    }

    private bool IsColumnEmpty(int column)
    {
        return IsColumnEmpty(m_UserTable.Columns[column]);
    }

    private bool IsTableEmpty()
    {
        return IsTableEmpty(m_UserTable);
    }

    /// <summary>
    /// A cell counts as empty when its original text is null or empty, whatever its parsed text or
    /// font.
    /// </summary>
    private bool IsCellEmpty(ICell cell)
    {
        return string.IsNullOrEmpty(cell.OriginalText);
    }

    /// <summary>
    /// Visits every cell, even after a non-empty one is found. A row with no cells counts as empty.
    /// </summary>
    private bool IsRowEmpty(IRow row)
    {
        bool bEmpty = true;
        foreach (ICell cell in row.Cells)
        {
            bEmpty = bEmpty && IsCellEmpty(cell);
        }
        return bEmpty;
    }

    private bool IsColumnEmpty(IColumn column)
    {
        bool bEmpty = true;
        foreach (ICell cell in column.Cells)
        {
            bEmpty = bEmpty && IsCellEmpty(cell);
        }
        return bEmpty;
    }

    /// <summary>
    /// A table with no rows counts as empty.
    /// </summary>
    private bool IsTableEmpty(IUserTable table)
    {
        bool bEmpty = true;
        foreach (IRow row in table.Rows)
        {
            bEmpty = bEmpty && IsRowEmpty(row);
        }
        return bEmpty;
    }

    public virtual ToolStripItem[] GetDynamicMenu()
    {
        return null;
    }

    public virtual ToolStripItem[] GetDynamicToolBar()
    {
        return null;
    }

    public void PostLoad()
    {
    }

    /// <summary>
    /// Subscribers are expected to rebuild the menu in response; nothing is changed here.
    /// </summary>
    public void UpdateDynamicMenuStatus()
    {
        if (this.RebuildDynamicMenuRequested != null)
        {
            this.RebuildDynamicMenuRequested(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Raises the same RebuildDynamicMenuRequested event as UpdateDynamicMenuStatus.
    /// </summary>
    public void UpdateDynamicToolBarStatus()
    {
        if (this.RebuildDynamicMenuRequested != null)
        {
            this.RebuildDynamicMenuRequested(this, EventArgs.Empty);
        }
    }

    public virtual void UpdateMenuItems()
    {
    }

    bool ISheetComponent.IsActive { get; set; }

    [Browsable(false)]
    public IUserTable UserTable
    {
        get
        {
            return m_UserTable;
        }
    }

    /// <summary>
    /// Called through BeginInvoke, so subscribers run from the message loop after the click handler
    /// has returned.
    /// </summary>
    private void DeleteUserTableAsync(object sender, EventArgs e)
    {
        if (this.DeleteRequested != null)
        {
            this.DeleteRequested(sender, e);
        }
    }

    private void ChildPanelPanel_Click(object sender, EventArgs e)
    {
        Focus();
    }

    private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        UpdateRowNumbering();
    }

    private void DataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
        UpdateRowNumbering();
    }

    private void DataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
        // Cancelling keeps the grid and model row counts equal; the model row at grid index plus
        // one is cleared instead of removed.
        e.Cancel = true;
        m_UserTable.Rows[e.Row.Index + 1].Clear();
    }

    private void DataGridView_KeyDown(object sender, KeyEventArgs e)
    {
        // Masking with KeyCode ignores modifiers, so Shift+Esc also clears the selection.
        if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
        {
            UnselectCells(updateMenu: true);
        }
    }

    public event MouseEventHandler ComponentMouseDown;

    protected virtual void OnComponentMouseDown(object sender, MouseEventArgs e)
    {
        this.ComponentMouseDown?.Invoke(this, e);
    }

    public event MouseEventHandler ComponentMouseMove;

    /// <summary>
    /// Forwarded only while the left button is held; all other moves are dropped.
    /// </summary>
    protected virtual void OnComponentMouseMove(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            this.ComponentMouseMove?.Invoke(this, e);
        }
    }

    public event DragEventHandler ComponentDragEnter;

    private void OnComponentDragEnter(object sender, DragEventArgs e)
    {
        this.ComponentDragEnter?.Invoke(this, e);
    }

    public event DragEventHandler ComponentDragDrop;

    private void OnComponentDragDrop(object sender, DragEventArgs e)
    {
        this.ComponentDragDrop?.Invoke(this, e);
    }

    public event DragEventHandler ComponentDragOver;

    private void OnComponentDragOver(object sender, DragEventArgs e)
    {
        this.ComponentDragOver?.Invoke(this, e);
    }

    public event EventHandler ComponentDragLeave;

    private void OnComponentDragLeave(object sender, EventArgs e)
    {
        this.ComponentDragLeave?.Invoke(this, e);
    }

    /// <summary>
    /// Clamps the header width at 24 pixels; because the new assignment is at the minimum, the next
    /// call does nothing.
    /// </summary>
    private void DataGridView_RowHeadersWidthChanged(object sender, EventArgs e)
    {
        if (dataGridView.RowHeadersWidth < Minimum_RowHeader_Width)
        {
            dataGridView.RowHeadersWidth = Minimum_RowHeader_Width;
        }
    }

    protected void DeleteUserTable_Click(object sender, EventArgs e)
    {
        // Defers DeleteRequested until the current event has finished.
        BeginInvoke(new EventHandler(DeleteUserTableAsync), this, e);
    }

    private void ClearTable_Click(object sender, EventArgs e)
    {
        m_UserTable.ClearTable();
    }

    /// <summary>
    /// Maps each selected grid cell to the model cell at row and column plus one, and sets its
    /// font. The model's CellChanged event then updates the grid style.
    /// </summary>
    private void SetFontSelectedCells(Font newFont)
    {
        foreach (DataGridViewCell selectedCell in dataGridView.SelectedCells)
        {
            ICell cell = m_UserTable.Rows[selectedCell.RowIndex + 1].Cells[selectedCell.ColumnIndex + 1];
            if (cell != null)
            {
                cell.Font = newFont;
            }
        }
    }

    /// <summary>
    /// The index is the model's base-1 position. Below the row count the grid inserts at index - 1;
    /// otherwise it appends. For example, with 5 rows, a new row 3 leads to Insert(2).
    /// </summary>
    private void UserTable_RowAdded(IRow itfRow)
    {
        int index = itfRow.Index;
        if (index < m_UserTable.RowCount)
        {
            dataGridView.Rows.Insert(index - 1);
        }
        else
        {
            dataGridView.RowCount++;
        }
    }

    /// <summary>
    /// Same insert-or-append rule as UserTable_RowAdded, applied to grid columns.
    /// </summary>
    private void UserTable_ColumnAdded(IColumn itfColumn)
    {
        int index = itfColumn.Index;
        if (index < m_UserTable.ColumnCount)
        {
            dataGridView.Columns.Insert(index - 1, new UserTableColumn());
        }
        else
        {
            dataGridView.Columns.Add(new UserTableColumn());
        }
    }

    /// <summary>
    /// Positions outside 1..grid row count are ignored, so removals the grid never mirrored do not
    /// throw.
    /// </summary>
    private void UserTable_RowRemoved(IRow itfRow)
    {
        if (itfRow.Index > 0 && itfRow.Index <= dataGridView.Rows.Count)
        {
            dataGridView.Rows.RemoveAt(itfRow.Index - 1);
        }
    }

    private void UserTable_ColumnRemoved(IColumn itfColumn)
    {
        if (itfColumn.Index > 0 && itfColumn.Index <= dataGridView.Columns.Count)
        {
            dataGridView.Columns.RemoveAt(itfColumn.Index - 1);
        }
    }

    /// <summary>
    /// Copies one model cell into its grid cell and resizes that row to fit all of its cells.
    /// </summary>
    private void UserTable_CellChanged(ICell itfCell)
    {
        // Model changes may come from another thread, so the call is re-posted to the UI thread
        // and returns at once; the rest runs there later.
        if (base.InvokeRequired)
        {
            BeginInvoke(new UserTable_CellEvent(UserTable_CellChanged), itfCell);
            return;
        }
        int nRow = itfCell.Row.Index;
        int nColumn = itfCell.Column.Index;
        // With no grid rows there is nothing to update, for example during construction before
        // rows exist.
        if (dataGridView.Rows.Count < 1)
        {
            return;
        }
        // Positions that fall outside the grid, or any failure while setting the value or font,
        // are swallowed, so that cell is simply left stale.
        try
        {
            DataGridViewCell dataGridViewCell = dataGridView.Rows[nRow - 1].Cells[nColumn - 1];
            if (!m_bUserEditing)
            {
                dataGridViewCell.Value = itfCell.ParsedText;
            }
            dataGridViewCell.Style.Font = itfCell.Font;
            // Row height is recomputed from every cell in the row. Enlarging one cell's font
            // therefore grows the whole row, and shrinking it shrinks the row only if no other
            // cell needs the height.
            dataGridViewCell.OwningRow.Height = dataGridViewCell.OwningRow.GetPreferredHeight(nRow - 1, DataGridViewAutoSizeRowMode.AllCells, fixedWidth: false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// There is no range check here, so the grid must already have a column at Index - 1;
    /// SyncWithDataGrid adds the columns before calling this.
    /// </summary>
    private void UserTable_ColumnAlignmentChanged(IColumn itfColumn)
    {
        dataGridView.Columns[itfColumn.Index - 1].DefaultCellStyle.Alignment = ConvertAlignment(itfColumn.Alignment);
    }

    private void UnhookDataGridViewEvents()
    {
        try
        {
            dataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(DataGridView_RowsAdded);
            dataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(DataGridView_RowsRemoved);
            dataGridView.UserDeletingRow -= new DataGridViewRowCancelEventHandler(DataGridView_UserDeletingRow);
            dataGridView.KeyDown -= new KeyEventHandler(DataGridView_KeyDown);
            dataGridView.RowHeadersWidthChanged -= new EventHandler(DataGridView_RowHeadersWidthChanged);
        }
        catch
        {
        }
    }

    private void HookDataGridViewEvents()
    {
        // Unhooking first means repeated calls never attach a handler twice. Removing a handler
        // that is not attached has no effect.
        UnhookDataGridViewEvents();
        try
        {
            dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(DataGridView_RowsAdded);
            dataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(DataGridView_RowsRemoved);
            dataGridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(DataGridView_UserDeletingRow);
            dataGridView.KeyDown += new KeyEventHandler(DataGridView_KeyDown);
            dataGridView.RowHeadersWidthChanged += new EventHandler(DataGridView_RowHeadersWidthChanged);
        }
        catch
        {
        }
    }

    private void UnhookUserTableEvents()
    {
        try
        {
            m_UserTable.RowAdded -= new UserTable_RowEvent(UserTable_RowAdded);
            m_UserTable.ColumnAdded -= new UserTable_ColumnEvent(UserTable_ColumnAdded);
            m_UserTable.RowRemoved -= new UserTable_RowEvent(UserTable_RowRemoved);
            m_UserTable.ColumnRemoved -= new UserTable_ColumnEvent(UserTable_ColumnRemoved);
            m_UserTable.CellChanged -= new UserTable_CellEvent(UserTable_CellChanged);
            m_UserTable.ColumnAlignmentChanged -= new UserTable_ColumnEvent(UserTable_ColumnAlignmentChanged);
        }
        catch
        {
        }
    }

    private void HookUserTableEvents()
    {
        // As with the grid events, unhooking first keeps exactly one subscription per event, even
        // when this is called again on the same model.
        UnhookUserTableEvents();
        try
        {
            m_UserTable.RowAdded += new UserTable_RowEvent(UserTable_RowAdded);
            m_UserTable.ColumnAdded += new UserTable_ColumnEvent(UserTable_ColumnAdded);
            m_UserTable.RowRemoved += new UserTable_RowEvent(UserTable_RowRemoved);
            m_UserTable.ColumnRemoved += new UserTable_ColumnEvent(UserTable_ColumnRemoved);
            m_UserTable.CellChanged += new UserTable_CellEvent(UserTable_CellChanged);
            m_UserTable.ColumnAlignmentChanged += new UserTable_ColumnEvent(UserTable_ColumnAlignmentChanged);
        }
        catch
        {
        }
    }

    protected override void OnNotifyMessage(Message m)
    {
        base.OnNotifyMessage(m);
    }

    public static string GetDefaultUserName()
    {
        return Resources.TableName;
    }

    /// <summary>
    /// These keys must match those read in Deserialize. The model is stored as an object, so its
    /// own type must be serializable.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("UserName", m_strUserName);
        info.AddValue("UserTable", m_UserTable);
        info.AddValue("FirstWidth", m_nFirstColumnWidth);
        info.AddValue("Locked", m_bLocked);
        info.AddValue("ShowControlName", m_bShowControlName);
        info.AddValue("ShowLineNumbers", m_bShowLineNumbers);
        info.AddValue("ShowRowHeader", m_bShowRowHeader);
    }

    /// <summary>
    /// Any failure, such as a missing key or an incompatible type, returns defaultValue, so older
    /// or partial streams still load.
    /// </summary>
    private T GetValueDef<T>(SerializationInfo info, string identifier, T defaultValue)
    {
        try
        {
            return (T)info.GetValue(identifier, typeof(T));
        }
        catch
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Each field's current value, taken from the field initializers, is passed in as the default
    /// for a missing entry.
    /// </summary>
    private void Deserialize(SerializationInfo info, StreamingContext c)
    {
        m_strUserName = GetValueDef(info, "UserName", m_strUserName);
        m_UserTable = GetValueDef(info, "UserTable", m_UserTable);
        m_nFirstColumnWidth = GetValueDef(info, "FirstWidth", m_nFirstColumnWidth);
        m_bLocked = GetValueDef(info, "Locked", m_bLocked);
        m_bShowControlName = GetValueDef(info, "ShowControlName", m_bShowControlName);
        m_bShowLineNumbers = GetValueDef(info, "ShowLineNumbers", m_bShowLineNumbers);
        m_bShowRowHeader = GetValueDef(info, "ShowRowHeader", m_bShowRowHeader);
    }

    [Browsable(false)]
    public ApplicationSettingsBase Settings
    {
        get
        {
            return Properties.Settings.Default;
        }
    }

    [Browsable(false)]
    public Dictionary<string, ISettingsControl> SettingControls
    {
        get
        {
            return m_SettingsControls;
        }
    }

    public virtual bool CanExecute(CommonOption Option)
    {
        return false;
    }

    public void Cut()
    {
    }

    /// <summary>
    /// Puts the grid's standard clipboard formats on the clipboard, plus the raw original text of
    /// the selected cells under a format of its own.
    /// </summary>
    public void Copy()
    {
        // The standard formats come from the grid, so they hold the displayed, parsed values.
        DataObject dataObject = dataGridView.GetClipboardContent();
        List<string> list = new List<string>();
        foreach (DataGridViewCell selectedCell in dataGridView.SelectedCells)
        {
            // Selected cells are mapped to model cells at row and column plus one. The list
            // follows the grid's SelectedCells order.
            ICell cell = m_UserTable.Rows[selectedCell.RowIndex + 1].Cells[selectedCell.ColumnIndex + 1];
            list.Add(cell.OriginalText);
        }
        if (list.Count > 0)
        {
            // The custom format is added only when at least one cell was selected.
            dataObject.SetData("Perception.Components.Table.Original", list);
        }
        // Clipboard failures, such as another process holding the clipboard, are swallowed, so
        // Copy then has no effect.
        try
        {
            Clipboard.Clear();
            Clipboard.SetDataObject(dataObject);
        }
        catch
        {
        }
    }

    public void Paste()
    {
    }

    public void Default()
    {
    }

    public void Print(PrintOption Option)
    {
    }

    /// <summary>
    /// A click outside cells and row headers clears the selection.
    /// </summary>
    private void dataGridView_MouseDown(object sender, MouseEventArgs e)
    {
        DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(e.X, e.Y);
        // Clicks on cells or row headers are left to the grid's own selection handling.
        if (hitTestInfo.Type != DataGridViewHitTestType.Cell && hitTestInfo.Type != DataGridViewHitTestType.RowHeader)
        {
            UnselectCells(updateMenu: true);
        }
        // A right-click on a cell that is not selected moves the selection to that cell alone; a
        // right-click on a selected cell keeps the selection.
        if (e.Button == MouseButtons.Right && hitTestInfo.Type == DataGridViewHitTestType.Cell && !dataGridView.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex].Selected)
        {
            UnselectCells(updateMenu: true);
            dataGridView.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex].Selected = true;
        }
    }

    /// <summary>
    /// Subclasses override this to react to double-clicks; the base does nothing.
    /// </summary>
    internal virtual void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        OnCellDoubleClick(sender, e);
    }

    /// <summary>
    /// Disposing components releases the tooltip that was created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The grid starts read-only with headers hidden and users unable to add, delete or resize
    /// rows; the constructors then apply the saved or default flags. BeginInit and SuspendLayout
    /// batch these settings until EndInit and ResumeLayout.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TriggerBaseTableEx));
        dataGridView = new DataGridView();
        toolTip1 = new ToolTip(components);
        pnlSidebar = new TitleBarPanel();
        ((ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.ColumnHeadersVisible = false;
        resources.ApplyResources(dataGridView, "dataGridView");
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.ReadOnly = true;
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_CellDoubleClick);
        dataGridView.MouseDown += new MouseEventHandler(dataGridView_MouseDown);
        pnlSidebar.AllowDrop = true;
        pnlSidebar.BackColor = SystemColors.ActiveCaption;
        resources.ApplyResources(pnlSidebar, "pnlSidebar");
        pnlSidebar.Name = "pnlSidebar";
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(dataGridView);
        base.Controls.Add(pnlSidebar);
        base.Name = "TriggerBaseTableEx";
        ((ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(performLayout: false);
    }

    /// <summary>
    /// Forwards the sheet interface's Enter subscriptions to the control's own Enter event.
    /// </summary>
    event EventHandler ISheetComponent.Enter
    {
        add
        {
            base.Enter += value;
        }
        remove
        {
            base.Enter -= value;
        }
    }
}
