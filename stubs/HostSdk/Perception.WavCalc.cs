// Stand-in for the host's SDK: the generic waveform calculators (Perception.WavCalc). Each works
// on the samples of a data source between a begin and an end time (double.MinValue/MaxValue: the
// recording's ends), computes its result for real in Exec() and returns an error code instead of
// throwing.
using System;
using System.Collections.Generic;
using RecordingInterface;

namespace Perception.WavCalc
{
    /// <summary>Result of a calculation; the success spellings of the parts are one value.</summary>
    public enum WavCalcResult
    {
        OK = 0,
        Ok = OK,
        CRES_OK = OK,
        NoError = OK,
        Succeeded = OK,
        WCR_SUCCEEDED = OK,
        Success = OK,
        Valid = OK,
        GENERALERROR = 1,
        INPUTERROR = 2,
    }

    /// <summary>
    /// Base of the calculators: Exec runs Execute, which sets m_ExecResult (and m_ErrorCode on
    /// failure) and returns base.Execute(). An exception becomes GENERALERROR.
    /// </summary>
    public abstract class WavBase
    {
        protected string m_FunctionName = "";
        protected string m_ErrorCode = "";
        protected WavCalcResult m_ExecResult = WavCalcResult.GENERALERROR;

        public string FunctionName => m_FunctionName;
        public string ErrorCode => m_ErrorCode;

        public WavCalcResult Exec()
        {
            try
            {
                return Execute();
            }
            catch (Exception e)
            {
                m_ErrorCode = e.Message;
                return m_ExecResult = WavCalcResult.GENERALERROR;
            }
        }

        protected virtual WavCalcResult Execute()
        {
            return m_ExecResult;
        }

        /// <summary>Reads the samples in range into one list per segment; false (INPUTERROR) if there are none.</summary>
        protected bool ReadSegments(IDataSrc ds, double begin, double end, out List<SegmentProcessor> segments)
        {
            segments = new List<SegmentProcessor>();
            if (ds == null)
            {
                m_ErrorCode = "Invalid datasource";
                return false;
            }
            var proc = new DataSourceProcessor(ds, begin, end);
            while (proc.GetNextSegment())
                if (proc.Segment.Count > 0) segments.Add(proc.Segment);
            if (segments.Count == 0) m_ErrorCode = "No samples in range";
            return segments.Count > 0;
        }

        protected WavCalcResult Fail(string error, WavCalcResult result = WavCalcResult.INPUTERROR)
        {
            m_ErrorCode = error;
            m_ExecResult = result;
            return m_ExecResult;
        }

        protected WavCalcResult Done()
        {
            m_ErrorCode = "";
            m_ExecResult = WavCalcResult.OK;
            return m_ExecResult;
        }
    }

    /// <summary>Walks the segments (sweeps) of a data source between two times.</summary>
    public class DataSourceProcessor
    {
        private readonly IDataSegments m_Segments;
        private int m_nSegment;

        public DataSourceProcessor(IDataSrc ds, double begin, double end)
        {
            if (ds == null) return;
            if (begin > end) { double t = begin; begin = end; end = t; }
            ds.Data(begin, end, out object data);
            m_Segments = data as IDataSegments;
        }

        /// <summary>The current segment after GetNextSegment returned true.</summary>
        public SegmentProcessor Segment { get; private set; }

        public bool GetNextSegment()
        {
            if (m_Segments == null || m_nSegment >= m_Segments.Count) return false;
            Segment = new SegmentProcessor(m_Segments[++m_nSegment]);
            return true;
        }
    }

    /// <summary>The samples of one segment, walked one by one (XValue = time, YValue = sample).</summary>
    public class SegmentProcessor
    {
        private readonly double[] m_Values;
        private int m_nIndex = -1;

