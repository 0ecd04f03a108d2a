// Helpers of the trigger table tests: the sample recording loaded as Host.exe loads it, a table
// shown in a form, its rows, its menu items and the properties dialog driven by a timer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataSrcManager;
using Perception;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Perception.TriggerTableEx.Tests
{
    static class Fx
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "Perception.sln"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        public static string Sample => Path.Combine(Root, "stubs", "Host", "samples", "trigger_marks.csv");

        public static RmOpenRecordings Recordings => RecordingManagerFactory.Create().OpenRecordings;

        /// <summary>A new program set as the host's, with the recording opened into the pool.</summary>
        public static HostProgram Open(string csv)
        {
            var program = new HostProgram();
            ProgramProvider.Program = program;
            if (csv != null) Assert.True(Recordings.OpenRecording(csv, "", out _));
            return program;
        }

        /// <summary>A CSV recording with the sample's sweeps and the given mark lines, in a temp file.</summary>
        public static string Csv(params string[] marks)
        {
            string path = Path.Combine(Path.GetTempPath(), "ttex_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".csv");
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
                HostProgram program = Open(csv ?? Sample);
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

        public static TriggerTableEx Show(Form form, HostProgram program, TriggerTableEx table = null)
        {
            table = table ?? new TriggerTableEx { UserName = TriggerTableEx.GetDefaultUserName() };
            table.Dock = DockStyle.Fill;
            program.ComponentManager.Add(table);
            form.Controls.Add(table);
            form.Show();
            return table;
        }

        /// <summary>Waits until the table holds the header and n marker rows, and stays so.</summary>
        public static void WaitRows(TriggerTableEx t, int n)
        {
            Sta.Pump(300);
            Assert.True(Sta.PumpUntil(() => t.UserTable.RowCount == n + 1), "rows: " + (t.UserTable.RowCount - 1));
            Sta.Pump(500);
            Assert.Equal(n + 1, t.UserTable.RowCount);
        }

        /// <summary>The table's texts, header first.</summary>
        public static List<string[]> Rows(TriggerTableEx t)
        {
            var rows = new List<string[]>();
            for (int r = 1; r <= t.UserTable.RowCount; r++)
            {
                var cells = t.UserTable.Rows[r].Cells;
                rows.Add(Enumerable.Range(1, cells.Count).Select(c => cells[c].OriginalText).ToArray());
            }
            return rows;
        }

        public static string[] Column(TriggerTableEx t, int c) => Rows(t).Skip(1).Select(r => r[c - 1]).ToArray();

        /// <summary>Clicks the dynamic menu item of that name, as the host's menu does.</summary>
        public static void Click(TriggerTableEx t, string item)
        {
            t.GetDynamicMenu().First(i => i.Name == item).PerformClick();
        }

        /// <summary>Double-clicks the grid row of marker index k (0-based).</summary>
        public static void DoubleClick(TriggerTableEx t, int k)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(t.dataGridView, new object[] { new DataGridViewCellEventArgs(0, k + 1) });
        }

        public static T Ctl<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        /// <summary>Opens Properties from the menu; a timer sets the dialog's controls and clicks OK.</summary>
        public static void Properties(TriggerTableEx t, Action<Form> set)
        {
            Modal<TriggerTableExProperties>(d => { set(d); Ctl<Button>(d, "btnOK").PerformClick(); }, () => Click(t, "propertiesToolStripMenuItem1"));
        }

        /// <summary>Runs open(), which shows a modal form of type F, and handles that form with drive.</summary>
        public static void Modal<F>(Action<F> drive, Action open) where F : Form
        {
            bool seen = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                F d = Application.OpenForms.OfType<F>().FirstOrDefault(f => f.Visible);
                if (d == null) return;
                timer.Stop();
                seen = true;
                drive(d);
            };
            timer.Start();
            open();
            timer.Dispose();
            Assert.True(seen, typeof(F).Name + " was not shown");
        }

        /// <summary>The pool value of that entry.</summary>
        public static object Pool(string name)
        {
            PoolEntries pool = new DataManager().PoolEntries;
            return pool.EntryExists(name) ? pool[name].DataSource?.Value : null;
        }

        public static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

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
