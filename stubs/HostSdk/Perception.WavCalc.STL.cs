// Stand-in for the host's SDK: the STL calculators for short-circuit test waveforms
// (Perception.WavCalc.STL). Each computes its result for real, in the simplest honest form of
// the method it stands for:
// - signal start: the sample before the first one that leaves the noise floor, twice the largest
//   magnitude in the first half of the samples before the first one reaching 10 % of the largest
//   magnitude in the range; signal end: the last sample reaching those 10 %, moved on to where the
//   magnitude stops falling; the frequency argument is kept but not needed;
// - crests: the extreme sample of each half wave between zero crossings (or the range ends),
//   kept when it lies inside that half wave;
// - 3-crest RMS: ((A + C) / 2 - B) / (2 sqrt 2) from three consecutive crests A, B, C;
//   3-crest DC: (A + 2B + C) / 4;
// - true RMS: the RMS over the whole periods (1 / frequency) from the first zero crossing after
//   the start (Next), or back from the last zero crossing before the end (Prev);
// - TRV: to is the foot of the rise to the peak Uc; the two-parameter reference line is the
//   steepest line from (to, Uo) touching the curve (at ta, Ua), t3 the time it takes to reach Uc,
//   td the largest time by which the curve lags that line; the four-parameter second line runs
//   from the peak back, touching the curve from above, and meets the first line at (t1, U1);
// - no-load contact time: the 50 % crossing between the lowest and highest level, rising for
//   contact touch and falling for separation, with the 25 % and 75 % levels and crossings;
// - exponential crest DC: crest(t) = A exp(-(t - start) / tau) + D fitted to the positive or
//   negative crests by least squares (UseSTL_DC_Component is kept but not used);
// - first valid crest start: from the signal start, each next current zero is tried until the
//   next crest lies at least 75 % of a quarter period after it and (if asked) the asymmetry of
//   that crest and the next stays within 7 %;
// - asymmetrical power factor: 100 cos(atan(X / R)) with R / X = -ln((r^2 - 1) / 2) / (2 pi) from
//   the ratio r of asymmetrical to symmetrical RMS half a cycle after the start.
using System;
using System.Collections.Generic;
using System.Linq;
using RecordingInterface;

namespace Perception.WavCalc.STL
{
    /// <summary>The samples of a source between two times, with the searches the STL calculators share.</summary>
    internal class StlWave
    {
        public double[] T, Y;

        /// <summary>The samples between a and b (either order); null when there are none.</summary>
        public static StlWave Read(IDataSrc ds, double a, double b)
        {
            if (ds == null) return null;
            var t = new List<double>();
            var y = new List<double>();
            var proc = new DataSourceProcessor(ds, Math.Min(a, b), Math.Max(a, b));
            while (proc.GetNextSegment())
                for (int i = 0; i < proc.Segment.Count; i++)
                    if (!double.IsNaN(proc.Segment.Values[i])) { t.Add(proc.Segment.TimeAt(i)); y.Add(proc.Segment.Values[i]); }
            return t.Count < 2 ? null : new StlWave { T = t.ToArray(), Y = y.ToArray() };
        }

        public int Count => T.Length;

        /// <summary>The first index at or after time t (Count when none).</summary>
        public int IndexAt(double t)
        {
            int i = Array.BinarySearch(T, t);
            return i >= 0 ? i : ~i;
        }

        /// <summary>Start of the signal, where it leaves its noise floor (or end: the foot of the last fall below 10 % of the largest magnitude).</summary>
        public int SignalStartEnd(bool bStart)
        {
            double thr = 0.1 * Y.Max(v => Math.Abs(v));
            if (bStart)
            {
                int i = Array.FindIndex(Y, v => Math.Abs(v) >= thr);
                double floor = 2 * Y.Take(i / 2).Select(Math.Abs).DefaultIfEmpty(0).Max();
                return Math.Max(0, Array.FindIndex(Y, v => Math.Abs(v) > floor) - 1);
            }
            int j = Array.FindLastIndex(Y, v => Math.Abs(v) >= thr);
            while (j < Count - 1 && Math.Abs(Y[j + 1]) < Math.Abs(Y[j])) j++;
            return j;
        }

        /// <summary>Indexes where the sign changes (the first sample of the new sign) from index from on.</summary>
        public List<int> SignChanges(int from)
        {
            var list = new List<int>();
            for (int i = Math.Max(1, from + 1); i < Count; i++)
                if ((Y[i - 1] >= 0) != (Y[i] >= 0)) list.Add(i);
            return list;
        }

