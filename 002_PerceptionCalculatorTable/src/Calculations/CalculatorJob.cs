/*
 * Defines one unit of calculation for a table row: each job holds a CalcRow, a calculatorType and
 * a begin/end window, and Execute fills its result fields for that window. The concrete jobs
 * follow one pattern. They mark the row's cell for their type as calculating, resolve the row's
 * PoolEntry to a data source through GetDataSource, and take unit strings from that source. They
 * then run a WavCalc calculator over the window and copy its results out. A missing source, or a
 * result other than WavCalcResult.OK, sets the results to NaN, marks the cell invalid and returns
 * false; success marks it valid and returns true.
 */
using System;
using Perception.WavCalc;

namespace Perception.CalculatorTable.Calculations
{
    /// <summary>
    /// Begin and end are stored as given. The constructor always overwrites the MinValue/MaxValue
    /// defaults, and nothing checks that begin comes before end.
    /// </summary>
    public abstract class CalculatorJob
    {
        protected double m_dBeginTime = double.MinValue;
        protected double m_dEndTime = double.MaxValue;

        /// <summary>
        /// Each job creates its own DataManager, and GetDataSource looks up pool entries through
        /// it.
        /// </summary>
        DataSrcManager.DataManager m_DataManager = new DataSrcManager.DataManager();

        protected calculatorType m_CalculatorType;
        protected CalcRow m_CalcRow;
        /// <summary>
        /// Set by Execute: true only after a successful calculation, false on every failure path
        /// and in the base implementation.
        /// </summary>
        protected bool m_bCalcResult;

        protected bool CalcResult
        {
            get
            {
                return m_bCalcResult;
            }
        }
        public CalcRow CalcRow
        {
            get
            {
                return m_CalcRow;
            }
        }
        public double BeginTime
        {
            get { return m_dBeginTime; }
        }
        public double EndTime
        {
            get { return m_dEndTime; }
        }
        public calculatorType CalculatorType
        {
            get { return m_CalculatorType; }
        }
        public CalculatorJob(calculatorType aType, CalcRow aCalcRow, double aBegin, double aEnd)
        {
            m_CalcRow = aCalcRow;
            m_CalculatorType = aType;
            m_dBeginTime = aBegin;
            m_dEndTime = aEnd;
        }
        /// <summary>
        /// Returns null when the row's entry name is not in the pool or its entry object is null;
        /// otherwise returns that entry's DataSource. m_CalcRow is dereferenced first, so a job
        /// built with a null row throws here.
        /// </summary>
        protected RecordingInterface.IDataSrc GetDataSource()
        {
            String entry = m_CalcRow.PoolEntry;
            if(null == m_DataManager)
                return null;
            if (m_DataManager.PoolEntries.EntryExists(entry))
            {
                DataSrcManager.PoolEntry pe = m_DataManager.PoolEntries[entry];
                if (null == pe)
                    return null;

                return pe.DataSource;
            }
            return null;
        }
        /// <summary>
        /// Subclasses override this. The base version records failure and leaves the row's cell
        /// status unchanged.
        /// </summary>
        virtual public bool Execute()
        {
            m_bCalcResult = false;
            return false;
        }
    }
    /// <summary>
    /// Finds the extremes of the source in the window and their positions. The results stay 0 until
    /// Execute runs and are NaN after a failed run.
    /// </summary>
    public class MaxMinCalculatorJob : CalculatorJob
    {
        private double m_dMax = 0.0;
        private double m_dMaxPos = 0.0;
        private double m_dMin = 0.0;
        private double m_dMinPos = 0.0;

        private String m_strXUnits = "";
        private String m_strYUnits = "";

        public String YUnits
        {
            get { return m_strYUnits; }
            set { m_strYUnits = value; }
        }
        public String XUnits
        {
            get { return m_strXUnits; }
            set { m_strXUnits = value; }
        }
        public double Max
        {
            get { return m_dMax; }
            set { m_dMax = value; }
        }
        public double MaxPos
        {
            get { return m_dMaxPos; }
            set { m_dMaxPos = value; }
        }
        public double Min
        {
            get { return m_dMin; }
            set { m_dMin = value; }
        }
        public double MinPos
        {
            get { return m_dMinPos; }
            set { m_dMinPos = value; }
        }
        /// <summary>
        /// Difference of the stored extremes: Max 3.0 and Min -1.0 give 4.0. After a failed Execute
        /// both are NaN, so this is NaN too.
        /// </summary>
        public double PeakPeak
        {
            get { return m_dMax - m_dMin; }
        }

        public MaxMinCalculatorJob(CalcRow aCalcRow, double aBegin, double aEnd) : base(calculatorType.MaxMin, aCalcRow, aBegin, aEnd)
        {

        }
        /// <summary>
        /// The cell status goes to calculating first, then to valid or invalid on each return path
        /// below.
        /// </summary>
        override public bool Execute()
        {
            // przy starcie kalkulatora ustawiamy status komorki na 'calculating'
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);