        public SegmentProcessor(IDataSegment segment)
        {
            StartTime = segment.StartTime;
            SampleInterval = segment.SampleInterval;
            object data = null;
            if (segment.NumberOfSamples > 0)
                segment.Waveform(DataSourceResultType.WET_RAW_DATA, 1, segment.NumberOfSamples, 1, ref data);
            m_Values = data as double[] ?? new double[0];
        }

        public double StartTime { get; }
        public double SampleInterval { get; }
        public int Count => m_Values.Length;
        public double[] Values => m_Values;
        public double TimeAt(int i) => StartTime + i * SampleInterval;

        public bool GetNextSample()
        {
            if (m_nIndex + 1 >= m_Values.Length) return false;
            m_nIndex++;
            return true;
        }

        public double XValue => TimeAt(m_nIndex);
        public double YValue => m_Values[m_nIndex];
    }

    /// <summary>A calculator over the samples of one data source between two times.</summary>
    public abstract class WavRangeBase : WavBase
    {
        protected readonly IDataSrc m_DataSource;
        protected readonly double m_dBegin, m_dEnd;

        protected WavRangeBase(IDataSrc ds, double begin, double end)
        {
            m_DataSource = ds; m_dBegin = begin; m_dEnd = end;
        }
    }

    /// <summary>Minimum and maximum with the time of their first occurrence.</summary>
    public class WavMinMax : WavRangeBase
    {
        private double m_dMin = double.NaN, m_dMax = double.NaN, m_dMinPos = double.NaN, m_dMaxPos = double.NaN;

        public WavMinMax(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "MinMax";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            m_dMin = double.MaxValue; m_dMax = double.MinValue;
            foreach (SegmentProcessor s in segments)
                for (int i = 0; i < s.Count; i++)
                {
                    double v = s.Values[i];
                    if (double.IsNaN(v)) continue;
                    if (v < m_dMin) { m_dMin = v; m_dMinPos = s.TimeAt(i); }
                    if (v > m_dMax) { m_dMax = v; m_dMaxPos = s.TimeAt(i); }
                }
            if (m_dMin > m_dMax) return Fail("No valid samples");
            return Done();
        }

        public WavCalcResult Result(ref double min, ref double max, ref double minPos, ref double maxPos)
        {
            if (m_ExecResult == WavCalcResult.OK) { min = m_dMin; max = m_dMax; minPos = m_dMinPos; maxPos = m_dMaxPos; }
            return m_ExecResult;
        }
    }

    /// <summary>Minimum and maximum of the samples, without positions.</summary>
    public class WavFastMinMax : WavBase
    {
        private readonly WavMinMax m_MinMax;
        private double m_dMin = double.NaN, m_dMax = double.NaN;

        public WavFastMinMax(IDataSrc ds, double begin, double end)
        {
            m_MinMax = new WavMinMax(ds, begin, end);
            m_FunctionName = "FastMinMax";
        }

        protected override WavCalcResult Execute()
        {
            m_ExecResult = m_MinMax.Exec();
            m_ErrorCode = m_MinMax.ErrorCode;
            double minPos = 0, maxPos = 0;
            m_MinMax.Result(ref m_dMin, ref m_dMax, ref minPos, ref maxPos);
            return base.Execute();
        }

        public WavCalcResult Result(out double min, out double max)
        {
            min = m_ExecResult == WavCalcResult.OK ? m_dMin : double.NaN;
            max = m_ExecResult == WavCalcResult.OK ? m_dMax : double.NaN;
            return m_ExecResult;
        }
    }

    /// <summary>Mean, RMS and standard deviation (population) of the samples.</summary>
    public class WavStatistics : WavRangeBase
    {
        private double m_dMean = double.NaN, m_dRms = double.NaN, m_dSigma = double.NaN;

