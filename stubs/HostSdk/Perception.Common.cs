// Stand-in for the host's SDK: common helpers (Perception.Common): the program provider and the
// format in which pool names are dragged from the host's data list onto sheets and components.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Perception.Common
{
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
}
