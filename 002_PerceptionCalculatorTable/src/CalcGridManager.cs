/*
 * Keeps the row and column model of a calculator table, where each row names a data-pool entry and
 * each of the 18 columns built at start is one measurement type. Calculate cancels running work
 * and marks every row dirty. It is called directly, or when a watched start or end pool entry
 * changes while limiting is on. A 2-second timer then turns each dirty row into calculator jobs,
 * one per group of visible enabled cells, and hands them to a BackgroundCalculator. The interval
 * comes from fixed times or from pool entries such as display cursor positions, and applies only
 * when the interval type limits it. Calculator and redraw events are re-raised to the owner, and
 * settings, columns and rows round-trip through XML.
 */
using Perception.CalculatorTable.Calculations;
using System.Collections.Generic;


using System.Timers;

using Perception.CalculatorTable.Properties;


using System.Windows.Forms.VisualStyles;
using DataSrcManager;
using System;
using System.Drawing;
using System.Xml;


namespace Perception.CalculatorTable
{
    public partial class CalcGridManager : IDisposable
    {
        #region Member variables and properties
        /// <summary>
        /// Set at the end of Dispose(bool), so a second Dispose call returns at once.
        /// </summary>
        private bool m_bDisposed = false;

        /// <summary>
        /// Rows in display order; GetRowIndex, GetRow and the Row0, Row1… XML nodes all depend on
        /// this order.
        /// </summary>
        private List<CalcRow> m_GridRow = new List<CalcRow>();
        /// <summary>
        /// Filled by InitGridColumns; the Do… checks scan it in order, and GetColumn returns the
        /// first match.
        /// </summary>
        private List<CalcColumn> m_GridCol = new List<CalcColumn>();

        /// <summary>
        /// Source of the pool entries used for rows and for the start and end time variables; the
        /// constructor creates it.
        /// </summary>
        private DataManager m_DataManager;
        private CalculatorTable m_Parent;

        private Font m_ColumnHeaderFont = Settings.Default.Column_HeaderFont;
        private Font m_RowHeaderFont = Settings.Default.Row_HeaderFont;

        private HorizontalAlign m_RowHeaderAlignment = HorizontalAlign.Left;
        private int m_nRowHeaderWidth = 100;

        /// <summary>
        /// These two texts are stored, exposed and saved to XML here; nothing in this class formats
        /// cells with them.
        /// </summary>
        private string m_strNaNCellText = "---";
        private string m_strEnabledCellText = "_";

        /// <summary>
        /// Runs the job lists built by RecalculateRowIfDirty; Calculate cancels it before marking
        /// rows dirty again.
        /// </summary>
        private BackgroundCalculator m_Calculator;

        /// <summary>
        /// Fires every 2000 ms from construction until Dispose and drives all job creation.
        /// </summary>
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Lets TimerEvent skip a tick while the previous tick is still inside
        /// RecalculateRowIfDirty.
        /// </summary>
        private bool m_bTimerBusy = false;

        /// <summary>
        /// Taken from the first row each time Calculate runs; stays "s" until then, or if the grid
        /// has no rows.
        /// </summary>
        private string m_strXUnits = "s";

        /// <summary>
        /// When false, GetStartEndValues ignores the start and end times and returns the full
        /// double range.
        /// </summary>
        private bool m_bCalculationIntervalLimited = false;
        private calcIntervalType m_CalcIntervalType = calcIntervalType.CompleteRecording;

        private string m_strCalcIntervalDisplayName1 = "";
        private string m_strCalcIntervalDisplayName2 = "";

        /// <summary>
        /// MinValue and MaxValue stand for an open start and an open end; the same pair is used
        /// when limiting is off.
        /// </summary>
        private double m_dStartTime = double.MinValue;
        private double m_dEndTime = double.MaxValue;

        /// <summary>
        /// Pool entry names whose values supply the times; an empty name means only the fixed
        /// StartTime or EndTime applies.
        /// </summary>
        private string m_strStartTimePoolVariable = "";
        private string m_strEndTimePoolVariable = "";

        /// <summary>
        /// Entries resolved from the names above; their events trigger re-reading and
        /// recalculation.
        /// </summary>
        private DataSrcManager.PoolEntry m_PeStartTime = null;
        private DataSrcManager.PoolEntry m_PeEndTime = null;

        /// <summary>
        /// Percentage and bin count are passed to the peak-to-peak A job when it is created, for
        /// example 95.0 and 100 by default.
        /// </summary>
        private double m_StatPeak2PeakPercentageA = 95.0;
        private int m_nStatPeak2PeakBinsA = 100;
        private string m_strStatPeak2PeakHeaderA = "pk-pk A";

        private double m_StatPeak2PeakPercentageB = 97.0;
        private int m_nStatPeak2PeakBinsB = 100;
        private string m_strStatPeak2PeakHeaderB = "pk-pk B";


        /// <summary>
        /// Re-raised from the BackgroundCalculator with this manager as sender.
        /// </summary>
        public event CalcJobEventHandler JobCalculationStarted;
        public event CalcJobEventHandler JobCalculationFinished;
        public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;
        public event ReDrawRowEventHandler OnReDrawRow;


        /// <summary>
        /// Raised when the calculator as a whole starts or finishes, as opposed to each single job.
        /// </summary>
        public event System.EventHandler OnCalculationStarted;
        public event System.EventHandler OnCalculationFinished;


        /// <summary>
        /// Setting the type also sets the limiting flag but starts no calculation.
        /// </summary>
        public calcIntervalType CalcIntervalType
        {
            get
            {
                return m_CalcIntervalType;
            }
            set
            {
                m_CalcIntervalType = value;
                // Every interval type other than CompleteRecording turns on limiting. This flag is
                // what GetStartEndValues and the pool-change handlers test.
                m_bCalculationIntervalLimited = (m_CalcIntervalType == calcIntervalType.CompleteRecording) ? false : true;
            }
        }

