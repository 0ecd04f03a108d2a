// Stand-in for the host's SDK: user data sources (Perception.UserVariables). Components publish
// numbers and texts under a pool name; other components read them from the pool. Setting a
// value raises the entry's DataChanged event.
using System;
using System.Collections.Generic;
using DataSrcManager;
using RecordingInterface;

namespace Perception.UserVariables
{
    /// <summary>Creates, replaces and removes the user data sources in the shared pool, keyed by name.</summary>
    public class UserDataSources
    {
        public static UserDataSources Instance { get; } = new UserDataSources();

        /// <summary>A number under pool name <paramref name="name"/> (replacing an entry of that name).</summary>
        public NumericalDataSource CreateNumber(string name, string shortName)
        {
            var ds = new NumericalDataSource { Name = name, ShortName = shortName };
            ds.Entry = new DataManager().PoolEntries.Publish(name, ds, PoolEntryType.peReal);
            return ds;
        }

        /// <summary>A text under pool name <paramref name="name"/> (replacing an entry of that name).</summary>
        public StringDataSource CreateString(string name, string shortName)
        {
            var ds = new StringDataSource { Name = name, ShortName = shortName };
            ds.Entry = new DataManager().PoolEntries.Publish(name, ds, PoolEntryType.String);
            return ds;
        }

        /// <summary>A waveform under pool name <paramref name="name"/> (spaces as _), replacing an entry of that name.</summary>
        public RecordingInterface.Data.WaveformDataSource CreateWaveForm(string name, string shortName)
        {
            name = name.Replace(' ', '_');
            var ds = new RecordingInterface.Data.WaveformDataSource { Name = name, ShortName = shortName };
            new DataManager().PoolEntries.Publish(name, ds, PoolEntryType.WaveformUserData);
            return ds;
        }

        /// <summary>Removes the pool entry that holds this data source.</summary>
        public void RemoveDatasource(IDataSrc dataSource)
        {
            if (dataSource != null) new DataManager().PoolEntries.Remove(dataSource.Name, dataSource);
        }
    }

    /// <summary>Common part of the user data sources: the pool entry told of value changes.</summary>
    public abstract class UserDataSource : DataSourceBase
    {
        internal PoolEntry Entry;
        public string ShortName { get; set; }
        public override void Data(double start, double end, out object data) { data = null; }
        protected void Changed() => Entry?.OnDataChanged();
    }

    public class NumericalDataSource : UserDataSource, IDataSrc
    {
        private double m_dValue = double.NaN;

        public NumericalDataSource() { DataType = DataSourceDataType.NUMERICAL; }

        public new double Value
        {
            get { return m_dValue; }
            set { m_dValue = value; Changed(); }
        }

        public string Units
        {
            get { return YUnit; }
            set { YUnit = value ?? ""; }
        }

        object IDataSrc.Value => m_dValue;
        public override object GetValueAtTime(double t) => m_dValue;
    }

    public class StringDataSource : UserDataSource, IDataSrc
    {
        private string m_strValue = "";

        public StringDataSource() { DataType = DataSourceDataType.STRING; }

        public new string Value
        {
            get { return m_strValue; }
            set { m_strValue = value ?? ""; Changed(); }
        }

        object IDataSrc.Value => m_strValue;
    }
}

namespace UserVariables
{
    // The top-level namespace the parts import beside Perception.UserVariables; it holds no SDK types.
    internal static class NamespaceAnchor { }
}
