using System;
using System.Collections.Generic;
using System.ComponentModel;
using Configuration = System.Configuration;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Runtime.Serialization;
using Perception.Common;
using Perception.Components;
using Perception.Components.Dialog.SetupForms;
using Perception.CalculatorTable.Properties;
using Perception.Interfaces;
using Perception.Library;
using Perception.Controls.Extended_Controls;

namespace Perception.CalculatorTable
{
	/// <summary>
	/// Wraps a model table, indexed from 1, and keeps a DataGridView, indexed from 0, in step with
	/// it through model events.
	/// </summary>
	[Serializable()]
	public class CalculatorBaseTable : UserControl, ITable, ISheetComponent, ISerializable, ISheetComponentDragDrop, ISettings, ICommon
	{
		// ================================================================
		// Constants
		// ================================================================
		private const int Design_Column_Count = 3;
		private const int Design_Row_Count = 10;
		private const RowHeadingSelection Design_Row_Heading_Selection = RowHeadingSelection.LineNumbers;
		private const int Minimum_RowHeader_Width = 24;

		// ================================================================
		// Private data members
		// ================================================================
		private								bool			m_bLocked													= false;
		private								bool			m_bUserEditing												= false;
		private								bool			m_bShowControlName											= true;
		private								bool			m_bShowLineNumbers											= true;
		private								bool			m_bShowRowHeader											= true;
		protected							IUserTable		m_UserTable													= null;
		private								int				m_nFirstColumnWidth											= 90;
		protected 							string			m_strUserName												= Resources.TableName;
		protected 							IProgram		m_Program													= ProgramProvider.Program;
		private								Dictionary<string, ISettingsControl>	m_SettingsControls								= new Dictionary<string, ISettingsControl>();

		// ================================================================
		// Public Events
		// ================================================================
		public event EventHandler													UserNameChanged;
		public event EventHandler													DeleteRequested;
		/// <summary>
		/// Fires when new toolbar items are available
		/// </summary>
		public event System.EventHandler											ToolItemsUpdated;
		/// <summary>
		/// Fires when the dynamic menu needs updating
		/// </summary>
		public event System.EventHandler											RebuildDynamicMenuRequested;

		// ================================================================
		// Component data members
		// ================================================================
		private								System.ComponentModel.IContainer			components;
		protected internal					TitleBarPanel								pnlSidebar;
		protected internal					DataGridView								dataGridView;
		protected internal					DoubleBufferedPanel							pnlMain;
		private								System.Windows.Forms.ToolTip				toolTip1;

		// ================================================================
		// Property signatures
		// ================================================================
		[Browsable(false)]
		public								string										TypeName													{ get { return Resources.IDS_TYPE_TABLE;	} }

		[Browsable(true), DefaultValue(true)]
		public								bool										ShowControlName								
        {
			get
			{
				return m_bShowControlName;
			}

			set
			{
				m_bShowControlName										= value;
				pnlSidebar.ShowControlName								= m_bShowControlName;
			}
		}
        [Browsable( true ), DefaultValue( "UserTable" )]
		public								string										UserName
        {
            get
            {
                return m_strUserName;
            }

            set
            {
                // UserNameChanged is raised only when the name actually changes.
                if ( value != m_strUserName )
                {
                    m_strUserName = value;
                    if ( pnlSidebar != null ) {
                        pnlSidebar.Name = m_strUserName;
                        pnlSidebar.Invalidate();
                    }
                    if ( UserNameChanged != null ) {
                        UserNameChanged( this, EventArgs.Empty );
                    }
                } // end if
            }
        }
		[Browsable(true), DefaultValue(false)]
        public								bool										TableLocked
        {
            get
            {
                return m_bLocked;                                           
            }

            set
            {
                // Locking also makes the grid read-only, so cells cannot be edited while locked.
                if ( value != m_bLocked )
                {
                    m_bLocked											= value;
                    pnlSidebar.ControlLocked							= m_bLocked;
					dataGridView.ReadOnly								= m_bLocked;
                } // End if
            }
        }
		[Browsable(true), DefaultValue(true)]
		public								bool										ShowLineNumbers
		{
			get
			{
				return m_bShowLineNumbers;
			}
			set
			{
				if(value != m_bShowLineNumbers)
				{
					m_bShowLineNumbers = value;
					UpdateRowNumbering();
				} // end if
			}
		}
		[Browsable(true), DefaultValue(true)]
		public								bool										ShowRowHeader
		{
			get
			{
				return m_bShowRowHeader;
			}

			set
			{
				if(value != m_bShowRowHeader)
				{
					m_bShowRowHeader									= value;
					dataGridView.RowHeadersVisible						= m_bShowRowHeader;
				}
			}
		}
		[Browsable(true), DefaultValue(Design_Column_Count)]
		public								int											TableColumnCount
		{
			get
			{
				return m_UserTable.ColumnCount;
			}
			set
			{
				// Columns are added or removed one at a time at the end, and each change raises
				// the model's column events, which keep the grid in step.
				if (value > m_UserTable.ColumnCount)
				{
					while (value > m_UserTable.ColumnCount)
					{
						m_UserTable.AddColumn();
					}
				}
				else if (value < m_UserTable.ColumnCount)
				{
					while (value < m_UserTable.ColumnCount)
					{
						// With 1-based indices, Columns[ColumnCount] is the last column.
						IColumn col = m_UserTable.Columns[m_UserTable.ColumnCount];
						m_UserTable.RemoveColumn(col);
					}
				}
			}
		}
		[Browsable(true), DefaultValue(Design_Row_Count)]
		public								int											TableRowCount
		{
			get
			{
				return m_UserTable.RowCount;
			}
			set
			{
				if (value > m_UserTable.RowCount)
				{
					while (value > m_UserTable.RowCount)
					{
						m_UserTable.AddRow();
					}
				}
				else if (value < m_UserTable.RowCount)
				{
					while (value < m_UserTable.RowCount)
					{
						// With 1-based indices, Rows[RowCount] is the last row.
						IRow row = m_UserTable.Rows[m_UserTable.RowCount];
						m_UserTable.RemoveRow(row);
					}
				}
			}
		}