        /// <summary>The interpolated zero crossing before sign-change index i.</summary>
        public double ZeroAt(int i)
        {
            double a = Y[i - 1], b = Y[i];
            return a == b ? T[i] : T[i - 1] + a / (a - b) * (T[i] - T[i - 1]);
        }

        /// <summary>Zero crossing times after time t, in order.</summary>
        public List<double> ZerosAfter(double t) => SignChanges(0).Select(ZeroAt).Where(z => z > t).ToList();

        /// <summary>The crests (time, value) from index from on: each half wave's extreme when it lies inside the half wave.</summary>
        public List<double[]> Crests(int from)
        {
            var bounds = new List<int> { from };
            bounds.AddRange(SignChanges(from));
            bounds.Add(Count - 1);
            var crests = new List<double[]>();
            for (int k = 0; k + 1 < bounds.Count; k++)
            {
                int a = bounds[k], b = bounds[k + 1] - (k + 1 < bounds.Count - 1 ? 1 : 0), m = a;
                for (int i = a; i <= b; i++) if (Math.Abs(Y[i]) > Math.Abs(Y[m])) m = i;
                if (m > a && m < b) crests.Add(new[] { T[m], Y[m] });
            }
            return crests;
        }

        public double Rms(double a, double b)
        {
            double sum = 0;
            int n = 0;
            for (int i = IndexAt(a); i < Count && T[i] < b; i++) { sum += Y[i] * Y[i]; n++; }
            return n == 0 ? double.NaN : Math.Sqrt(sum / n);
        }
    }

    /// <summary>Start or end time of a signal (see the top of this file).</summary>
    public class WavSTLSignalStartEnd : WavRangeBase
    {
        private readonly double m_dFrequency;
        private readonly bool m_bStart;
        private double m_dResult = double.NaN;

        public WavSTLSignalStartEnd(IDataSrc ds, double begin, double end, double frequency, bool bStart)
            : base(ds, begin, end)
        {
            m_dFrequency = frequency; m_bStart = bStart;
            m_FunctionName = bStart ? "STLSignalStart" : "STLSignalEnd";
        }

        protected override WavCalcResult Execute()
        {
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            if (w.Y.All(v => v == 0)) return Fail("No signal in range", WavCalcResult.GENERALERROR);
            m_dResult = w.T[w.SignalStartEnd(m_bStart)];
            return Done();
        }

        public WavCalcResult Result(out double time)
        {
            time = m_ExecResult == WavCalcResult.OK ? m_dResult : double.NaN;
            return m_ExecResult;
        }
    }

    /// <summary>All crests between two times, as double[2, n]: times in row 0, values in row 1.</summary>
    public class WavSTLCrests : WavRangeBase
    {
        private double[,] m_Crests = new double[2, 0];

        public WavSTLCrests(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "STLCrests";
        }

        protected override WavCalcResult Execute()
        {
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            List<double[]> crests = w.Crests(0);
            if (crests.Count == 0) return Fail("No crests found", WavCalcResult.GENERALERROR);
            m_Crests = new double[2, crests.Count];
            for (int i = 0; i < crests.Count; i++) { m_Crests[0, i] = crests[i][0]; m_Crests[1, i] = crests[i][1]; }
            return Done();
        }

        public WavCalcResult Result(out object crests)
        {
            crests = m_Crests.Clone();
            return m_ExecResult;
        }
    }

    /// <summary>Three-crest RMS of the three crests after the start (Next) or before the end (Prev).</summary>
    public class WavSTL3CrestRMS : WavRangeBase
    {
        private readonly WavFindDirection m_Direction;
        private double m_dRms = double.NaN;
        private double[][] m_ABC;

        public WavSTL3CrestRMS(IDataSrc ds, double begin, double end, WavFindDirection direction)
            : base(ds, begin, end)
        {
            m_Direction = direction;
            m_FunctionName = "STL3CrestRMS";
        }

        protected override WavCalcResult Execute()
        {
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            List<double[]> crests = w.Crests(0);
            if (crests.Count < 3) return Fail("Less than three crests", WavCalcResult.GENERALERROR);
            if (m_Direction == WavFindDirection.Prev) crests.Reverse();
            m_ABC = crests.Take(3).ToArray();
            m_dRms = Math.Abs((m_ABC[0][1] + m_ABC[2][1]) / 2 - m_ABC[1][1]) / (2 * Math.Sqrt(2));
            return Done();
        }