            RecordingInterface.IDataSrc ds = GetDataSource();
            if (null != ds)
            {
                // The units come from the source, so values and positions carry its Y and X units.
                m_strXUnits = ds.XUnit;
                m_strYUnits = ds.YUnit;
            }
            else
            {
                m_dMin = double.NaN;
                m_dMax = double.NaN;
                m_dMinPos = double.NaN;
                m_dMaxPos = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            WavCalc.WavMinMax aMinMax = new WavCalc.WavMinMax(ds, m_dBeginTime, m_dEndTime);
            
            if (aMinMax.Exec() != WavCalcResult.OK)
            {
                m_dMin = double.NaN;
                m_dMax = double.NaN;
                m_dMinPos = double.NaN;
                m_dMaxPos = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            // Result writes straight into the job's fields through ref, in the order min, max, min
            // position, max position.
            aMinMax.Result(ref this.m_dMin, ref this.m_dMax, ref this.m_dMinPos, ref this.m_dMaxPos);

            m_bCalcResult = true;
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
            return true;
        }
    }
    /// <summary>
    /// Computes a peak-to-peak value between two levels derived from a percentage. Unlike the other
    /// jobs, the caller supplies the calculator type.
    /// </summary>
    public class StatPeak2PeakCalculatorJob : CalculatorJob
    {

        private double m_dPeak2Peak = 0.0;

        private String m_strXUnits = "";
        private String m_strYUnits = "";

        /// <summary>
        /// These defaults match a call with aPercentage 97; the constructor always replaces them.
        /// </summary>
        private int m_nBins = 100;
        private double m_dLevelLow = 1.5;
        private double m_dLevelHigh = 98.5;

        public String YUnits
        {
            get { return m_strYUnits; }
            set { m_strYUnits = value; }
        }
        public String XUnits
        {
            get { return m_strXUnits; }
            set { m_strXUnits = value; }
        }
        public double Peak2Peak
        {
            get { return m_dPeak2Peak; }
        }
        public StatPeak2PeakCalculatorJob(calculatorType aType, CalcRow aCalcRow, double aBegin, double aEnd, double aPercentage, int nBins = 100) : base(aType, aCalcRow, aBegin, aEnd)
        {
            m_nBins = nBins;
            // The levels sit symmetrically about 50: aPercentage 97 gives 1.5 and 98.5, and 90
            // gives 5 and 95. Nothing checks the range, so 110 gives -5 and 105.
            m_dLevelLow = ((100.0 - aPercentage)/ 2.0);
            m_dLevelHigh = 100.0 - m_dLevelLow;
        }
        override public bool Execute()
        {
            // przy starcie kalkulatora ustawiamy status komorki na 'calculating'
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);

            RecordingInterface.IDataSrc ds = GetDataSource();
            if (null != ds)
            {
                m_strXUnits = ds.XUnit;
                m_strYUnits = ds.YUnit;
            }
            else
            {
                m_dPeak2Peak = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            // The two levels and the bin count reach WavStatPeak2Peak exactly as computed above.
            WavStatPeak2Peak aCalc = new WavStatPeak2Peak(ds, m_dBeginTime, m_dEndTime, m_dLevelLow, m_dLevelHigh, m_nBins);
            
            if (aCalc.Exec() != WavCalcResult.OK)
            {
                m_dPeak2Peak = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            // Peak2Peak has no setter, so apart from the NaN paths this out argument is the only
            // way the value changes.
            aCalc.Result(out this.m_dPeak2Peak);

            m_bCalcResult = true;
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
            return true;
        }
    }
    /// <summary>
    /// Produces the mean, RMS and sigma of the source over the window. Only the Y unit is kept, as
    /// the single Units value for all three.
    /// </summary>
    public class StatisticsCalculatorJob : CalculatorJob
    {
        private double m_dMean = 0.0;
        private double m_dRMS = 0.0;
        private double m_dSigma = 0.0;

        private String m_strUnits = "";

        public String Units
        {
            get { return m_strUnits; }
            set { m_strUnits = value; }
        }
        public double Mean
        {
            get { return m_dMean; }
            set { m_dMean = value; }
        }
        public double RMS
        {
            get { return m_dRMS; }
            set { m_dRMS = value; }
        }
        public double Sigma
        {
            get { return m_dSigma; }
            set { m_dSigma = value; }
        }

        public StatisticsCalculatorJob(CalcRow aCalcRow, double aBegin, double aEnd) : base(calculatorType.Statistics, aCalcRow, aBegin, aEnd)
        {

        }
        override public bool Execute()
        {
            // przy starcie kalkulatora ustawiamy status komorki na 'calculating'
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);

            RecordingInterface.IDataSrc ds = GetDataSource();
            if (null != ds)
            {
                m_strUnits = ds.YUnit;
            }
            else
            {
                m_dMean = double.NaN;
                m_dRMS = double.NaN;
                m_dSigma = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            WavCalc.WavStatistics aStat = new WavCalc.WavStatistics(ds, m_dBeginTime, m_dEndTime);
            if (aStat.Exec() != WavCalcResult.OK)
            {
                m_dMean = double.NaN;
                m_dRMS = double.NaN;
                m_dSigma = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            // The results go straight into the backing fields through out arguments.
            aStat.Result(out m_dMean, out m_dRMS, out m_dSigma);
            m_bCalcResult = true;
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
            return true;
        }
    }
    /// <summary>
    /// Computes area and energy under the curve, with compound units built from the source's units.
    /// </summary>
    public class AreaEnergyCalculatorJob : CalculatorJob
    {
        private double m_dAreaUnderCurve = 0.0;
        private double m_dEnergyUnderCurve = 0.0;

