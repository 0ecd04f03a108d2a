// Stand-in for the host's SDK: the user table model (Perception.Components). UserTableGrid is a
// 1-based grid of cells that raises an event after every change; table controls show it by
// following only these events. TableToExcel / TableToWord stand in for the Office programs: they
// write the cells, tab-separated, to a text file in HOST_OFFICE_DIR (default: the temp folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Perception.Components
{
    public delegate void UserTable_RowEvent(IRow itfRow);
    public delegate void UserTable_ColumnEvent(IColumn itfColumn);
    public delegate void UserTable_CellEvent(ICell itfCell);

    /// <summary>How a table shows its row headers (host setting "UserTableDefaultRowHeading").</summary>
    public enum RowHeadingSelection
    {
        LineNumbers = 0,
        RowHeading = 1, RowHeadingOnlyNumbers = RowHeading,
        None = 2, NoHeading = None,
    }

    /// <summary>What the Office writers read of a table.</summary>
    public interface IOfficeTable
    {
        int RowCount { get; }
        int ColumnCount { get; }
    }

    public interface ICell
    {
        string OriginalText { get; set; }
        /// <summary>The text shown; the stand-in shows the original text.</summary>
        string ParsedText { get; }
        Font Font { get; set; }
        IRow Row { get; }
        IColumn Column { get; }
    }

    /// <summary>1-based cells of a row or column.</summary>
    public interface ICells : IEnumerable
    {
        int Count { get; }
        ICell this[int index] { get; }
    }

    public interface IRow
    {
        int Index { get; }
        ICells Cells { get; }
        void Clear();
    }

    public interface IColumn
    {
        int Index { get; }
        ICells Cells { get; }
        double Width { get; set; }
        HorizontalAlign Alignment { get; set; }
    }

    public interface IRows : IEnumerable
    {
        int Count { get; }
        IRow this[int index] { get; }
    }

    public interface IColumns : IEnumerable
    {
        int Count { get; }
        IColumn this[int index] { get; }
    }

    public interface IUserTable : IOfficeTable
    {
        IRows Rows { get; }
        IColumns Columns { get; }
        IRow AddRow();
        /// <summary>Inserts a row at <paramref name="index"/> and returns it.</summary>
        IRow InsertRow(int index);
        IColumn AddColumn();
        void RemoveRow(IRow row);
        void RemoveColumn(IColumn column);
        /// <summary>Empties every cell's text.</summary>
        void ClearTable();
        event UserTable_RowEvent RowAdded;
        event UserTable_RowEvent RowRemoved;
        event UserTable_ColumnEvent ColumnAdded;
        event UserTable_ColumnEvent ColumnRemoved;
        event UserTable_CellEvent CellChanged;
        event UserTable_ColumnEvent ColumnAlignmentChanged;
    }

    /// <summary>A table component: a sheet component holding a user table.</summary>
    public interface ITable : ISheetComponent
    {
        IUserTable UserTable { get; }
    }

    public interface ISettingsControl
    {
    }

    /// <summary>A component with its own application settings.</summary>
    public interface ISettings
    {
        ApplicationSettingsBase Settings { get; }
        Dictionary<string, ISettingsControl> SettingControls { get; }
    }

    /// <summary>The host's user table: rows of cells, 1-based, raising an event after each change.</summary>
    [Serializable]
    public class UserTableGrid : IUserTable
    {
        private class CellList : ICells
        {
            private readonly Func<List<Cell>> m_Cells;
            public CellList(Func<List<Cell>> cells) { m_Cells = cells; }
            public int Count => m_Cells().Count;
            public ICell this[int index] => index >= 1 && index <= Count ? m_Cells()[index - 1] : null;
            public IEnumerator GetEnumerator() => m_Cells().ToList().GetEnumerator();
        }

        [Serializable]
        private class Cell : ICell
        {
            private string m_Text = "";
            private Font m_Font = Control.DefaultFont;
            internal Row OwnerRow;
            internal Column OwnerColumn;

            public string OriginalText
            {
                get { return m_Text; }
                set
                {
                    m_Text = value ?? "";
                    OwnerRow.Table.OnCellChanged(this);
                }
            }

            public string ParsedText => m_Text.IndexOf('{') >= 0 ? Perception.Common.Parser.ParseText(m_Text) : m_Text;

            public Font Font
            {
                get { return m_Font; }
                set
                {
                    m_Font = value ?? Control.DefaultFont;
                    OwnerRow.Table.OnCellChanged(this);
                }
            }

            public IRow Row => OwnerRow;
            public IColumn Column => OwnerColumn;
        }

        [Serializable]
        private class Row : IRow
        {
            internal readonly List<Cell> CellItems = new List<Cell>();
            internal UserTableGrid Table;
            public int Index { get; internal set; }
            public ICells Cells => new CellList(() => CellItems);

            public void Clear()
            {
                foreach (Cell c in CellItems.ToList()) c.OriginalText = "";
            }
        }

        [Serializable]
        private class Column : IColumn
        {
            private HorizontalAlign m_Alignment = HorizontalAlign.Left;
            internal UserTableGrid Table;
            public int Index { get; internal set; }
            public double Width { get; set; } = 100;
            public ICells Cells => new CellList(() => Table.m_Rows.Select(r => r.CellItems[Index - 1]).ToList());

            public HorizontalAlign Alignment
            {
                get { return m_Alignment; }
                set
                {
                    m_Alignment = value;
                    Table.ColumnAlignmentChanged?.Invoke(this);
                }
            }
        }

        private class OneBasedList<T> : IRows, IColumns where T : class
        {
            private readonly List<T> m_Items;
            public OneBasedList(List<T> items) { m_Items = items; }
            public int Count => m_Items.Count;
            private T Get(int index) => index >= 1 && index <= m_Items.Count ? m_Items[index - 1] : null;
            IRow IRows.this[int index] => Get(index) as IRow;
            IColumn IColumns.this[int index] => Get(index) as IColumn;
            public IEnumerator GetEnumerator() => m_Items.ToList().GetEnumerator();
        }

        private readonly List<Row> m_Rows = new List<Row>();
        private readonly List<Column> m_Columns = new List<Column>();

        [field: NonSerialized] public event UserTable_RowEvent RowAdded;
        [field: NonSerialized] public event UserTable_RowEvent RowRemoved;
        [field: NonSerialized] public event UserTable_ColumnEvent ColumnAdded;
        [field: NonSerialized] public event UserTable_ColumnEvent ColumnRemoved;
        [field: NonSerialized] public event UserTable_CellEvent CellChanged;
        [field: NonSerialized] public event UserTable_ColumnEvent ColumnAlignmentChanged;

        public int RowCount { get { lock (m_Rows) return m_Rows.Count; } }
        public int ColumnCount { get { lock (m_Rows) return m_Columns.Count; } }
        public IRows Rows => new OneBasedList<Row>(m_Rows);
        public IColumns Columns => new OneBasedList<Column>(m_Columns);

        public IRow AddRow() => InsertRow(RowCount + 1);

        public IRow InsertRow(int index)
        {
            Row row;
            lock (m_Rows)
            {
                index = Math.Max(1, Math.Min(index, m_Rows.Count + 1));
                row = new Row { Table = this };
                foreach (Column c in m_Columns) row.CellItems.Add(new Cell { OwnerRow = row, OwnerColumn = c });
                m_Rows.Insert(index - 1, row);
                Renumber();
            }
            RowAdded?.Invoke(row);
            return row;
        }

        public IColumn AddColumn()
        {
            Column column;
            lock (m_Rows)
            {
                column = new Column { Table = this };
                m_Columns.Add(column);
                foreach (Row r in m_Rows) r.CellItems.Add(new Cell { OwnerRow = r, OwnerColumn = column });
                Renumber();
            }
            ColumnAdded?.Invoke(column);
            return column;
        }

        /// <summary>The removed row keeps its old index for the event.</summary>
        public void RemoveRow(IRow row)
        {
            lock (m_Rows)
            {
                if (!m_Rows.Remove(row as Row)) return;
                Renumber();
            }
            RowRemoved?.Invoke(row);
        }

        public void RemoveColumn(IColumn column)
        {
            var col = column as Column;
            lock (m_Rows)
            {
                if (col == null || !m_Columns.Contains(col)) return;
                foreach (Row r in m_Rows) r.CellItems.RemoveAt(col.Index - 1);
                m_Columns.Remove(col);
                Renumber();
            }
            ColumnRemoved?.Invoke(column);
        }

        public void ClearTable()
        {
            List<Cell> cells;
            lock (m_Rows) cells = m_Rows.SelectMany(r => r.CellItems).ToList();
            foreach (Cell c in cells) c.OriginalText = "";
        }

        private void Renumber()
        {
            for (int i = 0; i < m_Rows.Count; i++) m_Rows[i].Index = i + 1;
            for (int i = 0; i < m_Columns.Count; i++) m_Columns[i].Index = i + 1;
        }

        private void OnCellChanged(Cell cell) => CellChanged?.Invoke(cell);

        /// <summary>The shown texts, cells tab-separated, each row ended by CR LF (the clipboard copy and the Office writers).</summary>
        internal static string TabText(IUserTable table)
        {
            var sb = new StringBuilder();
            for (int r = 1; r <= table.RowCount; r++)
            {
                ICells cells = table.Rows[r].Cells;
                for (int c = 1; c <= cells.Count; c++) sb.Append(c > 1 ? "\t" : "").Append(cells[c].ParsedText);
                sb.Append("\r\n");
            }
            return sb.ToString();
        }
    }

    /// <summary>Stand-in for the spreadsheet program: writes the table to a text file.</summary>
    public class TableToExcel
    {
        private static string s_Current;

        /// <summary>Writes the table as a new sheet: file Excel_&lt;name&gt;.txt.</summary>
        public void Post(IOfficeTable table, string name) => s_Current = OfficeFile.Write("Excel_" + name, table, false);

        /// <summary>Appends the table below the last sheet written.</summary>
        public void Append(IOfficeTable table, string name) => s_Current = OfficeFile.Write(s_Current ?? "Excel_" + name, table, true);

        /// <summary>Writes the table at the current cell: appended to the last sheet written.</summary>
        public void CopyToCurrentCell(IOfficeTable table) => s_Current = OfficeFile.Write(s_Current ?? "Excel", table, true);
    }

    /// <summary>Stand-in for the word processor: writes the table to a text file.</summary>
    public class TableToWord
    {
        /// <summary>Writes file Word_&lt;name&gt;.txt.</summary>
        public void Post(IOfficeTable table, string name) => OfficeFile.Write("Word_" + name, table, false);
    }

    internal static class OfficeFile
    {
        /// <summary>Writes (or appends) the rows, cells tab-separated; returns the file's path.</summary>
        internal static string Write(string nameOrPath, IOfficeTable table, bool append)
        {
            string path = Path.IsPathRooted(nameOrPath) ? nameOrPath : Path.Combine(Perception.Common.Office_Controllers.WordController.OutputFolder, Safe(nameOrPath) + ".txt");
            string text = UserTableGrid.TabText((IUserTable)table);
            lock (typeof(OfficeFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (append) File.AppendAllText(path, text, Encoding.UTF8);
                else File.WriteAllText(path, text, Encoding.UTF8);
            }
            return path;
        }

        private static string Safe(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name;
        }
    }
}