        public WavCalcResult Result(ref double rms)
        {
            if (m_ExecResult == WavCalcResult.OK) rms = m_dRms;
            return m_ExecResult;
        }

        /// <summary>The crests A, B, C (Prev: from the end backwards) with their times.</summary>
        public WavCalcResult ExtendedResult(ref double a, ref double ta, ref double b, ref double tb, ref double c, ref double tc)
        {
            if (m_ExecResult != WavCalcResult.OK) return m_ExecResult;
            a = m_ABC[0][1]; ta = m_ABC[0][0];
            b = m_ABC[1][1]; tb = m_ABC[1][0];
            c = m_ABC[2][1]; tc = m_ABC[2][0];
            return m_ExecResult;
        }
    }

    /// <summary>Three-crest DC at the crest at a time, from a WavSTLCrests result.</summary>
    public class WavSTL3CrestDC : WavBase
    {
        private readonly double[,] m_Crests;
        private readonly double m_dTime;
        private double m_dDC = double.NaN;

        public WavSTL3CrestDC(object crests, double time)
        {
            m_Crests = crests as double[,];
            m_dTime = time;
            m_FunctionName = "STL3CrestDC";
        }

        protected override WavCalcResult Execute()
        {
            if (m_Crests == null || m_Crests.GetLength(0) != 2) return Fail("No crests");
            int n = m_Crests.GetLength(1), k = -1;
            for (int i = 0; i < n; i++)
                if (k < 0 || Math.Abs(m_Crests[0, i] - m_dTime) < Math.Abs(m_Crests[0, k] - m_dTime)) k = i;
            if (k < 0 || k + 2 >= n) return Fail("Less than three crests from that time", WavCalcResult.GENERALERROR);
            m_dDC = (m_Crests[1, k] + 2 * m_Crests[1, k + 1] + m_Crests[1, k + 2]) / 4;
            return Done();
        }

        public WavCalcResult Result(ref double dc)
        {
            if (m_ExecResult == WavCalcResult.OK) dc = m_dDC;
            return m_ExecResult;
        }
    }

    /// <summary>RMS over whole periods (see the top of this file).</summary>
    public class WavSTLTrueRMS : WavRangeBase
    {
        private readonly double m_dFrequency;
        private readonly WavFindDirection m_Direction;
        private double m_dRms = double.NaN, m_dT1 = double.NaN, m_dT2 = double.NaN;

        public WavSTLTrueRMS(IDataSrc ds, double begin, double end, double frequency, WavFindDirection direction)
            : base(ds, begin, end)
        {
            m_dFrequency = frequency; m_Direction = direction;
            m_FunctionName = "STLTrueRMS";
        }

        protected override WavCalcResult Execute()
        {
            if (!(m_dFrequency > 0)) return Fail("Invalid frequency");
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            List<double> zeros = w.SignChanges(0).Select(w.ZeroAt).ToList();
            if (zeros.Count == 0) return Fail("No zero crossing", WavCalcResult.GENERALERROR);
            double a = w.T[0], b = w.T[w.Count - 1], period = 1 / m_dFrequency;
            bool next = m_Direction == WavFindDirection.Next;
            double zero = next ? zeros[0] : zeros[zeros.Count - 1];
            int n = (int)Math.Floor((next ? b - zero : zero - a) / period + 1e-9);
            if (n < 1) return Fail("Less than one period", WavCalcResult.GENERALERROR);
            m_dT1 = next ? zero : zero - n * period;
            m_dT2 = next ? zero + n * period : zero;
            m_dRms = w.Rms(m_dT1, m_dT2);
            return Done();
        }

        public WavCalcResult Result(ref double rms)
        {
            if (m_ExecResult == WavCalcResult.OK) rms = m_dRms;
            return m_ExecResult;
        }

        /// <summary>The interval used.</summary>
        public WavCalcResult ExtendedResult(ref double t1, ref double t2)
        {
            if (m_ExecResult == WavCalcResult.OK) { t1 = m_dT1; t2 = m_dT2; }
            return m_ExecResult;
        }
    }

    /// <summary>The shared TRV construction: foot, peak and the first (two-parameter) reference line.</summary>
    public abstract class WavSTLTRVBase : WavRangeBase
    {
        protected double Uo = double.NaN, to = double.NaN, Uc = double.NaN, tc = double.NaN, Ua = double.NaN, ta = double.NaN, t3 = double.NaN, td = double.NaN;
        internal StlWave Wave;
        /// <summary>1 for a positive TRV, -1 for a negative one.</summary>
        protected double Sign;
        protected int Foot, Touch, Peak;
        /// <summary>Slope of the reference line in the positive sense.</summary>
        protected double Slope;