		// ================================================================
		// Constructs and destructors
		// ================================================================
		/// <summary>
		/// Initializes the spreadsheet object.
		/// </summary>
		public CalculatorBaseTable(string userName)
		{
			// The model must exist before Construct, because Construct subscribes to its events.
			// Rows and columns added below then flow into the grid through those handlers.
			m_UserTable												= new UserTableGrid();

			Construct();
			
			UserName												= userName;
			// The UserName setter only touches the sidebar when the value differs from the current
			// one. A name equal to the default would otherwise leave the sidebar showing its
			// designer name.
			pnlSidebar.Name											= UserName;

			// Meets minimum per row: add columns
			while (m_UserTable.ColumnCount < GetDefaultColumnCount())
			{
				m_UserTable.AddColumn();
			}
				
			// Meets minimum per column: add rows
			while (m_UserTable.RowCount < GetDefaultRowCount())
			{
				m_UserTable.AddRow();
			}

			// Sets the row heading style
			RowHeadingSelection rowheading							= GetDefaultRowHeading();
			// Goes through the properties so their setters update the grid. The setters act only
			// on a change of value.
			SetRowHeading(rowheading);

			// Synchs the tables
			SyncWithDataGrid();
		}

		/// <summary>
		/// Creates a default user table
		/// </summary>
		public CalculatorBaseTable():this("CalculatorBaseTable")
		{
		}

		/// <summary>
		/// Contruct can be called from the constructor or deserialization
		/// </summary>
		protected CalculatorBaseTable(SerializationInfo info,	StreamingContext c ) 
		{
			// Deserialize runs first so that Construct hooks the restored model. Keys missing from
			// the stream keep the field initializer values.
			Deserialize(info, c);
			Construct();

			// The restored flags were written straight to the fields, bypassing the setters, so
			// they are pushed to the controls by hand here.
			pnlSidebar.Name											= UserName;
			pnlSidebar.ShowControlName								= ShowControlName;
			pnlSidebar.ControlLocked								= TableLocked;
			dataGridView.RowHeadersVisible							= ShowRowHeader;
			dataGridView.ReadOnly									= TableLocked;

			SyncWithDataGrid();
		}
		
		// Set the row heading style based on a RowHeading enum value param
    	private void SetRowHeading(RowHeadingSelection rowheader)
		{
			switch(rowheader)
			{
				case RowHeadingSelection.RowHeading:
				    ShowRowHeader									= true;
					ShowLineNumbers									= false;
					break;
				case RowHeadingSelection.None:
					ShowRowHeader									= false;
					ShowLineNumbers									= false;
					break;
				case RowHeadingSelection.LineNumbers:
				default:
					ShowRowHeader									= true;
					ShowLineNumbers									= true;
					break;
			} // end switch
		}

		/// <summary>
		/// Construction
		/// </summary>
        private void Construct()
		{
			InitializeComponent();
			HookDataGridViewEvents();
			HookUserTableEvents();
		}

		/// <summary>
		/// Syncrhonizes the table with the DataGridView control.
		/// </summary>
		public void SyncWithDataGrid()
		{
			// Synch/Parity check rows and columns between tables
			while (dataGridView.Columns.Count < m_UserTable.ColumnCount)
			{
				dataGridView.Columns.Add(new UserTableColumn());
			}

			while (dataGridView.Rows.Count < m_UserTable.RowCount)
			{
				dataGridView.RowCount++;
			}

			// Populate cells in new rows and columns
			foreach (IRow row in m_UserTable.Rows)
			{
				foreach (ICell cell in row.Cells)
				{
					UserTable_CellChanged(cell);
				}
			}

			foreach (IColumn column in m_UserTable.Columns)
			{
				UserTable_ColumnAlignmentChanged(column);
			}
		}