        public WavStatistics(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "Statistics";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            double sum = 0, sum2 = 0;
            long n = 0;
            foreach (SegmentProcessor s in segments)
                foreach (double v in s.Values)
                {
                    if (double.IsNaN(v)) continue;
                    sum += v; sum2 += v * v; n++;
                }
            if (n == 0) return Fail("No valid samples");
            m_dMean = sum / n;
            m_dRms = Math.Sqrt(sum2 / n);
            m_dSigma = Math.Sqrt(Math.Max(0, sum2 / n - m_dMean * m_dMean));
            return Done();
        }

        public WavCalcResult Result(out double mean, out double rms, out double sigma)
        {
            bool ok = m_ExecResult == WavCalcResult.OK;
            mean = ok ? m_dMean : double.NaN;
            rms = ok ? m_dRms : double.NaN;
            sigma = ok ? m_dSigma : double.NaN;
            return m_ExecResult;
        }
    }

    /// <summary>Area (integral of y) and energy (integral of y²) over time, by the trapezoid rule.</summary>
    public class WavAreaEnergy : WavRangeBase
    {
        private double m_dArea = double.NaN, m_dEnergy = double.NaN;

        public WavAreaEnergy(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "AreaEnergy";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            double area = 0, energy = 0;
            foreach (SegmentProcessor s in segments)
                for (int i = 1; i < s.Count; i++)
                {
                    double a = s.Values[i - 1], b = s.Values[i];
                    area += (a + b) / 2 * s.SampleInterval;
                    energy += (a * a + b * b) / 2 * s.SampleInterval;
                }
            m_dArea = area; m_dEnergy = energy;
            return Done();
        }

        public WavCalcResult Result(ref double area, ref double energy)
        {
            if (m_ExecResult == WavCalcResult.OK) { area = m_dArea; energy = m_dEnergy; }
            return m_ExecResult;
        }
    }

    /// <summary>
    /// Period, frequency, duty cycle and number of whole cycles from the rising crossings of the
    /// mid level (max+min)/2; needs at least two rising crossings.
    /// </summary>
    public class WavPeriodAndCounter : WavRangeBase
    {
        private double m_dPeriod = double.NaN, m_dFrequency = double.NaN, m_dDutyCycle = double.NaN;
        private long m_lCycles;

        public WavPeriodAndCounter(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "PeriodAndCounter";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            double min = double.MaxValue, max = double.MinValue;
            foreach (SegmentProcessor s in segments)
                foreach (double v in s.Values) { min = Math.Min(min, v); max = Math.Max(max, v); }
            double level = (max + min) / 2;
            var rising = new List<double>();
            var falling = new List<double>();
            foreach (SegmentProcessor s in segments)
                for (int i = 1; i < s.Count; i++)
                {
                    double a = s.Values[i - 1], b = s.Values[i];
                    if (a < level && b >= level) rising.Add(Crossing(s, i, level));
                    else if (a >= level && b < level) falling.Add(Crossing(s, i, level));
                }
            if (rising.Count < 2 || max <= min) return Fail("Less than one period", WavCalcResult.GENERALERROR);
            double first = rising[0], last = rising[rising.Count - 1];
            m_lCycles = rising.Count - 1;
            m_dPeriod = (last - first) / m_lCycles;
            m_dFrequency = 1.0 / m_dPeriod;
            double high = 0;
            for (int k = 0; k < rising.Count - 1; k++)
            {
                int j = falling.FindIndex(t => t > rising[k] && t < rising[k + 1]);
                if (j >= 0) high += falling[j] - rising[k];
            }
            m_dDutyCycle = high / (last - first) * 100.0;
            return Done();
        }

        private static double Crossing(SegmentProcessor s, int i, double level)
        {
            double a = s.Values[i - 1], b = s.Values[i];
            return s.TimeAt(i - 1) + (level - a) / (b - a) * s.SampleInterval;
        }

        public WavCalcResult Result(out double period, out double frequency, out double dutyCycle, out long cycles)
        {
            bool ok = m_ExecResult == WavCalcResult.OK;
            period = ok ? m_dPeriod : double.NaN;
            frequency = ok ? m_dFrequency : double.NaN;
            dutyCycle = ok ? m_dDutyCycle : double.NaN;
            cycles = ok ? m_lCycles : 0;
            return m_ExecResult;
        }
    }

