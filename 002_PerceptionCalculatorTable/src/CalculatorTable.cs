/*
 * Shows calculation results in a Windows Forms table control. A CalcGridManager holds the rows,
 * columns and cells, and this control mirrors them into UserTable and its dataGridView, colouring
 * each cell by its status and by whether its row is even or odd. Calculations run through the
 * manager, whose events may arrive off the UI thread, so each handler re-posts itself with
 * BeginInvoke before it copies job results into the matching cells, drives the progress bar and
 * refreshes the interval label and three user data sources. Layout changes go through
 * LinkTableToManager, which rebuilds the columns, then the rows and row headers, optionally
 * recalculates, and then paints every cell. The setup is saved as the manager's GridManager XML,
 * both through ISerializable and through SaveToXml/LoadFromXml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml;

using Perception.Components;
using Perception.Interfaces;
using Perception.CalculatorTable.Calculations;


namespace Perception.CalculatorTable
{
    public class CalculatorTable : CalculatorBaseTable, ICalculatorTable, ITable, ISheetComponent, ISerializable, ISheetComponentDragDrop
    {
        /// <summary>
        /// Owns the model behind the grid. It is created in Construct before any event handler can
        /// run, and every layout, paint and persistence method reads it.
        /// </summary>
        private CalcGridManager m_CalcGridManager = null;

        /// <summary>
        /// Set by CleanUp so that repeated Dispose calls remove the registered user data sources
        /// only once.
        /// </summary>
        private bool m_bDisposed = false;

        /// <summary>
        /// Returns the table name from the resources; a host can use it as the initial UserName.
        /// </summary>
        public static string GetDefaultUserName()
        {
            return Perception.CalculatorTable.Properties.Resources.CalculatorTableName;
        }

        public CalcGridManager CalcGridManager { get { return m_CalcGridManager; } }

        /// <summary>
        /// Shows or hides the Delete entry of the control's own context menu.
        /// </summary>
        public bool ShowDeleteMenuItem
        {
            get { return micDeleteTable.Visible; }
            set { micDeleteTable.Visible = value; }
        }

        /// <summary>
        /// Each status has an even-row colour from settings and an odd-row colour derived from it
        /// in Construct, so that adjacent rows alternate in shade.
        /// </summary>
        private Color m_CellColorBackgroundDisabledEven = Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorBackgroundDisabled;
        private Color m_CellColorBackgroundDisabledOdd;
        private Color m_CellColorBackgroundInvalidEven = Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorBackgroundInvalid;
        private Color m_CellColorBackgroundInvalidOdd;

        private Color m_CellColorBackgroundInvalidatedEven = Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorBackgroundInvalidated;
        private Color m_CellColorBackgroundInvalidatedOdd;

        private Color m_CellColorBackgroundCalculatingEven = Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorBackgroundCalculating;
        private Color m_CellColorBackgroundCalculatingOdd;


        /// <summary>
        /// Kept as a field; no method shown here reads or writes it.
        /// </summary>
        private ILO.Engine.RmOpenRecordings m_OpenRecordings = null;
        /// <summary>
        /// These three data sources are created lazily in UpdateCalculationIntervalStatus and are
        /// removed again in CleanUp.
        /// </summary>
        private Perception.UserVariables.NumericalDataSource m_BeginTime = null;
        private Perception.UserVariables.NumericalDataSource m_EndTime = null;
        private Perception.UserVariables.StringDataSource m_CalculationInterval = null;


        public CalculatorTable() : base()
        {
            // Construct must run before anything else because it creates the manager and the grid
            // controls that the rest of the class dereferences.
            Construct();
        }


        protected CalculatorTable(SerializationInfo info, StreamingContext c) : base()
        {
            // Construct runs first so that m_CalcGridManager exists when Deserialize calls Clear
            // and LoadFromXml on it.
            Construct();
            Deserialize(info, c);
        }


        private void Construct()
        {
            // Every odd-row colour is its even-row colour passed through ColorHelper.Darker with
            // 10f. These lines run before InitializeComponent, so they depend only on the settings
            // values.
            m_CellColorBackgroundDisabledOdd = Perception.Common.Helpers.ColorHelper.Darker(m_CellColorBackgroundDisabledEven, 10f);
            m_CellColorBackgroundInvalidOdd = Perception.Common.Helpers.ColorHelper.Darker(m_CellColorBackgroundInvalidEven, 10f);
            m_CellColorBackgroundInvalidatedOdd = Perception.Common.Helpers.ColorHelper.Darker(m_CellColorBackgroundInvalidatedEven, 10f);
            m_CellColorBackgroundCalculatingOdd = Perception.Common.Helpers.ColorHelper.Darker(m_CellColorBackgroundCalculatingEven, 10f);

            InitializeComponent();

            // Starts as a bare, read-only grid with one table row; the real row and column counts
            // are set later by AddRows and InitColumns.
            ShowLineNumbers = false;
            ShowRowHeader = false;
            dataGridView.ShowCellToolTips = true;
            TableRowCount = 1;
            SyncWithDataGrid();
            dataGridView.ReadOnly = true;
            dataGridView.AllowDrop = false;

            //  Create a new CalcGridManager and set Event Handlers...
            m_CalcGridManager = new CalcGridManager(this);
            // JobCalculationStarted is routed to the same handler as JobCalculationFinished, so a
            // job's current values are written as soon as it starts as well as when it ends.
            m_CalcGridManager.OnCalculationStarted += new EventHandler(OnCalculationStarted);
            m_CalcGridManager.OnCalculationFinished += new EventHandler(OnCalculationFinished);
            m_CalcGridManager.JobCalculationStarted += new CalcJobEventHandler(JobCalculationFinished);
            m_CalcGridManager.JobCalculationFinished += new CalcJobEventHandler(JobCalculationFinished);
            m_CalcGridManager.ProgressChanged += new ProgressChangedEventHandler(CalculationProgressChanged);
            m_CalcGridManager.OnReDrawRow += new ReDrawRowEventHandler(ReDrawRowRequest);
            // Lets a user's column resize be stored back into the manager, so the width survives a
            // rebuild and is saved with the setup.
            dataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(ColumnWidthChanged);
        }


        public override ToolStripItem[] GetDynamicMenu()
        {
            // Returns null while the control is being torn down, so callers must handle a missing
            // menu.
            if (IsDisposed || Disposing)
                return null;

            UpdateMenuItems();
            // A ToolStripItem belongs to one strip at a time. Once a host has placed the returned
            // items in its own menu, this strip is empty and the seven menu items are added back
            // before the copy. The two separators are not re-added.
            if (DynamicContextMenuStrip.Items.Count == 0)
            {
                DynamicContextMenuStrip.Items.AddRange(new ToolStripItem[] { dymi_Calculate, dymi_PostToExcel, dymi_AppendToExcel, dymi_CopyToExcel, dymi_PostToWord, dymi_TableProperties, dymi_CopyToClipboard });
            }

            // The items are copied into a new array so the caller does not iterate the strip's
            // live collection.
            ToolStripItem[] items = new ToolStripItem[DynamicContextMenuStrip.Items.Count];
            DynamicContextMenuStrip.Items.CopyTo(items, 0);
            return items;
        }


        private bool m_bCalculatorTableEnabled = true;
        public bool CalculatorTableEnabled
        {
            get
            {
                return m_bCalculatorTableEnabled;
            }

            set
            {
                m_bCalculatorTableEnabled = value;
            }
        }

        #region ISerializeable
        /// <summary>
        /// Stores only two strings: the UserName and the inner XML of a GridManager node built by
        /// GetCalcGridManagerSetup. No grid contents or results are stored.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserName", UserName);

            info.AddValue("CalcGridManager", GetCalcGridManagerSetup());
        }


        /// <summary>
        /// Rebuilds a GridManager node around the stored XML so that the manager can load it in the
        /// same way as in LoadFromXml.
        /// </summary>
        private void Deserialize(SerializationInfo info, StreamingContext c)
        {
            UserName = info.GetString("UserName");

            string calcGridManager = info.GetString("CalcGridManager");

            //  Create Xml document for Settings...
            XmlDocument doc = new XmlDocument();
            // The XML header template must contain a CalcTable_Data node. If that node or the
            // created GridManager node is missing, the method returns and the manager keeps its
            // default setup.
            doc.LoadXml(Perception.CalculatorTable.Properties.Resources.XMLHeader_template);

            //  Create Elements...
            XmlNode root = XmlStorage.GetNode(doc, "CalcTable_Data");
            if (root == null)
                return;

            XmlNode gridManager = XmlStorage.CreateNode(doc, root, "GridManager");
            if (gridManager == null)
                return;

            gridManager.InnerXml = calcGridManager;

            // Clears the manager before loading, so the stored setup replaces the current one and
            // is not merged with it.
            m_CalcGridManager.Clear();
            m_CalcGridManager.LoadFromXml(gridManager);
        }


        /// <summary>
        /// Serializes the manager into a scratch document built from the header template and
        /// returns only the GridManager node's inner XML. It returns an empty string when the
        /// template lacks CalcTable_Data or the node cannot be created.
        /// </summary>
        public string GetCalcGridManagerSetup()
        {
			XmlDocument StateDoc = new XmlDocument();
            StateDoc.LoadXml(Perception.CalculatorTable.Properties.Resources.XMLHeader_template);

            //  Create calculator table node
            XmlNode root = XmlStorage.GetNode(StateDoc, "CalcTable_Data");
            if (root == null)
                return "";
            
			XmlNode gridManager = XmlStorage.CreateNode(StateDoc, root, "GridManager");
			if (gridManager == null)
				return "";

            m_CalcGridManager.SaveToXml(StateDoc, gridManager);

            return gridManager.InnerXml;
        }
        #endregion


        /// <summary>
        /// Writes the manager under a new GridManager child of xmlParent. It returns false only
        /// when that node cannot be created.
        /// </summary>
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            XmlNode gridManagerNode = XmlStorage.CreateNode(xmlDoc, xmlParent, "GridManager");
            if (gridManagerNode == null)
                return false;

            m_CalcGridManager.SaveToXml(xmlDoc, gridManagerNode);

            return true;
        }


        public bool LoadFromXml(XmlNode xmlNode)
        {
            // The manager is cleared before the GridManager node is looked up, so a document
            // without that node leaves an empty table and returns false.
            m_CalcGridManager.Clear();

            XmlNode gridManagerNode = XmlStorage.GetNode(xmlNode, "GridManager");
            if (gridManagerNode == null)
                return false;
            
            return m_CalcGridManager.LoadFromXml(gridManagerNode);
        }


        /// <summary>
        /// Grid column 0 holds the row headers, so its width goes to RowHeaderWidth. Any other grid
        /// column index n goes to GetVisibleColumn(n), the same numbering InitColumns uses when it
        /// places visible columns.
        /// </summary>
        void ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_CalcGridManager == null)
                return;

            if (e.Column.Index == 0)
            {
                m_CalcGridManager.RowHeaderWidth = e.Column.Width;
                return;
            }

            m_CalcGridManager.GetVisibleColumn(e.Column.Index).Width = e.Column.Width;
        }

        /// <summary>
        /// May be raised from a calculation thread. BeginInvoke re-queues the call on the UI thread
        /// and returns at once; the second pass then repaints every cell of the row.
        /// </summary>
        void ReDrawRowRequest(object sender, CalcRowEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ReDrawRowEventHandler(ReDrawRowRequest), new object[] { sender, e });
                return;
            }

			for (int i = 0; i < e.CalculatorRow.Cells.Count; i++)
				ShowCellInDataGrid(e.CalculatorRow.Cells[i]);
		}

        /// <summary>
        /// Any percentage strictly between 1 and 99 switches the bar to marquee. For example, 50
        /// turns marquee on, and 0 or 100 resets the bar to continuous, value 0 and disabled. The
        /// style check keeps repeated updates from re-setting the style each time.
        /// </summary>
        void CalculationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
			if (InvokeRequired)
			{
				BeginInvoke(new ProgressChangedEventHandler(CalculationProgressChanged), new object[] { sender, e });
				return;
			}

			if (e.ProgressPercentage > 1 && e.ProgressPercentage < 99)
			{
				if (progressBar1.Style != ProgressBarStyle.Marquee)
				{
					progressBar1.Style = ProgressBarStyle.Marquee;
					progressBar1.Enabled = true;
				}
			}
			else if (progressBar1.Style == ProgressBarStyle.Marquee)
				DisableProgresBar();
        }

        /// <summary>
        /// Puts the bar back to the state given in InitializeComponent: continuous, empty and
        /// disabled.
        /// </summary>
        void DisableProgresBar()
        {
            progressBar1.Value = 0;
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.Enabled = false;
        }


        /// <summary>
        /// Refreshes the interval label and the data sources when a run begins, because the
        /// manager's interval settings may have changed since the last run.
        /// </summary>
        void OnCalculationStarted(object sender, EventArgs e)
        {
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(OnCalculationStarted), new object[] { sender, e });
				return;
			}

			UpdateCalculationIntervalStatus();
		}

        void OnCalculationFinished(object sender, EventArgs e)
        {
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(OnCalculationFinished), new object[] { sender, e });
				return;
			}

			UpdateCalculationIntervalStatus();
			DisableProgresBar();
        }

        /// <summary>
        /// Runs on the UI thread after re-posting. It dispatches on the job's calculator type and
        /// casts the job to its concrete class. Types not listed are ignored, and both peak-to-peak
        /// variants share one handler that takes the target column.
        /// </summary>
        void JobCalculationFinished(object sender, CalcJobEventArgs e)
        {
			if (InvokeRequired)
			{
				BeginInvoke(new CalcJobEventHandler(JobCalculationFinished), new object[] { sender, e });
				return;
			}

			switch (e.CalculatorJob.CalculatorType)
            {
                case calculatorType.MaxMin:
                    MaxMinCalculationFinished(e.CalculatorJob as MaxMinCalculatorJob);
                    break;
                case calculatorType.Statistics:
                    StatisticsCalculationFinished(e.CalculatorJob as StatisticsCalculatorJob);
                    break;
                case calculatorType.AreaEnergy:
                    AreaEnergyCalculationFinished(e.CalculatorJob as AreaEnergyCalculatorJob);
                    break;
                case calculatorType.PeriodAndCounter:
                    PeriodAndCounterCalculationFinished(e.CalculatorJob as PeriodAndCounterCalculatorJob);
                    break;
                case calculatorType.Pulse:
                    PulseCalculationFinished(e.CalculatorJob as PulseCalculatorJob);
                    break;
                case calculatorType.StatPeak2PeakA:
                    StatPeak2PeakCalculatorFinished(e.CalculatorJob as StatPeak2PeakCalculatorJob, colType.PeakPeakA);
                    break;
                case calculatorType.StatPeak2PeakB:
                    StatPeak2PeakCalculatorFinished(e.CalculatorJob as StatPeak2PeakCalculatorJob, colType.PeakPeakB);
                    break;
            }
        }


        /// <summary>
        /// All three pulse values share the job's single Units. A column the row does not contain
        /// comes back from GetCell as null and is skipped, and the same holds for every FinishedXXX
        /// handler below.
        /// </summary>
        private void PulseCalculationFinished(PulseCalculatorJob aCalcJob)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell;

            cell = row.GetCell(colType.RiseTime);
            if (cell != null)
            {
                cell.Value = aCalcJob.RiseTime;
                cell.Units = aCalcJob.Units;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.FallTime);
            if (cell != null)
            {
                cell.Value = aCalcJob.FallTime;
                cell.Units = aCalcJob.Units;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.PulseTime);
            if (cell != null)
            {
                cell.Value = aCalcJob.PulseTime;
                cell.Units = aCalcJob.Units;
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// Period and frequency carry their own units. Cycles is a plain count, so its units are
        /// set to an empty string.
        /// </summary>
        private void PeriodAndCounterCalculationFinished(PeriodAndCounterCalculatorJob aCalcJob)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell;

            cell = row.GetCell(colType.Period);
            if (cell != null)
            {
                cell.Value = aCalcJob.Period;
                cell.Units = aCalcJob.PeriodUnits;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.Frequency);
            if (cell != null)
            {
                cell.Value = aCalcJob.Frequency;
                cell.Units = aCalcJob.FrequencyUnits;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.Cycles);
            if (cell != null)
            {
                cell.Value = aCalcJob.Cycles;
                cell.Units = "";
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// Area and energy each take their own unit string from the job.
        /// </summary>
        private void AreaEnergyCalculationFinished(AreaEnergyCalculatorJob aCalcJob)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell;

            cell = row.GetCell(colType.AreaUnderCurve);
            if (cell != null)
            {
                cell.Value = aCalcJob.AreaUnderCurve;
                cell.Units = aCalcJob.AreaUnits;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.EnergyUnderCurve);
            if (cell != null)
            {
                cell.Value = aCalcJob.EnergyUnderCurve;
                cell.Units = aCalcJob.EnergyUnits;
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// RMS, sigma and mean all share the job's single Units value.
        /// </summary>
        private void StatisticsCalculationFinished(StatisticsCalculatorJob aCalcJob)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell;

            cell = row.GetCell(colType.RMS);
            if (cell != null)
            {
                cell.Value = aCalcJob.RMS;
                cell.Units = aCalcJob.Units;
				ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.Sigma);
            if (cell != null)
            {
                cell.Value = aCalcJob.Sigma;
                cell.Units = aCalcJob.Units;
                ShowCellInDataGrid(cell);
            }

            cell = row.GetCell(colType.Mean);
            if (cell != null)
            {
                cell.Value = aCalcJob.Mean;
                cell.Units = aCalcJob.Units;
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// Value-type results (max, min and peak-to-peak) take YUnits. Positions (MinPos, MaxPos)
        /// take XUnits, since they lie on the recording's X axis.
        /// </summary>
        private void MaxMinCalculationFinished(MaxMinCalculatorJob aCalcJob)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell;
            cell = row.GetCell(colType.Max);
            if (cell != null)
            {
                cell.Value = aCalcJob.Max;
                cell.Units = aCalcJob.YUnits;
                ShowCellInDataGrid(cell);
            }
            cell = row.GetCell(colType.Min);
            if (cell != null)
            {
                cell.Value = aCalcJob.Min;
                cell.Units = aCalcJob.YUnits;
                ShowCellInDataGrid(cell);
            }
            cell = row.GetCell(colType.MinPos);
            if (cell != null)
            {
                cell.Value = aCalcJob.MinPos;
                cell.Units = aCalcJob.XUnits;
                ShowCellInDataGrid(cell);
            }
            cell = row.GetCell(colType.MaxPos);
            if (cell != null)
            {
                cell.Value = aCalcJob.MaxPos;
                cell.Units = aCalcJob.XUnits;
                ShowCellInDataGrid(cell);
            }
            cell = row.GetCell(colType.PeakPeak);
            if (cell != null)
            {
                cell.Value = aCalcJob.PeakPeak;
                cell.Units = aCalcJob.YUnits;
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// Writes the single Peak2Peak value into whichever peak-to-peak column
        /// JobCalculationFinished chose, A or B.
        /// </summary>
        private void StatPeak2PeakCalculatorFinished(StatPeak2PeakCalculatorJob aCalcJob, colType aColType)
        {
            CalcRow row = aCalcJob.CalcRow;
            CalcCell cell = row.GetCell(aColType);
            if (cell != null)
            {
                cell.Value = aCalcJob.Peak2Peak;
                cell.Units = aCalcJob.YUnits;
                ShowCellInDataGrid(cell);
            }
        }


        /// <summary>
        /// Paints one model cell. The cell's grid row index r and column index c map to
        /// UserTable.Rows[r + 1].Cells[c + 1]. A disabled cell wins over any status. Otherwise the
        /// status picks the colours, and a valid cell uses either its level colours or its normal
        /// colours. The text is written last in every path.
        /// </summary>
        private void ShowCellInDataGrid(CalcCell aCalcCell)
        {
            int rowNr = aCalcCell.GridRow.RowIndex;
            int colNr = aCalcCell.ColIndex;

            // Skips cells with a negative column index and rows at or beyond UserTable.RowCount,
            // so a model larger than the current grid does not index past it.
            if (colNr < 0)
                return;
            if (rowNr >= UserTable.RowCount)
                return;
            var cell = UserTable.Rows[rowNr + 1].Cells[colNr + 1];
            if (cell == null)
                return;
            if (!aCalcCell.Enabled)
            {
                // Row parity picks the shade. For example, rowNr 4 uses the even colour and rowNr
                // 5 uses the darker odd colour from Construct.
                if ((rowNr % 2)==0)           // even
                    SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundDisabledEven);
                else                            // odd
                    SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundDisabledOdd);
                SetTextCell(cell, aCalcCell.StringValue);
                return;
            }

            switch (aCalcCell.CellStatus)
            {
                case cellstatus.invalid:
                    if ((rowNr % 2)==0)           // even
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundInvalidEven);
                    else                            // odd
						SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundInvalidOdd);
                    break;

                case cellstatus.invalidated:
                    if ((rowNr % 2)==0)           // even
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundInvalidatedEven);
                    else                            // odd
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundInvalidatedOdd);
                    break;

                case cellstatus.calculating:
                    if ((rowNr % 2)==0)           // even
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundCalculatingEven);
                    else                            // odd
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundCalculatingOdd);
                    break;

				case cellstatus.valid:
                    // With level checking on, the cell's own level colours replace the normal
                    // ones, and there is a separate background for odd rows.
                    if (aCalcCell.LevelChecking)
                    {
						if ((rowNr % 2) == 0)           // even
							SetCellColorAndFont(cell, aCalcCell.Font, aCalcCell.LevelFontColor, aCalcCell.LevelBackgroundColor);
						else                            // odd
							SetCellColorAndFont(cell, aCalcCell.Font, aCalcCell.LevelFontColor, aCalcCell.LevelBackgroundColorOdd);
					}
					else
                    {
						if ((rowNr % 2) == 0)           // even
							SetCellColorAndFont(cell, aCalcCell.Font, aCalcCell.FontColorNormal, aCalcCell.BackgroundColorNormal);
						else                            // odd
							SetCellColorAndFont(cell, aCalcCell.Font, aCalcCell.FontColorNormal, aCalcCell.BackgroundColorNormalOdd);
					}
					break;

                case cellstatus.disabled:
                    if ((rowNr % 2) == 0)           // even
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundDisabledEven);
                    else                            // odd
                        SetCellColorAndFont(cell, aCalcCell.Font, Perception.CalculatorTable.Properties.Settings.Default.Cell_ColorFontInvalid, m_CellColorBackgroundDisabledOdd);
                    break;

                // Any status not listed falls back to black text on white.
                default:
                    SetCellColorAndFont(cell, aCalcCell.Font, Color.Black, Color.White);
                    break;
            }
            SetTextCell(cell, aCalcCell.StringValue);
        }


        /// <summary>
        /// Recreates the manager if needed, builds columns, then rows and row headers, optionally
        /// starts a calculation, paints all cells and refreshes the interval status. ShowData runs
        /// after Calculate, so it paints whatever state the cells hold at that moment.
        /// </summary>
        public void LinkTableToManager(bool bRecalculate)
        {
            if (m_CalcGridManager == null)
                m_CalcGridManager = new CalcGridManager(this);

            InitGrid();
            AddRows();

            if (bRecalculate)
                Calculate();

            ShowData();

            UpdateCalculationIntervalStatus();
        }


        /// <summary>
        /// Appends units with a space unless the number text already ends in a letter. For example,
        /// "12.5" with "s" gives "12.5 s", and "12.5m" with "s" gives "12.5ms".
        /// </summary>
        private string AddUnits(string cVal, string cUnits)
        {
            int iLen = cVal.Length;
            if (char.IsLetter(cVal[iLen - 1]))
            {
                return cVal + cUnits;
            }
            else
            {
                return cVal + " " + cUnits;
            }
        }


        /// <summary>
        /// double.MinValue and double.MaxValue are treated as an open begin and end. When both are
        /// open, or the interval is not limited, the label reads complete recording; otherwise each
        /// bound is formatted to 4 decimals with units.
        /// </summary>
        private void UpdateCalculationIntervalStatus()
        {
            double begin;
            double end;
            string cUnits = m_CalcGridManager.XUnits;

            if(m_CalcGridManager.CalculationIntervalLimited)
            {
                m_CalcGridManager.GetStartEndValues(out begin, out end);
                string strBegin;
                string strEnd;

                if (begin == double.MinValue)
                    strBegin = "Begin recording";
                else
                    strBegin = AddUnits(Perception.Core.Conversion.FloatingPoint.ConvertDoubleToStringDecAcc(begin, 4, m_CalcGridManager.XUnits), cUnits);

                if (end == double.MaxValue)
                    strEnd = "end recording";
                else
                    strEnd = AddUnits(Perception.Core.Conversion.FloatingPoint.ConvertDoubleToStringDecAcc(end, 4, m_CalcGridManager.XUnits), cUnits);

                if ((begin == double.MinValue) && (end == double.MaxValue))
                    lblCalculationInterval.Text = Perception.CalculatorTable.Properties.Resources.CALC_INTERVAL_COMPLETRECORDING;
                else
                    lblCalculationInterval.Text = string.Format(Perception.CalculatorTable.Properties.Resources.CALC_INTERVAL_FROM_TO,
                        strBegin,
                        strEnd);
            }
            else
            {
                lblCalculationInterval.Text = Perception.CalculatorTable.Properties.Resources.CALC_INTERVAL_COMPLETRECORDING;
                begin = double.MinValue;
                end = double.MaxValue;
            }

            // Register begin and end times for re-use in other components
            if (m_BeginTime == null)
            {
                var UDS = Perception.UserVariables.UserDataSources.Instance;
                m_BeginTime = UDS.CreateNumber("CalculatorTable." + UserName + ".BeginTime", "BeginTime");
            }
            if (m_BeginTime != null)
            {
                m_BeginTime.Value = begin;
                m_BeginTime.Units = cUnits;
            }

            if (m_EndTime == null)
            {
                var UDS = Perception.UserVariables.UserDataSources.Instance;
                m_EndTime = UDS.CreateNumber("CalculatorTable." + UserName + ".EndTime", "EndTime");
            }
            if (m_EndTime != null)
            {
                m_EndTime.Value = end;
                m_EndTime.Units = cUnits;
            }

            if (m_CalculationInterval == null)
            {
                var UDS = Perception.UserVariables.UserDataSources.Instance;
                m_CalculationInterval = UDS.CreateString("CalculatorTable." + UserName + ".CalculationInterval", "CalculationInterval");
            }
            if (m_CalculationInterval != null)
            {
                // Other components read the same text the status label shows.
                m_CalculationInterval.Value = lblCalculationInterval.Text;
            }
        }


        /// <summary>
        /// Rebuilds columns and rows from the manager and repaints. It does not recalculate and
        /// does not refresh the interval label.
        /// </summary>
        public void ReDraw()
        {
            InitColumns();
            AddRows();
            ShowData();
        }


        /// <summary>
        /// Paints every model row. A null row is filled with the manager's NaNCellText at UserTable
        /// row i + 2 and column j + 2, skipping the header row and the row-header column.
        /// </summary>
        public void ShowData()
        {
            if (m_CalcGridManager == null)
                return;

            int iNrRows = m_CalcGridManager.RowCount;
            int iNrCols = m_CalcGridManager.ColCount;

            for (int i = 0; i < iNrRows; i++)
            {
				CalcRow row = m_CalcGridManager.GetRow(i);

                if (row == null)
                {
                    for (int j = 0; j < iNrCols; j++)
                    {
                        Perception.Components.ICell cell = UserTable.Rows[i + 2].Cells[j + 2];
                        SetTextCell(cell, m_CalcGridManager.NaNCellText);
                    }
                    continue;
                }

                // Indexes cells by model column position, and ShowCellInDataGrid then places each
                // cell by its own row and column indexes.
                for (int j = 0; j < iNrCols; j++)
                {
                    CalcCell calcCell = row.GetCell(j);
                    ShowCellInDataGrid(calcCell);
                }
            }
        }


        /// <summary>
        /// Empties the grid first. With no manager or zero model rows the grid stays empty, and
        /// columns and headers are not rebuilt.
        /// </summary>
        private void AddRows()
        {
            dataGridView.Rows.Clear();

            if (m_CalcGridManager == null)
                return;

            int iNrRows = m_CalcGridManager.RowCount;

            if (iNrRows < 1)
                return;

            // One header row plus one row per model row. For example, 3 model rows give
            // TableRowCount 4.
            TableRowCount = iNrRows + 1;
            SyncWithDataGrid();

            // Columns are rebuilt after the row count changes, so that the header row and its
            // tooltips exist again before the row headers are drawn.
            InitColumns();
            DrawRowHeaders();
        }


        /// <summary>
        /// UserTable row i (from 2 to RowCount + 1) shows model row i − 2 in its first column, and
        /// its tooltip goes on dataGridView row i − 1. The loop stops early if the table has fewer
        /// rows than the model.
        /// </summary>
        private void DrawRowHeaders()
        {
            if (m_CalcGridManager == null)
                return;

            int iNrRows = m_CalcGridManager.RowCount;
            for (int i = 2; i <= iNrRows + 1; i++)
            {
                if (i > UserTable.RowCount)
                    return;

				Perception.Components.ICell cell = UserTable.Rows[i].Cells[1];
                CalcRow row = m_CalcGridManager.GetRow(i - 2);

                if (row != null)
                {
                    SetTextCell(cell, row.RowHeader, m_CalcGridManager.RowHeaderFont);
                    dataGridView.Rows[i - 1].Cells[0].ToolTipText = row.PoolEntry;
                }

                SetCellBackColor(cell, SystemColors.ActiveBorder);
            }
        }


        /// <summary>
        /// UserTable indexes are one-based and dataGridView indexes are zero-based, so both are
        /// reduced by 1. A fresh style is built from the old one, so the other style settings are
        /// kept. The same mapping and copy apply to the three helpers below.
        /// </summary>
        private void SetCellForeColor(ICell aCell, Color aForeColor)
        {
            int iCol = aCell.Column.Index - 1;
            int iRow = aCell.Row.Index - 1;

            if ((iCol < dataGridView.ColumnCount) && (iRow < dataGridView.RowCount))
            {
                DataGridViewCell DGVCell = dataGridView.Rows[iRow].Cells[iCol];
                DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle(DGVCell.Style);

                DGVStyle.ForeColor = aForeColor;

                DGVCell.Style = DGVStyle;
            }
        }


        private void SetCellBackColor(ICell aCell, Color aBackColor)
        {
            int iCol = aCell.Column.Index - 1;
            int iRow = aCell.Row.Index - 1;

            if ((iCol < dataGridView.ColumnCount) && (iRow < dataGridView.RowCount))
            {
                DataGridViewCell DGVCell = dataGridView.Rows[iRow].Cells[iCol];
                DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle(DGVCell.Style);

                DGVStyle.BackColor = aBackColor;

                DGVCell.Style = DGVStyle;
            }
        }


        private void SetCellColor(ICell aCell, Color aForeColor, Color aBackColor)
        {
            int iCol = aCell.Column.Index - 1;
            int iRow = aCell.Row.Index - 1;

            if ((iCol < dataGridView.ColumnCount) && (iRow < dataGridView.RowCount))
            {
                DataGridViewCell DGVCell = dataGridView.Rows[iRow].Cells[iCol];
                DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle(DGVCell.Style);

                DGVStyle.ForeColor = aForeColor;
                DGVStyle.BackColor = aBackColor;

                DGVCell.Style = DGVStyle;
            }
        }


        /// <summary>
        /// The font is set on the UserTable cell unconditionally, but colours and font reach the
        /// dataGridView cell only when the mapped indexes are within the grid.
        /// </summary>
        private void SetCellColorAndFont(ICell aCell, Font aFont, Color aForeColor, Color aBackColor)
        {
            int iCol = aCell.Column.Index - 1;
            int iRow = aCell.Row.Index - 1;

            aCell.Font = aFont;

            if ((iCol < dataGridView.ColumnCount) && (iRow < dataGridView.RowCount))
            {
                DataGridViewCell DGVCell = dataGridView.Rows[iRow].Cells[iCol];
                DataGridViewCellStyle DGVStyle = new DataGridViewCellStyle(DGVCell.Style);

                DGVStyle.ForeColor = aForeColor;
                DGVStyle.BackColor = aBackColor;
                DGVStyle.Font = aFont;

                DGVCell.Style = DGVStyle;
            }
        }


        /// <summary>
        /// Writes OriginalText, which is what the UserTable cell holds as its text.
        /// </summary>
        private void SetTextCell(ICell aCell, string cText)
        {
            aCell.OriginalText = cText;
        }


        private void SetTextCell(ICell aCell, string cText, Font aFont)
        {
            aCell.OriginalText = cText;
            aCell.Font = aFont;
        }


        private string GetTextCell(ICell aCell)
        {
            return aCell.OriginalText;
        }


        public void InitGrid()
        {
            InitColumns();
        }


        /// <summary>
        /// Counts visible model columns (numbered from 1) and sizes the table to that count plus
        /// one row-header column. For example, 5 columns with 3 visible give TableColumnCount 4.
        /// The visible columns fill UserTable columns 2, 3, … in model order.
        /// </summary>
        public void InitColumns()
        {
            if (m_CalcGridManager == null)
                return;
            int iNrCols = m_CalcGridManager.ColCount;

            int iNrVisibleCols = 0;
            for (int i = 1; i <= iNrCols; i++)
            {
                if (m_CalcGridManager.GetColumn(i).Visible)
                    iNrVisibleCols++;
            }

            //  Set first column to frozen, because it will be the row headers.
            dataGridView.Columns[0].Frozen = true;

            if (TableColumnCount != (iNrVisibleCols + 1))
            {
				TableColumnCount = iNrVisibleCols + 1;

				// A column count change must not leave the table without its header row.
				if (TableRowCount < 1)
					TableRowCount = 1; 
			}

            // UserTable row 1 is the header row, and column 1 holds the channel header text.
            SetTextCell(UserTable.Columns[1].Cells[1], m_CalcGridManager.ChannelColumnHeaderText, m_CalcGridManager.ColumnHeaderFont);
            UserTable.Columns[1].Alignment = m_CalcGridManager.RowHeaderAlignment;
            dataGridView.Columns[0].Width = m_CalcGridManager.RowHeaderWidth;

            SetCellBackColor(UserTable.Columns[1].Cells[1], SystemColors.ActiveBorder);

            int col = 2;
            for (int i = 1; i <= iNrCols; i++)
            {
                if (m_CalcGridManager.GetColumn(i).Visible)
                {
					SetTextCell(UserTable.Columns[col].Cells[1], m_CalcGridManager.GetColumn(i).ColHeader, m_CalcGridManager.ColumnHeaderFont);
					SetCellBackColor(UserTable.Columns[col].Cells[1], SystemColors.ActiveBorder);
					UserTable.Columns[col].Alignment = m_CalcGridManager.GetColumn(i).Alignment;
					// UserTable column col corresponds to dataGridView column col − 1, so the
					// stored width of each visible column is applied there.
					dataGridView.Columns[col - 1].Width = m_CalcGridManager.GetColumn(i).Width;
					col++;
                }
            }

            // Tooltips go on dataGridView row 0, the header row, so they need at least one grid
            // row.
            if (dataGridView.RowCount < 1)
                return;

            col = 1;
            for (int i = 1; i <= iNrCols; i++)
            {
                CalcColumn column = m_CalcGridManager.GetColumn(i);
                if (column.Visible)
                {
                    dataGridView.Rows[0].Cells[col].ToolTipText = column.ColHeaderToolTip;
                    col++;
                }
            }
        }


        private void OnDeleteUserTable_Click(object sender, EventArgs e)
        {
            DeleteUserTable_Click(sender, e);
        }


        /// <summary>
        /// Any failure from the Excel export is swallowed, and focus returns to this control either
        /// way. The other three export methods follow the same pattern.
        /// </summary>
        public void PostToExcel()
        {
			TableToExcel tte = new TableToExcel();
			try
			{
				tte.Post(UserTable, m_strUserName);
			}
			catch { }
            this.Focus();
		}


        public void AppendToExcel()
        {
			TableToExcel tte = new TableToExcel();
			try
			{
				tte.Append(UserTable, m_strUserName);
			}
			catch { }
            this.Focus();
		}


        public void CopyToExcel()
        {
			TableToExcel tte = new TableToExcel();
			try
			{
				tte.CopyToCurrentCell(UserTable);
			}
			catch { }
            this.Focus();
		}


        public void PostToWord()
        {
			TableToWord ttw = new TableToWord();
			try
			{
				ttw.Post(UserTable, m_strUserName);
			}
			catch { }
            this.Focus();
		}


		private void tsbExcelPost_Click(object sender, EventArgs e)
		{
            PostToExcel();
		}


		private void tsbExcelAppend_Click(object sender, EventArgs e)
		{
            AppendToExcel();
        }


		private void tsbExcelCopy_Click(object sender, EventArgs e)
		{
            CopyToExcel();
		}


		private void tsbWord_Click(object sender, EventArgs e)
		{
            PostToWord();
        }


		/// <summary>
		/// This path repaints right after starting the calculation, while the menu Calculate relies
		/// on the manager's events to update cells.
		/// </summary>
		private void tsbRecalculate_Click(object sender, EventArgs e)
		{
            Calculate();
            ShowData();
		}


        /// <summary>
        /// Refreshes the enabled state first, then hands out a copy of toolStrip1's items for a
        /// host toolbar.
        /// </summary>
        public ToolStripItem[] GetDynamicToolBar()
        {
            ToolStripItem[] toolBarItems = null;

            UpdateToolStrip();

            toolBarItems = new ToolStripItem[toolStrip1.Items.Count];
            toolStrip1.Items.CopyTo(toolBarItems, 0);

            return toolBarItems;
        }


		/// <summary>
		/// Collects model cells for the selected grid cells, skipping row 0 (column headers) and
		/// column 0 (row headers). Grid cell (r, c) maps to model row r − 1 and that row's cell c −
		/// 1. It returns false with null when no data cell is selected.
		/// </summary>
		private bool GetSelectedCells(out object oSelectedCells)
		{
			int iNrCells = 0;
			if (dataGridView.SelectedCells.Count < 0)
			{
				oSelectedCells = null;
				return false;
			}

			// A first pass counts the data cells, so the array can be sized exactly before the
			// second pass fills it.
			for (int iCell = 0; iCell < dataGridView.SelectedCells.Count; ++iCell)
			{
				DataGridViewCell DGVCell = dataGridView.SelectedCells[iCell];
				if ((DGVCell.ColumnIndex != 0) && (DGVCell.RowIndex != 0))
					++iNrCells;
			}

			if (iNrCells < 1)
			{
				oSelectedCells = null;
				return false;
			}

			CalcCell[] cells = new CalcCell[iNrCells];
			CalcRow row;

			int i = 0;
			for (int iCell = 0; iCell < dataGridView.SelectedCells.Count; ++iCell)
			{
				DataGridViewCell DGVCell = dataGridView.SelectedCells[iCell];
				if ((DGVCell.ColumnIndex != 0) && (DGVCell.RowIndex != 0))
				{
					int iRow = DGVCell.RowIndex - 1;
					row = m_CalcGridManager.GetRow(iRow);
					int iCol = DGVCell.ColumnIndex;
					cells[i++] = row.GetCell(iCol - 1);
				}
			}

			oSelectedCells = cells;
			return true;
		}


		/// <summary>
		/// A dialog edits the selected cells. Only when it closes with OK are the changes applied
		/// and the whole table repainted.
		/// </summary>
		private void micCellProperties_Click(object sender, EventArgs e)
		{
			object oSelectedCells;
			GetSelectedCells(out oSelectedCells);

			if (oSelectedCells == null)
			{
				MessageBox.Show(this, Perception.CalculatorTable.Properties.Resources.MSG_NO_CELLS_SELECTED,
                    System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
			}

			CalcCell[] cells = oSelectedCells as CalcCell[];
			CalculatorCellPropertiesForm ccpf = new CalculatorCellPropertiesForm();
			ccpf.GridCells = cells;

			if (ccpf.ShowDialog(this) == DialogResult.OK)
			{
				ccpf.UpdateGridCell();
                ShowData();
			}
		}


        /// <summary>
        /// Changes are applied and the table rebuilt only when the dialog closes with OK and
        /// reports IsDirty, so an unchanged OK costs no recalculation.
        /// </summary>
        private void micTableProperties_Click(object sender, EventArgs e)
        {
            if (m_CalcGridManager == null)
                return;

            CalculatorTablePropertiesForm ctpf = new CalculatorTablePropertiesForm();
            ctpf.GridManager = m_CalcGridManager;
            if (ctpf.ShowDialog(this) == DialogResult.OK)
            {
                //  Check if the calculator table need to be updated
                if (ctpf.IsDirty)
                {
                    ctpf.UpdateGridManager();

                    Reconfigure();
                }
            }
        }


        /// <summary>
        /// Rebuilds columns, relinks and recalculates the table, then refreshes the host toolbar
        /// state.
        /// </summary>
        public void Reconfigure()
        {
            InitColumns();
            LinkTableToManager(true);
            UpdateDynamicToolBarStatus();
        }


        private void micTableAutoConfigure_Click(object sender, EventArgs e)
        {
            AutoConfigure();
        }


        /// <summary>
        /// Lets the manager choose the layout, then rebuilds without recalculating.
        /// </summary>
        public void AutoConfigure()
        {
            m_CalcGridManager.AutoConfigure();
            LinkTableToManager(false);
        }


        public void Calculate()
        {
            if (m_CalcGridManager != null)
                m_CalcGridManager.Calculate();
        }


        private void micReCalculate_Click(object sender, EventArgs e)
        {
            Calculate();
        }


        private void micAlignLeft_Click(object sender, EventArgs e)
        {
            SetColumnAlignment(System.Windows.Forms.VisualStyles.HorizontalAlign.Left);
            
        }


        private void micAlignCenter_Click(object sender, EventArgs e)
        {
            SetColumnAlignment(System.Windows.Forms.VisualStyles.HorizontalAlign.Center);

        }


        private void micAlignRight_Click(object sender, EventArgs e)
        {
            SetColumnAlignment(System.Windows.Forms.VisualStyles.HorizontalAlign.Right);

        }


        /// <summary>
        /// Applies the alignment to the column of every selected cell. Grid column index n maps to
        /// UserTable column n + 1. UserTable column 1 stores the alignment as RowHeaderAlignment;
        /// any other column k stores it on visible model column k − 1.
        /// </summary>
        private void SetColumnAlignment(System.Windows.Forms.VisualStyles.HorizontalAlign aAlignment)
        {
            if (dataGridView.CurrentCell != null)
            {
                for (int i = 0; i < dataGridView.SelectedCells.Count; i++)
                {
                    IColumn col = m_UserTable.Columns[dataGridView.SelectedCells[i].ColumnIndex + 1];
                    if (col.Index == 1)
                    {
                        m_CalcGridManager.RowHeaderAlignment = aAlignment;
                    }
                    else
                        m_CalcGridManager.GetVisibleColumn(col.Index - 1).Alignment = aAlignment;
                    col.Alignment = aAlignment;
                }
            }
        }


		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            UpdatecontextMenuStrip();
		}


        /// <summary>
        /// The export and calculate entries need a manager with more than one column and at least
        /// one row. For example, a manager with 1 column disables all of them.
        /// </summary>
        public override void UpdateMenuItems()
        {
			bool bEnabled = false;
			if ((m_CalcGridManager != null) && (m_CalcGridManager.ColCount > 1) && (m_CalcGridManager.RowCount > 0))
				bEnabled = true;

            dymi_Calculate.Enabled = bEnabled;
            dymi_PostToExcel.Enabled = bEnabled;
            dymi_AppendToExcel.Enabled = bEnabled;
            dymi_CopyToExcel.Enabled = bEnabled;
            dymi_PostToWord.Enabled = bEnabled;
            dymi_CopyToClipboard.Enabled = bEnabled;
            

            // Resets a progress bar that is still enabled when no calculation is running, so the
            // bar does not stay in marquee after a missed finish event.
            if (progressBar1.Enabled)
            {
                if (m_CalcGridManager == null)
                {
                    DisableProgresBar();
                }
                else
                {
                    if (!m_CalcGridManager.IsCalculating)
                        DisableProgresBar();
                }
            }

        }


        /// <summary>
        /// Uses the same rule as UpdateMenuItems, applied to the toolbar buttons.
        /// </summary>
        private void UpdateToolStrip()
        {
            bool bEnabled = false;
            if ((m_CalcGridManager != null) && (m_CalcGridManager.ColCount > 1) && (m_CalcGridManager.RowCount > 0))
                bEnabled = true;

            tsbCalculate.Enabled = bEnabled;
            tsb_ExcelPost.Enabled = bEnabled;
            tsb_ExcelAppend.Enabled = bEnabled;
            tsb_ExcelCopy.Enabled = bEnabled;
            tsbPostToWord.Enabled = bEnabled;
            tsbCopyToClipboard.Enabled = bEnabled;
        }


		/// <summary>
		/// Runs each time the context menu opens. Cell commands need at least one selected cell
		/// outside the header row and column, while the alignment menu only needs any selection.
		/// </summary>
		private void UpdatecontextMenuStrip()
		{
			bool bSelection = dataGridView.SelectedCells.Count > 0;
			bool bEnabled = false;
			if (bSelection)
			{
				for (int i = 0; i < dataGridView.SelectedCells.Count; i++)
				{
					if ((dataGridView.SelectedCells[i].ColumnIndex > 0) && (dataGridView.SelectedCells[i].RowIndex > 0))
						bEnabled = true;
				}
			}

			micCells.Enabled = bEnabled;
            micColumnAlignment.Enabled = bSelection;
            enableCalculationOfSelectedCellsToolStripMenuItem.Enabled = bEnabled;
            disableCalculationOfSelectedCellsToolStripMenuItem.Enabled = bEnabled;


			if (bSelection)
			{
				// The alignment check marks follow the column of the current cell, not of every
				// selected cell.
				switch (m_UserTable.Columns[dataGridView.CurrentCell.ColumnIndex + 1].Alignment)
				{
					case System.Windows.Forms.VisualStyles.HorizontalAlign.Center:
                        micAlignCenter.Checked = true;
						micAlignLeft.Checked = false;
						micAlignRight.Checked = false;
                        break;
					case System.Windows.Forms.VisualStyles.HorizontalAlign.Left:
						micAlignCenter.Checked = false;
                        micAlignLeft.Checked = true;
						micAlignRight.Checked = false;
						break;
					case System.Windows.Forms.VisualStyles.HorizontalAlign.Right:
						micAlignCenter.Checked = false;
						micAlignLeft.Checked = false;
                        micAlignRight.Checked = true;
						break;
					default:
                        micAlignCenter.Checked = true;
                        micAlignLeft.Checked = false;
                        micAlignRight.Checked = true;
                        break;

				}
			}

			bEnabled = false;
			if ((m_CalcGridManager != null) && (m_CalcGridManager.ColCount > 1) && (m_CalcGridManager.RowCount > 0))
				bEnabled = true;

            micCopyToClipBoard.Enabled = bEnabled;
            micReCalculate.Enabled = bEnabled;
        }


        private void enableCalculationOfSelectedCellsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableSelectedCells(true);
        }


        private void disableCalculationOfSelectedCellsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableSelectedCells(false);
        }


        /// <summary>
        /// Changes only the enabled flag and the display. A cell that is enabled again marks its
        /// row dirty, so the next calculation includes it, but no calculation starts here.
        /// </summary>
        private void EnableSelectedCells(bool aEnabled)
        {
            object oSelectedCells;
            GetSelectedCells(out oSelectedCells);

            if (oSelectedCells == null)
            {
                MessageBox.Show(this, Perception.CalculatorTable.Properties.Resources.MSG_NO_CELLS_SELECTED,
                    System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }

            CalcCell[] cells = oSelectedCells as CalcCell[];

            for (int iCell = 0; iCell < cells.Length; iCell++)
            {
                // If enabing and cell is disabled, calculation is required
                if (aEnabled && !cells[iCell].Enabled)
                    cells[iCell].GridRow.IsDirty = true;
                
                cells[iCell].Enabled = aEnabled;

                ShowCellInDataGrid(cells[iCell]);
            }
        }


        /// <summary>
        /// Selects every cell and copies it without header text. SetDataObject with true keeps the
        /// data on the clipboard after the application exits. The selection is then cleared, so the
        /// user's previous selection is lost, and MultiSelect is left true.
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
            CopyDataGrid(dataGridView);
        }


        /// <summary>
        /// Empties the manager and rebuilds the grid; with no rows, AddRows leaves the grid empty.
        /// </summary>
        public void Clear()
        {
            CalcGridManager.Clear();
            ReDraw();
        }


        /// <summary>
        /// Only CopyImageToClipboard is supported, and only while some cell is selected; every
        /// other option returns false.
        /// </summary>
        public override bool CanExecute(CommonOption Option)
        {
            switch (Option)
            {
                case CommonOption.CopyImageToClipboard:

                    // Table selected?
                    return dataGridView.SelectedCells.Count>0;
            }
            return false;
        }


        /// <summary>
        /// Removes the three user data sources registered by UpdateCalculationIntervalStatus.
        /// Errors are ignored so that disposal always goes on.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed)
                return;

            // Clean up UserData Sources, if any.
            try
            {
                var UDS = Perception.UserVariables.UserDataSources.Instance;
                if (UDS != null)
                {
                    if (m_CalculationInterval != null) UDS.RemoveDatasource(m_CalculationInterval);
                    if (m_EndTime != null) UDS.RemoveDatasource(m_EndTime);
                    if (m_BeginTime != null) UDS.RemoveDatasource(m_BeginTime);
                }
            }
            catch { /* best effort only */ }

            m_bDisposed = true;
        }


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // CleanUp runs whatever the disposing flag is, before the components and the base
            // class are disposed.
            CleanUp();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCalculationInterval = new System.Windows.Forms.Label();
			this.lblBeginLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.micCells = new System.Windows.Forms.ToolStripMenuItem();
            this.enableCalculationOfSelectedCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableCalculationOfSelectedCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.micColumnAlignment = new System.Windows.Forms.ToolStripMenuItem();
			this.micAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.micAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.micAlignRight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.micCopyToClipBoard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.micReCalculate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.micDeleteTable = new System.Windows.Forms.ToolStripMenuItem();
			this.micTableProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.micTableAutoConfigure = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_ExcelPost = new System.Windows.Forms.ToolStripButton();
			this.tsb_ExcelAppend = new System.Windows.Forms.ToolStripButton();
			this.tsb_ExcelCopy = new System.Windows.Forms.ToolStripButton();
			this.tsbPostToWord = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbTableProperties = new System.Windows.Forms.ToolStripButton();
			this.tsbCopyToClipboard = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCalculate = new System.Windows.Forms.ToolStripButton();
			this.tsbExcelPost = new System.Windows.Forms.ToolStripButton();
			this.tsbExcelAppend = new System.Windows.Forms.ToolStripButton();
			this.tsbExcelCopy = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbWord = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRecalculate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.DynamicContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.dymi_Calculate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.dymi_PostToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_AppendToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_CopyToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_PostToWord = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.dymi_TableProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_CopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.DynamicContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSidebar
			// 
			((System.Windows.Forms.Control)(this.pnlSidebar)).Size = new System.Drawing.Size(25, 308);
			// 
			// pnlMain
			// 
			((System.Windows.Forms.Control)(this.pnlMain)).Size = new System.Drawing.Size(478, 287);
			// 
			// panel1
			// 
			this.panel1.Controls.Add((System.Windows.Forms.Control)(this.lblCalculationInterval));
			this.panel1.Controls.Add((System.Windows.Forms.Control)(this.lblBeginLabel));
			this.panel1.Controls.Add((System.Windows.Forms.Control)(this.progressBar1));
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(25, 287);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(478, 21);
			this.panel1.TabIndex = 4;
			// 
			// lblCalculationInterval
			// 
			this.lblCalculationInterval.AutoSize = true;
			this.lblCalculationInterval.Location = new System.Drawing.Point(187, 3);
			this.lblCalculationInterval.Name = "lblCalculationInterval";
			this.lblCalculationInterval.Size = new System.Drawing.Size(98, 13);
			this.lblCalculationInterval.TabIndex = 12;
			this.lblCalculationInterval.Text = "Complete recording";
			// 
			// lblBeginLabel
			// 
			this.lblBeginLabel.AutoSize = true;
			this.lblBeginLabel.Location = new System.Drawing.Point(82, 3);
			this.lblBeginLabel.Name = "lblBeginLabel";
			this.lblBeginLabel.Size = new System.Drawing.Size(99, 13);
			this.lblBeginLabel.TabIndex = 10;
			this.lblBeginLabel.Text = "Calculation interval:";
			// 
			// progressBar1
			// 
			this.progressBar1.Enabled = false;
			this.progressBar1.Location = new System.Drawing.Point(6, 6);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(70, 10);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 9;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.micCells,
            this.enableCalculationOfSelectedCellsToolStripMenuItem,
            this.disableCalculationOfSelectedCellsToolStripMenuItem,
            this.micColumnAlignment,
            this.toolStripSeparator2,
            this.micCopyToClipBoard,
            this.toolStripSeparator7,
            this.micReCalculate,
            this.toolStripSeparator3,
            this.micDeleteTable,
            this.micTableProperties,
            this.micTableAutoConfigure});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(257, 220);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// micCells
			// 
			this.micCells.Name = "micCells";
			this.micCells.Size = new System.Drawing.Size(256, 22);
			this.micCells.Text = "Cell &Properties...";
			this.micCells.Click += new System.EventHandler(this.micCellProperties_Click);
			// 
            // enableCalculationOfSelectedCellsToolStripMenuItem
            // 
            this.enableCalculationOfSelectedCellsToolStripMenuItem.Name = "enableCalculationOfSelectedCellsToolStripMenuItem";
            this.enableCalculationOfSelectedCellsToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.enableCalculationOfSelectedCellsToolStripMenuItem.Text = "&Enable Calculation of Selected Cells";
            this.enableCalculationOfSelectedCellsToolStripMenuItem.Click += new System.EventHandler(this.enableCalculationOfSelectedCellsToolStripMenuItem_Click);
            // 
            // disableCalculationOfSelectedCellsToolStripMenuItem
            // 
            this.disableCalculationOfSelectedCellsToolStripMenuItem.Name = "disableCalculationOfSelectedCellsToolStripMenuItem";
            this.disableCalculationOfSelectedCellsToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.disableCalculationOfSelectedCellsToolStripMenuItem.Text = "D&isable Calculation of Selected Cells";
            this.disableCalculationOfSelectedCellsToolStripMenuItem.Click += new System.EventHandler(this.disableCalculationOfSelectedCellsToolStripMenuItem_Click);
            // 
            // micColumnAlignment
            // 
            this.micColumnAlignment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.micAlignLeft,
            this.micAlignCenter,
            this.micAlignRight});
            this.micColumnAlignment.Name = "micColumnAlignment";
            this.micColumnAlignment.Size = new System.Drawing.Size(256, 22);
            this.micColumnAlignment.Text = "Column &Alignment";
            // 
            // micAlignLeft
            // 
            this.micAlignLeft.Checked = true;
            this.micAlignLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.micAlignLeft.Image = global::Perception.CalculatorTable.Properties.Resources.AlignLeft_16x16;
            this.micAlignLeft.Name = "micAlignLeft";
            this.micAlignLeft.Size = new System.Drawing.Size(118, 22);
            this.micAlignLeft.Text = "&Left";
            this.micAlignLeft.Click += new System.EventHandler(this.micAlignLeft_Click);
            // 
            // micAlignCenter
            // 
            this.micAlignCenter.Image = global::Perception.CalculatorTable.Properties.Resources.AlignCenter_16x16;
            this.micAlignCenter.Name = "micAlignCenter";
            this.micAlignCenter.Size = new System.Drawing.Size(118, 22);
            this.micAlignCenter.Text = "&Center";
            this.micAlignCenter.Click += new System.EventHandler(this.micAlignCenter_Click);
            // 
            // micAlignRight
            // 
            this.micAlignRight.Image = global::Perception.CalculatorTable.Properties.Resources.AlignRight_16x16;
            this.micAlignRight.Name = "micAlignRight";
            this.micAlignRight.Size = new System.Drawing.Size(118, 22);
            this.micAlignRight.Text = "&Right";
            this.micAlignRight.Click += new System.EventHandler(this.micAlignRight_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(253, 6);
			// 
			// micCopyToClipBoard
			// 
			this.micCopyToClipBoard.Image = global::Perception.CalculatorTable.Properties.Resources.CopyToClipboard16x16;
			this.micCopyToClipBoard.Name = "micCopyToClipBoard";
			this.micCopyToClipBoard.Size = new System.Drawing.Size(256, 22);
			this.micCopyToClipBoard.Text = "&Copy Calculator Table to Clipboard";
			this.micCopyToClipBoard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(253, 6);
			// 
			// micReCalculate
			// 
            this.micReCalculate.Image = global::Perception.CalculatorTable.Properties.Resources.Calculator;
	        this.micReCalculate.Name = "micReCalculate";
			this.micReCalculate.Size = new System.Drawing.Size(256, 22);
			this.micReCalculate.Text = "Calc&ulate";
			this.micReCalculate.Click += new System.EventHandler(this.micReCalculate_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(253, 6);
			// 
			// micDeleteTable
			// 
			this.micDeleteTable.Name = "micDeleteTable";
			this.micDeleteTable.Size = new System.Drawing.Size(256, 22);
			this.micDeleteTable.Text = "&Delete";
			this.micDeleteTable.Click += new System.EventHandler(this.OnDeleteUserTable_Click);
			// 
			// micTableProperties
			// 
			this.micTableProperties.Image = global::Perception.CalculatorTable.Properties.Resources.CalculatorTable;
			this.micTableProperties.Name = "micTableProperties";
			this.micTableProperties.Size = new System.Drawing.Size(256, 22);
			this.micTableProperties.Text = "Calculator &Table Properties...";
			this.micTableProperties.Click += new System.EventHandler(this.micTableProperties_Click);
			// 
			// micTableAutoConfigure
			// 
			this.micTableAutoConfigure.Name = "micTableAutoConfigure";
			this.micTableAutoConfigure.Size = new System.Drawing.Size(256, 22);
			this.micTableAutoConfigure.Text = "Auto Confi&gure";
			this.micTableAutoConfigure.Visible = false;
			this.micTableAutoConfigure.Click += new System.EventHandler(this.micTableAutoConfigure_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator5,
            this.tsb_ExcelPost,
            this.tsb_ExcelAppend,
            this.tsb_ExcelCopy,
            this.tsbPostToWord,
            this.toolStripSeparator6,
            this.tsbTableProperties,
            this.tsbCopyToClipboard,
            this.toolStripSeparator10,
            this.tsbCalculate});
			this.toolStrip1.Location = new System.Drawing.Point(25, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(478, 25);
			this.toolStrip1.TabIndex = 6;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tsb_ExcelPost
			// 
			this.tsb_ExcelPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelPost.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelPost_16x16;
			this.tsb_ExcelPost.Name = "tsb_ExcelPost";
			this.tsb_ExcelPost.Size = new System.Drawing.Size(23, 22);
			this.tsb_ExcelPost.Text = "&Post to Excel";
			this.tsb_ExcelPost.Click += new System.EventHandler(this.tsbExcelPost_Click);
			// 
			// tsb_ExcelAppend
			// 
			this.tsb_ExcelAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelAppend.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelAppend_16x16;
			this.tsb_ExcelAppend.Name = "tsb_ExcelAppend";
			this.tsb_ExcelAppend.Size = new System.Drawing.Size(23, 22);
			this.tsb_ExcelAppend.Text = "Append to E&xcel";
			this.tsb_ExcelAppend.Click += new System.EventHandler(this.tsbExcelAppend_Click);
			// 
			// tsb_ExcelCopy
			// 
			this.tsb_ExcelCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelCopy.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelCell_16x16;
			this.tsb_ExcelCopy.Name = "tsb_ExcelCopy";
			this.tsb_ExcelCopy.Size = new System.Drawing.Size(23, 22);
			this.tsb_ExcelCopy.Text = "C&opy to Excel";
			this.tsb_ExcelCopy.Click += new System.EventHandler(this.tsbExcelCopy_Click);
			// 
			// tsbPostToWord
			// 
			this.tsbPostToWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPostToWord.Image = global::Perception.CalculatorTable.Properties.Resources.PostToWord_Icon16x16;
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
			// tsbTableProperties
			// 
			this.tsbTableProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbTableProperties.Image = global::Perception.CalculatorTable.Properties.Resources.CalculatorTable;
			this.tsbTableProperties.Name = "tsbTableProperties";
			this.tsbTableProperties.Size = new System.Drawing.Size(23, 22);
			this.tsbTableProperties.Text = "Calculator &Table Properties...";
			this.tsbTableProperties.Click += new System.EventHandler(this.micTableProperties_Click);
			// 
			// tsbCopyToClipboard
			// 
			this.tsbCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCopyToClipboard.Image = global::Perception.CalculatorTable.Properties.Resources.CopyToClipboard16x16;
			this.tsbCopyToClipboard.Name = "tsbCopyToClipboard";
			this.tsbCopyToClipboard.Size = new System.Drawing.Size(23, 22);
			this.tsbCopyToClipboard.Text = "&Copy Calculator table to Clipboard";
			this.tsbCopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbCalculate
			// 
			this.tsbCalculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCalculate.Image = global::Perception.CalculatorTable.Properties.Resources.Calculator;
			this.tsbCalculate.Name = "tsbCalculate";
			this.tsbCalculate.Size = new System.Drawing.Size(23, 22);
			this.tsbCalculate.Text = "Calc&ulate";
			this.tsbCalculate.Click += new System.EventHandler(this.tsbRecalculate_Click);
			// 
			// tsbExcelPost
			// 
			this.tsbExcelPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExcelPost.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelPost_16x16;
			this.tsbExcelPost.Name = "tsbExcelPost";
			this.tsbExcelPost.Size = new System.Drawing.Size(23, 22);
			this.tsbExcelPost.Text = "toolStripButton1";
			this.tsbExcelPost.Click += new System.EventHandler(this.tsbExcelPost_Click);
			// 
			// tsbExcelAppend
			// 
			this.tsbExcelAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExcelAppend.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelAppend_16x16;
			this.tsbExcelAppend.Name = "tsbExcelAppend";
			this.tsbExcelAppend.Size = new System.Drawing.Size(23, 22);
			this.tsbExcelAppend.Text = "toolStripButton2";
			this.tsbExcelAppend.Click += new System.EventHandler(this.tsbExcelAppend_Click);
			// 
			// tsbExcelCopy
			// 
			this.tsbExcelCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExcelCopy.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelCell_16x16;
			this.tsbExcelCopy.Name = "tsbExcelCopy";
			this.tsbExcelCopy.Size = new System.Drawing.Size(23, 22);
			this.tsbExcelCopy.Text = "toolStripButton3";
			this.tsbExcelCopy.Click += new System.EventHandler(this.tsbExcelCopy_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbWord
			// 
			this.tsbWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbWord.Image = global::Perception.CalculatorTable.Properties.Resources.PostToWord_Icon16x16;
			this.tsbWord.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbWord.Name = "tsbWord";
			this.tsbWord.Size = new System.Drawing.Size(23, 22);
			this.tsbWord.Text = "toolStripButton4";
			this.tsbWord.Click += new System.EventHandler(this.tsbWord_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbRecalculate
			// 
			this.tsbRecalculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRecalculate.Image = global::Perception.CalculatorTable.Properties.Resources.Calculator;
			this.tsbRecalculate.Name = "tsbRecalculate";
			this.tsbRecalculate.Size = new System.Drawing.Size(23, 22);
			this.tsbRecalculate.Text = "toolStripButton1";
			this.tsbRecalculate.Click += new System.EventHandler(this.tsbRecalculate_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::Perception.CalculatorTable.Properties.Resources.CalculatorTable;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "toolStripButton1";
			// 
			// DynamicContextMenuStrip
			// 
			this.DynamicContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dymi_Calculate,
            this.toolStripSeparator8,
            this.dymi_PostToExcel,
            this.dymi_AppendToExcel,
            this.dymi_CopyToExcel,
            this.dymi_PostToWord,
            this.toolStripSeparator9,
            this.dymi_TableProperties,
            this.dymi_CopyToClipboard});
			this.DynamicContextMenuStrip.Name = "DynamicContextMenuStrip";
			this.DynamicContextMenuStrip.Size = new System.Drawing.Size(252, 170);
			// 
			// dymi_Calculate
			// 
			this.dymi_Calculate.Image = global::Perception.CalculatorTable.Properties.Resources.Calculator;
			this.dymi_Calculate.Name = "dymi_Calculate";
			this.dymi_Calculate.Size = new System.Drawing.Size(251, 22);
			this.dymi_Calculate.Text = "Calc&ulate";
			this.dymi_Calculate.Click += new System.EventHandler(this.micReCalculate_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(248, 6);
			// 
			// dymi_PostToExcel
			// 
			this.dymi_PostToExcel.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelPost_16x16;
			this.dymi_PostToExcel.Name = "dymi_PostToExcel";
			this.dymi_PostToExcel.Size = new System.Drawing.Size(251, 22);
			this.dymi_PostToExcel.Text = "&Post to Excel";
			this.dymi_PostToExcel.Click += new System.EventHandler(this.tsbExcelPost_Click);
			// 
			// dymi_AppendToExcel
			// 
			this.dymi_AppendToExcel.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelAppend_16x16;
			this.dymi_AppendToExcel.Name = "dymi_AppendToExcel";
			this.dymi_AppendToExcel.Size = new System.Drawing.Size(251, 22);
			this.dymi_AppendToExcel.Text = "Append to &Excel";
			this.dymi_AppendToExcel.Click += new System.EventHandler(this.tsbExcelAppend_Click);
			// 
			// dymi_CopyToExcel
			// 
			this.dymi_CopyToExcel.Image = global::Perception.CalculatorTable.Properties.Resources.CurTable_ExcelCell_16x16;
			this.dymi_CopyToExcel.Name = "dymi_CopyToExcel";
			this.dymi_CopyToExcel.Size = new System.Drawing.Size(251, 22);
			this.dymi_CopyToExcel.Text = "C&opy to Excel";
			this.dymi_CopyToExcel.Click += new System.EventHandler(this.tsbExcelCopy_Click);
			// 
			// dymi_PostToWord
			// 
			this.dymi_PostToWord.Image = global::Perception.CalculatorTable.Properties.Resources.PostToWord_Icon16x16;
			this.dymi_PostToWord.Name = "dymi_PostToWord";
			this.dymi_PostToWord.Size = new System.Drawing.Size(251, 22);
			this.dymi_PostToWord.Text = "Post to &Word";
			this.dymi_PostToWord.Click += new System.EventHandler(this.tsbWord_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(248, 6);
			// 
			// dymi_TableProperties
			// 
			this.dymi_TableProperties.Image = global::Perception.CalculatorTable.Properties.Resources.CalculatorTable;
			this.dymi_TableProperties.Name = "dymi_TableProperties";
			this.dymi_TableProperties.Size = new System.Drawing.Size(251, 22);
			this.dymi_TableProperties.Text = "Calculator &Table Properties...";
			this.dymi_TableProperties.Click += new System.EventHandler(this.micTableProperties_Click);
			// 
			// dymi_CopyToClipboard
			// 
			this.dymi_CopyToClipboard.Image = global::Perception.CalculatorTable.Properties.Resources.CopyToClipboard16x16;
			this.dymi_CopyToClipboard.Name = "dymi_CopyToClipboard";
			this.dymi_CopyToClipboard.Size = new System.Drawing.Size(251, 22);
			this.dymi_CopyToClipboard.Text = "&Copy Calculator Table to Clipboard";
			this.dymi_CopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// CalculatorTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add((System.Windows.Forms.Control)(this.toolStrip1));
			this.Controls.Add((System.Windows.Forms.Control)(this.panel1));
			this.Name = "CalculatorTable";
			this.Size = new System.Drawing.Size(503, 308);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.pnlSidebar), 0);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.panel1), 0);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.pnlMain), 0);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.toolStrip1), 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.DynamicContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion


		private Panel panel1;
		private ProgressBar progressBar1;
		/// <summary>
		/// The control's own right-click menu; its Opening event refreshes the enabled and checked
		/// states.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem micCells;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem micReCalculate;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem micDeleteTable;
		private ToolStripMenuItem micTableProperties;
		/// <summary>
		/// Hidden in the control itself; GetDynamicToolBar hands copies of its items to a host
		/// toolbar.
		/// </summary>
		private ToolStrip toolStrip1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbExcelPost;
		private ToolStripButton tsbExcelAppend;
		private ToolStripButton tsbExcelCopy;
		private ToolStripButton tsbWord;
		private ToolStripButton tsbRecalculate;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButton1;
		private ToolStripButton tsb_ExcelPost;
		private ToolStripButton tsb_ExcelAppend;
		private ToolStripButton tsb_ExcelCopy;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton tsbPostToWord;
		private ToolStripButton tsbCalculate;
		private ToolStripButton tsbTableProperties;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem micTableAutoConfigure;
		private ToolStripMenuItem micCopyToClipBoard;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton tsbCopyToClipboard;
		private ToolStripMenuItem micColumnAlignment;
		private ToolStripMenuItem micAlignLeft;
		private ToolStripMenuItem micAlignCenter;
		private ToolStripMenuItem micAlignRight;
        private ToolStripMenuItem enableCalculationOfSelectedCellsToolStripMenuItem;
        private ToolStripMenuItem disableCalculationOfSelectedCellsToolStripMenuItem;
        /// <summary>
        /// Shows the interval text that UpdateCalculationIntervalStatus also publishes as a user
        /// data source.
        /// </summary>
        private Label lblCalculationInterval;
        private Label lblBeginLabel;
        /// <summary>
        /// Never shown directly; GetDynamicMenu hands out its items to a host menu and re-adds them
        /// once they have been taken.
        /// </summary>
        private ContextMenuStrip DynamicContextMenuStrip;
        private ToolStripMenuItem dymi_Calculate;
        private ToolStripMenuItem dymi_PostToExcel;
        private ToolStripMenuItem dymi_AppendToExcel;
        private ToolStripMenuItem dymi_PostToWord;
        private ToolStripMenuItem dymi_TableProperties;
        private ToolStripMenuItem dymi_CopyToClipboard;
        private ToolStripMenuItem dymi_CopyToExcel;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator10;
	}
}
