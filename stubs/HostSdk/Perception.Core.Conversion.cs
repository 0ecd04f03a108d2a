// Stand-in for the host's SDK: number conversion (Perception.Core.Conversion). Numbers are
// written with an SI prefix and the unit (1.5ms, 20k) and read back from that form (a trailing
// unit is ignored).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Perception.Core.Conversion
{
    public static class FloatingPoint
    {
        private const string Prefixes = "afpnµm kMGTPE";

        /// <summary>The value with <paramref name="digits"/> significant digits, an SI prefix and the unit, e.g. 0.0123, "s" → "12.3ms".</summary>
        public static string ConvertDoubleToString(double value, int digits, string units)
        {
            string s = Format(value, m => m.ToString("G" + Math.Max(1, digits), CultureInfo.InvariantCulture));
            return double.IsNaN(value) || double.IsInfinity(value) ? s : s + units;
        }

        /// <summary>The value with at most <paramref name="decimals"/> decimals after the SI scaling, e.g. 0.01 → "10m".</summary>
        public static string ConvertDoubleToStringDecAcc(double value, int decimals, string units)
        {
            return Format(value, m => Math.Round(m, Math.Max(0, Math.Min(15, decimals))).ToString("0.###############", CultureInfo.InvariantCulture));
        }

        /// <summary>Reads "12.3m", "1e-3", "20 k" (a trailing unit is ignored); NaN when the text is no number.</summary>
        public static double ConvertStringToDouble(string text)
        {
            Match m = Regex.Match(text ?? "", @"^\s*([-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?)\s*([afpnuµmkMGTPE]?)");
            if (!m.Success) return double.NaN;
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string p = m.Groups[4].Value == "u" ? "µ" : m.Groups[4].Value;
            return p.Length == 0 ? v : v * Math.Pow(10, 3 * (Prefixes.IndexOf(p[0]) - 6));
        }

        private static string Format(double value, Func<double, string> mantissa)
        {
            if (double.IsNaN(value)) return "NaN";
            if (double.IsInfinity(value)) return value > 0 ? "Inf" : "-Inf";
            if (value == 0) return "0";
            int group = Math.Max(-6, Math.Min(6, (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3)));
            string s = mantissa(value / Math.Pow(10, 3 * group));
            // Rounding may give 1000 (999.96 → "1000"): take the next prefix.
            if (group < 6 && Math.Abs(double.Parse(s, CultureInfo.InvariantCulture)) >= 1000)
                s = mantissa(value / Math.Pow(10, 3 * ++group));
            return group == 0 ? s : s + Prefixes[group + 6];
        }
    }
}