		/// <summary>
		/// Resets the user table
		/// </summary>
		private void ResetUserTable()
		{
			// The grid is emptied before the model is swapped, so no grid row refers to the old
			// model. Unlike the constructor, only one row is guaranteed here, not the default row
			// count.
			dataGridView.RowCount									= 0;
			dataGridView.ColumnCount								= 0;
			if (m_UserTable!= null)
			{
				// The handlers are removed from the old model before it is dropped, so its events
				// no longer reach this control.
				UnhookUserTableEvents();
				m_UserTable											= null;
			}

			m_UserTable												= new UserTableGrid();
			
			HookUserTableEvents();
			// Meets minimum per row: add columns
			while (m_UserTable.ColumnCount < GetDefaultColumnCount())
			{
				m_UserTable.AddColumn();
			}
				
			// Meets minimum per column: add rows
			while (m_UserTable.RowCount < 1)
			{
				m_UserTable.AddRow();
			}

			// Pad the number of columns with blank/empty columns
			while (dataGridView.Columns.Count < m_UserTable.ColumnCount)
			{
				dataGridView.Columns.Add(new UserTableColumn());
			}

			// pad the number of rows with blank/empty rows
			while (dataGridView.Rows.Count < m_UserTable.RowCount)
			{
				dataGridView.RowCount++;
			}
		}

		/// <summary>
		/// Returns the default number of columns (per setup form)
		/// </summary>
		private int GetDefaultColumnCount()
		{
			try
			{
				if ((m_Program != null) && (m_Program.ApplicationSettings != null))
				{	// the application exists, and has settings
				    // Any failure, such as a missing key or a stored value that is not a boxed
				    // int, falls through to the design default of 3.
				    return (int)m_Program.ApplicationSettings.Settings["UserTableDefaultColumnCount"];
				}
			}
			catch
			{
				// unable to retrieve the default column count - ignore
			}
			return Design_Column_Count;
		}

		/// <summary>
		/// Returns the default number of rows (per setup form)
		/// </summary>
		private int GetDefaultRowCount()
		{
			try
			{
				if ((m_Program != null) && (m_Program.ApplicationSettings != null))
				{	// the application exists, and has settings
					// Any failure falls back to the design default of 10 rows.
					return (int)m_Program.ApplicationSettings.Settings["UserTableDefaultRowCount"];
				}
			}
			catch
			{
				// unable to retrieve the default row count - ignore
			}
			return Design_Row_Count;
		}

		/// <summary>
		/// Returns the default row heading style (per setup form)
		/// </summary>
		private RowHeadingSelection GetDefaultRowHeading()
		{
			try
			{
				if ((m_Program != null) && (m_Program.ApplicationSettings != null))
				{	// the application exists, and has settings
					// Any failure falls back to line numbers.
					return (RowHeadingSelection) m_Program.ApplicationSettings.Settings["UserTableDefaultRowHeading"];
				}
			}
			catch
			{
				// unable to retrieve the default row heading - ignore
			}
			return Design_Row_Heading_Selection;
		}

		/// <summary>
		/// Updates the row numbering for the left-hand grid
		/// </summary>
		private void UpdateRowNumbering()
		{
			// Line numbers and the alternating background both depend on row position, so every
			// row is redone after any add or remove. Numbers are 1-based: grid row 0 shows "1".
			for (int row = 0; row < dataGridView.Rows.Count; row++)
			{
				dataGridView.Rows[row].HeaderCell.Value = (m_bShowLineNumbers) ? (row+1).ToString() : null;
				if (row%2 == 0)
				{
					dataGridView.Rows[row].DefaultCellStyle.BackColor = SystemColors.Window;	
				}
				else
				{
					dataGridView.Rows[row].DefaultCellStyle.BackColor = SystemColors.ControlLight;						
				}
			}
		}

		/// <summary>
		/// Determines whether the user DataGridView has selected a row
		/// </summary>
		private bool HasSelectedRow()
		{
			return (dataGridView.SelectedRows.Count == 1);
		}

		/// <summary>
		/// Determines whether the user DataGridView has selected a cell
		/// </summary>
		private bool HasSelectedCell()
		{
			// True only for exactly one cell when no whole row is selected.
			return (dataGridView.SelectedCells.Count == 1) && (!HasSelectedRow());
		}

		/// <summary>
		/// Unselect any selected cells
		/// </summary>
		private void UnselectCells(bool updateMenu)
		{
			dataGridView.ClearSelection();
		}

		/// <summary>
		/// Converts a DataGrid alignment to office coordinates
		/// </summary>
		/// <param name="alignment"></param>
		/// <returns></returns>
		private HorizontalAlign ConvertAlignment(DataGridViewContentAlignment alignment)
		{
			// Only the horizontal part is kept. TopRight, MiddleRight and BottomRight all become
			// Right, and any other value becomes Left.
			switch (alignment)
			{
				case DataGridViewContentAlignment.BottomLeft:
				case DataGridViewContentAlignment.MiddleLeft:
				case DataGridViewContentAlignment.TopLeft:
					return HorizontalAlign.Left;
				case DataGridViewContentAlignment.BottomCenter:
				case DataGridViewContentAlignment.MiddleCenter:
				case DataGridViewContentAlignment.TopCenter:
					return HorizontalAlign.Center;
				case DataGridViewContentAlignment.BottomRight:
				case DataGridViewContentAlignment.MiddleRight:
				case DataGridViewContentAlignment.TopRight:
					return HorizontalAlign.Right;
				default:
					return HorizontalAlign.Left;
			}
		}