    /// <summary>
    /// Times of the first pulse between the base (minimum) and top (maximum) levels: rise time
    /// 10 % to 90 %, fall time 90 % to 10 %, pulse width between the 50 % crossings.
    /// </summary>
    public class WavPulse : WavRangeBase
    {
        private double m_dRise = double.NaN, m_dFall = double.NaN, m_dPulse = double.NaN;

        public WavPulse(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "Pulse";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            double min = double.MaxValue, max = double.MinValue;
            foreach (SegmentProcessor s in segments)
                foreach (double v in s.Values) { min = Math.Min(min, v); max = Math.Max(max, v); }
            if (max <= min) return Fail("No pulse", WavCalcResult.GENERALERROR);
            double l10 = min + 0.1 * (max - min), l50 = min + 0.5 * (max - min), l90 = min + 0.9 * (max - min);
            double r10 = Find(segments, l10, true, double.MinValue);
            double r50 = Find(segments, l50, true, r10);
            double r90 = Find(segments, l90, true, r50);
            double f90 = Find(segments, l90, false, r90);
            double f50 = Find(segments, l50, false, f90);
            double f10 = Find(segments, l10, false, f50);
            if (double.IsNaN(r90) || double.IsNaN(f10)) return Fail("No complete pulse", WavCalcResult.GENERALERROR);
            m_dRise = r90 - r10;
            m_dFall = f10 - f90;
            m_dPulse = f50 - r50;
            return Done();
        }

        /// <summary>The first crossing of level in the given direction after time from; NaN if none.</summary>
        private static double Find(List<SegmentProcessor> segments, double level, bool rising, double from)
        {
            if (double.IsNaN(from)) return double.NaN;
            foreach (SegmentProcessor s in segments)
                for (int i = 1; i < s.Count; i++)
                {
                    double a = s.Values[i - 1], b = s.Values[i];
                    bool hit = rising ? (a < level && b >= level) : (a > level && b <= level);
                    if (!hit) continue;
                    double t = s.TimeAt(i - 1) + (level - a) / (b - a) * s.SampleInterval;
                    if (t >= from) return t;
                }
            return double.NaN;
        }

        public WavCalcResult ResultTimes(ref double riseTime, ref double fallTime, ref double pulseTime)
        {
            if (m_ExecResult == WavCalcResult.OK) { riseTime = m_dRise; fallTime = m_dFall; pulseTime = m_dPulse; }
            return m_ExecResult;
        }
    }

    /// <summary>Counts of the samples in bins equal-width bins between a lower and an upper bound.</summary>
    public class WavHistogram : WavRangeBase
    {
        private readonly double m_dLower, m_dUpper;
        private readonly int m_nBins;
        private int[] m_aCounts = new int[0];

        public WavHistogram(IDataSrc ds, double begin, double end, double lower, double upper, int bins)
            : base(ds, begin, end)
        {
            m_dLower = lower; m_dUpper = upper; m_nBins = bins;
            m_FunctionName = "Histogram";
        }

        protected override WavCalcResult Execute()
        {
            if (m_nBins < 1 || !(m_dUpper > m_dLower)) return Fail("Invalid bins");
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            m_aCounts = new int[m_nBins];
            double width = (m_dUpper - m_dLower) / m_nBins;
            foreach (SegmentProcessor s in segments)
                foreach (double v in s.Values)
                {
                    if (double.IsNaN(v) || v < m_dLower || v > m_dUpper) continue;
                    m_aCounts[Math.Min(m_nBins - 1, (int)((v - m_dLower) / width))]++;
                }
            return Done();
        }

        public WavCalcResult Result(out int[] counts)
        {
            counts = m_ExecResult == WavCalcResult.OK ? (int[])m_aCounts.Clone() : new int[0];
            return m_ExecResult;
        }
    }

