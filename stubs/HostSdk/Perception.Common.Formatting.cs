// Stand-in for the host's SDK: number, time and date formatting (Perception.Common) and data
// source property lookup. The formats are those the parts build: fixed point "##.###", scientific
// "#.###E##", engineering "#.####k" (SI prefix), significant digits "#####."; any other text is
// a .NET numeric format. The unit is never appended (callers append it themselves).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using RecordingInterface;

namespace Perception.Common
{
    /// <summary>Date part of an absolute time; the names of all parts, one value per line.</summary>
    public enum DateFormat
    {
        dtfComplete = 0, None = dtfComplete,
        dtfShortDate = 1, Short = dtfShortDate,
        dtfLongDate = 2, Long = dtfLongDate,
        WindowsFmt = 3,
        ShowDateAsNoDetails = 4,
        ShowDateAsMinuteDetails = 5,
        Full = 6,
    }

    /// <summary>An absolute time.</summary>
    public struct DateTimeEx
    {
        public DateTime datetime;
    }

    /// <summary>A time span in seconds.</summary>
    public struct TimeSpanEx
    {
        public double seconds;
    }

    public static partial class Parser
    {
        private static readonly Regex s_Engineering = new Regex(@"^#*(\.(#*))?k$");
        private static readonly Regex s_Scientific = new Regex(@"^#*(\.(#*))?E(#+)$");
        private static readonly Regex s_Fixed = new Regex(@"^#+\.(#+)$");
        private static readonly Regex s_Significant = new Regex(@"^(#+)\.$");
        private static readonly string[] s_Prefixes = { "y", "z", "a", "f", "p", "n", "µ", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y" };

        /// <summary>
        /// The value in the given format: "#.###k" gives three decimals and an SI prefix
        /// (1500 → "1.500k"), "#.###E##" "1.500E+03", "##.##" "1500.00", "####." four significant
        /// digits; an empty format the general form. <paramref name="units"/> is not appended.
        /// </summary>
        public static string GetFormatedValue(double value, string format, string units)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            format = (format ?? "").Trim();
            if (double.IsNaN(value) || double.IsInfinity(value) || format.Length == 0)
                return value.ToString(ci);
            Match m;
            if ((m = s_Engineering.Match(format)).Success)
                return Engineering(value, m.Groups[2].Value.Length, ci);
            if ((m = s_Scientific.Match(format)).Success)
                return value.ToString("0." + new string('0', m.Groups[2].Value.Length) + "E+" + new string('0', m.Groups[3].Value.Length), ci).Replace(".E", "E");
            if ((m = s_Fixed.Match(format)).Success)
                return value.ToString("F" + m.Groups[1].Value.Length, ci);
            if ((m = s_Significant.Match(format)).Success)
                return value.ToString("G" + m.Groups[1].Value.Length, ci);
            try
            {
                return value.ToString(format, ci);
            }
            catch (FormatException)
            {
                return value.ToString(ci);
            }
        }

        private static string Engineering(double value, int decimals, CultureInfo ci)
        {
            int exp = value == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
            exp = Math.Max(-24, Math.Min(24, exp));
            double mantissa = value / Math.Pow(10, exp);
            if (Math.Abs(Math.Round(mantissa, decimals)) >= 1000 && exp < 24)
            {
                exp += 3;
                mantissa = value / Math.Pow(10, exp);
            }
            return mantissa.ToString("F" + decimals, ci) + s_Prefixes[exp / 3 + 8];
        }
    }

    public static class Time
    {
        /// <summary>Seconds with the given number of decimals, e.g. 1.5 and 3 give "1.500".</summary>
        public static string ConvertSecondsToString(double seconds, int decimals)
        {
            return seconds.ToString("F" + Math.Max(0, decimals), CultureInfo.CurrentCulture);
        }
    }

    public static class ExTimeDate
    {
        /// <summary>The UTC time of (year, day of year, seconds of day); a year below 1 gives 0001-01-01.</summary>
        public static void RecordingTimeToDATE(int year, int dayOfYear, double secondsOfDay, ref DateTimeEx result)
        {
            DateTime d = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            if (year >= 1 && year <= 9999)
                d = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddDays(Math.Max(0, dayOfYear - 1)).AddTicks((long)Math.Round(secondsOfDay * TimeSpan.TicksPerSecond));
            result.datetime = d;
        }

        public static TimeSpanEx SecondsToTimeSpanEx(double seconds)
        {
            return new TimeSpanEx { seconds = seconds };
        }

        public static DateTimeEx AddTimeSpanEx(DateTimeEx time, TimeSpanEx span)
        {
            return new DateTimeEx { datetime = time.datetime.AddTicks((long)Math.Round(span.seconds * TimeSpan.TicksPerSecond)) };
        }

        /// <summary>
        /// "HH:mm:ss" with the given decimals (rounded), preceded by the short or long date for
        /// dtfShortDate / dtfLongDate and by the short date for Full; ShowDateAsNoDetails gives the
        /// short date alone, ShowDateAsMinuteDetails the short date with "HH:mm".
        /// </summary>
        public static string DateTimeExToStr(DateTimeEx time, int decimals, DateFormat format)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            decimals = Math.Max(0, Math.Min(9, decimals));
            long unit = (long)Math.Pow(10, Math.Max(0, 7 - decimals));
            DateTime d = time.datetime;
            long ticks = (d.Ticks + unit / 2) / unit * unit;
            if (ticks <= DateTime.MaxValue.Ticks) d = new DateTime(ticks, d.Kind);
            string text = d.ToString("HH:mm:ss", ci);
            if (decimals > 0)
                text += ci.NumberFormat.NumberDecimalSeparator + (d.Ticks % TimeSpan.TicksPerSecond).ToString("0000000").PadRight(decimals, '0').Substring(0, decimals);
            if (format == DateFormat.ShowDateAsNoDetails) return d.ToString("d", ci);
            if (format == DateFormat.ShowDateAsMinuteDetails) return d.ToString("d", ci) + " " + d.ToString("HH:mm", ci);
            if (format == DateFormat.dtfShortDate || format == DateFormat.Full) return d.ToString("d", ci) + " " + text;
            if (format == DateFormat.dtfLongDate) return d.ToString("D", ci) + " " + text;
            return text;
        }
    }

    public static class DataSources
    {
        /// <summary>The data source's property of that name; false if there is none.</summary>
        public static bool GetProperty(IDataSrc dataSource, string name, ref IProperty property)
        {
            property = dataSource?.Properties?[name];
            return property != null;
        }
    }
}
