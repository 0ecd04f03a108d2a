/*
 * Keeps one process-wide manager that holds harmonic-analysis settings, a list of per-trace
 * TraceHarmonics objects, and pool variables named under the "Harmonic." prefix. DoCalculations is
 * the main path. It finds a cycle window between falling zero crossings, taken either from one
 * shared cycle source named by CycleDSName or from each trace itself. It hands that window to each
 * trace's TraceHarmonics, drops those whose data source was not passed in, and runs
 * CalculateFourierSeries in parallel. It then mirrors the active trace's pool entries under
 * "Harmonic.Active.". Settings start from application Settings and persist through
 * SaveToXml/LoadFromXml, which Serialize/DeSerialize wrap as a string for
 * HarmonicAnalyserManagerSerializer.
 */
using RecordingInterface;

using Perception.WavCalc;

using Perception.UserKeys;
using Perception.XmlTools;
using XmlHelper = Perception.Common.XmlHelper;
using DataSrcManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// HarmonicAnalyserManager contains parameters which configure HarmonicAnalyzer UserKey behavior
    /// for all copies in all Plan instances.
    /// </summary>
    public class HarmonicAnalyserManager : IDisposable

    {
        /// <summary>
        /// Guards only the lazy creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Volatile so the unlocked first check in Instance sees a fully constructed object;
        /// Dispose sets it back to null so the next Instance call builds a new manager.
        /// </summary>
        private static volatile HarmonicAnalyserManager m_Instance;

        /// <summary>
        /// Raised by the BlockAutoCalculate setter only on an actual change, including when
        /// LoadFromXml assigns through the property.
        /// </summary>
        public event EventHandler OnBlockAutoCalculateChanged;

        /// <summary>
        /// Pool variable name of a shared cycle signal; when it is non-empty and resolves to a data
        /// source, DoCalculations uses that one window for every trace.
        /// </summary>
        private string m_strCycleDSName = string.Empty;

        /// <summary>
        /// Returns the live list, not a copy; DoCalculations adds and removes entries, and after
        /// Dispose the field is null so this returns null.
        /// </summary>
        public List<TraceHarmonics> TraceHarmonics => m_TraceHarmonics;
        // Contains info about current traces

        // UserKeys control parameters, (saved and restored)
        public int NumberOfHarmonics { get => m_NumberOfHarmonics; set => m_NumberOfHarmonics = value; }
        /// <summary>
        /// Passed as the harmonic count to every TraceHarmonics in DoCalculations; the default of
        /// 10 is replaced at once by the constructor's settings value.
        /// </summary>
        private int m_NumberOfHarmonics = 10;

        public string CycleDSName { get => m_strCycleDSName; set => m_strCycleDSName = value; }

        public bool Freq_or_Order_XAxis { get => m_bFreq_or_Order_XAxis; set => m_bFreq_or_Order_XAxis = value; }
        private bool m_bFreq_or_Order_XAxis = true;

        public bool Peak_or_RMS { get => m_bPeak_or_RMS; set => m_bPeak_or_RMS = value; }
        /// <summary>
        /// Persisted under the XML element "PeakPeak_or_RMS", whose name differs from this
        /// property; SaveToXml and LoadFromXml must keep the same string.
        /// </summary>
        private bool m_bPeak_or_RMS = true;

        public bool ShowPercentageColumnInTable { get => m_bShowPercentageColumnInTable; set => m_bShowPercentageColumnInTable = value; }
        /// <summary>
        /// Restored from the settings key ShowPercentageColumsInTable, whose spelling differs from
        /// this property.
        /// </summary>
        private bool m_bShowPercentageColumnInTable = true;

        public int NumberOfUsedCycles { get => m_nNumberOfUsedCycles; set => m_nNumberOfUsedCycles = value; }

        /// <summary>
        /// Number of consecutive cycles in the window; GetStartandEnd extends the end over this
        /// count minus one further crossings, so 1 or less gives a single cycle.
        /// </summary>
        private int m_nNumberOfUsedCycles = 1;

        // which wave param to publish to user var
        public bool PublishA { get => m_bPublishA; set => m_bPublishA = value; }
        /// <summary>
        /// The four publish flags are restored from settings and stored as XML elements PublishA,
        /// PublishB, PublishFi_d and PublishFi_r; within this class they are only stored and
        /// persisted.
        /// </summary>
        private bool m_bPublishA;

        public bool PublishB { get => m_bPublishB; set => m_bPublishB = value; }
        private bool m_bPublishB;

        public bool Publishφ_d { get => m_bPublishφ_d; set => m_bPublishφ_d = value; }
        private bool m_bPublishφ_d;

        public bool Publishφ_r { get => m_bPublishφ_r; set => m_bPublishφ_r = value; }
        private bool m_bPublishφ_r;

        public const int WaveIDX_F_Peak = 0;
        public const int WaveIDX_F_RMS = 1;
        public const int WaveIDX_Order_Peak = 2;
        public const int WaveIDX_Order_RMS = 3;



        // The Pool variable mamagement helper
        //
        private PoolValuesManager m_PoolValuesManager;

        /// <summary>
        /// Taken only by ClearPoolVariables and ClearAllPoolVariables; DoCalculations and the XML
        /// methods do not lock it.
        /// </summary>
        private object thisLock = new object();


        /// <summary>
        /// When true, DoCalculations returns at once unless its caller passes bAlwaysCalculate.
        /// </summary>
        private bool m_bBlockAutoCalculate = false;
        public bool BlockAutoCalculate      // Check cursor changes
        {
            get { return m_bBlockAutoCalculate; }
            set
            {
                // Assigning the current value again does nothing and raises no event.
                if (m_bBlockAutoCalculate != value)
                {
                    m_bBlockAutoCalculate = value;
                    if (OnBlockAutoCalculateChanged != null)
                    {
                        EventArgs e = EventArgs.Empty;
                        OnBlockAutoCalculateChanged(this, e);
                    }
                }
            }
        }
        /// <summary>
        /// Private so the only way to get a manager is through Instance.
        /// </summary>
        private HarmonicAnalyserManager()
        {
            m_PoolValuesManager = new PoolValuesManager();
            // Gives the pool helper the same prefix that the pool-name lookups below build names
            // from.
            m_PoolValuesManager.Prefix = PREFIX;

            // Initial values come from application settings; a later LoadFromXml overrides any
            // element it finds.
            var settings = Perception.ZENLELIX.HarmonicAnalysis.Properties.Settings.Default;
            m_bFreq_or_Order_XAxis = settings.Freq_or_Order_XAxis;
            m_bPeak_or_RMS = settings.Peak_or_RMS;
            m_NumberOfHarmonics = settings.NumberOfHarmonics;
            m_bShowPercentageColumnInTable = settings.ShowPercentageColumsInTable;
            m_nNumberOfUsedCycles = settings.NumberOfUsedCycles;

            m_bPublishA = settings.PublishA;
            m_bPublishB = settings.PublishB;
            m_bPublishφ_d = settings.PublishFiDegrees;
            m_bPublishφ_r = settings.PublishFiRadians;
        }


        /// <summary>
        /// One entry per trace name, created on demand in DoCalculations and disposed when its data
        /// source is no longer passed in.
        /// </summary>
        private List<TraceHarmonics> m_TraceHarmonics = new List<TraceHarmonics>();


        //	Clear pool vars.
        public void ClearPoolVariables(string cVarName)
        {
            // Failures inside Remove are swallowed, so this method never throws for a missing or
            // bad name.
            lock (thisLock)
            {
                if (null != m_PoolValuesManager)
                {
                    try
                    {
                        m_PoolValuesManager.Remove(cVarName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Under the lock: clears all pool values, unbinds every "Harmonic.Active." mirror entry,
        /// then disposes all traces; LoadFromXml and Dispose both call it.
        /// </summary>
        public void ClearAllPoolVariables()
        {
            lock (thisLock)
            {
                if (null != m_PoolValuesManager)
                {
                    try
                    {
                        m_PoolValuesManager.ClearAll();
                    }
                    catch
                    {
                    }
                }
                // These two steps run even when the pool helper is null, which happens during
                // Dispose.
                ClearActivePoolEntries();
                ClearAllTraceHarmonics();
            }
        }

        /// <summary>
        /// Looks up every pool entry matching "Harmonic.Active.*" and calls RemoveDataSource on
        /// each with its own data source.
        /// </summary>
        private void ClearActivePoolEntries()
        {
            DataManager dataManager = new DataManager();
            // The empty array is only an initial value; GetNames replaces it through the out
            // parameter.
            System.Array poolEntries = new string[] { };
            dataManager.PoolEntries.GetNames(PREFIX + ACTIVE + "*", PoolEntryType.All, out poolEntries);
            foreach (string varname in poolEntries)
            {
                var tmp = dataManager.PoolEntries[varname];
                tmp.RemoveDataSource(tmp.DataSource);
            }
        }

        /// <summary>
        /// The null check matters because Dispose sets the list to null before calling
        /// ClearAllPoolVariables, which comes back here.
        /// </summary>
        private void ClearAllTraceHarmonics()
        {
            if (m_TraceHarmonics == null)
                return;

            // Walks from the end so RemoveAt never shifts an entry not yet visited; each entry is
            // disposed before it is removed.
            for (int i = m_TraceHarmonics.Count - 1; i >= 0; i--)
            {
                m_TraceHarmonics[i].Dispose();
                m_TraceHarmonics.RemoveAt(i);
            }
        }



        //  Return cycle datasource
        public static IDataSrc GetDataSrcFromPoolStringName(string cPoolVariableName)
        {
            DataManager dataManager = new DataManager();
            if (!dataManager.PoolEntries.EntryExists(cPoolVariableName))
                return null;
            PoolEntry poolEntry = dataManager.PoolEntries[cPoolVariableName];
            if ( poolEntry == null)
                return null;
            IDataSrc dataSource = poolEntry.DataSource;
            if (dataSource == null)
                return null;
            return dataSource;
        }

        /// <summary>
        /// Strips one leading "Harmonic."; for example "Harmonic.Trace1.A" becomes "Trace1.A", and
        /// names without the prefix come back unchanged.
        /// </summary>
        public static string PoolVarNameNoPrefix(string cPoolName)
        {
            if (cPoolName.StartsWith(PREFIX))
                return cPoolName.Remove(0, PREFIX.Length);
            return cPoolName;
        }

        /// <summary>
        /// Rebuilds the active mirror: old mirrors are unbound first, so a null trace leaves none.
        /// Each "Harmonic.&lt;trace&gt;.X" entry then has its type and data source copied to
        /// "Harmonic.Active.X".
        /// </summary>
        private void SelectActiveTrace(IDataSrc aAciveTrace)
        {
            ClearActivePoolEntries();
            if (aAciveTrace == null)
            { // do noting
                return;
            }

            DataManager dataManager = new DataManager();
            if (dataManager.PoolEntries == null)
                return ;

            string tracePrexix = PREFIX + aAciveTrace.Name + ".";
            // Spaces are replaced in the whole prefix; only the trace name can hold them, so a
            // trace named "Volt 1" yields "Harmonic.Volt_1.".
            tracePrexix = tracePrexix.Replace(' ', '_');
            string activePrexix = PREFIX + ACTIVE;
            System.Array poolEntries = new string[] { };
            dataManager.PoolEntries.GetNames(tracePrexix + "*", PoolEntryType.All, out poolEntries);
            string activeEntry;
            foreach (string poolEntry in poolEntries)
            {
                // String.Replace swaps every occurrence of the trace prefix, so
                // "Harmonic.Volt_1.A" becomes "Harmonic.Active.A".
                activeEntry = poolEntry.Replace(tracePrexix, activePrexix);
                if (dataManager.PoolEntries.EntryExists(activeEntry))
                {
                    dataManager.PoolEntries[activeEntry].EntryType = dataManager.PoolEntries[poolEntry].EntryType;
                    dataManager.PoolEntries[activeEntry].DataSource = dataManager.PoolEntries[poolEntry].DataSource;
                }
                else
                {
                    // Takes the entry through the indexer for a name that EntryExists reported as
                    // missing, then sets it up the same way as the branch above.
                    var tmpv = dataManager.PoolEntries[activeEntry];
                    tmpv.EntryType = dataManager.PoolEntries[poolEntry].EntryType;
                    tmpv.DataSource =  dataManager.PoolEntries[poolEntry].DataSource;
                }
            }
        }

        /// <summary>
        /// Null when CycleDSName is empty or does not resolve to a data source.
        /// </summary>
        public IDataSrc GetCycleDataSrc()
        {
            IDataSrc sCycle = null;
            if (!string.IsNullOrEmpty(CycleDSName))
            {
                sCycle = GetDataSrcFromPoolStringName(CycleDSName);
            }
            return sCycle;
        }

        /// <summary>
        /// Returns true on every path. bDirty becomes true when a trace was removed or when any
        /// remaining TraceHarmonics reports Dirty after calculation. It stays false when
        /// calculation is blocked.
        /// </summary>
        public bool DoCalculations(IDataSrc[] aTraceDS, int nActiveIndex, double dCursorLocation, out bool bDirty, bool bAlwaysCalculate = false)
        {
            bDirty = false;
            if ( !bAlwaysCalculate && m_bBlockAutoCalculate )
            {
                return true;
            }
            //Get Cycle Start and Cycle End
            IDataSrc sCycle = GetCycleDataSrc();

            // Windows are kept per trace, because without a shared cycle source each trace finds
            // its own crossings.
            double[] dCycleStart = new double[aTraceDS.Length];
            double[] dCycleEnd= new double[aTraceDS.Length];
            double dStart, dEnd;
            // With a shared cycle source every trace gets the same window; if no window is found,
            // all traces receive NaN bounds.
            if (sCycle != null)
            {
                if (GetStartandEnd(sCycle, NumberOfUsedCycles, dCursorLocation, out dStart, out dEnd))
                {
                    for (int i = 0; i < dCycleStart.Length; i++)
                    {
                        dCycleStart[i] = dStart;
                        dCycleEnd[i] = dEnd;

                    }
                }
                else
                {
                    for (int i = 0; i < dCycleStart.Length; i++)
                    {
                        dCycleStart[i] = double.NaN;
                        dCycleEnd[i] = double.NaN;
                    }
                }
            }
            else
            {
                for (int i = 0; i < aTraceDS.Length; i++)
                {
                    // A null trace entry also ends here as NaN, because GetStartandEnd returns
                    // false for a null source.
                    if (GetStartandEnd(aTraceDS[i], NumberOfUsedCycles, dCursorLocation, out dStart, out dEnd))
                    {
                        dCycleStart[i] = dStart;
                        dCycleEnd[i] = dEnd;
                    }
                    else
                    {
                        dCycleStart[i] = double.NaN;
                        dCycleEnd[i] = double.NaN;
                    }

                }
            }
            for (int i=0; i<aTraceDS.Length; i++)
            {
                if (aTraceDS[i] != null)
                {
                    // Existing results are matched by trace name, while removal below compares
                    // data source references.
                    TraceHarmonics traceHarmonics = m_TraceHarmonics.Find(x => x.TraceName.Equals(aTraceDS[i].Name));
                    if (traceHarmonics == null)
                    {
                        traceHarmonics = new TraceHarmonics(this, aTraceDS[i].Name, aTraceDS[i]);
                        m_TraceHarmonics.Add(traceHarmonics);
                    }
                    // Init must be inside loop , it also clears prev results
                    traceHarmonics.SetCalculationParameters(dCycleStart[i], dCycleEnd[i], 0, NumberOfHarmonics, NumberOfUsedCycles,bAlwaysCalculate);
                }
            }


            // Remove deleted traces   
            for (int i = m_TraceHarmonics.Count - 1; i >= 0; i--)
            {
                // Iterates backwards so RemoveAt does not skip entries; the trace is taken out of
                // the list before it is disposed.
                TraceHarmonics traceHarmonics = m_TraceHarmonics[i];
                if (!IsInDatasourceList(traceHarmonics, aTraceDS))
                {
                    // old trace
                    m_TraceHarmonics.RemoveAt(i);
                    traceHarmonics.Dispose();
                    traceHarmonics = null;
                    bDirty = true;
                }
            }


            // Parallel.ForEach blocks until every trace has finished, so the Dirty scan below sees
            // final results.
            System.Threading.Tasks.Parallel.ForEach(m_TraceHarmonics, myTraceHarmonic => { myTraceHarmonic.CalculateFourierSeries(); });
            foreach (TraceHarmonics myTraceHarmonic in m_TraceHarmonics)
            {
                if (myTraceHarmonic.Dirty)
                    bDirty = true;
            }

            // An index at or past the array length skips mirroring and leaves the previous active
            // entries in place.
            if (nActiveIndex < aTraceDS.Length)
                SelectActiveTrace(aTraceDS[nActiveIndex]);

            return true;
        }



        /// <summary>
        /// Matches by reference against the TraceHarmonics' own DataSource; null array entries
        /// never match.
        /// </summary>
        private bool IsInDatasourceList(TraceHarmonics aTraceHarmonics, IDataSrc[] aTraceDS)
        {
            for (int i = 0; i < aTraceDS.Length; i++)
            {
                if (aTraceDS[i] != null && aTraceDS[i] == aTraceHarmonics.DataSource)
                    return true;
            }
            return false;
        }


        // Find Start-End points of Cycle.
        // Cycle start and Cycle are start and endpoints of the Cycle,
        // performed as follows:
        // 1)From Start Cursor position we move back to first (from end) zero crossing.
        // 2)From Cycle Start plus a fifth of the distance to Start Cursor position we search forward for Cycle End
        // 3)For several cycles we move further until following zero crossings.
        // If Cycle Start and Cycle End position are same distance is increased.
        private bool GetStartandEnd( IDataSrc iCycle, int nNumberOfCycles, double dStartPos, out double dCycleStart, out double dCycleEnd)
        {
            dCycleEnd = double.NaN;
            dCycleStart = double.NaN;
            if ( iCycle == null)
                return false;

            // Try to get Cycle Start

            dCycleStart = GetNextZero(iCycle, dStartPos, false);
            if (double.IsNaN(dCycleStart))
                return false;

            // Example: cursor 10.0 and a backward crossing at 9.98 give a forward search from 9.98
            // + 0.02/5 = 9.984, which steps past the start crossing itself.
            dCycleEnd = GetNextZero(iCycle, dCycleStart+ (Math.Abs(dStartPos - dCycleStart) / 5), true);
            if (double.IsNaN(dCycleEnd))
                return false;

            // The tolerance is 0.1% of the start position, not of a period: a start at 2.0 allows
            // 0.002, and a start at 0 allows only exact equality.
            if (Math.Abs( dCycleStart- dCycleEnd)<= Math.Abs( dCycleStart * (0.1/100)))
            { // too short Cycle Start == Cycle End and we will calculate period and use quarter od i
                // If Cycle start and Cycle End are to close (below 0.1% of period)
                // we calculate period and move end at east quarter of period
                WavPeriodAndCounter myWavPeriodAndCounter = new WavPeriodAndCounter(iCycle, dStartPos, dStartPos + 1);
                if (myWavPeriodAndCounter.Exec() == WavCalcResult.Valid)
                {
                    double dPeriod, dUnused1, dUnused2;
                    long lUnused;
                    myWavPeriodAndCounter.Result(out dPeriod, out dUnused1, out dUnused2, out lUnused);
                    dCycleEnd = GetNextZero(iCycle, dCycleStart + (dPeriod / 4), true);
                }
            }

            if (nNumberOfCycles > 1)
            {
                // Move the Cycle End position over the following zero crossings for several cycles in calculation
                double dTempEnd = dCycleEnd;
                // Each further search starts 10% of the first cycle's width past the last
                // crossing; start 1.0 and end 1.02 give a next search from 1.022.
                double dCycleWidth = dCycleEnd - dCycleStart;
                for (int i = 0; i < nNumberOfCycles - 1; i++)
                {
                    dTempEnd = GetNextZero(iCycle, dTempEnd + (0.1 * dCycleWidth), true);
                    // A missing crossing in any later cycle fails the whole window, even though
                    // start and first end were found.
                    if (double.IsNaN(dTempEnd))
                        return false;
                }

                dCycleEnd = dTempEnd;
            }
            return true;
        }


        // Get first zero position from position dStart. If true parameter bForward
        // we search from position dstart forward, else backward.
        private double GetNextZero( IDataSrc iCycle, double dStart, bool bForward)
        {
            WavFindLevelCrossing myLevelCrossing;
            if (bForward)     
                myLevelCrossing = new WavFindLevelCrossing(iCycle, dStart, double.MaxValue, WavFindDirection.WavFindDirectionForward, CrossingType.WavFindCrossingFalling, 0);
            else
                myLevelCrossing = new WavFindLevelCrossing(iCycle, double.MinValue, dStart, WavFindDirection.WavFindDirectionBackward, CrossingType.WavFindCrossingFalling, 0);

            double position;
            CrossingType crossingType;

            if (myLevelCrossing.Exec() == WavCalcResult.Valid)
            {
                myLevelCrossing.Result(out position, out crossingType);
                return position;
            }
            return double.NaN; 
        }


        public static double GetPoolDoubleValue(string cPoolVariableName)
        {
            // Reading Instance here creates the manager if it does not exist yet.
            PoolValuesManager myPoolValuesManager = HarmonicAnalyserManager.Instance.PoolValuesManager;

            DataManager dataManager = new DataManager();
            if ( !dataManager.PoolEntries.EntryExists(cPoolVariableName))
            {
                return double.NaN;
            }

            PoolEntry poolEntry = dataManager.PoolEntries[cPoolVariableName];
            if (poolEntry == null)
                return double.NaN;
            IDataSrc dataSource = poolEntry.DataSource;
            if (dataSource == null)
                return double.NaN;

            // Non-numeric sources give NaN, as do a missing entry, a missing source and a value
            // that will not convert.
            if (dataSource.DataType != DataSourceDataType.DTNumeric)
                return double.NaN;

            double dResult = GetDouble(dataSource.Value);
            if (double.IsNaN(dResult))
            {
                return double.NaN;
            }
            return dResult;
        }

        public static double GetDouble(object BoxedResult)
        {
            if (BoxedResult == null)
            {
                return double.NaN;
            }
            try
            {
                return System.Convert.ToDouble(BoxedResult);
            }
            catch
            {
                return double.NaN;
            }
        }

        // Compare double values
        // if dTolerance is omited it falls to 0.0001%
        public static bool DoublesAreEqual(double dVal, double dExpected, double dTolerance = double.NaN)
        {
            if (double.IsNaN(dTolerance))
            {
                dTolerance = Math.Abs(dExpected * 0.000001);
            }

            if (double.IsNaN(dVal))
            {
                if (double.IsNaN(dExpected))
                    return true;
                else
                    return false;
            }

            // Reached only when dVal is not NaN, so this block returns false.
            if (double.IsNaN(dExpected))
            {
                if (double.IsNaN(dVal))
                    return true;
                else
                    return false;
            }

            if (dExpected == 0 && dTolerance == 0)
            {
                return dVal == 0;
            }

            if (dVal >= dExpected - dTolerance && dVal <= dExpected + dTolerance)
                return true;
            return false;
        }


        /// <summary>
        /// Double-checked locking: the lock is taken only while no manager exists, and the second
        /// check stops two threads from each building one.
        /// </summary>
        public static HarmonicAnalyserManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (m_Instance == null)
                            m_Instance = new HarmonicAnalyserManager();
                    }
                }
                return m_Instance;
            }
        }
        public PoolValuesManager PoolValuesManager => m_PoolValuesManager;

        /// <summary>
        /// Clears pool values only; settings and traces are left as they are.
        /// </summary>
        public void SetDefault()
        {
            PoolValuesManager.ClearAll();
        }

        /// <summary>
        /// Writes a "HarmonicAnalyser" child holding pool values and then one element per setting;
        /// the names must match those LoadFromXml reads. Any exception returns false and may leave
        /// a partly filled node.
        /// </summary>
        public bool SaveToXml(System.Xml.XmlDocument myDoc, System.Xml.XmlNode myParent)
        {

            try
            {

                System.Xml.XmlNode myNode = XmlHelper.CreateNode(myDoc, myParent, "HarmonicAnalyser");
                if ( myNode== null)
                    return false;

                m_PoolValuesManager.SaveToXml(myDoc, myNode);

                XmlHelper.CreateAndFillElement(myDoc,
                                      myNode,
                                      "CycleDSName",
                                      this.m_strCycleDSName);

                XmlHelper.CreateAndFillElement(myDoc,
                                      myNode,
                                      "NumberOfHarmonics",
                                      this.m_NumberOfHarmonics);

                XmlHelper.CreateAndFillElement(myDoc,
                          myNode,
                          "Freq_or_Order_XAxis",
                          this.m_bFreq_or_Order_XAxis);

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "PeakPeak_or_RMS",
                                       this.m_bPeak_or_RMS);

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "ShowPercentageColumnInTable",
                                       this.m_bShowPercentageColumnInTable);

                XmlHelper.CreateAndFillElement(myDoc,
                                    myNode,
                                    "NumberOfUsedCycles",
                                    this.m_nNumberOfUsedCycles);

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "PublishA",
                                       this.m_bPublishA );

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "PublishB",
                                       this.m_bPublishB );

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "PublishFi_d",
                                       this.m_bPublishφ_d );

                XmlHelper.CreateAndFillElement(myDoc,
                                       myNode,
                                       "PublishFi_r",
                                       this.m_bPublishφ_r );

                XmlHelper.CreateAndFillElement(myDoc,
                          myNode,
                          "BlockAutoCalculate",
                          this.m_bBlockAutoCalculate);
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Missing elements keep their current values, because each read passes the current value
        /// as the fallback. A null parent returns true with nothing changed.
        /// </summary>
        public bool LoadFromXml(System.Xml.XmlNode ParentXMLNode)
        {
            try
            {
                if (ParentXMLNode != null)
                {
                    System.Xml.XmlNode myNode;

                    myNode = XmlHelper.GetNode(ParentXMLNode, "HarmonicAnalyser");

                    if (myNode != null)
                    {
                        if (m_PoolValuesManager != null)
                        {
                            m_PoolValuesManager.LoadFromXml(myNode);
                        }

                        CycleDSName = XmlHelper.GetElement(myNode,
                                                               "CycleDSName",
                                                               CycleDSName);


                        NumberOfHarmonics = XmlHelper.GetElement(myNode,
                                                               "NumberOfHarmonics",
                                                               NumberOfHarmonics);

                        m_bFreq_or_Order_XAxis = XmlHelper.GetElement(myNode,
                                                              "Freq_or_Order_XAxis",
                                                              m_bFreq_or_Order_XAxis);
                        m_bPeak_or_RMS = XmlHelper.GetElement(myNode,
                                                               "PeakPeak_or_RMS",
                                                               m_bPeak_or_RMS);

                        m_bShowPercentageColumnInTable = XmlHelper.GetElement(myNode,
                                                            "ShowPercentageColumnInTable",
                                                            m_bShowPercentageColumnInTable);

                        m_nNumberOfUsedCycles = XmlHelper.GetElement(myNode,
                                                           "NumberOfUsedCycles",
                                                           m_nNumberOfUsedCycles);

                        m_bPublishA = XmlHelper.GetElement(myNode,
                                                      "PublishA",
                                                      m_bPublishA);

                        m_bPublishB = XmlHelper.GetElement(myNode,
                                                      "PublishB",
                                                      m_bPublishB);

                        m_bPublishφ_d = XmlHelper.GetElement(myNode,
                                                      "PublishFi_d",
                                                      m_bPublishφ_d);

                        m_bPublishφ_r = XmlHelper.GetElement(myNode,
                                                      "PublishFi_r",
                                                      m_bPublishφ_r);

                        // Assigned through the property so OnBlockAutoCalculateChanged fires if
                        // the loaded value differs.
                        BlockAutoCalculate = XmlHelper.GetElement(myNode,
                                                                    "BlockAutoCalculate",
                                                                    m_bBlockAutoCalculate);
                    }
                    // Runs whenever the parent node is non-null, even if no "HarmonicAnalyser"
                    // child was found, clearing pool values, active mirrors and all traces.
                    ClearAllPoolVariables();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds a temporary root named "HarmonicAnalyserManager" and puts the stored string
        /// back as its inner XML, so the string must be a well-formed fragment; LoadFromXml's
        /// result is not checked.
        /// </summary>
        public void DeSerialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            string myData =  Tools.GetValue<string>(info, "HarmonicAnalyserManager", string.Empty);

            if (!string.IsNullOrEmpty(myData))
            {
                System.Xml.XmlDocument myDoc = new System.Xml.XmlDocument();
                System.Xml.XmlNode myDeSerialize= XmlHelper.CreateNode(myDoc, myDoc, "HarmonicAnalyserManager");
                myDeSerialize.InnerXml = myData;
                LoadFromXml(myDeSerialize);
            }
        }

        /// <summary>
        /// Saves under a temporary root and stores only its inner XML, which is the fragment
        /// DeSerialize reattaches to a root of the same name.
        /// </summary>
        public void Serialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            System.Xml.XmlDocument myDoc = new System.Xml.XmlDocument();
            myDoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode myDeSerialize = XmlHelper.CreateNode(myDoc, myDoc, "HarmonicAnalyserManager");
            // Saves the static instance rather than this object.
            m_Instance.SaveToXml(myDoc, myDeSerialize);

            info.AddValue("HarmonicAnalyserManager", myDeSerialize.InnerXml, typeof(string));
        }



        // IDisposable members
        // Boolean variable to check, if the object has already been disposed of.
        private Boolean m_bDisposed = false;

        public Boolean IsDisposed => m_bDisposed;

        // Dispose the object.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order matters: traces go first, then pool variables are cleared while the helper still
        /// exists, and only then is the helper disposed. Clearing m_Instance lets the next Instance
        /// call build a new manager.
        /// </summary>
        protected virtual void Dispose(Boolean bDisposing)
        {
            if (m_bDisposed)
                return;
            // Dispose managed ressources.
            if (m_TraceHarmonics != null)
            {
                ClearAllTraceHarmonics();
                m_TraceHarmonics.Clear();
                m_TraceHarmonics = null;
            }

            ClearAllPoolVariables();

            if (m_PoolValuesManager != null)
            {
                m_PoolValuesManager.Dispose();
                m_PoolValuesManager = null;
            }
            m_Instance = null;

            // Note that this is not thread safe.
            // Another thread could start disposing the object
            // after the managed resources are disposed,
            // but before the disposed flag is set to true.
            // If thread safety is necessary, it must be
            // implemented by the client.
            m_bDisposed = true;
        }

        /// <summary>
        /// Static, non-readonly strings that every pool name in this class is built from; changing
        /// them renames all entries looked up or mirrored.
        /// </summary>
        public static string PREFIX = "Harmonic.";
        public static string ACTIVE = "Active.";
    }

    /// <summary>
    /// Holds no state of its own: GetObjectData writes the singleton's settings, and the
    /// deserialization constructor loads them back into the singleton.
    /// </summary>
    [Serializable]
    public class HarmonicAnalyserManagerSerializer : System.Runtime.Serialization.ISerializable
    {
        public HarmonicAnalyserManagerSerializer()
        {
        }

        private HarmonicAnalyserManagerSerializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            HarmonicAnalyserManager.Instance.DeSerialize(info,context);
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            HarmonicAnalyserManager.Instance.Serialize(info,context);
        }
    }





}
