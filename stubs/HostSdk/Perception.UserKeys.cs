// Stand-in for the host's SDK: PoolValuesManager (Perception.UserKeys) publishes named values to
// the shared data pool as entries "<Prefix><name>" (spaces written as _) and removes the entries
// it wrote.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using DataSrcManager;
using RecordingInterface;

namespace Perception.UserKeys
{
    public static class Tools
    {
        /// <summary>The stored value of that name converted to T, or the default when it is missing or does not convert.</summary>
        public static T GetValue<T>(SerializationInfo info, string name, T defaultValue)
        {
            foreach (SerializationEntry e in info)
            {
                if (e.Name != name) continue;
                try { return (T)Convert.ChangeType(e.Value, typeof(T), CultureInfo.InvariantCulture); }
                catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { return defaultValue; }
            }
            return defaultValue;
        }
    }

    public static class Helper
    {
        /// <summary>The text as a number, else the numeric value of the pool entry it names, else NaN.</summary>
        public static double GetDoubleValue(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return double.NaN;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                return d;
            PoolEntries pool = new DataManager().PoolEntries;
            object value = pool.EntryExists(text.Trim()) ? pool[text.Trim()].DataSource?.Value : null;
            return value is double v ? v : double.NaN;
        }
    }

    public class PoolValuesManager : IDisposable
    {
        private readonly List<string> m_Names = new List<string>();

        /// <summary>Put before every name given to SetValue.</summary>
        public string Prefix { get; set; } = "";

        /// <summary>Sets pool entry Prefix + name to the number and unit, raising DataChanged.</summary>
        public void SetValue(string name, double value, string unit) => Set(name, value, unit);

        /// <summary>Sets pool entry Prefix + name to the text, raising DataChanged.</summary>
        public void SetValue(string name, string value) => Set(name, value ?? "", "");

        private void Set(string name, object value, string unit)
        {
            string full = (Prefix + name).Replace(' ', '_');
            PoolEntries pool = new DataManager().PoolEntries;
            PoolEntry entry = pool[full];
            if (entry.DataSource is ValueDataSource v)
                v.SetValue(value, unit);
            else
                pool.Publish(full, new ValueDataSource(full, value, unit), value is string ? PoolEntryType.String : PoolEntryType.peReal);
            lock (m_Names) if (!m_Names.Contains(full, StringComparer.OrdinalIgnoreCase)) m_Names.Add(full);
            entry.OnDataChanged();
        }

        /// <summary>Removes the entries written here whose full name matches the wildcard (* and ?).</summary>
        public void Remove(string wildcard)
        {
            var re = PoolEntries.WildcardToRegex((wildcard ?? "").Replace(' ', '_'));
            List<string> names;
            lock (m_Names) names = m_Names.Where(n => re.IsMatch(n)).ToList();
            PoolEntries pool = new DataManager().PoolEntries;
            foreach (string n in names)
            {
                pool.Remove(n);
                lock (m_Names) m_Names.Remove(n);
            }
        }

        /// <summary>Removes every entry written here.</summary>
        public void ClearAll() => Remove("*");

        /// <summary>Writes each value as &lt;Value Name= Unit=&gt;text&lt;/Value&gt;.</summary>
        public bool SaveToXml(XmlDocument doc, XmlNode parent)
        {
            PoolEntries pool = new DataManager().PoolEntries;
            List<string> names;
            lock (m_Names) names = m_Names.ToList();
            foreach (string n in names)
            {
                if (!(pool.EntryExists(n) && pool[n].DataSource is ValueDataSource v)) continue;
                XmlElement e = doc.CreateElement("Value");
                e.SetAttribute("Name", n.Substring(Math.Min(n.Length, Prefix.Length)));
                e.SetAttribute("Unit", v.YUnit);
                e.SetAttribute("Text", v.Value is string ? "1" : "0");
                e.InnerText = v.Value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v.Value, CultureInfo.InvariantCulture);
                parent.AppendChild(e);
            }
            return true;
        }

        /// <summary>Publishes the values SaveToXml wrote.</summary>
        public bool LoadFromXml(XmlNode parent)
        {
            foreach (XmlElement e in parent.SelectNodes("Value"))
            {
                if (e.GetAttribute("Text") == "1") SetValue(e.GetAttribute("Name"), e.InnerText);
                else if (double.TryParse(e.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) SetValue(e.GetAttribute("Name"), d, e.GetAttribute("Unit"));
            }
            return true;
        }

        public void Dispose()
        {
        }
    }
}
