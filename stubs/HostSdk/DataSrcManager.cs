// Stand-in for the host's SDK: the data pool (DataSrcManager). One pool is shared by every
// DataManager instance and by all threads; entries hold a data source and raise the pool events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RecordingInterface;

namespace DataSrcManager
{
    [Flags]
    public enum PoolEntryType
    {
        None = 0,
        dvpe_linear_master_source = 0x1,
        PoolEntryType_LinearMasterSource = dvpe_linear_master_source,
        dvpe_master_slave_master_source = 0x2,
        peReal = 0x4,
        peDoubleArray = 0x8,
        String = 0x10,
        DataSourceGroup = 0x20,
        TimeMarks = 0x40,
        WaveformRawData = dvpe_linear_master_source,
        WaveformDataBank = 0x80,
        WaveformUserData = 0x100,
        Stimuli = dvpe_linear_master_source,
        Number = peReal,
        ptentryRealSignals = dvpe_linear_master_source | dvpe_master_slave_master_source | WaveformDataBank,
        ptentryVirtualSignals = peReal | peDoubleArray | String | WaveformUserData,
        All = -1,
    }

    [Flags]
    public enum DataSourceInformationMaskItem { InformationVelColor = 1, InformationVelUnit = 2 }

    public interface IDataManager
    {
        PoolEntries PoolEntries { get; }
    }

    public class DataManager : IDataManager
    {
        public PoolEntries PoolEntries => PoolEntries.Instance;
    }

    public class DataManagerClass : DataManager { }

    public interface IPoolEntries
    {
        /// <summary>The entry of that name; a name not in the pool gets a new, empty entry.</summary>
        PoolEntry this[string name] { get; }
        bool EntryExists(string name);
    }

    public class PoolEntries : IPoolEntries
    {
        internal static readonly PoolEntries Instance = new PoolEntries();
        private readonly List<PoolEntry> m_Entries = new List<PoolEntry>();

        public bool EntryExists(string name)
        {
            lock (m_Entries) return Find(name) != null;
        }

        /// <summary>The entry of that name; a name not in the pool gets a new, empty entry.</summary>
        public PoolEntry this[string name]
        {
            get
            {
                lock (m_Entries)
                {
                    PoolEntry e = Find(name);
                    if (e == null && !string.IsNullOrEmpty(name)) m_Entries.Add(e = new PoolEntry(name));
                    return e;
                }
            }
        }

        /// <summary>Names matching the wildcard (* and ?, case-insensitive) and type, in pool order.</summary>
        public void GetNames(string mask, PoolEntryType type, out Array names)
        {
            Regex re = WildcardToRegex(mask);
            lock (m_Entries)
                names = m_Entries.Where(e => (type == PoolEntryType.All || (e.EntryType & type) != 0) && re.IsMatch(e.Name))
                                 .Select(e => e.Name).ToArray();
        }

        public bool GetDataSource(string name, ref IDataSrc dataSource)
        {
            PoolEntry e;
            lock (m_Entries) e = Find(name);
            dataSource = e?.DataSource;
            return dataSource != null;
        }

        /// <summary>Sets the data source of entry <paramref name="name"/>, creating it if needed; replacing a source raises DataChanged too.</summary>
        public PoolEntry Publish(string name, IDataSrc source, PoolEntryType type)
        {
            PoolEntry e = this[name];
            bool replaced = e.DataSource != null && !ReferenceEquals(e.DataSource, source);
            e.EntryType = type;
            e.DataSource = source;
            if (replaced) e.OnDataChanged();
            return e;
        }

        public bool Remove(string name)
        {
            lock (m_Entries) return m_Entries.Remove(Find(name));
        }

        /// <summary>Removes entry <paramref name="name"/> only while it holds <paramref name="source"/>.</summary>
        internal bool Remove(string name, IDataSrc source)
        {
            lock (m_Entries)
            {
                PoolEntry e = Find(name);
                return e != null && e.DataSource == source && m_Entries.Remove(e);
            }
        }

        private PoolEntry Find(string name)
        {
            foreach (PoolEntry e in m_Entries)
                if (string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)) return e;
            return null;
        }

        internal static Regex WildcardToRegex(string mask)
        {
            string p = "^" + Regex.Escape(mask ?? "*").Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return new Regex(p, RegexOptions.IgnoreCase);
        }
    }

    public interface IPoolEntry
    {
        string Name { get; }
        IDataSrc DataSource { get; }
    }

    public class PoolEntry : IPoolEntry
    {
        private IDataSrc m_DataSource;

        internal PoolEntry(string name) { Name = name; }

        public string Name { get; }
        public PoolEntryType EntryType { get; set; }

        /// <summary>Replacing the source raises DataSourceChanged.</summary>
        public IDataSrc DataSource
        {
            get { return m_DataSource; }
            set
            {
                if (ReferenceEquals(m_DataSource, value)) return;
                m_DataSource = value;
                DataSourceChanged?.Invoke();
            }
        }

        /// <summary>Detaches the source if it is this entry's; the entry stays in the pool.</summary>
        public void RemoveDataSource(IDataSrc source)
        {
            if (source != null && ReferenceEquals(m_DataSource, source)) DataSource = null;
        }

        public event Action<double, double> DataAdded;
        public event Action DataChanged;
        public event Action DataSourceChanged;
        public event Action PropertiesChanged;
        public event Action<double, double> TimeMarkersAdded;
        public event Action<string> EntryRenamed;
        public event Action<DataSourceInformationMaskItem> DataSourceInfoChanged;

        public void OnDataChanged() => DataChanged?.Invoke();
        public void OnDataAdded(double start, double end) => DataAdded?.Invoke(start, end);
        public void OnTimeMarkersAdded(double start, double end) => TimeMarkersAdded?.Invoke(start, end);
    }
}