        protected WavSTLTRVBase(IDataSrc ds, double begin, double end)
            : base(ds, begin, end) { }

        protected override WavCalcResult Execute()
        {
            Wave = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (Wave == null) return Fail("No samples in range");
            double[] y = Wave.Y, t = Wave.T;
            Sign = y.Max() >= -y.Min() ? 1 : -1;
            Peak = 0;
            for (int i = 0; i < y.Length; i++) if (Sign * y[i] > Sign * y[Peak]) Peak = i;
            Foot = Peak;
            while (Foot > 0 && Sign * y[Foot - 1] > 0.01 * Sign * y[Peak]) Foot--;
            while (Foot > 0 && Sign * y[Foot - 1] < Sign * y[Foot]) Foot--;
            if (Peak - Foot < 2) return Fail("No rise to a peak", WavCalcResult.GENERALERROR);
            Uo = y[Foot]; to = t[Foot]; Uc = y[Peak]; tc = t[Peak];
            Slope = double.MinValue;
            for (int i = Foot + 1; i <= Peak; i++)
            {
                double s = Sign * (y[i] - Uo) / (t[i] - to);
                if (s > Slope) { Slope = s; Touch = i; }
            }
            Ua = y[Touch]; ta = t[Touch];
            t3 = Sign * (Uc - Uo) / Slope;
            td = 0;
            for (int i = Foot; i <= Touch; i++) td = Math.Max(td, t[i] - to - Sign * (y[i] - Uo) / Slope);
            return Done();
        }
    }

    /// <summary>Two-parameter TRV (see the top of this file).</summary>
    public class WavSTL2ParamTRV : WavSTLTRVBase
    {
        public WavSTL2ParamTRV(IDataSrc ds, double begin, double end) : base(ds, begin, end) { m_FunctionName = "STL2ParamTRV"; }

        /// <summary>Voltages and absolute times of the foot, peak and touch point; t3 and td are durations.</summary>
        public WavCalcResult Result(ref double uo, ref double tO, ref double uc, ref double tC, ref double ua, ref double tA, ref double tThree, ref double tD)
        {
            if (m_ExecResult == WavCalcResult.OK) { uo = Uo; tO = to; uc = Uc; tC = tc; ua = Ua; tA = ta; tThree = t3; tD = td; }
            return m_ExecResult;
        }
    }

    /// <summary>Four-parameter TRV (see the top of this file).</summary>
    public class WavSTL4ParamTRV : WavSTLTRVBase
    {
        private double U1 = double.NaN, t1 = double.NaN, t2 = double.NaN;

        public WavSTL4ParamTRV(IDataSrc ds, double begin, double end) : base(ds, begin, end) { m_FunctionName = "STL4ParamTRV"; }

        protected override WavCalcResult Execute()
        {
            if (base.Execute() != WavCalcResult.OK) return m_ExecResult;
            double[] y = Wave.Y, t = Wave.T;
            double s2 = double.MaxValue;
            for (int i = Touch; i < Peak; i++) s2 = Math.Min(s2, Sign * (Uc - y[i]) / (tc - t[i]));
            double cross = (Sign * (Uc - Uo) - s2 * tc + Slope * to) / (Slope - s2);
            if (!(Slope > s2) || !(cross > to && cross < tc)) cross = ta;
            U1 = Uo + Sign * Slope * (cross - to);
            t1 = cross - to;
            t2 = tc - to;
            return m_ExecResult;
        }

        /// <summary>U1 and Uc with their durations t1 and t2 from to, and the delay td.</summary>
        public WavCalcResult Result(ref double u1, ref double tOne, ref double uc, ref double tTwo, ref double tD)
        {
            if (m_ExecResult == WavCalcResult.OK) { u1 = U1; tOne = t1; uc = Uc; tTwo = t2; tD = td; }
            return m_ExecResult;
        }

        /// <summary>Foot, peak and touch point of the first line, and its t3.</summary>
        public WavCalcResult ExtendedResult(ref double uo, ref double tO, ref double uc, ref double tC, ref double ua, ref double tA, ref double tThree)
        {
            if (m_ExecResult == WavCalcResult.OK) { uo = Uo; tO = to; uc = Uc; tC = tc; ua = Ua; tA = ta; tThree = t3; }
            return m_ExecResult;
        }
    }

