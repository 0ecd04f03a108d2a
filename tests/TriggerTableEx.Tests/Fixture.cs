// Helpers of the trigger table tests: the sample recording loaded as Host.exe loads it, a table
// shown in a form, its grid and the properties dialog driven by a timer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Perception;
using Perception.ILO.Engine;
using Perception.Tests;
using static Perception.Tests.TestKit;

namespace Perception.TriggerTableEx.Tests
{
    static class Fx
    {
        public static string Sample => TestKit.Sample("trigger_marks.csv");

        public static RmOpenRecordings Recordings => RecordingManagerFactory.Create().OpenRecordings;

        /// <summary>A CSV recording with the sample's sweeps and the given mark lines, in a temp file.</summary>
        public static string Csv(params string[] marks)
        {
            string path = TempCsv("ttex_");
            var lines = new List<string> { "Time [s],U [V]", "#start,2024-01-01T10:00:00Z", "#sweep,0,1", "#sweep,2,3", "#sweep,4,5" };
            lines.AddRange(marks.Select(m => "#mark," + m));
            for (int i = 0; i <= 50; i++) lines.Add((i * 0.1).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "," + i);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Shows a new table (the recording open first), waits for its marker rows and runs the job.</summary>
        public static void Job(Action<TriggerTableEx, HostProgram> job, string csv = null, int rows = 4)
        {
            Sta.Run(() =>
            {
                HostProgram program = NewProgram(csv ?? Sample);
                using (var form = new Form { Width = 900, Height = 400 })
                {
                    var table = Show(form, program);
                    try
                    {
                        WaitRows(table, rows);
                        job(table, program);
                    }
                    finally { table.Dispose(); }
                }
            });
        }

        public static TriggerTableEx Show(Form form, HostProgram program, TriggerTableEx table = null) =>
            TestKit.Show(form, program, table ?? new TriggerTableEx { UserName = TriggerTableEx.GetDefaultUserName() });

        /// <summary>Double-clicks the grid row of marker index k (0-based).</summary>
        public static void DoubleClick(TriggerTableEx t, int k)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(t.dataGridView, new object[] { new DataGridViewCellEventArgs(0, k + 1) });
        }

        /// <summary>Opens Properties from the menu; a timer sets the dialog's controls and clicks OK.</summary>
        public static void Properties(TriggerTableEx t, Action<Form> set)
        {
            Modal<TriggerTableExProperties>(d => { set(d); Ctl<Button>(d, "btnOK").PerformClick(); }, () => Click(t, "propertiesToolStripMenuItem1"));
        }

        public static string Clock(double seconds, bool local, int decimals = 3)
        {
            DateTime d = new DateTime(2024, 1, 1, 10, 0, 0, DateTimeKind.Utc);
            if (local) d = d.ToLocalTime();
            d = d.AddSeconds(seconds);
            string f = (d.Ticks % TimeSpan.TicksPerSecond).ToString("0000000").Substring(0, decimals);
            return d.ToString("HH:mm:ss") + (decimals > 0 ? System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + f : "");
        }
    }
}
