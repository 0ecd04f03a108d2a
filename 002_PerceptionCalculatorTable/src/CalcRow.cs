/*
 * Keeps one row of the calculator table: a list of CalcCell objects, one per grid column, tied to
 * a named pool entry whose data source supplies the row header and x unit. The row only manages
 * state and draws nothing; CalcGridManager supplies the columns and the row index. Two flags carry
 * change state. Setting IsDirty through the property also invalidates every cell, while the pool
 * event handlers and LoadFromXml write the field directly. Save and load go through XmlStorage
 * under fixed element names, and Clear or Dispose release the pool event subscriptions.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using DataSrcManager;
using RecordingInterface;
using Perception.CalculatorTable.Calculations;
   
namespace Perception.CalculatorTable
{
	/// <summary>
	///   Eine CalcRow enthaelt eine Reihe von Zellen der Klasse CalcCell
	///     	Hier wird nur verwaltet, nichts gezeichnet;
	///
	/// </summary>
	public partial class CalcRow : IDisposable
	{
		/// <summary>
		/// Position of this row as reported by the grid manager; -1 when the row has no grid
		/// manager.
		/// </summary>
		public int RowIndex
		{
			get 
			{
				if( m_GridManager == null )
				{
					return -1;
				}
				return m_GridManager.GetRowIndex( this );
			}
		}

		public List<CalcCell> Cells {get{return m_Cells;}}

		public bool IsDirty {get{return m_bIsDirty;}
			// Setting the flag, true or false, requests a redisplay; only setting it true also
			// marks every cell invalid.
			set
			{
				m_bIsDirty = value;
				m_bReDisplay = true;
				if( m_bIsDirty ) 
				{
					for (int i=0; i<m_Cells.Count; i++)
						m_Cells[i].CellStatus = cellstatus.invalid;
				}
			}
		}

		public bool ReDisplay {get{return m_bReDisplay;} set{m_bReDisplay = value;}}

		public CalcGridManager GridManager {get{return m_GridManager;}}

		public string RowHeader { get { return m_RowHeader; } }

		public string PoolEntry
		{
			get { return m_strPoolEntry; }
			// Assigning the same name again does nothing; a new name re-derives RowHeader through
			// setPoolEntry.
			set
			{
				if( m_strPoolEntry == value )
				{
					return;
				}
				m_strPoolEntry = value;
				setPoolEntry();
			}
		}

		//-----------------------------------------------------------
		//    
		// Eigene Member:

		private string                m_strPoolEntry;    // DataSource
		private string                m_RowHeader;
		private List<CalcCell>        m_Cells;
		/// <summary>
		/// Starts true, so a new row reports IsDirty before anything has been loaded.
		/// </summary>
		private bool                  m_bIsDirty = true;
		private bool                  m_bReDisplay;
		private CalcGridManager       m_GridManager;
		private bool                  m_bDisposed;

		//-----------------------------------------------------------
		//    
		// Construction
		          
		public CalcRow( CalcGridManager aGridManager, string aPoolEntry)
		{
			// This runs before m_GridManager is set, which works because setPoolEntry only
			// consults the data manager. A null name equals the initial null field, so the setter
			// returns early and RowHeader stays null.
			PoolEntry = aPoolEntry ;
			m_GridManager = aGridManager;
			m_Cells = new List<CalcCell>();

			CalcCell cell;
			// Creates one cell per grid column, passing column indices 1 through ColCount to
			// GetColumn; with ColCount 3 the list holds cells for columns 1, 2 and 3.
			for (int i = 1; i <= m_GridManager.ColCount; i++)
			{
				cell = new CalcCell( this, m_GridManager.GetColumn( i ) );
				m_Cells.Add( cell );
			}

			// PoolEntryEvents fangen 
			UnHookToPoolEvents();
			// The subscription made here is released by the same unhook call in Delete and Clear.
			HookToPoolEvents();

			// Goes through the property rather than the already-true field, so that ReDisplay is
			// set and every new cell is marked invalid.
			IsDirty = true;
		}
		
		private void Delete()
		{
			UnHookToPoolEvents();
		}

        //-----------------------------------------------------------
        //
        // PoolEntries Events
        //
        private void pe_DataChanged()
		{
			// Writes the field, not IsDirty, so cell statuses and ReDisplay are left as they are.
			m_bIsDirty = true;
		}	   

		private void pe_DataAdded(double StartTime, double EndTime)
		{
			// Same as pe_DataChanged; the time range is not used.
			m_bIsDirty = true;
		}	    

		public string GetXUnit()
		{
			DataSrcManager.PoolEntry poolEntry = GetPoolEntry();
			// Falls back to seconds when there is no pool entry or no data source.
			if ( poolEntry == null  || poolEntry.DataSource == null )
				return "s";

			return poolEntry.DataSource.XUnit;
		}

        private DataSrcManager.PoolEntry GetPoolEntry()
		{

            // A new DataManager is created on each lookup; the as-cast yields null if it does not
            // implement IDataManager.
            var dataManager = new DataManager() as IDataManager;
            if (dataManager == null) return null;

            // Checking EntryExists first avoids indexing an unknown name; unknown names give null.
            if (dataManager.PoolEntries.EntryExists(m_strPoolEntry))
				{
                var poolEntry = dataManager.PoolEntries[m_strPoolEntry];
					if ( poolEntry == null )
						return null;

					return poolEntry;
				}
			return null;
		}

        private IDataSrc GetDataSource()
		{
            var poolEntry = GetPoolEntry();
			if ( poolEntry == null )
				return null;

			return poolEntry.DataSource;
		}

        public bool IsDataSourceDynamic()
        {
            IDataSrc dataSource = GetDataSource();
            if( dataSource == null)
            {
                return false;
            }
            // Only a DYNAMIC status counts; a missing data source answers false.
            return dataSource.Status == DataSourceStatus.DYNAMIC;
        }

        private void setPoolEntry()
		{
            // The header is reset first, so an empty name or an unresolved data source leaves "?";
            // otherwise it becomes the data source's name.
            m_RowHeader = "?";
			if( string.IsNullOrEmpty(m_strPoolEntry) )
			{
				return;
			}

            IDataSrc dataSource = GetDataSource();
			if ( dataSource == null )
			{
				return;
			}
            m_RowHeader = dataSource.Name;
		}

		public void Clear()
		{
			UnHookToPoolEvents();
			for (int i = 0; i < m_Cells.Count; i++)
				m_Cells[i].Clear();

			m_Cells.Clear();
			// Goes through the setter: if the name was not already empty, the header becomes "?".
			PoolEntry = "";
		}
        
		public CalcCell GetCell( int nCol )
		{
			if ( nCol < 0  || nCol >= m_Cells.Count )
			{
				return null;
			}

			// Sonderbehandlung fuer Columns
			// Columns koennen nicht nur geloescht und geaendert werden, sondern auch ausgeblendet werden.
			// nCol zaehlt daher nur die sichtbaren Spalten.
			int VColIndex = -1;
			// nCol counts visible columns only. With cells [hidden, visible, visible] and nCol 1,
			// the counter runs -1, 0, 1, so m_Cells[2] is returned. A hidden cell cannot match,
			// because the counter only takes a new value on a visible cell.
			for (int i = 0; i < m_Cells.Count; i++)
			{
				if (m_Cells[i].GridCol.Visible)
					VColIndex++;

				if (VColIndex == nCol)
				{
					return m_Cells[i];
				}
			}

			// Reached when fewer than nCol+1 columns are visible; the index is then used as a raw
			// position in the list.
			return m_Cells[nCol];
		}

		public CalcCell GetCell( colType aColType)
		{
			// Returns the first cell whose column has the given type, or null if none does.
			for (int i = 0; i < m_Cells.Count; i++)
			{
				if ( m_Cells[i].GridCol.ColType == aColType )
				{
					return m_Cells[i];
				}
			}

			return null;
		}
			
		//-----------------------------------------------------------
		//    
		// IDisposable
		          
		public void Dispose()
		{
			Dispose( true );
			// After explicit disposal the runtime is told not to run finalization for this object.
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// The bDisposing flag is not consulted. The first call unhooks the pool events, and later
		/// calls return at once.
		/// </summary>
		public void Dispose ( Boolean bDisposing )
		{
			if ( m_bDisposed )
				return; 
		
			Delete();

			m_bDisposed = true;
			
			return;
		}


        #region Save/Load

        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            // Any exception from XmlStorage or a cell's SaveToXml makes the method return false,
            // possibly after part of the row has been written.
            try
            {
                // These element names must match those read in LoadFromXml; cells go under Cells
                // as Cell0, Cell1 and so on, in list order.
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "RowHeader", this.m_RowHeader);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "PoolEntry", this.m_strPoolEntry);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "NumberOfCells", m_Cells.Count);
                XmlNode xmlCells = XmlStorage.CreateNode(xmlDoc, xmlParent, "Cells");
                if (xmlCells == null)
                    return false;

                for (int i = 0; i < m_Cells.Count; i++)
                {
                    XmlNode xmlCell = XmlStorage.CreateNode(xmlDoc, xmlCells, "Cell" + i.ToString());
                    m_Cells[i].SaveToXml(xmlDoc, xmlCell);
                }
            }
            catch { return false; };
            return true;
        }

        public bool LoadFromXml(XmlNode xmlNode)
        {
            try
            {
                // Fields are assigned directly, bypassing the PoolEntry setter, so the stored
                // RowHeader is kept rather than re-derived and pool events are not hooked again.
                m_RowHeader = XmlStorage.GetElement(xmlNode, "RowHeader", m_RowHeader);
                m_strPoolEntry = XmlStorage.GetElement(xmlNode, "PoolEntry", m_strPoolEntry);
                int nNoCells = XmlStorage.GetElement(xmlNode, "NumberOfCells", 0);

                XmlNode xmlCells = XmlStorage.GetNode(xmlNode, "Cells");
                if (xmlCells == null)
                    return false;

                CalcCell cell;
                // Saved cells beyond the current list are appended as new cells, while existing
                // cells past the count are left untouched. A missing CellN node returns false with
                // the earlier cells already loaded.
                for (int i = 0; i < nNoCells; i++)
                {
                    XmlNode xmlCell = XmlStorage.GetNode(xmlCells, "Cell" + i.ToString());
                    if (xmlCell == null)
                        return false;

                    if (i >= m_Cells.Count)
                    {
                        cell = new CalcCell(this, m_GridManager.GetColumn(i));
                        m_Cells.Add(cell);
                    }
                    else
                        cell = m_Cells[i];

                    cell.LoadFromXml(xmlCell);
                }
                // Set via the field, so the statuses just loaded into the cells are not
                // overwritten as invalid.
                m_bIsDirty = false;
            }
            catch { return false; };

            return true;
        }
        #endregion Save/Load

        /// <summary>
        /// Applies the status only to cells whose column the grid manager assigns to the given
        /// calculator type; other types change nothing.
        /// </summary>
        public void SetCellStatus(calculatorType aCalculatorType, cellstatus aCellStatus)
        {
            switch (aCalculatorType)
            {
                case calculatorType.MaxMin:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsMaxMinColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                case calculatorType.Statistics:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsStatisticsColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                case calculatorType.AreaEnergy:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsAreaEnergyColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                case calculatorType.PeriodAndCounter:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsWavPeriodAndCounterColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;


                case calculatorType.Pulse:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsWavPulseColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                case calculatorType.StatPeak2PeakA:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsWavStatPeak2PeakAColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                case calculatorType.StatPeak2PeakB:
                    for (int i = 0; i < m_Cells.Count; i++)
                    {
                        if (m_GridManager.IsWavStatPeak2PeakBColumns(m_Cells[i].GridCol))
                            m_Cells[i].CellStatus = aCellStatus;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