    /// <summary>Moment of contact touch (rising) or separation (falling) of a no-load signal.</summary>
    public class WavSTLNoLoadContactTime : WavRangeBase
    {
        private readonly bool m_bClose;
        private double m_dPos = double.NaN, m_d25 = double.NaN, m_d50 = double.NaN, m_d75 = double.NaN, m_dPos25 = double.NaN, m_dPos75 = double.NaN;

        public WavSTLNoLoadContactTime(IDataSrc ds, bool bClose, double begin, double end)
            : base(ds, begin, end)
        {
            m_bClose = bClose;
            m_FunctionName = bClose ? "STLNoLoadClose" : "STLNoLoadOpen";
        }

        /// <summary>Crossing times of level in the operation's direction.</summary>
        private static List<double> Crossings(StlWave w, double level, bool rising)
        {
            var list = new List<double>();
            for (int i = 1; i < w.Count; i++)
            {
                double a = w.Y[i - 1] - level, b = w.Y[i] - level;
                if (rising ? (a < 0 && b >= 0) : (a > 0 && b <= 0)) list.Add(w.T[i - 1] + a / (a - b) * (w.T[i] - w.T[i - 1]));
            }
            return list;
        }

        protected override WavCalcResult Execute()
        {
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            double low = w.Y.Min(), high = w.Y.Max();
            if (!(high > low)) return Fail("No level change", WavCalcResult.GENERALERROR);
            m_d25 = low + 0.25 * (high - low); m_d50 = low + 0.5 * (high - low); m_d75 = low + 0.75 * (high - low);
            List<double> mid = Crossings(w, m_d50, m_bClose);
            if (mid.Count == 0) return Fail(m_bClose ? "No contact touch found" : "No contact separation found", WavCalcResult.GENERALERROR);
            m_dPos = mid[0];
            List<double> c25 = Crossings(w, m_d25, m_bClose), c75 = Crossings(w, m_d75, m_bClose);
            // Touch rises through 25 % before 50 %; separation falls through 75 % before 50 %.
            m_dPos25 = m_bClose ? c25.Where(x => x <= m_dPos).DefaultIfEmpty(double.NaN).Last() : c25.Where(x => x >= m_dPos).DefaultIfEmpty(double.NaN).First();
            m_dPos75 = m_bClose ? c75.Where(x => x >= m_dPos).DefaultIfEmpty(double.NaN).First() : c75.Where(x => x <= m_dPos).DefaultIfEmpty(double.NaN).Last();
            return Done();
        }

        public WavCalcResult Result(ref double pos)
        {
            if (m_ExecResult == WavCalcResult.OK) pos = m_dPos;
            return m_ExecResult;
        }

        public WavCalcResult ExtendedResult(ref double level25, ref double level50, ref double level75, ref double pos25, ref double pos75)
        {
            if (m_ExecResult == WavCalcResult.OK) { level25 = m_d25; level50 = m_d50; level75 = m_d75; pos25 = m_dPos25; pos75 = m_dPos75; }
            return m_ExecResult;
        }
    }

    /// <summary>Exponential envelope through the positive or negative crests (see the top of this file).</summary>
    public class WavSTLExpCrestDC : WavRangeBase
    {
        private double m_dTau = double.NaN, m_dAmp = double.NaN, m_dOffset = double.NaN;

        public WavSTLExpCrestDC(IDataSrc ds, double begin, double end)
            : base(ds, begin, end)
        {
            m_FunctionName = "STLExpCrestDC";
        }

        public bool UseSTL_DC_Component { get; set; }
        public bool UsePositiveCrests { get; set; } = true;
        /// <summary>The signal start, where the envelope's amplitude is given.</summary>
        public double OriginalStart { get; private set; } = double.NaN;

        /// <summary>Least-squares offset and amplitude for a given time constant; returns the squared error.</summary>
        private static double Fit(List<double[]> c, double t0, double tau, out double amp, out double offset)
        {
            double n = c.Count, se = 0, sy = 0, see = 0, sey = 0;
            foreach (double[] p in c)
            {
                double e = Math.Exp(-(p[0] - t0) / tau);
                se += e; sy += p[1]; see += e * e; sey += e * p[1];
            }
            double det = n * see - se * se;
            amp = det == 0 ? 0 : (n * sey - se * sy) / det;
            offset = (sy - amp * se) / n;
            double err = 0;
            foreach (double[] p in c) { double r = offset + amp * Math.Exp(-(p[0] - t0) / tau) - p[1]; err += r * r; }
            return err;
        }

