// Stand-in for the host's SDK: the recording manager (Perception.ILO.Engine). Opening a
// recording reads the CSV format of the README into the shared data pool:
//   Time [s],<channel> [<unit>],...        header, then one line of samples per time
//   #mark,<time>,<type>,<info>              a trigger (type "trigger") or an event mark; a trigger
//                                           named after a channel is a channel trigger
//   #sweep,<start>,<end>                    a sweep (without any: one sweep over all samples)
//   #start,<UTC date-time>                  the recording's absolute start
// Each channel becomes pool entry "<channel>" and "Active.<channel>"; the marks become entry
// "<recording>.TimeMarks", named by each channel's property "TimeMarksDS".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DataSrcManager;
using RecordingInterface;

namespace Perception.ILO.Engine
{
    /// <summary>The acquisition system (plain: there is no hardware, so no state ever changes).</summary>
    public static class CtrlAcquisitionSystemFactory
    {
        private static readonly CtrlAcquisitionSystem s_System = new CtrlAcquisitionSystem();
        public static CtrlAcquisitionSystem Create() => s_System;
    }

    public class CtrlAcquisitionSystem
    {
        public CtrlGroups Groups { get; } = new CtrlGroups();
    }

    public class CtrlGroups
    {
        public CtrlGroup GroupAll { get; } = new CtrlGroup();
    }

    public class CtrlGroup
    {
        public delegate void AcquisitionStateChangedDelegate(object Sender, int Running, int OneShot, int Stopping, int Paused, int Idle);

        public event AcquisitionStateChangedDelegate AcquisitionStateChanged;

        /// <summary>Raises AcquisitionStateChanged (for tests; the stand-in never acquires).</summary>
        public void OnAcquisitionStateChanged(int running, int oneShot, int stopping, int paused, int idle)
            => AcquisitionStateChanged?.Invoke(this, running, oneShot, stopping, paused, idle);
    }

    public static class RecordingManagerFactory
    {
        private static readonly RecordingManager s_Manager = new RecordingManager();
        public static RecordingManager Create() => s_Manager;
    }

    public interface IRecordingManager
    {
        RmOpenRecordings OpenRecordings { get; }
    }

    public class RecordingManager : IRecordingManager
    {
        public RmOpenRecordings OpenRecordings { get; } = new RmOpenRecordings();
    }

    public class RmOpenRecording
    {
        public string Name { get; internal set; }
        public string FileName { get; internal set; }
        /// <summary>The pool names of the recording's own sources (channels and TimeMarks), 1-based.</summary>
        public Array DataSourceNames { get; internal set; }
        public IList<IDataSrc> Channels { get; internal set; }
        public TimeMarksDataSource TimeMarks { get; internal set; }
    }

    public class RmOpenRecordings
    {
        public delegate void RecordingOpenedDelegate(object sender, string Name, string ReferenceName);
        public delegate void RecordingClosedDelegate(object sender, string Name, string ReferenceName);

        private readonly List<RmOpenRecording> m_Open = new List<RmOpenRecording>();

        public event RecordingOpenedDelegate RecordingOpened;
        public event RecordingClosedDelegate RecordingClosed;

        public RmOpenRecording ActiveRecording { get; private set; }
        public IReadOnlyList<RmOpenRecording> Recordings => m_Open;

        /// <summary>Loads the file into the pool, makes it the active recording and raises RecordingOpened.</summary>
        public bool OpenRecording(string fileName, string groupName, out RmOpenRecording recording)
        {
            recording = null;
            try { recording = Read(fileName); }
            catch (IOException) { return false; }
            catch (FormatException) { return false; }
            catch (UnauthorizedAccessException) { return false; }

            PoolEntries pool = new DataManager().PoolEntries;
            var names = new List<string>();
            foreach (IDataSrc ch in recording.Channels)
            {
                pool.Publish(ch.Name, ch, PoolEntryType.dvpe_linear_master_source);
                pool.Publish("Active." + ch.Name, ch, PoolEntryType.dvpe_linear_master_source);
                names.Add(ch.Name);
            }
            pool.Publish(recording.TimeMarks.Name, recording.TimeMarks, PoolEntryType.TimeMarks);
            names.Add(recording.TimeMarks.Name);
            Array arr = Array.CreateInstance(typeof(string), new[] { names.Count }, new[] { 1 });
            for (int i = 0; i < names.Count; i++) arr.SetValue(names[i], i + 1);
            recording.DataSourceNames = arr;

            string file = recording.FileName;
            m_Open.RemoveAll(r => string.Equals(r.FileName, file, StringComparison.OrdinalIgnoreCase));
            m_Open.Add(recording);
            ActiveRecording = recording;
            RecordingOpened?.Invoke(this, recording.FileName, recording.Name);
            return true;
        }