        private String m_strAreaUnits = "";
        private String m_strEnergyUnits = "";

        public String AreaUnits
        {
            get { return m_strAreaUnits; }
            set { m_strAreaUnits = value; }
        }
        public String EnergyUnits
        {
            get { return m_strEnergyUnits; }
            set { m_strEnergyUnits = value; }
        }
        public double AreaUnderCurve
        {
            get { return m_dAreaUnderCurve; }
            set { m_dAreaUnderCurve = value; }
        }
        public double EnergyUnderCurve
        {
            get { return m_dEnergyUnderCurve; }
            set { m_dEnergyUnderCurve = value; }
        }

        public AreaEnergyCalculatorJob(CalcRow aCalcRow, double aBegin, double aEnd) : base(calculatorType.AreaEnergy, aCalcRow, aBegin, aEnd)
        {

        }
        override public bool Execute()
        {
            // przy starcie kalkulatora ustawiamy status komorki na 'calculating'
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);

            RecordingInterface.IDataSrc ds = GetDataSource();
            if (null != ds)
            {
                // The units are joined with a dot, and energy squares the Y unit: Y unit "V" and X
                // unit "s" give "V.s" and "V².s".
                m_strAreaUnits = ds.YUnit + "." + ds.XUnit;
                m_strEnergyUnits = ds.YUnit + "²." + ds.XUnit;
            }
            else
            {
                m_dEnergyUnderCurve = double.NaN;
                m_dAreaUnderCurve = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            WavCalc.WavAreaEnergy aCalc = new WavCalc.WavAreaEnergy(ds, m_dBeginTime, m_dEndTime);
            
            if (aCalc.Exec() != WavCalcResult.OK)
            {
                m_dEnergyUnderCurve = double.NaN;
                m_dAreaUnderCurve = double.NaN;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            // Filled through ref arguments, area first and then energy.
            aCalc.Result(ref this.m_dAreaUnderCurve, ref this.m_dEnergyUnderCurve);

            m_bCalcResult = true;
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
            return true;
        }
    }

    /// <summary>
    /// Computes period, frequency and cycle count over the window.
    /// </summary>
    public class PeriodAndCounterCalculatorJob : CalculatorJob
    {
        private double m_dPeriod= 0.0;
        private double m_dFrequency= 0.0;
        private long m_lCycles = 0;

        private String m_strPeriodUnits = "";
        private String m_strFrequencyUnits = "";

        public String PeriodUnits
        {
            get { return m_strPeriodUnits; }
            set { m_strPeriodUnits = value; }
        }
        public String FrequencyUnits
        {
            get { return m_strFrequencyUnits; }
            set { m_strFrequencyUnits = value; }
        }
        public double Period
        {
            get { return m_dPeriod; }
            set { m_dPeriod = value; }
        }
        public double Frequency
        {
            get { return m_dFrequency; }
            set { m_dFrequency = value; }
        }
        public long Cycles
        {
            get { return m_lCycles; }
            set { m_lCycles = value; }
        }
        public PeriodAndCounterCalculatorJob(CalcRow aCalcRow, double aBegin, double aEnd) : base(calculatorType.PeriodAndCounter, aCalcRow, aBegin, aEnd)
        {

        }
        override public bool Execute()
        {
            // przy starcie kalkulatora ustawiamy status komorki na 'calculating'
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);

            RecordingInterface.IDataSrc ds = GetDataSource();
            if (null != ds)
            {
                m_strPeriodUnits = ds.XUnit;
                // The period uses the source's X unit as it is, while the frequency unit is always
                // "Hz" whatever that X unit is.
                m_strFrequencyUnits = "Hz";
            }
            else
            {
                // Cycles is a long and cannot hold NaN, so failure resets it to 0; the NaN period
                // and the invalid cell status mark the failure.
                m_dFrequency = double.NaN;
                m_dPeriod = double.NaN;
                m_lCycles = 0;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            WavCalc.WavPeriodAndCounter aCalc = new WavCalc.WavPeriodAndCounter(ds, m_dBeginTime, m_dEndTime);
            
            if (aCalc.Exec() != WavCalcResult.OK)
            {
                m_dFrequency = double.NaN;
                m_dPeriod = double.NaN;
                m_lCycles = 0;
                m_bCalcResult = false;
                m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
                return false;
            }
            double dDutyCycle = 0.0;
            // Period, frequency and cycle count go straight into the job's fields.
            aCalc.Result(out this.m_dPeriod, out this.m_dFrequency, out dDutyCycle, out this.m_lCycles);

            m_bCalcResult = true;
            m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
            return true;
        }
    }
}
