namespace Perception.Sheets.STLVerification
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
    using System.Globalization;

    /// <summary>
	/// This class is a wrapper for Microsoft Excel
	/// </summary>
	class ExcelController
	{

		/// <summary>
		/// These fields are static, so every instance shares one application, workbook and current
		/// sheet. Stopping or releasing through one instance affects all of them.
		/// </summary>
		static object	m_App;
		static object	m_WorkBooks;
		static object	m_WorkBook;
		static object	m_WorkSheets;
		static object	m_WorkSheet;
		int				m_nRowOffSet;
		int				m_nColumnOffSet;
        /// <summary>
        /// Every late-bound call passes this culture, so argument conversion does not depend on the
        /// user's regional settings.
        /// </summary>
        CultureInfo m_ci = new CultureInfo("en-us");

		/// <summary>
		/// constructor of the wrapper
		/// </summary>
		public ExcelController()
		{
			m_nRowOffSet=0;
			m_nColumnOffSet=0;
		}
		
        /// <summary>
        /// Releases Excel object.
        /// </summary>
        internal void ReleaseExcel()
		{
            // References are released child first, sheet before the application, so that no parent
            // is freed while a child still refers to it.
            ReleaseComObject(m_WorkSheet);
            m_WorkSheet = null;
            
            ReleaseComObject(m_WorkSheets);
            m_WorkSheets = null;

            ReleaseComObject(m_WorkBook);
            m_WorkBook=null;
           
            ReleaseComObject(m_WorkBooks);
            m_WorkBooks = null;

            ReleaseComObject(m_App);
            m_App = null;
        }

        /// <summary>
        /// Stops Excel. 
        /// Closes Excel and releases Excel object.
        /// </summary>
        internal void StopExcel()
		{
			if (m_App==null)
			{
				return;
			}

			// Alerts are off during Quit so that the application does not stop on a save prompt.
			DisableAlerts();
            try
            {
                m_App.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, m_App, null, m_ci);
            }
            catch
            {
            }
			EnableAlerts();
			ReleaseExcel();
		}

		
		/// <summary>
        /// Gets Excel instance and activates it.
		/// </summary>
		internal bool StartExcel()
		{
            // An instance that is already attached is reused as it is, without refreshing the
            // workbook or sheet references.
            if (m_App != null)
            {
                return true;
            }

            try
            {
                // A running instance is attached to first. A new one is created only when none is
                // running.
                m_App = Marshal.GetActiveObject("Excel.Application");
            }
            catch
            {
                try
                {
                    m_App = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
                }
                catch
                {
                }
            }

			if (m_App==null)
			{
				return false;
			}

			DisableAlerts();
			ReleaseComObject(m_WorkSheet);
			m_WorkSheet=null;
			ReleaseComObject(m_WorkSheets);
			m_WorkSheets=null;
			ReleaseComObject(m_WorkBook);
			m_WorkBook=null;
			ReleaseComObject(m_WorkBooks);
			m_WorkBooks=null;
            
            try
			{
                m_WorkBooks = m_App.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, m_App, null, m_ci);
                if (m_WorkBooks == null)
                {
                    return false;
                }
                
                // When no workbook is open a new one is added. Otherwise the first workbook is
                // used, and Item is 1-based.
                if ((int)m_WorkBooks.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, m_WorkBooks, null, m_ci) == 0)
                {
                    m_WorkBook = m_WorkBooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, m_WorkBooks, null, m_ci);
                }
                else
                {
                    object[] Params = new Object[1];
                    Params[0] = 1;
                    m_WorkBook = m_WorkBooks.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, m_WorkBooks, Params, m_ci);
                }

                if (m_WorkBook == null)
                {
                    return false;
                }
               
                m_WorkSheets = m_WorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, m_WorkBook, null, m_ci);
                if (m_WorkSheets == null)
                {
                    return false;
                }

                object[] Params1 = new Object[1];
                Params1[0] = true;
                m_App.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, m_App, Params1, m_ci);
            }
			catch
			{
				// Any failure here quits the application, including one that was already running
				// before this call.
				StopExcel();
				return false;
			}
            EnableAlerts();
			return true;
		}

		/// <summary>
		/// Add a worksheet in the opened workbook
		/// </summary>
		/// <param name="Name">name to be used for the added worksheet</param>
		internal void AddSheet(string Name)
		{
			if (null == m_WorkSheets)
			{
				return ;
			}

			DisableAlerts();
            try
            {
                ReleaseComObject(m_WorkSheet);
                m_WorkSheet = null;

                // The added sheet becomes the current sheet. A null Name keeps the default name. A
                // rejected name, such as a duplicate, is ignored and the default name stays.
                m_WorkSheet = m_WorkSheets.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, m_WorkSheets, null, m_ci);
                if (Name != null)
                {
                    object[] Params = new Object[1];
                    Params[0] = Name;
                    m_WorkSheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, m_WorkSheet, Params, m_ci);
                }
            }
            catch
            {
            }
			EnableAlerts();
		}

		/// <summary>
		/// Gets active worksheet of the opened workbook
		/// </summary>
		internal void GetActiveSheet()
		{
            if (m_App == null)
            {
                return;
            }

            DisableAlerts();
            try
            {
                ReleaseComObject(m_WorkSheet);
                m_WorkSheet = null;
                m_WorkSheet = m_App.GetType().InvokeMember("ActiveSheet", BindingFlags.GetProperty, null, m_App, null, m_ci);
            }
            catch
            {
            }
            EnableAlerts();
		}
		
		/// <summary>
		/// Gets worksheet with a given name
		/// </summary>
		/// <param name="Name">name of the worksheet</param>
		/// <returns>true if the seet is found, false otherwise</returns>
		internal bool GetSheet(string Name)
		{
			if (null == m_WorkSheets)
			{
				return false;
			}

            bool Result = false;
			DisableAlerts();

            try
			{
				ReleaseComObject(m_WorkSheet);
				m_WorkSheet=null;
				object[] Params = new Object[1];
				Params[0] = Name ;
                // A missing name throws, so the method returns false and leaves the current sheet
                // null.
                m_WorkSheet = m_WorkSheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, m_WorkSheets, Params, m_ci);
                Result = true;
			}
			catch
			{
                Result = false;
			}
			EnableAlerts();
            return Result;
        }

		/// <summary>
		/// Clears worksheet with a given name
		/// </summary>
		/// <param name="Name">name of the worksheet</param>
		internal void ClearSheet(string Name)
		{
			GetSheet(Name);
            DisableAlerts();
            try
            {
                if (m_WorkSheet != null)
                {
                    object cells = m_WorkSheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, m_WorkSheet, null, m_ci);
                    if (cells != null)
                    {
                        cells.GetType().InvokeMember("Clear", BindingFlags.InvokeMethod, null, cells, null, m_ci);
                    }
                }
                else
                {
                    // When the sheet does not exist it is created under that name instead of being
                    // cleared.
                    AddSheet(Name);
                }
            }
            catch
            {
            }
			EnableAlerts();
		}


        //////////////////////////////////////////////////
		/// <summary>
		/// Posts data in a worksheet starting from a given cell
		/// </summary>
		/// <param name="data">data to be posted</param>
		/// <param name="nRow">initial row</param>
		/// <param name="nColumn">initial column</param>
		public void PostValues(object data, int nRow, int nColumn)
		{
			// Rows and columns are 1-based sheet coordinates.
			m_nRowOffSet=nRow;
			m_nColumnOffSet=nColumn;
			WriteValues(data);
		}

		/// <summary>
		/// Appends data in a worksheet starting from column A and first row free
		/// </summary>
		/// <param name="data">data to be posted</param>
		public void AppendValues(object data)
		{
			m_nColumnOffSet=1;
			// This finds the first empty row in column A, not the row after the last used one. A
			// gap in column A will be overwritten.
			m_nRowOffSet=GetFirstEmptyCell(m_nColumnOffSet);
			WriteValues(data);
		}

		/// <summary>
		/// Copy data in a worksheet starting from the active cell
		/// </summary>
		/// <param name="data">data to be posted</param>
		internal void CopyValues(object data)
		{
			// When there is no active cell, writing starts at row 1, column 1.
			GetActiveCell(out m_nRowOffSet, out m_nColumnOffSet);
			WriteValues(data);
		}


	
		//////////////////////////////////////////////////////////////
		/// <summary>
		/// Copies data ina Excel sheet. The type of the data to be copied could be:
		/// - string
		/// - double[,]
		/// - string[,]
		/// </summary>
		/// <param name="Data">data to be copied</param>
		private int CopyDataToExcell(object Data)
		{
			if (Data == null)
			{
				return 0;
			}

			if (Data is string)
			{
                object Cell=GetCell(m_nRowOffSet,m_nColumnOffSet);
                SetCellAsText(Cell);
                SetValue(Cell, Data);
                ReleaseComObject(Cell);
                return 1;
			}

			int i=0;
            double[,] DataDouble = Data as double[,];
			if (DataDouble != null)
			{
				try
				{
					// Counting from upper bound + 1 assumes zero-based arrays. Element [0,0] lands
					// on the offset cell, so a 3x2 array at offset (5,2) fills rows 5 to 7 and
					// columns 2 to 3.
					int nRowUpperLimit=DataDouble.GetUpperBound(0) +1 ;
					int nColumnUpperLimit=DataDouble.GetUpperBound(1) +1 ;
					for (int j=0; j<nRowUpperLimit; j++)
					{
						for (int k=0; k<nColumnUpperLimit; k++)
						{
                            object Cell = GetCell(j + m_nRowOffSet, k + m_nColumnOffSet);
                            // The text format is set before the value, so the value is entered
                            // into a cell that is already formatted as text.
                            SetCellAsText(Cell);
                            SetValue(Cell, DataDouble[j, k]);
                            // Each cell is released at once so that one COM reference per cell
                            // does not build up over large tables.
                            ReleaseComObject(Cell);
						}
						i++;
					}					
				}
				catch
				{
				}
				return i;
			}
			
            string[,] DataString = Data as string[,];
            if (DataString != null)
            {
				try
				{
					int nRowUpperLimit=DataString.GetUpperBound(0) +1 ;
					int nColumnUpperLimit=DataString.GetUpperBound(1) +1 ;
					for (int j=0; j<nRowUpperLimit; j++)
					{
						for (int k=0; k<nColumnUpperLimit; k++)
						{
                            object Cell = GetCell(j + m_nRowOffSet, k + m_nColumnOffSet);
                            SetCellAsText(Cell);
                            SetValue(Cell, (object)(DataString[j, k]));
                            ReleaseComObject(Cell);
						}
						i++;
					}					
				}
				catch
				{
				}
				return i;
			}
			return 0;
		}

		/// <summary>
		/// Gets coordinates of the active cell
		/// </summary>
		/// <param name="Row">row of the active cell</param>
		/// <param name="Column">column of the active cell</param>
		private void GetActiveCell(out int Row, out int Column)
		{
			Row=1;
			Column=1;
			if (m_App == null)
			{
				return ;
			}

			try
			{
                object ActiveCell = m_App.GetType().InvokeMember("ActiveCell", BindingFlags.GetProperty, null, m_App, null, m_ci);
                if (ActiveCell != null)
                {
                    Row = (int)ActiveCell.GetType().InvokeMember("Row", BindingFlags.GetProperty, null, ActiveCell, null, m_ci);
                    Column = (int)ActiveCell.GetType().InvokeMember("Column", BindingFlags.GetProperty, null, ActiveCell, null, m_ci);
                }
			}
			catch
			{
			}
		}


		/// <summary>
		/// Gets the first empty cell in a given comumn
		/// </summary>
		/// <param name="ColumnIndex">column number</param>
		/// <returns>row with empty cell</returns>
		private int GetFirstEmptyCell(int ColumnIndex)
		{
			// Scans down from row 1. For example, with rows 1 to 4 filled it returns 5.
			int nRow =1;
			while(true)
			{
                object Cell = GetCell(nRow, ColumnIndex);
                if (Cell == null)
                {
                    break;
                }
                bool IsEmpty = IsCellEmpty(Cell);
				ReleaseComObject(Cell);
				if (IsEmpty)
				{
					break;
				}
				nRow++;
			}

			return nRow;
		}

		/// <summary>
		/// Checks cell is empty or not
		/// </summary>
		/// <param name="Cell">Excell cell object</param>
		/// <returns>true if cell is empty, false otherwise</returns>
		private bool IsCellEmpty(object Cell)
		{
			try
			{
                // A cell counts as empty when its Value is null. A failed read, or a missing cell,
                // also counts as empty so that the scan ends.
                if (null == Cell.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, Cell, null, m_ci))
                {
                    return true;
                }

			}
			catch
			{
				return true;
			}
			return false;
		}

		
		/// <summary>
		/// Copies data is formats it accordingly
		/// </summary>
		/// <param name="data">data to be copied</param>
		private void WriteValues(object data)
		{
			DisableAlerts();
			try
			{
                CopyDataToExcell(data);
			}
			catch
			{
			}
			EnableAlerts();
		}

		/// <summary>
		/// Gets Excel cell in a given Excel sheet
		/// </summary>
		/// <param name="nRow">row of the cell</param>
		/// <param name="nColumn">column of the cell</param>
		/// <returns>excell cell object</returns>
        private object GetCell(int nRow, int nColumn)
        {
            object[] Params = new Object[2];
            Params[0] = nRow;
            Params[1] = nColumn;

            object ExcelCell = null;

            try
            {
                // Cells takes 1-based row and column indexes. On failure this returns null.
                ExcelCell = m_WorkSheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, m_WorkSheet, Params, m_ci);
            }
            catch
            {
            }

            return ExcelCell;
        }

		/// <summary>
		/// Formats data in as text
		/// </summary>
		/// <param name="Cell">cell object</param>
        private void SetCellAsText(object Cell)
        {
            object[] Params = new Object[1];
            Params[0] = "@" ;

            try
            {
                Cell.GetType().InvokeMember("NumberFormat", BindingFlags.SetProperty, null, Cell, Params, m_ci);
            }
            catch
            {
            }
        }

		/// <summary>
		/// Write data in a cell
		/// </summary>
		/// <param name="Cell">cell object</param>
		/// <param name="oValue">data</param>
		private void SetValue(object Cell, object oValue)
		{
            object[] Params = new Object[1];
            Params[0] = oValue;

            try
            {
                Cell.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, Cell, Params, m_ci);
            }
            catch
            {
            }
		}

        private void DisableAlerts()
        {
            object[] Params = new Object[1];
            Params[0] = false;

            try
            {
                // When no application is attached the exception is swallowed, so this is a no-op.
                m_App.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, m_App, Params, m_ci);
            }
            catch
            {
            }
        }

        private void EnableAlerts()
        {
            object[] Params = new Object[1];
            Params[0] = true;
            
            try
            {
                m_App.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, m_App, Params, m_ci);
            }
            catch
            {
            }
        }


		//////////////////////////////////////////////////////////////
		/// <summary>
		/// Releases Excel object
		/// </summary>
		/// <param name="Reference">Excel object</param>
		private void ReleaseComObject(object Reference)
		{
			try
			{
				if (Reference != null)
				{
                    // FinalReleaseComObject drops every reference held through this wrapper, so no
                    // holder may use the object afterwards.
                    Marshal.FinalReleaseComObject(Reference);
				}
			}
			catch
			{
			}
			finally
			{
				// This clears only the local parameter. Callers null their own field after the
				// call.
				Reference=null;
			}
		}
	}
}