        /// <summary>Removes the recording's entries from the pool and raises RecordingClosed.</summary>
        public void CloseRecording(RmOpenRecording recording)
        {
            if (recording == null || !m_Open.Remove(recording)) return;
            PoolEntries pool = new DataManager().PoolEntries;
            foreach (IDataSrc ch in recording.Channels)
            {
                pool.Remove(ch.Name, ch);
                pool.Remove("Active." + ch.Name, ch);
            }
            pool.Remove(recording.TimeMarks.Name);
            if (ActiveRecording == recording) ActiveRecording = m_Open.LastOrDefault();
            RecordingClosed?.Invoke(this, recording.FileName, recording.Name);
        }

        /// <summary>Reads a recording file (the CSV format at the top of this file).</summary>
        public static RmOpenRecording Read(string fileName)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            string recName = Path.GetFileNameWithoutExtension(fileName);
            var marks = new TimeMarksDataSource(recName + ".TimeMarks");
            var sweeps = new List<Sweep>();
            DateTime? start = null;
            string[] header = null;
            var times = new List<double>();
            var columns = new List<List<double>>();

            foreach (string raw in File.ReadLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0) continue;
                string[] f = line.Split(',');
                if (line.StartsWith("#"))
                {
                    switch (f[0].ToLowerInvariant())
                    {
                        case "#mark": marks.AddMark(double.Parse(f[1], ci), f.Length > 2 ? f[2].Trim() : "", f.Length > 3 ? string.Join(",", f.Skip(3)).Trim() : ""); break;
                        case "#sweep": sweeps.Add(new Sweep(double.Parse(f[1], ci), double.Parse(f[2], ci))); break;
                        case "#start": start = DateTime.Parse(f[1].Trim(), ci, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal); break;
                    }
                    continue;
                }
                if (header == null)
                {
                    header = f;
                    for (int i = 1; i < f.Length; i++) columns.Add(new List<double>());
                    continue;
                }
                times.Add(double.Parse(f[0], ci));
                for (int i = 1; i < header.Length; i++)
                    columns[i - 1].Add(i < f.Length && f[i].Trim().Length > 0 ? double.Parse(f[i], ci) : double.NaN);
            }
            if (header == null || times.Count == 0) throw new FormatException("No samples in " + fileName);

            double t0 = times[0];
            double dt = times.Count > 1 ? (times[times.Count - 1] - t0) / (times.Count - 1) : 1.0;
            var rec = new RmOpenRecording { Name = recName, FileName = Path.GetFullPath(fileName), TimeMarks = marks };
            var channels = new List<IDataSrc>();
            for (int i = 1; i < header.Length; i++)
            {
                SplitNameUnit(header[i], out string name, out string unit);
                var ch = new SampledDataSource(name, unit, t0, dt, columns[i - 1].ToArray()) { StartUtc = start };
                if (sweeps.Count > 0) ch.Sweeps = new SweepList(sweeps);
                ch.PropertyList.Set("TimeMarksDS", marks.Name);
                channels.Add(ch);
            }
            // A trigger named after one of the channels is that channel's trigger.
            foreach (TimeMarksDataSource.Mark m in marks.Marks)
                if (m.MarkType == TimeMarkType.Trigger && channels.Any(c => c.Name == m.Name)) m.TriggerSource = TriggerSourceInfo.TriggerSourceInfo_Channel;
            marks.StartUtc = start ?? File.GetLastWriteTimeUtc(fileName);
            marks.Sweeps = channels[0].Sweeps;
            rec.Channels = channels;
            return rec;
        }

        /// <summary>"U1 [V]" gives name "U1" and unit "V".</summary>
        private static void SplitNameUnit(string text, out string name, out string unit)
        {
            text = text.Trim();
            int b = text.LastIndexOf('[');
            unit = b >= 0 && text.EndsWith("]") ? text.Substring(b + 1, text.Length - b - 2).Trim() : "";
            name = b >= 0 ? text.Substring(0, b).Trim() : text;
        }
    }
}
