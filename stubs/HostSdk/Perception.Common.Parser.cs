// Stand-in for the host's SDK: the placeholder parser (Perception.Common.Parser). Texts hold
// placeholders of the form {name!Value[,format][!Units]}; parsing puts in the last value of the
// pool entry "name" in that format (GetFormatedValue: the host's patterns such as "#.###k", or a
// .NET number format; none gives the general form), followed by " " and its unit when !Units is
// given ({name!Units} alone gives the unit only). An unknown name gives "".
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataSrcManager;
using RecordingInterface;

namespace Perception.Common
{
    public static partial class Parser
    {
        private static readonly Regex s_PlaceHolder = new Regex(@"\{[^{}]*\}");

        /// <summary>
        /// Reads the data source name of a placeholder; the other parts are not used by the
        /// stand-in and come back false or empty. False if the text is no placeholder.
        /// </summary>
        public static bool BreakDownPlaceHolder(string PlaceHolder, ref string DataSource, ref bool SystemValueSpecific,
                                                ref string Subfolder, ref bool ShowHeader, ref bool ShowSubheader)
        {
            SystemValueSpecific = false;
            Subfolder = string.Empty;
            ShowHeader = false;
            ShowSubheader = false;
            return Split(PlaceHolder, out DataSource, out _, out _);
        }

        /// <summary>The text with each placeholder replaced by its value.</summary>
        public static string ParseText(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return string.Empty;
            return s_PlaceHolder.Replace(Text, m => ValueOf(m.Value));
        }

        /// <summary>
        /// The index of the placeholder around the caret of <paramref name="box"/>, which is
        /// returned in <paramref name="PlaceHolder"/>; -1 and "" if the caret is in none.
        /// </summary>
        public static int GetPlaceHolder(TextBox box, ref string PlaceHolder)
        {
            PlaceHolder = string.Empty;
            int caret = box.SelectionStart;
            foreach (Match m in s_PlaceHolder.Matches(box.Text))
            {
                if (m.Index < caret && caret < m.Index + m.Length)
                {
                    PlaceHolder = m.Value;
                    return m.Index;
                }
            }
            return -1;
        }

        private static string ValueOf(string placeHolder)
        {
            string name, format;
            bool units;
            if (!Split(placeHolder, out name, out format, out units))
                return string.Empty;
            IDataSrc source = null;
            if (!new DataManager().PoolEntries.GetDataSource(name, ref source))
                return string.Empty;
            if (units && placeHolder.IndexOf("!Value", StringComparison.OrdinalIgnoreCase) < 0)
                return source.YUnit;
            object value = source.Value;
            string text;
            if (value is double)
                text = GetFormatedValue((double)value, format, source.YUnit);
            else
                text = Convert.ToString(value);
            return units ? text + " " + source.YUnit : text;
        }

        /// <summary>{name!Value,format!Units} into its name, format and units flag.</summary>
        private static bool Split(string placeHolder, out string name, out string format, out bool units)
        {
            name = string.Empty;
            format = string.Empty;
            units = false;
            if (string.IsNullOrEmpty(placeHolder))
                return false;
            string inner = placeHolder.Trim();
            if (!inner.StartsWith("{") || !inner.EndsWith("}"))
                return false;
            string[] parts = inner.Substring(1, inner.Length - 2).Split('!');
            name = parts[0].Trim();
            for (int i = 1; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.StartsWith("Value", StringComparison.OrdinalIgnoreCase))
                {
                    int comma = part.IndexOf(',');
                    if (comma >= 0)
                        format = part.Substring(comma + 1);
                }
                else if (part.Trim().Equals("Units", StringComparison.OrdinalIgnoreCase))
                    units = true;
            }
            return name.Length > 0;
        }
    }
}
