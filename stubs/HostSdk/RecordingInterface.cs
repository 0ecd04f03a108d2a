// Stand-in for the host's SDK: recorded data (RecordingInterface). A channel is a sampled data
// source read from a recording file (see Perception.ILO.Engine.cs); its samples are served in
// segments, one per sweep, as the host's recording interface does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RecordingInterface
{
    public enum DataSourceDataType { WT_DOUBLE = 1, TimeMarks = 2 }

    public enum DataSourceStatus { STATIC, DYNAMIC }

    public enum DataSourceResultType { WET_RAW_DATA }

    public enum SegmentRelation { SegContinuous, SegDiscontinuous }

    public enum TimeMarkType { Trigger = 1, Event = 2 }

    public enum EventMarkType { Unknown, RecordingStart, RecordingEnd }

    public interface IProperty
    {
        string Name { get; }
        object Value { get; }
    }

    public interface IProperties
    {
        /// <summary>The property of that name, or null.</summary>
        IProperty this[string name] { get; }
    }

    public interface IDataSweep
    {
        double StartTime { get; }
        double EndTime { get; }
    }

    public interface IDataSweeps
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        IDataSweep this[int index] { get; }
        double StartTime { get; }
        double EndTime { get; }
    }

    public interface IDataSegment
    {
        int NumberOfSamples { get; }
        double SampleInterval { get; }
        double StartTime { get; }
        double EndTime { get; }
        SegmentRelation RelationToPrevious { get; }
        void BestReductionFactor(ref int factor);
        /// <summary>
        /// Samples first (1-based) onwards: double[count] when reduction is 1, else
        /// double[2, count] holding the minimum and maximum of each block of reduction samples.
        /// </summary>
        void Waveform(DataSourceResultType type, int first, int count, int reduction, ref object data);
    }

    public interface IDataSegments
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        IDataSegment this[int index] { get; }
    }

    public interface ITimeMark
    {
        double Time { get; }
        TimeMarkType MarkType { get; }
    }

    public interface ITrigger : ITimeMark
    {
        string Name { get; }
    }

    public interface IEventMark : ITimeMark
    {
        EventMarkType EventType { get; }
        string EventInfo { get; }
    }

    public interface ITimeMarks
    {
        int Count { get; }
        /// <summary>1-based.</summary>
        ITimeMark this[int index] { get; }
    }

    public interface IDataSrc
    {
        string Name { get; }
        string XUnit { get; }
        string YUnit { get; }
        DataSourceDataType DataType { get; }
        DataSourceStatus Status { get; }
        /// <summary>The last sample.</summary>
        object Value { get; }
        IDataSweeps Sweeps { get; }
        IProperties Properties { get; }
        /// <summary>The data between start and end (double.MinValue/MaxValue: the recording's ends).</summary>
        void Data(double start, double end, out object data);
        /// <summary>The last sample at or before t, boxed; null outside the data.</summary>
        object GetValueAtTime(double t);
        /// <summary>The recording's start as year, day of year, seconds of that day.</summary>
        void GetUTCTime(out int year, out int dayOfYear, out double secondsOfDay, out bool valid);
    }

    /// <summary>Data source properties by name.</summary>
    public class PropertyList : IProperties
    {
        private class Property : IProperty
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public IProperty this[string name] => name != null && m_Values.TryGetValue(name, out object v) ? new Property { Name = name, Value = v } : null;

        public void Set(string name, object value) => m_Values[name] = value;
    }

    public class Sweep : IDataSweep
    {
        public Sweep(double start, double end) { StartTime = start; EndTime = end; }
        public double StartTime { get; }
        public double EndTime { get; }
    }

    public class SweepList : IDataSweeps
    {
        private readonly List<Sweep> m_Sweeps;
        public SweepList(IEnumerable<Sweep> sweeps) { m_Sweeps = sweeps.OrderBy(s => s.StartTime).ToList(); }
        public int Count => m_Sweeps.Count;
        public IDataSweep this[int index] => m_Sweeps[index - 1];
        public double StartTime => m_Sweeps.Count > 0 ? m_Sweeps[0].StartTime : double.NaN;
        public double EndTime => m_Sweeps.Count > 0 ? m_Sweeps.Max(s => s.EndTime) : double.NaN;
    }

    /// <summary>Common part of the stand-in's data sources: name, units, properties, start time.</summary>
    public abstract class DataSourceBase : IDataSrc
    {
        public string Name { get; set; }
        public string XUnit { get; set; } = "s";
        public string YUnit { get; set; } = "";
        public DataSourceDataType DataType { get; set; }
        public DataSourceStatus Status { get; set; } = DataSourceStatus.STATIC;
        public virtual object Value => null;
        public IDataSweeps Sweeps { get; set; } = new SweepList(new Sweep[0]);
        public PropertyList PropertyList { get; } = new PropertyList();
        public IProperties Properties => PropertyList;
        /// <summary>The recording's absolute start (UTC), if known.</summary>
        public DateTime? StartUtc { get; set; }

        public abstract void Data(double start, double end, out object data);
        public virtual object GetValueAtTime(double t) => null;

        public void GetUTCTime(out int year, out int dayOfYear, out double secondsOfDay, out bool valid)
        {
            DateTime d = StartUtc ?? DateTime.MinValue;
            valid = StartUtc.HasValue;
            year = valid ? d.Year : 0;
            dayOfYear = valid ? d.DayOfYear : 0;
            secondsOfDay = valid ? d.TimeOfDay.TotalSeconds : 0;
        }
    }

    /// <summary>A channel: equidistant samples from StartTime on, served per sweep.</summary>
    public class SampledDataSource : DataSourceBase
    {
        public SampledDataSource(string name, string unit, double startTime, double interval, double[] samples)
        {
            Name = name;
            YUnit = unit;
            StartTime = startTime;
            SampleInterval = interval;
            Samples = samples;
            DataType = DataSourceDataType.WT_DOUBLE;
            Sweeps = new SweepList(new[] { new Sweep(startTime, EndTime) });
        }

        public double StartTime { get; }
        public double SampleInterval { get; }
        public double[] Samples { get; }
        public double EndTime => StartTime + (Samples.Length - 1) * SampleInterval;
        public override object Value => Samples.Length > 0 ? (object)Samples[Samples.Length - 1] : null;

        public override object GetValueAtTime(double t)
        {
            if (Samples.Length == 0 || double.IsNaN(t) || t < StartTime - SampleInterval * 1e-6) return null;
            int i = (int)Math.Floor((t - StartTime) / SampleInterval + 1e-6);
            return i < Samples.Length ? (object)Samples[i] : null;
        }

        public override void Data(double start, double end, out object data)
        {
            var segments = new List<Segment>();
            for (int s = 1; s <= Sweeps.Count; s++)
            {
                double a = Math.Max(start, Sweeps[s].StartTime), b = Math.Min(end, Sweeps[s].EndTime);
                if (a > b) continue;
                int first = Math.Max(0, (int)Math.Ceiling((a - StartTime) / SampleInterval - 1e-6));
                int last = Math.Min(Samples.Length - 1, (int)Math.Floor((b - StartTime) / SampleInterval + 1e-6));
                if (last < first) continue;
                segments.Add(new Segment(this, first, last - first + 1, segments.Count == 0 ? SegmentRelation.SegContinuous : SegmentRelation.SegDiscontinuous));
            }
            data = new SegmentList(segments);
        }

        private class SegmentList : IDataSegments
        {
            private readonly List<Segment> m_List;
            public SegmentList(List<Segment> list) { m_List = list; }
            public int Count => m_List.Count;
            public IDataSegment this[int index] => m_List[index - 1];
        }

        private class Segment : IDataSegment
        {
            private readonly SampledDataSource m_Src;
            private readonly int m_First;

            public Segment(SampledDataSource src, int first, int count, SegmentRelation relation)
            {
                m_Src = src; m_First = first; NumberOfSamples = count; RelationToPrevious = relation;
            }

            public int NumberOfSamples { get; }
            public double SampleInterval => m_Src.SampleInterval;
            public double StartTime => m_Src.StartTime + m_First * m_Src.SampleInterval;
            public double EndTime => StartTime + (NumberOfSamples - 1) * SampleInterval;
            public SegmentRelation RelationToPrevious { get; }
            public void BestReductionFactor(ref int factor) { }

            public void Waveform(DataSourceResultType type, int first, int count, int reduction, ref object data)
            {
                reduction = Math.Max(1, reduction);
                int start = m_First + first - 1;
                count = Math.Max(0, Math.Min(count, (m_First + NumberOfSamples - start) / reduction));
                if (reduction == 1)
                {
                    var d = new double[count];
                    Array.Copy(m_Src.Samples, start, d, 0, count);
                    data = d;
                    return;
                }
                var mm = new double[2, count];
                for (int k = 0; k < count; k++)
                {
                    double min = double.MaxValue, max = double.MinValue;
                    for (int j = start + k * reduction; j < start + (k + 1) * reduction; j++)
                    {
                        min = Math.Min(min, m_Src.Samples[j]);
                        max = Math.Max(max, m_Src.Samples[j]);
                    }
                    mm[0, k] = min;
                    mm[1, k] = max;
                }
                data = mm;
            }
        }
    }

    /// <summary>A recording's trigger and event marks, in file order.</summary>
    public class TimeMarksDataSource : DataSourceBase
    {
        public class Mark : ITrigger, IEventMark
        {
            public double Time { get; set; }
            public TimeMarkType MarkType { get; set; }
            public string Name { get; set; } = "";
            public EventMarkType EventType { get; set; }
            public string EventInfo { get; set; } = "";
        }

        private class MarkList : ITimeMarks
        {
            private readonly List<Mark> m_List;
            public MarkList(List<Mark> list) { m_List = list; }
            public int Count => m_List.Count;
            public ITimeMark this[int index] => m_List[index - 1];
        }

        public TimeMarksDataSource(string name)
        {
            Name = name;
            DataType = DataSourceDataType.TimeMarks;
        }

        public List<Mark> Marks { get; } = new List<Mark>();

        /// <summary>A mark line's type: "trigger" makes a trigger named by info, else the event that type names.</summary>
        public void AddMark(double time, string type, string info)
        {
            var m = new Mark { Time = time, Name = info ?? "", EventInfo = info ?? "" };
            if (string.Equals(type, "trigger", StringComparison.OrdinalIgnoreCase))
                m.MarkType = TimeMarkType.Trigger;
            else
            {
                m.MarkType = TimeMarkType.Event;
                m.EventType = Enum.TryParse(type, true, out EventMarkType et) ? et : EventMarkType.Unknown;
            }
            lock (Marks) Marks.Add(m);
        }

        public override void Data(double start, double end, out object data)
        {
            lock (Marks) data = new MarkList(Marks.Where(m => m.Time >= start && m.Time <= end).ToList());
        }
    }

    /// <summary>The data manager that the host hands to its components.</summary>
    public static class DataManagerWrapper
    {
        public static DataSrcManager.DataManager DataManager { get; } = new DataSrcManager.DataManager();
    }
}