		/// <summary>
		/// Converts an office alignment to a DataGrid alignment
		/// </summary>
		/// <param name="alignment"></param>
		/// <returns></returns>
		private DataGridViewContentAlignment ConvertAlignment(HorizontalAlign alignment)
		{
			// The vertical position is always Middle, so a round trip turns TopRight into
			// MiddleRight. Unknown values map to MiddleLeft.
			switch (alignment)
			{
				case HorizontalAlign.Left:
					return DataGridViewContentAlignment.MiddleLeft;
				case HorizontalAlign.Center:
					return DataGridViewContentAlignment.MiddleCenter;
				case HorizontalAlign.Right:
					return DataGridViewContentAlignment.MiddleRight;
				default:
					return DataGridViewContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// Returns the empty row from the bottom on a user table
		/// </summary>
		/// <returns></returns>
		private int GetEmptyRowFromBottom()
		{
			// Starts one past the last row and walks up while the row above is empty. With 10 rows
			// where row 7 has text and rows 8 to 10 are empty, this returns 8. If every row is
			// empty it stops at 1.
			int row = m_UserTable.RowCount+1;
			while((row > 1) && (IsRowEmpty(row-1)))
			{
				row--;
			}
			return row;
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
		/// Returns true if no characters in the original text of a cell
		/// </summary>
		private bool IsCellEmpty(ICell cell)
		{
			return string.IsNullOrEmpty(cell.OriginalText);
		}

		/// <summary>
		/// Returns true if no cells on the row have characters in their original text
		/// </summary>
		/// <returns></returns>
		private bool IsRowEmpty(IRow row)
		{
			// A row with no cells counts as empty.
			bool empty = true;
			foreach (ICell cell in row.Cells)
			{
				empty = empty && IsCellEmpty(cell);
			}
			return empty;
		}

		/// <summary>
		/// Returns true if no cells on the column have characters in their original text
		/// </summary>
		/// <returns></returns>
		private bool IsColumnEmpty(IColumn column)
		{
			bool empty = true;
			foreach (ICell cell in column.Cells)
			{
				empty = empty && IsCellEmpty(cell);
			}
			return empty;
		}

		/// <summary>
		/// Returns true if no cells on the table have characters in their original text
		/// </summary>
		/// <returns></returns>
		private bool IsTableEmpty(IUserTable table)
		{
			// A table with no rows counts as empty.
			bool empty = true;
			foreach (IRow row in table.Rows)
			{
				empty = empty && IsRowEmpty(row);
			}
			return empty;
		}

		/// <summary>
		/// Delete the table
		/// </summary>
		private void DeleteUserTableAsync(object sender, EventArgs e)
		{
			if (DeleteRequested != null)
			{
				DeleteRequested(sender, e);
			}
		}

		/// <summary>
		/// Sets the focus on a click to the control
		/// </summary>
		private void ChildPanelPanel_Click(object sender, System.EventArgs e)
		{
			Focus();
		}

		/// <summary>
		/// Updates row numbering when added
		/// </summary>
		private void DataGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			UpdateRowNumbering();
		}

		/// <summary>
		/// Updates row numbering when deleted
		/// </summary>
		private void DataGridView_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			UpdateRowNumbering();
		}

		/// <summary>
		/// Suppress the removal of a row - clear it instead
		/// </summary>
		private void DataGridView_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
		{
			e.Cancel = true;
			// The grid row is never removed, so the grid and model keep the same row count. Only
			// the matching model row (grid index + 1) is cleared.
			m_UserTable.Rows[e.Row.Index + 1].Clear();
		}

		/// <summary>
		/// Allow ESC hot key to deselect cells
		/// </summary>
		private void DataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Escape)
			{
				UnselectCells(true);
			}
		}

		/// <summary>
		/// Prevents re-sizing to a negative or zero width
		/// from the table (mainly by outside sources)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataGridView_RowHeadersWidthChanged(object sender, EventArgs e)
		{
			// Widths under 24 are forced back up to 24, so the row header stays wide enough to
			// show.
			if (dataGridView.RowHeadersWidth < Minimum_RowHeader_Width)
			{	// Cannot be less than the minimum width (or else we lose a row header)
				dataGridView.RowHeadersWidth = Minimum_RowHeader_Width;
			}
		}

		/// <summary>
		/// Deletes the user table
		/// </summary>
		protected void DeleteUserTable_Click(object sender, System.EventArgs e)
		{
			// Make sure to do this asynchronously
			BeginInvoke(new EventHandler(DeleteUserTableAsync), new Object[] {this, e});
		}

		/// <summary>
		/// Clears all cells in the table
		/// </summary>
		private void ClearTable_Click(object sender, System.EventArgs e)
		{
			m_UserTable.ClearTable();
		}

		/// <summary>
		/// Sets the font of a selected cell range
		/// </summary>
		/// <param name="newFont"></param>
		private void SetFontSelectedCells(Font newFont)
		{
			foreach (DataGridViewCell selectedCell in dataGridView.SelectedCells)
			{
				// Grid indices are 0-based and model indices 1-based, so grid cell (0, 0) maps to
				// model Rows[1].Cells[1].
				ICell cell = m_UserTable.Rows[selectedCell.RowIndex+1].Cells[selectedCell.ColumnIndex+1];
				if (cell != null)
				{
					cell.Font			= newFont;
				}
			}
		}