        public string CalcIntervalDisplayName1
        {
            get
            {
                return m_strCalcIntervalDisplayName1;
            }
            set
            {
                m_strCalcIntervalDisplayName1 = value;
            }
        }

        public string CalcIntervalDisplayName2
        {
            get
            {
                return m_strCalcIntervalDisplayName2;
            }
            set
            {
                m_strCalcIntervalDisplayName2 = value;
            }
        }

        public string XUnits
        {
            get
            {
                return m_strXUnits;
            }
        }
        /// <summary>
        /// Only stored; it takes effect through GetStartEndValues when the next jobs are built, and
        /// only while limiting is on.
        /// </summary>
        public double StartTime
        {
            get
            {
                return m_dStartTime;
            }
            set
            {
                m_dStartTime = value;
            }
        }
        public double EndTime
        {
            get
            {
                return m_dEndTime;
            }
            set
            {
                m_dEndTime = value;
            }
        }

        public bool CalculationIntervalLimited
        {
            get
            {
                return m_bCalculationIntervalLimited;
            }
        }

        

        /// <summary>
        /// Setting a name re-binds the start time to that pool entry and, when it resolves, reads
        /// its current value at once.
        /// </summary>
        public string StartTimePoolVariable
        {
            get
            {
                return m_strStartTimePoolVariable;
            }
            set
            {
                // Unhooking comes first, so the previous entry no longer triggers recalculation,
                // whichever way the setter exits.
                UnHookStartTimePoolEvents();
                m_strStartTimePoolVariable = value;
                // An empty name, a missing data manager or an unknown entry keep the new name but
                // hook nothing and leave the start time as it was.
                if (string.IsNullOrEmpty(m_strStartTimePoolVariable))
                {
                    return;
                }
                if (m_DataManager == null)
                {
                    return;
                }
                if (!m_DataManager.PoolEntries.EntryExists(m_strStartTimePoolVariable))
                {
                    return;
                }
                // Resolved only after EntryExists succeeds, so the indexer is asked only for a
                // known name.
                m_PeStartTime = m_DataManager.PoolEntries[m_strStartTimePoolVariable];

                HookStartTimePoolEvents();

                if (!string.IsNullOrEmpty(m_strStartTimePoolVariable))
                {
                    // Loads the entry's present value into m_dStartTime so the time is correct
                    // before any change event arrives.
                    GetStartTimeFromPoolEntry();
                }
            }
        }
        
        public string EndTimePoolVariable
        {
            get
            {
                return m_strEndTimePoolVariable;
            }
            set
            {
                // Mirrors the start-time setter: unhook, store the name, stop early on empty,
                // missing manager or unknown entry, else resolve, hook and read.
                UnHookEndTimePoolEvents();
                m_strEndTimePoolVariable = value;
                if (string.IsNullOrEmpty(m_strEndTimePoolVariable))
                {
                    return;
                }
                if (m_DataManager == null)
                {
                    return;
                }
                if (!m_DataManager.PoolEntries.EntryExists(m_strEndTimePoolVariable))
                {
                    return;
                }
                m_PeEndTime = m_DataManager.PoolEntries[m_strEndTimePoolVariable];
                // End-time events are hooked like the start entry's, whatever the entry type.
                HookEndTimePoolEvents();
                if (!string.IsNullOrEmpty(m_strEndTimePoolVariable))
                {
                    GetEndTimeFromPoolEntry();
                }
            }
        }

        /// <summary>
        /// A new value reaches only jobs built after the change; running jobs keep the value they
        /// were created with.
        /// </summary>
        public double StatPeak2PeakPercentageA
        {
            get
            {
                return m_StatPeak2PeakPercentageA;
            }
            set
            {
                m_StatPeak2PeakPercentageA = value;
            }
        }

        public int StatPeak2PeakBinsA
        {
            get
            {
                return m_nStatPeak2PeakBinsA;
            }
            set
            {
                m_nStatPeak2PeakBinsA = value;
            }
        }

        /// <summary>
        /// Besides storing the text, updates the header of the PeakPeakA column so the grid shows
        /// it.
        /// </summary>
        public string StatPeak2PeakHeaderA
        {
            get
            {
                return m_strStatPeak2PeakHeaderA;
            }
            set
            {
                m_strStatPeak2PeakHeaderA = value;
                UpdateColumnHeaderText(colType.PeakPeakA, m_strStatPeak2PeakHeaderA);
            }
        }

        /// <summary>
        /// Does nothing when the grid holds no column of that type.
        /// </summary>
        void UpdateColumnHeaderText(colType aColType, string cNewHeaderText)
        {
            CalcColumn col = GetColumn(aColType);
            if (col != null)
            {
                col.ColHeader = cNewHeaderText;
            }
        }

        public double StatPeak2PeakPercentageB
        {
            get
            {
                return m_StatPeak2PeakPercentageB;
            }
            set
            {
                m_StatPeak2PeakPercentageB = value;
            }
        }

        public int StatPeak2PeakBinsB
        {
            get
            {
                return m_nStatPeak2PeakBinsB;
            }
            set
            {
                m_nStatPeak2PeakBinsB = value;
            }
        }

        public string StatPeak2PeakHeaderB
        {
            get
            {
                return m_strStatPeak2PeakHeaderB;
            }
            set
            {
                m_strStatPeak2PeakHeaderB = value;
                UpdateColumnHeaderText(colType.PeakPeakB, m_strStatPeak2PeakHeaderB);
            }
        }


