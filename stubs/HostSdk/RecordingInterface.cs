// Stand-in for the host's SDK: recorded data (RecordingInterface). A channel is a sampled data
// source read from a recording file (see Perception.ILO.Engine.cs); its samples are served in
// segments, one per sweep, as the host's recording interface does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RecordingInterface
{
    /// <summary>
    /// Recorded channels are WT_DOUBLE under all their spellings; values written by
    /// PoolValuesManager are dsdtMeasurement (or dsdtString).
    /// </summary>
    public enum DataSourceDataType
    {
        WT_DOUBLE = 1,
        dsdtTriggerBinary = WT_DOUBLE,
        DataSourceDataType_DigitalRecording = WT_DOUBLE,
        DataSourceDataTypeElectro = WT_DOUBLE,
        TimeMarks = 2,
        dsdtTriggerAscii = 3,
        DataSourceDataType_HybridRecording = dsdtTriggerAscii,
        DataSourceDataTypeRDBElectro = dsdtTriggerAscii,
        dsdtMeasurement = 4,
        NUMERICAL = dsdtMeasurement,
        DTNumeric = dsdtMeasurement,
        dsdtString = 5,
        STRING = dsdtString,
    }

    public enum DataSourceStatus { STATIC, DYNAMIC }

    public enum DataSourceResultType { WET_RAW_DATA }

    public enum SegmentRelation { SegContinuous, SegDiscontinuous }

    /// <summary>
    /// Mark types under the spellings of the parts; each line is one value (aliases), so the names
    /// one switch uses stay distinct.
    /// </summary>
    public enum TimeMarkType
    {
        Trigger = 1, TimeMarkType_NormTrig = Trigger, tmTriggerBinary = Trigger, TimeMarkType_Trig = Trigger, TimeMarkTypeCross = Trigger, TimeMarkType_TTL = Trigger,
        Event = 2, TimeMarkType_EventMark = Event, tmEvent = Event, TimeMarkType_Event = Event, TimeMarkTypeEvent = Event,
        TimeMarkType_MultTrig = 3, tmTriggerAscii = TimeMarkType_MultTrig,
        TimeMarkType_NYTrig = 4, TimeMarkTypeStim = TimeMarkType_NYTrig,
        Baseline = 5, TimeMarkType_BeginRecording = Baseline,
        RecEnd = 6, TimeMarkType_EndRecording = RecEnd,
        Marker = 7, TimeMarkType_Marker = Marker, TimeMarkType_Module = Marker,
        Analog = 8, TimeMarkType_AcquisitionState = Analog,
        Vos = 9, TimeMarkType_VoltageOutputExceeded = Vos,
        TimeMarkType_BookMark = 10,
        TimeMarkType_VoiceMark = 11,
    }

    /// <summary>Event kinds; a mark line's type X gives EventMarkType_X (either spelling).</summary>
    public enum EventMarkType
    {
        Unknown = 0,
        EventMarkType_RecordingStart = 1, EventMarkType_RecStart = EventMarkType_RecordingStart,
        EventMarkType_RecordingEnd = 2, EventMarkType_RecStop = EventMarkType_RecordingEnd,
        EventMarkType_SyncLost = 3,
        EventMarkType_SyncRecovered = 4,
        EventMarkType_ChannelLinkLost = 5, EventMarkType_ChLinkLost = EventMarkType_ChannelLinkLost,
        EventMarkType_ChannelLinkRecovered = 6, EventMarkType_ChLinkRecovered = EventMarkType_ChannelLinkRecovered,
        EventMarkType_ChannelLinkBad = 7, EventMarkType_ChLinkBad = EventMarkType_ChannelLinkBad,
        EventMarkType_RecorderMemTestFailed = 8, EventMarkType_MemTestFailed = EventMarkType_RecorderMemTestFailed,
        EventMarkType_RecordingSuspended = 9, EventMarkType_RecSuspended = EventMarkType_RecordingSuspended,
        EventMarkType_RecordingPaused = 10, EventMarkType_RecPaused = EventMarkType_RecordingPaused,
        EventMarkType_ChannelOverload = 11, EventMarkType_ChOverload = EventMarkType_ChannelOverload,
        EventMarkType_ChannelOverloadEnd = 12, EventMarkType_ChOverloadEnd = EventMarkType_ChannelOverloadEnd,
        EventMarkType_InputFreqTooHigh = 13, EventMarkType_InputFrequencyTooHigh_Start = EventMarkType_InputFreqTooHigh,
        EventMarkType_InputFreqTooHighEnd = 14, EventMarkType_InputFrequencyTooHigh_End = EventMarkType_InputFreqTooHighEnd,
        EventMarkType_InputFreqTooLow = 15, EventMarkType_InputFrequencyTooLow_Start = EventMarkType_InputFreqTooLow,
        EventMarkType_InputFreqTooLowEnd = 16, EventMarkType_InputFrequencyTooLow_End = EventMarkType_InputFreqTooLowEnd,
        EventMarkType_CycleDetectCyclesLost = 17, EventMarkType_CDCyclesLost = EventMarkType_CycleDetectCyclesLost,
        EventMarkType_CycleDetectCyclesRecovered = 18, EventMarkType_CDCyclesRecovered = EventMarkType_CycleDetectCyclesRecovered,
        EventMarkType_CycleDetectCyclesOverLoad = 19, EventMarkType_CDCyclesOverload_Start = EventMarkType_CycleDetectCyclesOverLoad,
        EventMarkType_CycleDetectCyclesOverLoadEnd = 20, EventMarkType_CDCyclesOverload_End = EventMarkType_CycleDetectCyclesOverLoadEnd,
        EventMarkType_SwTrigMissed = 21, EventMarkType_TrigMissed = EventMarkType_SwTrigMissed,
        EventMarkType_TimeJumpGapStart = 22, EventMarkType_TimeJump_Gap_Start = EventMarkType_TimeJumpGapStart,
        EventMarkType_TimeJumpGapEnd = 23, EventMarkType_TimeJump_Gap_End = EventMarkType_TimeJumpGapEnd,
        EventMarkType_TimeJumpOverlapStart = 24, EventMarkType_TimeJump_Overlap_Start = EventMarkType_TimeJumpOverlapStart,
        EventMarkType_TimeJumpOverlapEnd = 25, EventMarkType_TimeJump_Overlap_End = EventMarkType_TimeJumpOverlapEnd,
        EventMarkType_TimeJumpDuringSweep = 26, EventMarkType_TimeJump_DuringSweep = EventMarkType_TimeJumpDuringSweep,
        EventMarkType_PTPSyncMasterInfo = 27, EventMarkType_PTP_SyncMaster_Info = EventMarkType_PTPSyncMasterInfo,
        EventMarkType_PTPSyncMasterChanged = 28, EventMarkType_PTP_SyncMaster_Changed = EventMarkType_PTPSyncMasterChanged,
        EventMarkType_AngleOverLoad = 29, EventMarkType_AngleOverload_Start = EventMarkType_AngleOverLoad,
        EventMarkType_AngleOverLoadEnd = 30, EventMarkType_AngleOverload_End = EventMarkType_AngleOverLoadEnd,
        EventMarkType_NoRefPulse = 31, EventMarkType_NoRefPulse_Start = EventMarkType_NoRefPulse,
        EventMarkType_NoRefPulseEnd = 32, EventMarkType_NoRefPulse_End = EventMarkType_NoRefPulseEnd,
        EventMarkType_PTPSyncNoAccurateMaster = 33, EventMarkType_PTP_NoAccurateMaster = EventMarkType_PTPSyncNoAccurateMaster,
        EventMarkType_GPSSatellitesLost = 34, EventMarkType_GPS_Satellites_Lost = EventMarkType_GPSSatellitesLost,
        EventMarkType_GPSSatellitesRestored = 35, EventMarkType_GPS_Satellites_Restored = EventMarkType_GPSSatellitesRestored,
        EventMarkType_PTPSyncNoGMR1000 = 36,
        EventMarkType_PTPSyncNoOTMC100 = 37,
        EventMarkType_SweepTruncatedTimeJump = 38,
        RecordingStart = EventMarkType_RecordingStart,
        RecordingEnd = EventMarkType_RecordingEnd,
    }

    public enum TriggerSourceInfo
    {
        TriggerSourceInfo_Unknown = 0, TriggerSourceInfo_UnKnown = TriggerSourceInfo_Unknown,
        TriggerSourceInfo_NoTrigger, TriggerSourceInfo_None = TriggerSourceInfo_NoTrigger,
        TriggerSourceInfo_Auto,
        TriggerSourceInfo_Bus,
        TriggerSourceInfo_Channel,
        TriggerSourceInfo_Display,
        TriggerSourceInfo_External,
        TriggerSourceInfo_Manual,
        TriggerSourceInfo_NoData,
        TriggerSourceInfo_Mask,
        TriggerSourceInfo_MyChannel,
    }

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
        TriggerSourceInfo TriggerSource { get; }
    }

    public interface IEventMark : ITimeMark
    {
        EventMarkType EventType { get; }
        string EventInfo { get; }
    }

    /// <summary>Mark kinds the stand-in's recordings never hold (declared for the parts' type tests).</summary>
    public interface IBookMark : ITimeMark { }

    public interface IMarker : ITimeMark { }

    public interface IVoiceMark : ITimeMark { }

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
            public TriggerSourceInfo TriggerSource { get; set; } = TriggerSourceInfo.TriggerSourceInfo_External;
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
                m.EventType = Enum.TryParse("EventMarkType_" + type, true, out EventMarkType et) || Enum.TryParse(type, true, out et) ? et : EventMarkType.Unknown;
            }
            lock (Marks) Marks.Add(m);
        }

        public override void Data(double start, double end, out object data)
        {
            lock (Marks) data = new MarkList(Marks.Where(m => m.Time >= start && m.Time <= end).ToList());
        }
    }

    /// <summary>A single value (number or text) published to the pool, e.g. by PoolValuesManager.</summary>
    public class ValueDataSource : DataSourceBase
    {
        private object m_Value;

        public ValueDataSource(string name, object value, string unit)
        {
            Name = name;
            SetValue(value, unit);
        }

        public override object Value => m_Value;

        public void SetValue(object value, string unit)
        {
            m_Value = value;
            YUnit = unit ?? "";
            DataType = value is string ? DataSourceDataType.dsdtString : DataSourceDataType.dsdtMeasurement;
        }

        public override object GetValueAtTime(double t) => m_Value;

        public override void Data(double start, double end, out object data) { data = m_Value; }
    }

    /// <summary>The data manager that the host hands to its components.</summary>
    public static class DataManagerWrapper
    {
        public static DataSrcManager.DataManager DataManager { get; } = new DataSrcManager.DataManager();
    }
}