		/// <summary>
		/// Called when a row is added
		/// </summary>
		/// <param name="itfRow"></param>
		private void UserTable_RowAdded(IRow itfRow)
		{
			int row								= itfRow.Index;
			if (row < m_UserTable.RowCount)
			{
				// A row inside the current range is inserted at its 0-based grid position. A row
				// whose index equals RowCount was appended and takes the else branch.
				dataGridView.Rows.Insert(row-1, new Object[] {});
			}
			else
			{
				dataGridView.RowCount++;
			}
		}

		/// <summary>
		/// Called when a column is added
		/// </summary>
		/// <param name="itfColumn"></param>
		private void UserTable_ColumnAdded(IColumn itfColumn)
		{
			int column							= itfColumn.Index;
			if (column < m_UserTable.ColumnCount)
			{
				// Same rule as rows: a middle column goes in at Index - 1, and a trailing column
				// is appended.
				dataGridView.Columns.Insert(column - 1, new UserTableColumn());
			}
			else
			{
				dataGridView.Columns.Add(new UserTableColumn());
			}
		}

		/// <summary>
		/// Called when a row is removed
		/// </summary>
		/// <param name="itfRow"></param>
		private void UserTable_RowRemoved(IRow itfRow)
		{
			// Model indices run from 1 to Count. Anything outside that has no grid row, so nothing
			// is removed.
			if ((itfRow.Index > 0) && (itfRow.Index <= dataGridView.Rows.Count))
			{
				dataGridView.Rows.RemoveAt(itfRow.Index - 1);
			}
		}

		/// <summary>
		/// Called when a column is removed
		/// </summary>
		/// <param name="itfColumn"></param>
		private void UserTable_ColumnRemoved(IColumn itfColumn)
		{
			// Only model indices 1 to Count map to an existing grid column.
			if ((itfColumn.Index > 0) && (itfColumn.Index <= dataGridView.Columns.Count))
			{
				dataGridView.Columns.RemoveAt(itfColumn.Index - 1);
			}
		}

		/// <summary>
		/// Called when a cell changes
		/// </summary>
		/// <param name="itfCell"></param>
		private void UserTable_CellChanged(ICell itfCell)
		{
			// Model events may arrive on another thread. The update is re-posted to the UI thread,
			// because grid cells may only be touched there.
			if (InvokeRequired)
			{
				BeginInvoke(new UserTable_CellEvent(UserTable_CellChanged), new Object[] {itfCell});
				return;
			}
			
			int row								= itfCell.Row.Index;
			int column							= itfCell.Column.Index;

			// An empty grid, for example straight after ResetUserTable zeroes it, has no cell to
			// update.
			if (dataGridView.Rows.Count < 1)
			{
				return;
			}

			try
			{
				// The model indexes rows and columns from 1 and the grid from 0, so model cell
				// (row 3, column 2) is grid cell Rows[2].Cells[1]. Every lookup between the two
				// must apply this offset.
				DataGridViewCell cell			= dataGridView.Rows[row-1].Cells[column-1];
				if (!m_bUserEditing)
				{
					cell.Value					= itfCell.ParsedText;
				}
				cell.Style.Font					= itfCell.Font;
				// Row height is recomputed after the font is applied, so a larger font is not
				// clipped. Row resizing by the user is turned off.
				cell.OwningRow.Height			= cell.OwningRow.GetPreferredHeight(row-1, DataGridViewAutoSizeRowMode.AllCells, false);
			}
			catch 
			{
				// May have just been deleted
			}
		}

		/// <summary>
		/// Called when a column's alignment changes
		/// </summary>
		/// <param name="itfColumn"></param>
		private void UserTable_ColumnAlignmentChanged(IColumn itfColumn)
		{
			dataGridView.Columns[itfColumn.Index - 1].DefaultCellStyle.Alignment = ConvertAlignment(itfColumn.Alignment);
		}