        /// <summary>
        /// Copies the pool entry's current value into m_dStartTime; a null data source or a null
        /// value leaves the old start time in place.
        /// </summary>
        private void GetStartTimeFromPoolEntry()
        {
            if (m_PeStartTime == null)
            {
                m_dStartTime = double.MinValue;
            }
            if (m_PeStartTime.DataSource == null)
            {
                return;
            }
            object ret = m_PeStartTime.DataSource.Value;
            if (ret == null)
            {
                return;
            }
            m_dStartTime = Convert.ToDouble(ret);
        }

        /// <summary>
        /// Reacts to the start entry only while limiting is on; it re-reads the value and then
        /// marks all rows dirty through Calculate.
        /// </summary>
        void StartTimePoolEntryChanged()
        {
            if (this.m_bCalculationIntervalLimited)
            {
                GetStartTimeFromPoolEntry();
                Calculate();
            }
        }

        /// <summary>
        /// The two time arguments are not used; any data added to the entry is treated as a value
        /// change.
        /// </summary>
        void StartTimePoolEntryDataAdded(double StartTime, double EndTime)
        {
            if (this.m_bCalculationIntervalLimited)
            {
                StartTimePoolEntryChanged();
            }
        }


        /// <summary>
        /// End-time counterpart of GetStartTimeFromPoolEntry, writing m_dEndTime instead.
        /// </summary>
        private void GetEndTimeFromPoolEntry()
        {
            if (m_PeEndTime == null)
            {
                m_dEndTime = double.MaxValue;
            }
            if (m_PeEndTime.DataSource == null)
            {
                return;
            }
            object ret = m_PeEndTime.DataSource.Value;
            if (ret == null)
            {
                return;
            }
            m_dEndTime = Convert.ToDouble(ret);
        }

        /// <summary>
        /// Same as StartTimePoolEntryChanged but re-reads the end time before Calculate.
        /// </summary>
        void EndTimePoolEntryChanged()
        {
            if (this.m_bCalculationIntervalLimited)
            {
                GetEndTimeFromPoolEntry();
                Calculate();
            }
        }

        void EndTimePoolEntryDataAdded(double StartTime, double EndTime)
        {
            if (this.m_bCalculationIntervalLimited)
            {
                EndTimePoolEntryChanged();
            }
        }


        public int ColCount
        {
            get
            {
                return m_GridCol.Count;
            }
        }

        public Font ColumnHeaderFont
        {
            get
            {
                return m_ColumnHeaderFont;
            }
            set
            {
                m_ColumnHeaderFont = value;
            }
        }

        /// <summary>
        /// Text comes from the resources, not from a field, so it cannot be set or saved.
        /// </summary>
        public String ChannelColumnHeaderText
        {
            get
            {
                return Resources.COL_ChannelName;
            }
        }

        public Font RowHeaderFont
        {
            get
            {
                return m_RowHeaderFont;
            }
            set
            {
                m_RowHeaderFont = value;
            }
        }

        public HorizontalAlign RowHeaderAlignment
        {
            get
            {
                return m_RowHeaderAlignment;
            }
            set
            {
                m_RowHeaderAlignment = value;
            }
        }

        public int RowHeaderWidth
        {
            get
            {
                return m_nRowHeaderWidth;
            }
            set
            {
                m_nRowHeaderWidth = value;
            }
        }

        public int RowCount
        {
            get
            {
                return m_GridRow.Count;
            }
        }

        public CalculatorTable Parent
        {
            get
            {
                return m_Parent;
            }
        }

        public string NaNCellText
        {
            get
            {
                return m_strNaNCellText;
            }
            set
            {
                m_strNaNCellText = value;
            }
        }

        public string EnabledCellText
        {
            get
            {
                return m_strEnabledCellText;
            }
            set
            {
                m_strEnabledCellText = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers that add or remove entries change the grid directly.
        /// </summary>
        public List<CalcRow> GridRow
        {
            get
            {
                return m_GridRow;
            }
        }

        #endregion

        #region Constructor, Dispose

        /// <summary>
        /// Builds the columns, wires the calculator events and starts the timer; the timer's first
        /// tick comes 2 seconds later.
        /// </summary>
        public CalcGridManager(CalculatorTable aParent)
        {
            m_Parent = aParent;
            // The field has not been assigned at this point, so a new DataManagerClass is created
            // on every construction.
            if (m_DataManager == null)
            {
                m_DataManager = new DataManagerClass();
            }
            InitGridColumns();

            m_Calculator = new BackgroundCalculator();
            m_Calculator.Started += new System.EventHandler(this.CalculatorStarted);
            m_Calculator.Finished += new System.EventHandler(this.CalculatorFinished);
            m_Calculator.JobCalculationStarted += new CalcJobEventHandler(this.JobCalStarted);
            m_Calculator.JobCalculationFinished += new CalcJobEventHandler(this.JobCalFinished);
            m_Calculator.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.CalProgressChanged);
            
            // No SynchronizingObject is set, so Elapsed runs on a thread-pool thread, and so do
            // OnReDrawRow and the job additions it causes.
            m_Timer = new System.Timers.Timer();
            m_Timer.Elapsed += new ElapsedEventHandler(TimerEvent);
            m_Timer.Interval = 2000; // 2 seconds
            m_Timer.Start();
        }

        /// <summary>
        /// Standard dispose pattern; GC.SuppressFinalize stops any finalizer from running for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (m_bDisposed)
            {
                return;
            }
            // Detaches from both pool entries before the timer stops, so neither can call
            // Calculate on a disposed manager.
            UnHookStartTimePoolEvents();
            UnHookEndTimePoolEvents();
            m_PeStartTime = null;
            m_Timer.Stop();
            // Removing a new delegate instance works because C# delegates compare equal when
            // target and method match.
            m_Timer.Elapsed -= new ElapsedEventHandler(TimerEvent);
            m_Timer.Dispose();
            m_Calculator.Started -= new System.EventHandler(this.CalculatorStarted);
            m_Calculator.Finished -= new System.EventHandler(this.CalculatorFinished);
            m_Calculator.JobCalculationStarted -= new CalcJobEventHandler(this.JobCalStarted);
            m_Calculator.JobCalculationFinished -= new CalcJobEventHandler(this.JobCalFinished);
            m_Calculator.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(this.CalProgressChanged);
            m_bDisposed = true;
        }