namespace RecordingInterface.Data
{
    /// <summary>
    /// A user waveform (UserDataSources.CreateWaveForm): sweeps and one block of equidistant
    /// samples, served like a recorded channel.
    /// </summary>
    public class WaveformDataSource : DataSourceBase, IDisposable
    {
        private readonly List<Sweep> m_Sweeps = new List<Sweep>();
        private SampledDataSource m_Samples;

        public WaveformDataSource() { DataType = DataSourceDataType.WT_DOUBLE; }

        public string ShortName { get; set; }
        public string XUnits { get { return XUnit; } set { XUnit = value ?? ""; } }
        public string YUnits { get { return YUnit; } set { YUnit = value ?? ""; } }
        public double DisplayRangeFrom { get; set; }
        public double DisplayRangeTo { get; set; }

        public void SetProperty(string name, object value) => PropertyList.Set(name, value);

        public void AddSweep(double start, double end, double trigger)
        {
            m_Sweeps.Add(new Sweep(start, end));
            Sweeps = new SweepList(m_Sweeps);
        }

        /// <summary>A block of samples from start on, interval dx apart.</summary>
        public WaveformDataBlock AddDataBlock(double start, double dx) => new WaveformDataBlock(this, start, dx);

        internal void SetSamples(double start, double dx, double[] samples)
        {
            m_Samples = new SampledDataSource(Name, YUnit, start, dx, samples);
        }

        public override object Value => m_Samples?.Value;
        public override object GetValueAtTime(double t) => m_Samples?.GetValueAtTime(t);

        public override void Data(double start, double end, out object data)
        {
            if (m_Samples == null) { data = null; return; }
            m_Samples.Data(start, end, out data);
        }

        public void Dispose() { m_Samples = null; }
    }

    public class WaveformDataBlock
    {
        private readonly WaveformDataSource m_Owner;
        private readonly double m_dStart, m_dInterval;

        internal WaveformDataBlock(WaveformDataSource owner, double start, double dx) { m_Owner = owner; m_dStart = start; m_dInterval = dx; }

        /// <summary>Writes the samples from index offset on.</summary>
        public void WriteWaveform(int offset, double[] samples)
        {
            var all = new double[offset + samples.Length];
            Array.Copy(samples, 0, all, offset, samples.Length);
            m_Owner.SetSamples(m_dStart, m_dInterval, all);
        }
    }
}