		/// <summary>
		/// Unhooks all events for the datagridview
		/// </summary>
		private void UnhookDataGridViewEvents()
		{
			try
			{
				dataGridView.RowsAdded				-= new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridView_RowsAdded);
				dataGridView.RowsRemoved			-= new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView_RowsRemoved);
				dataGridView.UserDeletingRow		-= new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridView_UserDeletingRow);
				dataGridView.KeyDown				-= new KeyEventHandler(DataGridView_KeyDown);
				dataGridView.RowHeadersWidthChanged -= new EventHandler(DataGridView_RowHeadersWidthChanged);
			}
			catch {}
		}

		/// <summary>
		/// Hooks all events for the datagrid view
		/// </summary>
		private void HookDataGridViewEvents()
		{
			// Unhook first to make sure we aren't hooking twice
			UnhookDataGridViewEvents();

			try
			{
				dataGridView.RowsAdded				+= new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridView_RowsAdded);
				dataGridView.RowsRemoved			+= new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView_RowsRemoved);
				dataGridView.UserDeletingRow		+= new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridView_UserDeletingRow);
				dataGridView.KeyDown				+= new KeyEventHandler(DataGridView_KeyDown);
				dataGridView.RowHeadersWidthChanged += new EventHandler(DataGridView_RowHeadersWidthChanged);
			}
			catch {}
		}

		/// <summary>
		/// Remove hooks to all UserTable events
		/// </summary>
		private void UnhookUserTableEvents()
		{
			try
			{
				m_UserTable.RowAdded				-= new UserTable_RowEvent(this.UserTable_RowAdded);
				m_UserTable.ColumnAdded				-= new UserTable_ColumnEvent(this.UserTable_ColumnAdded);
				m_UserTable.RowRemoved				-= new UserTable_RowEvent(this.UserTable_RowRemoved);
				m_UserTable.ColumnRemoved			-= new UserTable_ColumnEvent(this.UserTable_ColumnRemoved);
				m_UserTable.CellChanged				-= new UserTable_CellEvent(this.UserTable_CellChanged);
				m_UserTable.ColumnAlignmentChanged	-= new UserTable_ColumnEvent(this.UserTable_ColumnAlignmentChanged);
			}
			catch {}
		}
		
		/// <summary>
		/// Re-hooks up to UserTable events
		/// </summary>
		private void HookUserTableEvents()
		{
			// Unhook first to make sure we aren't hooking twice
			UnhookUserTableEvents();
			try
			{
				m_UserTable.RowAdded				+= new UserTable_RowEvent(this.UserTable_RowAdded);
				m_UserTable.ColumnAdded				+= new UserTable_ColumnEvent(this.UserTable_ColumnAdded);
				m_UserTable.RowRemoved				+= new UserTable_RowEvent(this.UserTable_RowRemoved);
				m_UserTable.ColumnRemoved			+= new UserTable_ColumnEvent(this.UserTable_ColumnRemoved);
				m_UserTable.CellChanged				+= new UserTable_CellEvent(this.UserTable_CellChanged);
				m_UserTable.ColumnAlignmentChanged	+= new UserTable_ColumnEvent(this.UserTable_ColumnAlignmentChanged);
			}
			catch {}
		}

		/// <summary>
		/// Passes notification messages on to the base control
		/// </summary>
		/// <param name="m"></param>
		protected override void OnNotifyMessage(System.Windows.Forms.Message m)
		{
			base.OnNotifyMessage(m);
		}

		/// <summary>
		/// Get the default username from the resources
		/// </summary>
		public static string GetDefaultUserName()
		{
			return Resources.TableName;
		}

		bool ISheetComponent.IsActive { get; set;}
		event EventHandler ISheetComponent.Enter
		{
			add
			{
				// Forwards to the control's own Enter event, so sheet code subscribes directly to
				// Control.Enter.
				this.Enter += value;
			}
			remove
			{
				this.Enter -= value;
			}
		}
		/// <summary>
		/// Must be a public event to handle drag/drop into and out of sheets
		/// </summary>
		public event MouseEventHandler									ComponentMouseDown;
		protected virtual void OnComponentMouseDown(object sender, MouseEventArgs e)
		{
			if (ComponentMouseDown != null)
			{
				ComponentMouseDown(this, e);
			} // end if
		}
		/// <summary>
		/// Must be a public event to handle drag/drop into and out of sheets
		/// </summary>
		public event MouseEventHandler									ComponentMouseMove;
		protected virtual void OnComponentMouseMove(object sender, MouseEventArgs e)
		{
			// Only a left-button move is forwarded, so a drag can start only with the left button.
			if ((e.Button == MouseButtons.Left) && (ComponentMouseMove != null))
			{
				ComponentMouseMove(this, e);
			} // end if
		}

		public event DragEventHandler ComponentDragEnter;
		private void OnComponentDragEnter (object sender, DragEventArgs e)
		{
            ComponentDragEnter?.Invoke(this, e);
		}

		public event DragEventHandler ComponentDragDrop;
		private void OnComponentDragDrop(object sender, DragEventArgs e)
		{
			if (ComponentDragDrop != null)
			{
				ComponentDragDrop(this, e);
			} // end if
		}

		public event DragEventHandler ComponentDragOver;
		private void OnComponentDragOver(object sender, DragEventArgs e)
		{
			if (ComponentDragOver != null)
			{
				ComponentDragOver(this, e);
			} // end if
		}

		public event EventHandler ComponentDragLeave;
		private void OnComponentDragLeave(object sender, EventArgs e)
		{
			if (ComponentDragLeave != null)
			{
				ComponentDragLeave(this, e);
			} // end if
		}

		[Browsable(false)]
		public 		                   IUserTable UserTable
		{
			get 
			{
				return m_UserTable;	 // To have full manipulation over the UserTable object
			}
		}

		/// <summary>
		/// Performs the work of serializing the object
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These keys must match the ones read in Deserialize. A renamed key falls back
			// silently to the default on load.
			info.AddValue("UserName", m_strUserName);
			info.AddValue("UserTable", m_UserTable);
			info.AddValue("FirstWidth", m_nFirstColumnWidth);
			info.AddValue("Locked", m_bLocked);
			info.AddValue("ShowControlName", m_bShowControlName);
			info.AddValue("ShowLineNumbers", m_bShowLineNumbers);
			info.AddValue("ShowRowHeader", m_bShowRowHeader);
		}

		/// <summary>
		/// Gets a value from the info object or default if it cannot be done
		/// </summary>
		/// <returns></returns>
		private T GetValueDef<T>(SerializationInfo info, string identifier, T defaultValue)
		{
			try
			{
				// Any failure, including a name not present in the stream or a type mismatch,
				// returns the given default.
				return (T)info.GetValue(identifier, typeof(T));
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Gets/sets values from info param
		/// </summary>
		/// <param name="info"></param>
		/// <param name="c"></param>
		private void Deserialize(SerializationInfo info, StreamingContext c)
		{
			m_strUserName											= GetValueDef<string>(info, "UserName", m_strUserName);
			m_UserTable												= GetValueDef<IUserTable>(info, "UserTable", m_UserTable);
			m_nFirstColumnWidth										= GetValueDef<int>(info, "FirstWidth", m_nFirstColumnWidth);
			m_bLocked												= GetValueDef<bool>(info, "Locked", m_bLocked);
			m_bShowControlName										= GetValueDef<bool>(info, "ShowControlName", m_bShowControlName);
			m_bShowLineNumbers										= GetValueDef<bool>(info, "ShowLineNumbers", m_bShowLineNumbers);
			m_bShowRowHeader										= GetValueDef<bool>(info, "ShowRowHeader", m_bShowRowHeader);
		}

		[Browsable(false)]
		public System.Configuration.ApplicationSettingsBase Settings
		{
			// Returns the shared application-wide settings instance, not a per-table copy.
			get { return Properties.Settings.Default; }
		}

		public void PostLoad() { }

		[Browsable(false)]
		public Dictionary<string, ISettingsControl> SettingControls
		{
			get { return m_SettingsControls; }
		}

		public virtual bool CanExecute(CommonOption Option)
		{
			return false;
		}

		/// <summary>
		/// Called when options are cut
		/// </summary>
		public void Cut()
		{
		}

		/// <summary>
		/// Called when ctrl-c is pressed
		/// </summary>
		public void Copy()
		{
			// Copies the datagridview selection
			DataObject dataGridViewClipboard = dataGridView.GetClipboardContent();

			// Also stores the original text to our own copy-handling format
			List<string> copiedText = new List<string>();
			foreach (DataGridViewCell selectedCell in dataGridView.SelectedCells)
			{
				// Same offset as the rest of the control: grid row 0 is model row 1. The texts are
				// collected in the order SelectedCells yields them.
				ICell cell			= m_UserTable.Rows[selectedCell.RowIndex+1].Cells[selectedCell.ColumnIndex+1];
				copiedText.Add(cell.OriginalText);
			}
			// If anything was copied, save it for later
			if (copiedText.Count > 0)
			{
				// The unformatted original texts are stored under a separate format alongside the
				// grid's own clipboard content.
				dataGridViewClipboard.SetData("Perception.Components.Table.Original", copiedText);
			}

			// Set our combined clipboard data
			try
			{
				// Clipboard errors, for example when another process holds the clipboard, are
				// ignored.
				Clipboard.Clear();
				Clipboard.SetDataObject(dataGridViewClipboard);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Called when ctrl-v is pressed
		/// </summary>
		public void Paste()
		{
		}

		/// <summary>
		/// Called when the default values are requested
		/// </summary>
		public void Default()
		{
		}

		/// <summary>
		/// Called when options are printed
		/// </summary>
		public void Print(PrintOption Option)
		{
		}

		/// <summary>
		/// Handles right-clicking
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView_MouseDown(object sender, MouseEventArgs e)
		{
			// 1) Determine where the user actually right-clicked
			DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);
			// Clicking anywhere other than a cell or row header clears the selection.
			if ((hit.Type != DataGridViewHitTestType.Cell) && (hit.Type != DataGridViewHitTestType.RowHeader))
			{
				// 6) unselect all cells when clicking outside of bounds
				UnselectCells(true);
			}

			// 5) If the user right-clicked on a cell...
			if ((e.Button == MouseButtons.Right) && (hit.Type == DataGridViewHitTestType.Cell))
			{	
				// Quit if the cell is already selected
				if (dataGridView.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Selected)
				{
					return;
				}
				
				// If not, select it
				UnselectCells(true);
				// Otherwise the right-clicked cell becomes the only selected cell.
				dataGridView.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Selected = true;
			}
		}
		
		/// <summary>
		/// Occurs when the dynamic menu is removed from the visible menu
		/// </summary>
		public virtual void UpdateMenuItems()
		{
		}

		/// <summary>
		/// Gets the items for the dynamic menu
		/// </summary>
		/// <returns></returns>
		public virtual ToolStripItem[] GetDynamicMenu()
		{
			return null;
		}

		/// <summary>
		/// Gets the items for the dynamic tool bar
		/// </summary>
		/// <returns></returns>
		public virtual ToolStripItem[] GetDynamicToolBar()
		{
			return null;
		}

		/// <summary>
		/// Called to update the dynamic menu
		/// </summary>
		public void UpdateDynamicMenuStatus()
		{
			// Fire the event that the window menu should update
			if (RebuildDynamicMenuRequested != null)
			{
				RebuildDynamicMenuRequested(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called to update the dynamic menu
		/// </summary>
		public void UpdateDynamicToolBarStatus()
		{
			// Fire the event that the window menu should update
			if (RebuildDynamicMenuRequested != null)
			{
				RebuildDynamicMenuRequested(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Clears the table and releases hooks to the table
				ClearTable_Click(this, EventArgs.Empty);

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlSidebar = new TitleBarPanel();
            this.pnlMain = new Controls.Extended_Controls.DoubleBufferedPanel();
            this.dataGridView = new DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSidebar
            // 
            this.pnlSidebar.AllowDrop = true;
            this.pnlSidebar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSidebar.Location = new System.Drawing.Point(0, 0);
            this.pnlSidebar.Name = "pnlSidebar";
            this.pnlSidebar.Size = new System.Drawing.Size(25, 245);
            this.pnlSidebar.TabIndex = 2;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dataGridView);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(25, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(217, 245);
            this.pnlMain.TabIndex = 1;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(217, 245);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // CalculatorBaseTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlSidebar);
            this.Name = "CalculatorBaseTable";
            this.Size = new System.Drawing.Size(242, 245);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Custom Column header class to prevent out blank title bar (like a standard DataGrid)
		/// </summary>
		internal class UserTableColumn : DataGridViewColumn
		{
			// ================================================================
			// Constructs and destructors
			// ================================================================
			public UserTableColumn () : base (new UserTableCell()) {}

			// ================================================================
			// Public override members
			// ================================================================
			public override DataGridViewCell CellTemplate
			{
				get { return base.CellTemplate; }
				set
				{
					// Ensure that the cell used for the template is a UserTableCell.
					if (value != null &&
						!value.GetType().IsAssignableFrom(typeof(UserTableCell)))
						throw new InvalidCastException("Must be a UserTableCell");
					base.CellTemplate = value;
				}
			}
		}
		
		/// <summary>
		/// Custom DataGridViewCell
		/// </summary>
		internal class UserTableCell : DataGridViewTextBoxCell
		{
			// ================================================================
			// Public override methods
			// ================================================================
			public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
				(DataGridView.EditingControl as UserTableEditingControl).Text = Convert.ToString(Value);
			}

			// ================================================================
			// Public override properties
			// ================================================================
			public override System.Type EditType
			{
				get { return typeof(UserTableEditingControl); }
			}
		}

		/// <summary>
		/// Custom edit control for UserTable Cells
		/// </summary>
		internal class UserTableEditingControl : TextBox, IDataGridViewEditingControl
		{
			// ================================================================
			// Member data
			// ================================================================
			DataGridView										m_DataGridView;			// (IDataGridViewEditingControl)
			bool												m_bValueChanged;		// (IDataGridViewEditingControl)
			int													m_nRowIndex;			// (IDataGridViewEditingControl)

			// ================================================================
			// Constructs and destructors
			// ================================================================
			public UserTableEditingControl()
            {
            }

            // ================================================================
            // IDataGridViewEditingControl members
            // ================================================================
            public object EditingControlFormattedValue
			{
				get { return Text; }
				// Non-string values are ignored and leave the text unchanged.
				set { if (value is string) Text = value.ToString(); }
			}
			
			public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
			{
				return EditingControlFormattedValue;
			}
			
			public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
			{
				Font = dataGridViewCellStyle.Font;
				ForeColor = dataGridViewCellStyle.ForeColor;
				BackColor = dataGridViewCellStyle.BackColor;
			}

			public int EditingControlRowIndex
			{
				get { return m_nRowIndex; }
				set { m_nRowIndex = value; }
			}
			
			public bool EditingControlWantsInputKey(System.Windows.Forms.Keys key, bool dataGridViewWantsInputKey)
			{
				// Let the text box handle keys that must be handled internally
				switch (key & Keys.KeyCode)
				{
					// Valid characters for "Q" command
					case Keys.Left:
					case Keys.Right:
					case Keys.Home:
					case Keys.End:
					case Keys.D1:
					case Keys.D3:
					case Keys.D4:
					case Keys.D5:
					case Keys.D7:
					case Keys.D9:
					case Keys.Decimal:
					case Keys.OemQuotes:
					case Keys.OemPeriod:
					case Keys.Q:
						return true;
				}
			    return false;
			}
			
			public void PrepareEditingControlForEdit(bool selectAll)
			{
				// No preparation needs to be done.
			}
			
			public bool RepositionEditingControlOnValueChange
			{
				get { return false; }
			}
			
			public DataGridView EditingControlDataGridView
			{
				get { return m_DataGridView; }
				set { m_DataGridView = value; }
			}

			public bool EditingControlValueChanged
			{
				get { return m_bValueChanged; }
				set { m_bValueChanged = value; }
			}

			protected override void OnTextChanged(EventArgs e)
			{
				m_bValueChanged = true;
				if (m_DataGridView != null)
				{
					m_DataGridView.NotifyCurrentCellDirty(true);
				}
				base.OnTextChanged(e);
			}

			public Cursor EditingPanelCursor
			{
				get { return Cursor; }
			}
		}
	}

}