    /// <summary>
    /// The samples of a window [t0, t1] with the values at t0 and t1 interpolated, for integrals
    /// by the trapezoid rule over exactly that window.
    /// </summary>
    internal static class WindowSamples
    {
        public static bool Read(IDataSrc ds, double t0, double t1, out List<double> t, out List<double> x)
        {
            t = new List<double>();
            x = new List<double>();
            if (ds == null || !(t1 > t0)) return false;
            var proc = new DataSourceProcessor(ds, double.MinValue, double.MaxValue);
            while (proc.GetNextSegment())
            {
                SegmentProcessor s = proc.Segment;
                for (int i = 0; i < s.Count; i++)
                {
                    double ti = s.TimeAt(i);
                    if (i > 0 && s.TimeAt(i - 1) < t0 && ti > t0) Add(t, x, t0, Lerp(s, i, t0));
                    if (i > 0 && s.TimeAt(i - 1) < t1 && ti > t1) Add(t, x, t1, Lerp(s, i, t1));
                    if (ti >= t0 && ti <= t1) Add(t, x, ti, s.Values[i]);
                }
            }
            return t.Count > 1;
        }

        private static double Lerp(SegmentProcessor s, int i, double at)
        {
            double a = s.Values[i - 1], b = s.Values[i];
            return a + (b - a) * (at - s.TimeAt(i - 1)) / s.SampleInterval;
        }

        private static void Add(List<double> t, List<double> x, double ti, double xi)
        {
            if (double.IsNaN(xi)) return;
            t.Add(ti);
            x.Add(xi);
        }

        /// <summary>The integral of f(t, x) over the window by the trapezoid rule.</summary>
        public static double Integrate(List<double> t, List<double> x, Func<double, double, double> f)
        {
            double sum = 0;
            for (int i = 1; i < t.Count; i++)
                sum += (f(t[i - 1], x[i - 1]) + f(t[i], x[i])) / 2 * (t[i] - t[i - 1]);
            return sum;
        }
    }

    /// <summary>
    /// Fourier series over [t0, t1] holding nCycles periods: base frequency f = nCycles/(t1 - t0),
    /// DC the mean, FourrierCoefficients[k - 1, 0] and [k - 1, 1] the cosine and sine peak
    /// coefficients of k·f (time from t0) for k = max(c0, 1) .. c1.
    /// </summary>
    public class WavFourierSeries : WavRangeBase
    {
        private readonly int m_nFirst, m_nLast, m_nCycles;

        public WavFourierSeries(IDataSrc ds, double begin, double end, int firstCoefficient, int lastCoefficient, int cycles)
            : base(ds, begin, end)
        {
            m_nFirst = firstCoefficient; m_nLast = lastCoefficient; m_nCycles = cycles;
            m_FunctionName = "FourierSeries";
        }

        public double DC { get; private set; } = double.NaN;
        public double[,] FourrierCoefficients { get; private set; } = new double[0, 2];

        protected override WavCalcResult Execute()
        {
            if (m_nCycles < 1 || m_nLast < 1) return Fail("Invalid coefficients");
            if (!WindowSamples.Read(m_DataSource, m_dBegin, m_dEnd, out List<double> t, out List<double> x)) return Fail("No samples in range");
            double span = m_dEnd - m_dBegin, w = 2 * Math.PI * m_nCycles / span;
            DC = WindowSamples.Integrate(t, x, (ti, xi) => xi) / span;
            var c = new double[m_nLast, 2];
            for (int k = Math.Max(m_nFirst, 1); k <= m_nLast; k++)
            {
                c[k - 1, 0] = 2 / span * WindowSamples.Integrate(t, x, (ti, xi) => xi * Math.Cos(k * w * (ti - m_dBegin)));
                c[k - 1, 1] = 2 / span * WindowSamples.Integrate(t, x, (ti, xi) => xi * Math.Sin(k * w * (ti - m_dBegin)));
            }
            FourrierCoefficients = c;
            return Done();
        }
    }