        #endregion

        #region Timer - Recalculation

        /// <summary>
        /// Timer handler that hands the tick to RecalculateRowIfDirty, guarded so overlapping ticks
        /// are skipped.
        /// </summary>
        void TimerEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_bTimerBusy)
            {
                return;
            }
            try
            {
                m_bTimerBusy = true;
                RecalculateRowIfDirty();
            }
            finally
            {
                // Cleared in finally, so an exception in RecalculateRowIfDirty does not block all
                // later ticks.
                m_bTimerBusy = false;
            }
        }

        /// <summary>
        /// Collects jobs for every dirty row into one list and passes them to the calculator in a
        /// single AddJobs call.
        /// </summary>
        void RecalculateRowIfDirty()
        {
            List<CalculatorJob> JobList = new List<CalculatorJob>();
            for (int i = 0; i < m_GridRow.Count; i++)
            {
                if (m_GridRow[i].IsDirty)
                {
                    // Repaint first
                    if (m_GridRow[i].ReDisplay == true)
                    {
                        // A redraw is requested once per dirty period; ReDisplay is reset right
                        // after so later ticks do not repeat it.
                        CalcRowEventArgs CalculatorRowArg = new CalcRowEventArgs();
                        CalculatorRowArg.CalculatorRow = m_GridRow[i];
                        ReDrawRowRequest(this, CalculatorRowArg);
                        m_GridRow[i].ReDisplay = false;
                    }

                    // Start Calculation
                    if (m_GridRow[i].IsDataSourceDynamic() == false)
                    {
                        // Rows whose data source is dynamic get no job and keep IsDirty set, so
                        // they are re-examined on every tick.
                        AddCalculationJob(m_GridRow[i], JobList);
                        m_GridRow[i].IsDirty = false;
                    }
                }
            }
            // Skipping an empty list means a tick with no dirty static rows never touches the
            // calculator.
            if (JobList.Count > 0)
            {
                m_Calculator.AddJobs(JobList);
            }
        }
        #endregion

        #region IsCalculations
        /// <summary>
        /// This and the following Is… methods sort column types into the groups that each map to
        /// one calculator job type in AddCalculationJob.
        /// </summary>
        public bool IsMaxMinColumns(CalcColumn aColumn)
        {
            if ((aColumn.ColType == colType.Max) ||
                (aColumn.ColType == colType.Min) ||
                (aColumn.ColType == colType.MinPos) ||
                (aColumn.ColType == colType.MaxPos) ||
                (aColumn.ColType == colType.PeakPeak))
            {
                return true;
            }
            return false;
        }

        public bool IsStatisticsColumns(CalcColumn aColumn)
        {
            if ((aColumn.ColType == colType.RMS) ||
                (aColumn.ColType == colType.Sigma) ||
                (aColumn.ColType == colType.Mean))
            {
                return true;
            }
            return false;
        }

        public bool IsWavPeriodAndCounterColumns(CalcColumn aColumn)
        {
            if ((aColumn.ColType == colType.Period) ||
                (aColumn.ColType == colType.Frequency) ||
                (aColumn.ColType == colType.Cycles))
            {
                return true;
            }
            return false;
        }

        public bool IsWavPulseColumns(CalcColumn aColumn)
        {
            if ((aColumn.ColType == colType.RiseTime) ||
                (aColumn.ColType == colType.FallTime) ||
                (aColumn.ColType == colType.PulseTime))
            {
                return true;
            }
            return false;
        }

        public bool IsAreaEnergyColumns(CalcColumn aColumn)
        {
            if ((aColumn.ColType == colType.AreaUnderCurve) ||
                (aColumn.ColType == colType.EnergyUnderCurve))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Peak-to-peak A and B get separate tests because each needs its own job with its own
        /// percentage and bin count.
        /// </summary>
        public bool IsWavStatPeak2PeakAColumns(CalcColumn aColumn)
        {
            if (aColumn.ColType == colType.PeakPeakA)
            {
                return true;
            }
            return false;
        }

        public bool IsWavStatPeak2PeakBColumns(CalcColumn aColumn)
        {
            if (aColumn.ColType == colType.PeakPeakB)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when at least one visible Max, Min, MaxPos, MinPos or PeakPeak column has an
        /// enabled cell in this row; hidden columns never trigger a job.
        /// </summary>
        private bool DoMaxMinCalculations(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsMaxMinColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For display "Graph1" the start variable becomes "Display.Graph1.Cursor1.XPosition", and
        /// the setters hook and read it at once.
        /// </summary>
        public void UpdateStartEndPoolVariablesBetweenCursors(string cDisplayName)
        {
            StartTimePoolVariable = "Display." + cDisplayName + ".Cursor1.XPosition";
            EndTimePoolVariable = "Display." + cDisplayName + ".Cursor2.XPosition";
            CalcIntervalDisplayName2 = cDisplayName;
        }

        /// <summary>
        /// Same scheme as the cursor variant but uses the view's start and end times and records
        /// the name in DisplayName1 instead of DisplayName2.
        /// </summary>
        public void UpdateStartEndPoolVariablesDisplayed(string cDisplayName)
        {
            StartTimePoolVariable = "Display." + cDisplayName + ".View.StartTime";
            EndTimePoolVariable = "Display." + cDisplayName + ".View.EndTime";
            CalcIntervalDisplayName1 = cDisplayName;
        }

        /// <summary>
        /// Parses each bound from text: the recording-start keyword (case ignored), a number, a
        /// single space, a pool entry name, or empty.
        /// </summary>
        public void UpdateStartEndPoolVariables(string cStartTime, string cEndTime)
        {
            double aResult;
            if (string.Compare(cStartTime, Resources.TXT_START_OF_RECORDING, true) == 0)
            {
                StartTimePoolVariable = "";
                StartTime = double.MinValue;
            }
            else if (double.TryParse(cStartTime, out aResult) == true)
            {
                // A number such as "1.5" drops any pool binding and fixes the time; parsing
                // follows the current culture.
                StartTimePoolVariable = "";
                StartTime = aResult;
            }
            else if (cStartTime == " ")
            {
                // A single space resets the time but keeps any existing pool variable name.
                StartTime = double.MinValue;
            }
            else if (string.IsNullOrEmpty(cStartTime.TrimEnd()) == false)
            {
                // Any other text is taken as a pool entry name; unknown names leave the start time
                // unchanged.
                StartTimePoolVariable = cStartTime;
            }
            else
            {
                StartTime = double.MinValue;
            }

            // The end bound follows the same order of checks, using the recording-end keyword and
            // MaxValue.
            if (string.Compare(cEndTime, Resources.TXT_END_OF_RECORDING, true) == 0)
            {
                EndTimePoolVariable = "";
                EndTime = double.MaxValue;
            }
            else if (double.TryParse(cEndTime, out aResult) == true)
            {
                EndTimePoolVariable = "";
                EndTime = aResult;
            }
            else if (cEndTime == " ")
            {
                EndTime = double.MaxValue;
            }
            else if (string.IsNullOrEmpty(cEndTime) == false)
            {
                EndTimePoolVariable = cEndTime;
            }
            else
            {
                EndTime = double.MaxValue;
            }
        }

        /// <summary>
        /// Same scan as DoMaxMinCalculations for the RMS, Sigma and Mean columns.
        /// </summary>
        private bool DoStatisticCalculations(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsStatisticsColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan for the single PeakPeakB column type.
        /// </summary>
        private bool DoStatPeak2PeakB(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsWavStatPeak2PeakBColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool DoStatPeak2PeakA(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsWavStatPeak2PeakAColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool DoPeriodAndCounterCalculations(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsWavPeriodAndCounterColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool DoPulseCalculations(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsWavPulseColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool DoAreaEnergyCalculations(CalcRow aCalcRow)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if ((m_GridCol[i].Visible == true) && (IsAreaEnergyColumns(m_GridCol[i])))
                {
                    CalcCell aCell = aCalcRow.GetCell(m_GridCol[i].ColType);
                    if ((aCell != null) && (aCell.Enabled))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Yields the interval the jobs use: the stored times while limiting is on, else the full
        /// double range.
        /// </summary>
        internal bool GetStartEndValues(out double aStart, out double aEnd)
        {
            if (m_bCalculationIntervalLimited == true)
            {
                aStart = m_dStartTime;
                aEnd = m_dEndTime;
                // Swaps reversed bounds, so a start of 5 and an end of 2 give the interval 2 to 5.
                if (aStart > aEnd)
                {
                    aStart = m_dEndTime;
                    aEnd = m_dStartTime;
                }
            }
            else
            {
                aStart = double.MinValue;
                aEnd = double.MaxValue;
            }
            // The result is always true; only the out values carry information.
            return true;
        }

        /// <summary>
        /// Adds up to seven jobs for a row, one per column group that has a visible enabled cell,
        /// all sharing the same start and end.
        /// </summary>
        private void AddCalculationJob(CalcRow aCalcRow, List<CalculatorJob> JobList)
        {
            double aStart, aEnd;
            // Read once per row, so all jobs of a row use the same interval even if the times
            // change during the loop.
            GetStartEndValues(out aStart, out aEnd);

            if (DoMaxMinCalculations(aCalcRow))
            {
                MaxMinCalculatorJob aJob = new MaxMinCalculatorJob(aCalcRow, aStart, aEnd);
                JobList.Add(aJob);
            }
            if (DoStatisticCalculations(aCalcRow))
            {
                StatisticsCalculatorJob aJob = new StatisticsCalculatorJob(aCalcRow, aStart, aEnd);
                JobList.Add(aJob);
            }
            if (DoAreaEnergyCalculations(aCalcRow))
            {
                AreaEnergyCalculatorJob aJob = new AreaEnergyCalculatorJob(aCalcRow, aStart, aEnd);
                JobList.Add(aJob);
            }
            if (DoPulseCalculations(aCalcRow))
            {
                PulseCalculatorJob aJob = new PulseCalculatorJob(aCalcRow, aStart, aEnd);
                JobList.Add(aJob);
            }
            if (DoPeriodAndCounterCalculations(aCalcRow))
            {
                PeriodAndCounterCalculatorJob aJob = new PeriodAndCounterCalculatorJob(aCalcRow, aStart, aEnd);
                JobList.Add(aJob);
            }
            if (DoStatPeak2PeakA(aCalcRow))
            {
                // A and B share one job class and are told apart by calculatorType, with their
                // percentage and bin count read at creation.
                StatPeak2PeakCalculatorJob aJob = new StatPeak2PeakCalculatorJob(
                    calculatorType.StatPeak2PeakA, 
                    aCalcRow, aStart, aEnd,
                    StatPeak2PeakPercentageA, 
                    StatPeak2PeakBinsA);
                JobList.Add(aJob);
            }
            if (DoStatPeak2PeakB(aCalcRow))
            {
                StatPeak2PeakCalculatorJob aJob = new StatPeak2PeakCalculatorJob(
                    calculatorType.StatPeak2PeakB,
                    aCalcRow, aStart, aEnd,
                    StatPeak2PeakPercentageB, 
                    StatPeak2PeakBinsB);
                JobList.Add(aJob);
            }
        }

        /// <summary>
        /// This and the next three handlers re-raise calculator events with this manager as sender
        /// when someone listens.
        /// </summary>
        private void CalculatorStarted(object sender, System.EventArgs e)
        {
            if (OnCalculationStarted != null)
            {
                OnCalculationStarted(this, e);
            }
        }

        private void CalculatorFinished(object sender, System.EventArgs e)
        {
            if (OnCalculationFinished != null)
            {
                OnCalculationFinished(this, e);
            }
        }

        private void JobCalStarted(object sender, CalcJobEventArgs e)
        {
            if (this.JobCalculationStarted != null)
            {
                this.JobCalculationStarted(this, e);
            }
        }

        private void JobCalFinished(object sender, CalcJobEventArgs e)
        {
            if (this.JobCalculationFinished != null)
            {
                this.JobCalculationFinished(this, e);
            }
        }

        /// <summary>
        /// Unlike the other forwards, this passes on the calculator's own sender rather than this
        /// manager.
        /// </summary>
        private void CalProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// Raised from the timer thread in RecalculateRowIfDirty, so listeners run on that thread.
        /// </summary>
        private void ReDrawRowRequest(object sender, CalcRowEventArgs e)
        {
            if (OnReDrawRow != null)
            {
                OnReDrawRow(sender, e);
            }
        }

        /// <summary>
        /// Returns false when no calculator exists instead of throwing.
        /// </summary>
        public bool IsCalculating
        {
            get
            {
                if (m_Calculator == null)
                {
                    return false;
                }
                return m_Calculator.IsRunning;
            }
        }
        #endregion

        #region Columns
        /// <summary>
        /// Builds the 18 default columns with ColIndex 1 to 18; XML column nodes and GetColumn(int)
        /// depend on this order and numbering.
        /// </summary>
        private void InitGridColumns()
        {
            m_GridCol.Add(new CalcColumn(1, colType.RMS));
            m_GridCol.Add(new CalcColumn(2, colType.Mean));
            m_GridCol.Add(new CalcColumn(3, colType.Max));
            m_GridCol.Add(new CalcColumn(4, colType.MaxPos));
            m_GridCol.Add(new CalcColumn(5, colType.Min));
            m_GridCol.Add(new CalcColumn(6, colType.MinPos));
            m_GridCol.Add(new CalcColumn(7, colType.PeakPeak));
            m_GridCol.Add(new CalcColumn(8, colType.Sigma));
            // Counter continues after the eight fixed indexes, so AreaUnderCurve gets 9 and
            // PeakPeakB ends at 18.
            int aCnt = 9;
            m_GridCol.Add(new CalcColumn(aCnt++, colType.AreaUnderCurve));
            m_GridCol.Add(new CalcColumn(aCnt++, colType.EnergyUnderCurve));
            
            m_GridCol.Add(new CalcColumn(aCnt++, colType.Period));
            m_GridCol.Add(new CalcColumn(aCnt++, colType.Frequency));
            m_GridCol.Add(new CalcColumn(aCnt++, colType.Cycles));

            m_GridCol.Add(new CalcColumn(aCnt++, colType.RiseTime));
            m_GridCol.Add(new CalcColumn(aCnt++, colType.FallTime));
            m_GridCol.Add(new CalcColumn(aCnt++, colType.PulseTime));

            CalcColumn col = new CalcColumn(aCnt++, colType.PeakPeakA);
            // The A and B headers come from the current header fields, so rebuilding columns in
            // Clear keeps custom header texts.
            col.ColHeader = m_strStatPeak2PeakHeaderA;
            m_GridCol.Add(col);

            col = new CalcColumn(aCnt++, colType.PeakPeakB);
            col.ColHeader = m_strStatPeak2PeakHeaderB;
            m_GridCol.Add(col);

        }

        /// <summary>
        /// Linear search by type; returns null when no column has that type.
        /// </summary>
        public CalcColumn GetColumn(colType aColType)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if (m_GridCol[i].ColType == aColType)
                {
                    return m_GridCol[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Matches ColIndex rather than list position, so GetColumn(1) returns the RMS column and
        /// GetColumn(0) returns null.
        /// </summary>
        public CalcColumn GetColumn(int nColIndex)
        {
            for (int i = 0; i < m_GridCol.Count; i++)
            {
                if (m_GridCol[i].ColIndex == nColIndex)
                {
                    return m_GridCol[i];
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Lets every row clear itself before the list is emptied; columns stay untouched.
        /// </summary>
        public void ClearGrid()
        {
            for (int i = 0; i < m_GridRow.Count; i++)
            {
                m_GridRow[i].Clear();
            }
            m_GridRow.Clear();
        }

        /// <summary>
        /// Empties the rows and then rebuilds the default columns, dropping any column state loaded
        /// from XML.
        /// </summary>
        internal void Clear()
        {
            this.ClearGrid();
            m_GridCol.Clear();
            InitGridColumns();
        }

        /// <summary>
        /// Replaces all rows with one row per pool entry matching "Active*" of the linear master
        /// source type, in the returned order.
        /// </summary>
        public void AutoConfigure()
        {
            ClearGrid();
            Array aNames;
            // When no names come back the method returns with the grid already cleared, leaving it
            // empty.
            m_DataManager.PoolEntries.GetNames("Active*", PoolEntryType.PoolEntryType_LinearMasterSource, out aNames);
            if (aNames == null)
            {
                return;
            }
            List<string> aList = new List<string>(aNames.Length);
            foreach (string aPoolEntry in aNames)
            {
                aList.Add(aPoolEntry);
            }
            for (int i = 0; i < aList.Count; i++)
            {
                string aPoolEntry = aList[i];
                CalcRow aRow = new CalcRow(this, aPoolEntry);
                m_GridRow.Add(aRow);
            }
        }

        /// <summary>
        /// Both overloads append without checking for duplicates and always return true.
        /// </summary>
        public bool AddRow(CalcRow aRow)
        {
            m_GridRow.Add(aRow);
            return true;
        }

        public bool AddRow(string aPoolEntry)
        {
            CalcRow aRow = new CalcRow(this, aPoolEntry);
            m_GridRow.Add(aRow);
            return true;
        }

        /// <summary>
        /// Rebuilds the grid in the order of aRows, reusing existing rows by pool entry name so
        /// their settings survive and creating rows for new names.
        /// </summary>
        public void UpdateRows(string[] aRows)
        {
            // Make a copy of current rows
            List<CalcRow> aGridRows = new List<CalcRow>(m_GridRow.Count);
            for (int i = 0; i < m_GridRow.Count; i++)
            {
                aGridRows.Add(m_GridRow[i]);
            }

            // Now make new grid
            List<CalcRow> NewGridRows = new List<CalcRow>(aRows.Length);
            for (int i = 0; i < aRows.Length; i++)
            {
                // The helper removes a found row from the copy, so a name listed twice reuses the
                // old row once and gets a fresh row the second time.
                CalcRow aGridRow = GetCalcRowFromList(aGridRows, aRows[i]);
                if (aGridRow == null)
                {
                    aGridRow = new CalcRow(this, aRows[i]);
                }
                NewGridRows.Add(aGridRow);
            }

            // Copy it to the main one
            m_GridRow.Clear();
            for (int i = 0; i < NewGridRows.Count; i++)
            {
                m_GridRow.Add(NewGridRows[i]);
            }
        }

        /// <summary>
        /// Returns the first row with the given pool entry name and removes it from the working
        /// list, or null if none matches.
        /// </summary>
        private CalcRow GetCalcRowFromList(List<CalcRow> aGridRows, string aPoolEntryName)
        {
            CalcRow aRetCalcRow = null;
            for (int i = 0; i < aGridRows.Count; i++)
            {
                if (aGridRows[i].PoolEntry == aPoolEntryName)
                {
                    aRetCalcRow = aGridRows[i];
                    aGridRows.Remove(aRetCalcRow);
                    return aRetCalcRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for any index outside 0 to RowCount − 1 instead of throwing.
        /// </summary>
        public CalcRow GetRow(int nRow)
        {
            if ((nRow < 0) || (nRow >= m_GridRow.Count))
            {
                return null;
            }
            return m_GridRow[nRow];
        }

        /// <summary>
        /// Cancels running jobs and marks every row dirty; the timer then builds new jobs within
        /// about 2 seconds.
        /// </summary>
        internal void Calculate()
        {
            m_Calculator.Cancel();
            for (int i = 0; i < m_GridRow.Count; i++)
            {
                if (i == 0)
                {
                    // The x unit of the first row is taken for the whole table.
                    m_strXUnits = m_GridRow[i].GetXUnit();
                }
                m_GridRow[i].IsDirty = true;
            }
        }

        /// <summary>
        /// One-based position; a row not in the grid gives IndexOf −1, so the result is 0.
        /// </summary>
        internal int GetRowIndex(CalcRow calcRow)
        {
            return m_GridRow.IndexOf(calcRow) + 1;
        }

        #region SaveToXml, LoadFromXml
        /// <summary>
        /// Writes settings, counts, then one ColumnN and RowN node per entry (numbered from 0); any
        /// exception makes it return false, with the elements written so far left in the document.
        /// </summary>
        internal bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "EnabledCellText", m_strEnabledCellText);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "NaNCellText", m_strNaNCellText);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ColumnHeaderFont", m_ColumnHeaderFont);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "RowHeaderFont", m_RowHeaderFont);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "RowHeaderWidth", m_nRowHeaderWidth);
                // The counts tell LoadFromXml how many ColumnN and RowN nodes to look for.
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "NumberOfColumns", this.m_GridCol.Count);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "NumberOfRows", this.m_GridRow.Count);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "CalculationIntervalLimited", m_bCalculationIntervalLimited);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "CalcIntervalType", (int)m_CalcIntervalType);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "strCalcIntervalDisplayName1", m_strCalcIntervalDisplayName1);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "strCalcIntervalDisplayName2", m_strCalcIntervalDisplayName2);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "StartTime", m_dStartTime);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "EndTime", m_dEndTime);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "StartTimePoolVariable", m_strStartTimePoolVariable);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "EndTimePoolVariable", m_strEndTimePoolVariable);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "PercentageA", m_StatPeak2PeakPercentageA);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "BinsA", m_nStatPeak2PeakBinsA);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "HeaderA", m_strStatPeak2PeakHeaderA);

                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "PercentageB", m_StatPeak2PeakPercentageB);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "BinsB", m_nStatPeak2PeakBinsB);
                XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "HeaderB", m_strStatPeak2PeakHeaderB);

                XmlNode ColsNode = XmlStorage.CreateNode(xmlDoc, xmlParent, "Columns");
                if (ColsNode == null)
                {
                    return false;
                }
                for (int i = 0; i < m_GridCol.Count; i++)
                {
                    XmlNode ColNode = XmlStorage.CreateNode(xmlDoc, ColsNode, "Column" + i.ToString());
                    m_GridCol[i].SaveToXml(xmlDoc, ColNode);
                }

                XmlNode RowsNode = XmlStorage.CreateNode(xmlDoc, xmlParent, "Rows");
                if (RowsNode == null)
                {
                    return false;
                }
                for (int i = 0; i < m_GridRow.Count; i++)
                {
                    XmlNode RowNode = XmlStorage.CreateNode(xmlDoc, RowsNode, "Row" + i.ToString());
                    m_GridRow[i].SaveToXml(xmlDoc, RowNode);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Restores settings saved by SaveToXml; each GetElement call gets the current value as
        /// default, so missing elements leave that setting unchanged.
        /// </summary>
        internal bool LoadFromXml(XmlNode xmlNode)
        {
            m_strEnabledCellText = XmlStorage.GetElement(xmlNode, "EnabledCellText", m_strEnabledCellText);
            m_strNaNCellText = XmlStorage.GetElement(xmlNode, "NaNCellText", m_strNaNCellText);
            m_ColumnHeaderFont = XmlStorage.GetElement(xmlNode, "ColumnHeaderFont", m_ColumnHeaderFont);
            m_RowHeaderFont = XmlStorage.GetElement(xmlNode, "RowHeaderFont", m_RowHeaderFont);
            m_nRowHeaderWidth = XmlStorage.GetElement(xmlNode, "RowHeaderWidth", m_nRowHeaderWidth);

            // Without the element the current column count is used; without a row count no rows
            // are loaded.
            int aColCount = XmlStorage.GetElement(xmlNode, "NumberOfColumns", m_GridCol.Count);
            int aRowCount = XmlStorage.GetElement(xmlNode, "NumberOfRows", 0);

            // The flag is loaded on its own and not derived from the loaded interval type, so both
            // keep their saved values.
            m_bCalculationIntervalLimited = XmlStorage.GetElement(xmlNode, "CalculationIntervalLimited", m_bCalculationIntervalLimited);
            int nVal = XmlStorage.GetElement(xmlNode, "CalcIntervalType", (int)m_CalcIntervalType);
            try
            {
                m_CalcIntervalType = (calcIntervalType)nVal;
            }
            catch
            {
                ;
            }
            m_strCalcIntervalDisplayName1 = XmlStorage.GetElement(xmlNode, "strCalcIntervalDisplayName1", m_strCalcIntervalDisplayName1);
            m_strCalcIntervalDisplayName2 = XmlStorage.GetElement(xmlNode, "strCalcIntervalDisplayName2", m_strCalcIntervalDisplayName2);

            m_dStartTime = XmlStorage.GetElement(xmlNode, "StartTime", m_dStartTime);
            m_dEndTime = XmlStorage.GetElement(xmlNode, "EndTime", m_dEndTime);

            // The pool variable names are assigned to the fields directly, so the property
            // setters' hooking and value reading do not run here.
            m_strStartTimePoolVariable = XmlStorage.GetElement(xmlNode, "StartTimePoolVariable", m_strStartTimePoolVariable);
            m_strEndTimePoolVariable = XmlStorage.GetElement(xmlNode, "EndTimePoolVariable", m_strEndTimePoolVariable);

            m_StatPeak2PeakPercentageA = XmlStorage.GetElement(xmlNode, "PercentageA", m_StatPeak2PeakPercentageA);
            m_nStatPeak2PeakBinsA = XmlStorage.GetElement(xmlNode, "BinsA", m_nStatPeak2PeakBinsA);

            m_StatPeak2PeakPercentageB = XmlStorage.GetElement(xmlNode, "PercentageB", m_StatPeak2PeakPercentageB);
            m_nStatPeak2PeakBinsB = XmlStorage.GetElement(xmlNode, "BinsB", m_nStatPeak2PeakBinsB);

            XmlNode ColsNode = XmlStorage.GetNode(xmlNode, "Columns");
            if (ColsNode == null)
            {
                return false;
            }
            // Columns are matched by position; saved columns beyond the current column list are
            // skipped, and columns without saved data keep their state.
            for (int i = 0; i < aColCount; i++)
            {
                XmlNode ColNode = XmlStorage.GetNode(ColsNode, "Column" + i.ToString());
                if (i < m_GridCol.Count)
                {
                    m_GridCol[i].LoadFromXml(ColNode);
                }
            }

            XmlNode RowsNode = XmlStorage.GetNode(xmlNode, "Rows");
            if (RowsNode == null)
            {
                return false;
            }
            // Existing rows are reused by position, not by pool entry name; rows past the saved
            // count stay as they were.
            for (int i = 0; i < aRowCount; i++)
            {
                XmlNode RowNode = XmlStorage.GetNode(RowsNode, "Row" + i.ToString());
                if (RowNode == null)
                {
                    // A missing RowN node stops loading with false, leaving earlier rows already
                    // loaded.
                    return false;
                }
                CalcRow aRow;
                if (i >= m_GridRow.Count)
                {
                    // New rows take their pool entry from the saved row before the row loads its
                    // other settings.
                    string aPoolEntry = XmlStorage.GetElement(RowNode, "PoolEntry", "");
                    aRow = new CalcRow(this, aPoolEntry);
                    m_GridRow.Add(aRow);
                }
                else
                {
                    aRow = m_GridRow[i];
                }
                aRow.LoadFromXml(RowNode);
            }
            // Headers go through the properties last, so the A and B column headers pick up the
            // loaded texts.
            StatPeak2PeakHeaderA = XmlStorage.GetElement(xmlNode, "HeaderA", m_strStatPeak2PeakHeaderA);
            StatPeak2PeakHeaderB = XmlStorage.GetElement(xmlNode, "HeaderB", m_strStatPeak2PeakHeaderB);
            return true;
        }
        #endregion
    }
}
