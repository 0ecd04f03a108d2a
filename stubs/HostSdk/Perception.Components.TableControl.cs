// Stand-in for the host's SDK: the table component (Perception.Components.Table), a UserControl
// showing a UserTableGrid in a DataGridView. The grid follows the model's events only; counts and
// cells are read from the model, so they may be read from any thread. Cells holding pool
// placeholders ({name!Value}) are shown parsed and refreshed twice a second. Menus, restrictions
// and printing are plain.
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Perception.Components
{
    /// <summary>
    /// Shows a UserTableGrid in a read-only DataGridView that is updated only from the model's
    /// events, which all go through Changed. On the control's thread, each event runs its own
    /// narrow update: row add or remove resyncs the rows, column add or remove resyncs the columns,
    /// and a cell or alignment change redraws just that cell or column. From another thread, the
    /// first event posts one full resync through BeginInvoke, and later events are dropped until it
    /// has run. That resync adds grid columns at the model's widths or trims extra ones, empties
    /// and refills every row, and then reapplies each column's alignment. Once the handle exists, a
    /// 500 ms timer re-parses every cell holding '{' and writes its text only when the shown value
    /// differs.
    /// </summary>
    public class Table : UserControl, ITable, ICommon, ISerializable
    {
        /// <summary>The grid that shows the user table.</summary>
        public DataGridView dataGridView;

        private readonly UserTableGrid m_UserTable = new UserTableGrid();
        private string m_UserName = "Table";
        private bool m_SyncPosted;
        private readonly Timer m_PlaceholderTimer = new Timer { Interval = 500 };

        public Table()
        {
            dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            Controls.Add(dataGridView);
            m_UserTable.RowAdded += r => Changed(() => SyncRows());
            m_UserTable.RowRemoved += r => Changed(() => SyncRows());
            m_UserTable.ColumnAdded += c => Changed(() => SyncColumns());
            m_UserTable.ColumnRemoved += c => Changed(() => SyncColumns());
            m_UserTable.CellChanged += c => Changed(() => ShowCell(c));
            m_UserTable.ColumnAlignmentChanged += c => Changed(() => ShowAlignment(c));
            m_PlaceholderTimer.Tick += (s, e) => RefreshPlaceholders();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            m_PlaceholderTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_PlaceholderTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Shows the current pool values of the cells holding placeholders.</summary>
        private void RefreshPlaceholders()
        {
            for (int r = 0; r < dataGridView.RowCount && r < m_UserTable.RowCount; r++)
                for (int c = 0; c < dataGridView.ColumnCount && c < m_UserTable.ColumnCount; c++)
                {
                    ICell cell = m_UserTable.Rows[r + 1].Cells[c + 1];
                    if (cell.OriginalText.IndexOf('{') < 0) continue;
                    string text = cell.ParsedText;
                    if (!Equals(dataGridView.Rows[r].Cells[c].Value, text)) dataGridView.Rows[r].Cells[c].Value = text;
                }
        }

        #region Table

        public IUserTable UserTable => m_UserTable;

        /// <summary>Rows of the user table; setting adds or removes rows at the end.</summary>
        public int TableRowCount
        {
            get { return m_UserTable.RowCount; }
            set
            {
                while (m_UserTable.RowCount < value) m_UserTable.AddRow();
                while (m_UserTable.RowCount > Math.Max(0, value)) m_UserTable.RemoveRow(m_UserTable.Rows[m_UserTable.RowCount]);
            }
        }

        /// <summary>Columns of the user table; setting adds or removes columns at the end.</summary>
        public int TableColumnCount
        {
            get { return m_UserTable.ColumnCount; }
            set
            {
                while (m_UserTable.ColumnCount < value) m_UserTable.AddColumn();
                while (m_UserTable.ColumnCount > Math.Max(0, value)) m_UserTable.RemoveColumn(m_UserTable.Columns[m_UserTable.ColumnCount]);
            }
        }

        public bool TableLocked { get; set; }
        public bool ShowControlName { get; set; }
        public bool ShowLineNumbers { get; set; }

        public bool ShowRowHeader
        {
            get { return dataGridView.RowHeadersVisible; }
            set { dataGridView.RowHeadersVisible = value; }
        }

        public RestrictionsType Restrictions { get; set; }
        public Delegate RestrictionsID_Callback { get; set; }

        public void BeginColumnWidthUpdate()
        {
            dataGridView.SuspendLayout();
        }

        public void EndColumnWidthUpdate()
        {
            dataGridView.ResumeLayout();
        }

        #endregion

        #region Grid following the model

        /// <summary>Runs the update here, or on the control's thread when called from another.</summary>
        private void Changed(Action update)
        {
            if (!InvokeRequired)
            {
                update();
                return;
            }
            if (m_SyncPosted) return;
            m_SyncPosted = true;
            BeginInvoke((Action)(() => { m_SyncPosted = false; SyncColumns(); }));
        }

        private void SyncColumns()
        {
            while (dataGridView.ColumnCount > m_UserTable.ColumnCount) dataGridView.Columns.RemoveAt(dataGridView.ColumnCount - 1);
            while (dataGridView.ColumnCount < m_UserTable.ColumnCount)
            {
                IColumn col = m_UserTable.Columns[dataGridView.ColumnCount + 1];
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn { Width = (int)col.Width, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
            dataGridView.RowCount = 0;
            SyncRows();
            for (int c = 1; c <= m_UserTable.ColumnCount; c++) ShowAlignment(m_UserTable.Columns[c]);
        }

        /// <summary>Matches the grid's rows to the model (a grid without columns holds no rows).</summary>
        private void SyncRows()
        {
            int rows = dataGridView.ColumnCount == 0 ? 0 : m_UserTable.RowCount;
            if (dataGridView.RowCount == rows) return;
            dataGridView.RowCount = rows;
            for (int r = 1; r <= rows; r++)
                for (int c = 1; c <= dataGridView.ColumnCount; c++)
                    ShowCell(m_UserTable.Rows[r].Cells[c]);
        }

        private void ShowCell(ICell cell)
        {
            int r = cell.Row.Index - 1, c = cell.Column.Index - 1;
            if (r < 0 || c < 0 || r >= dataGridView.RowCount || c >= dataGridView.ColumnCount) return;
            DataGridViewCell view = dataGridView.Rows[r].Cells[c];
            view.Value = cell.ParsedText;
            view.Style.Font = cell.Font;
        }

        private void ShowAlignment(IColumn col)
        {
            if (col.Index < 1 || col.Index > dataGridView.ColumnCount) return;
            dataGridView.Columns[col.Index - 1].DefaultCellStyle.Alignment =
                col.Alignment == HorizontalAlign.Right ? DataGridViewContentAlignment.MiddleRight :
                col.Alignment == HorizontalAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        #endregion

        #region ISheetComponent

        public string UserName
        {
            get { return m_UserName; }
            set
            {
                if (m_UserName == value) return;
                m_UserName = value;
                UserNameChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public bool IsActive { get; set; }

        public ToolStripItem[] GetDynamicMenu() => new ToolStripItem[0];

        public ToolStripItem[] GetDynamicToolBar() => new ToolStripItem[0];

        public void UpdateDynamicMenuStatus() { }

        public void UpdateDynamicToolBarStatus() { }

        public void PostLoad() { }

        public event EventHandler UserNameChanged;
        public event EventHandler DeleteRequested;
        public event EventHandler ToolItemsUpdated;
        public event EventHandler RebuildDynamicMenuRequested;

        #endregion

        #region ICommon

        /// <summary>Copy while the table has rows; the other commands are not offered.</summary>
        public bool CanExecute(CommonOption Option) => Option == CommonOption.Copy && m_UserTable.RowCount > 0;

        /// <summary>Puts the cells on the clipboard as tab-separated text.</summary>
        public void Copy()
        {
            string text = UserTableGrid.TabText(m_UserTable);
            if (text.Length > 0) Clipboard.SetText(text);
        }

        public void Cut() { }

        public void Paste() { }

        public void Default() { }

        public void Print(PrintOption Option) { }

        #endregion

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserName", UserName);
        }
    }
}