    /// <summary>RMS over [t0, t1] of the samples minus an offset (dc).</summary>
    public class WavRMS : WavRangeBase
    {
        private readonly double m_dOffset;

        public WavRMS(IDataSrc ds, double begin, double end, double offset)
            : base(ds, begin, end)
        {
            m_dOffset = offset;
            m_FunctionName = "RMS";
        }

        public double RMS { get; private set; } = double.NaN;

        protected override WavCalcResult Execute()
        {
            if (!WindowSamples.Read(m_DataSource, m_dBegin, m_dEnd, out List<double> t, out List<double> x)) return Fail("No samples in range");
            RMS = Math.Sqrt(WindowSamples.Integrate(t, x, (ti, xi) => (xi - m_dOffset) * (xi - m_dOffset)) / (m_dEnd - m_dBegin));
            return Done();
        }
    }

    /// <summary>Search direction of the find calculators; the parts' spellings are one value each.</summary>
    public enum WavFindDirection
    {
        Next = 0,
        FORWARDS = Next,
        WavFindDirectionForward = Next,
        Prev = 1,
        BACKWARDS = Prev,
        WavFindDirectionBackward = Prev,
    }

    /// <summary>Direction of a level crossing; WavFindCrossingOff accepts both.</summary>
    public enum CrossingType { WavFindCrossingOff, WavFindCrossingRising, WavFindCrossingFalling }

    /// <summary>
    /// The first crossing of a level (linearly interpolated) from the begin time forwards, or
    /// from the end time backwards, of the given type.
    /// </summary>
    public class WavFindLevelCrossing : WavRangeBase
    {
        private readonly double m_dLevel;
        private readonly WavFindDirection m_Direction;
        private readonly CrossingType m_Type;
        private double m_dPosition = double.NaN;
        private CrossingType m_FoundType;

        public WavFindLevelCrossing(IDataSrc ds, double begin, double end, WavFindDirection direction, CrossingType type, double level)
            : base(ds, begin, end)
        {
            m_Direction = direction; m_Type = type; m_dLevel = level;
            m_FunctionName = "FindLevelCrossing";
        }

        protected override WavCalcResult Execute()
        {
            if (!ReadSegments(m_DataSource, m_dBegin, m_dEnd, out List<SegmentProcessor> segments)) return Fail(m_ErrorCode);
            bool forward = m_Direction == WavFindDirection.Next;
            if (!forward) segments.Reverse();
            foreach (SegmentProcessor s in segments)
                for (int k = 1; k < s.Count; k++)
                {
                    int i = forward ? k : s.Count - k;
                    double a = s.Values[i - 1] - m_dLevel, b = s.Values[i] - m_dLevel;
                    CrossingType type = a < 0 && b >= 0 ? CrossingType.WavFindCrossingRising : a > 0 && b <= 0 ? CrossingType.WavFindCrossingFalling : CrossingType.WavFindCrossingOff;
                    if (type == CrossingType.WavFindCrossingOff || (m_Type != CrossingType.WavFindCrossingOff && m_Type != type)) continue;
                    m_dPosition = s.TimeAt(i - 1) + a / (a - b) * s.SampleInterval;
                    m_FoundType = type;
                    return Done();
                }
            return Fail("No level crossing found", WavCalcResult.GENERALERROR);
        }

        public WavCalcResult Result(out double position, out CrossingType type)
        {
            position = m_ExecResult == WavCalcResult.OK ? m_dPosition : double.NaN;
            type = m_FoundType;
            return m_ExecResult;
        }
    }
}


namespace WavCalc
{
    // The top-level namespace the parts import beside Perception.WavCalc; it holds no SDK types.
    internal static class NamespaceAnchor { }
}