        protected override WavCalcResult Execute()
        {
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            int start = w.SignalStartEnd(true);
            OriginalStart = w.T[start];
            List<double[]> crests = w.Crests(start).Where(p => UsePositiveCrests ? p[1] > 0 : p[1] < 0).ToList();
            if (crests.Count < 3) return Fail("Less than three crests", WavCalcResult.GENERALERROR);
            double amp, offset, best = double.MaxValue, bestTau = 1;
            for (double tau = 1e-4; tau < 100; tau *= 1.05)
            {
                double err = Fit(crests, OriginalStart, tau, out amp, out offset);
                if (err < best) { best = err; bestTau = tau; }
            }
            double lo = bestTau / 1.05, hi = bestTau * 1.05;
            for (int i = 0; i < 60; i++)
            {
                double m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
                if (Fit(crests, OriginalStart, m1, out amp, out offset) < Fit(crests, OriginalStart, m2, out amp, out offset)) hi = m2; else lo = m1;
            }
            m_dTau = (lo + hi) / 2;
            Fit(crests, OriginalStart, m_dTau, out m_dAmp, out m_dOffset);
            return Done();
        }

        /// <summary>crest(t) = amplitude exp(-(t - startTime) / timeConstant) + offset.</summary>
        public WavCalcResult Result(out double timeConstant, out double amplitude, out double startTime, out double offset)
        {
            bool ok = m_ExecResult == WavCalcResult.OK;
            timeConstant = ok ? m_dTau : double.NaN;
            amplitude = ok ? m_dAmp : double.NaN;
            startTime = ok ? OriginalStart : double.NaN;
            offset = ok ? m_dOffset : double.NaN;
            return m_ExecResult;
        }
    }

    /// <summary>The first current zero (from the signal start on) whose next crest passes the checks.</summary>
    public class WavSTLX_FirstValidCrestSignalStart : WavRangeBase
    {
        private readonly double m_dFrequency;
        private readonly bool m_bAsymmetryCheck, m_bCrestPositionCheck;

        public WavSTLX_FirstValidCrestSignalStart(IDataSrc ds, double frequency, double begin, double end, bool bAsymmetryCheck, bool bCrestPositionCheck)
            : base(ds, begin, end)
        {
            m_dFrequency = frequency;
            m_bAsymmetryCheck = bAsymmetryCheck; m_bCrestPositionCheck = bCrestPositionCheck;
            m_FunctionName = "STLX_FirstValidCrestSignalStart";
        }

        public double NewStart { get; private set; } = double.NaN;

        protected override WavCalcResult Execute()
        {
            if (!(m_dFrequency > 0)) return Fail("Invalid frequency");
            StlWave w = StlWave.Read(m_DataSource, m_dBegin, m_dEnd);
            if (w == null) return Fail("No samples in range");
            int start = w.SignalStartEnd(true);
            List<double[]> crests = w.Crests(start);
            var candidates = new List<double> { w.T[start] };
            candidates.AddRange(w.ZerosAfter(w.T[start]));
            foreach (double c in candidates)
            {
                int k = crests.FindIndex(p => p[0] > c);
                if (k < 0) break;
                bool bad = m_bCrestPositionCheck && crests[k][0] - c < 0.75 * 0.25 / m_dFrequency;
                if (m_bAsymmetryCheck && k + 1 < crests.Count)
                {
                    double a = crests[k][1], b = crests[k + 1][1];
                    bad |= 100 * Math.Abs(a + b) / Math.Min(Math.Abs(a), Math.Abs(b)) > 7;
                }
                if (bad) continue;
                NewStart = c;
                return Done();
            }
            return Fail("No valid crest found", WavCalcResult.GENERALERROR);
        }
    }

    public static class STLSupportFunctions
    {
        /// <summary>
        /// Power factor in percent from the ratio of asymmetrical to symmetrical RMS half a cycle
        /// after the start (bHalfCycle: the only instant the formula knows), rounded to whole
        /// percent when bRound is set.
        /// </summary>
        public static double ShortCircuitPowerFactorPercentage(double dRatio, bool bHalfCycle, bool bRound)
        {
            double x = (dRatio * dRatio - 1) / 2;
            double pf = x <= 0 ? 100 : x >= 1 ? 0 : 100 * Math.Cos(Math.Atan(2 * Math.PI / -Math.Log(x)));
            return bRound ? Math.Round(pf) : pf;
        }
    }
}
