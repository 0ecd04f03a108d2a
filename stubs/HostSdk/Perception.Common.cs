// Stand-in for the host's SDK: common helpers (Perception.Common): the program provider, a colour helper, the
// format in which pool names are dragged from the host's data list onto sheets and components,
// and the garbage-collection helper.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Common.Helpers
{
    public static class ColorHelper
    {
        /// <summary>The host's title-bar blue.</summary>
        public static readonly Color SELDAVIK_MACHINE_BLUE = Color.FromArgb(43, 101, 149);
        public static readonly Color SELDAVIK_DARK_BLUE = Color.FromArgb(27, 50, 95);
        public static readonly Color SELDAVIK_SILVER_GRAY = Color.FromArgb(154, 170, 183);

        /// <summary>The colour with each component reduced by <paramref name="percent"/> percent.</summary>
        public static Color Darker(Color color, float percent)
        {
            float f = 1 - percent / 100f;
            return Color.FromArgb(color.A, (int)(color.R * f), (int)(color.G * f), (int)(color.B * f));
        }
    }
}

namespace Perception.Common
{
    public static class Tools
    {
        /// <summary>The resource text in the invariant culture (the host logs it untranslated).</summary>
        public static string GetInvariantResourceString(System.Resources.ResourceManager resources, string name)
        {
            return resources.GetString(name, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The program object of the running host, set by the host before it creates sheets.</summary>
    public static class ProgramProvider
    {
        public static IProgram Program { get; set; }
    }

    public static class DragDrop
    {
        /// <summary>Clipboard format of dragged pool names: the names, one per line.</summary>
        public const string DataSourceNamesFormat = "Perception.DataSourceNames";

        /// <summary>Adds the dragged pool names to <paramref name="names"/>; false if none are dragged.</summary>
        public static bool GetDataSourceNames(DragEventArgs e, List<string> names)
        {
            if (e?.Data == null || !e.Data.GetDataPresent(DataSourceNamesFormat)) return false;
            string text = e.Data.GetData(DataSourceNamesFormat) as string;
            if (string.IsNullOrEmpty(text)) return false;
            names.AddRange(text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            return true;
        }
    }

    /// <summary>Forces a garbage collection, as the host does after releasing data sources.</summary>
    public static class GCSupport
    {
        public static void CollectNow()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
