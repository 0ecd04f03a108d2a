// Test helpers shared by the test projects (linked into each): the samples' paths, a new program
// with a recording in the pool, modal dialogs driven by a timer, controls found by name, private
// members reached by reflection and the rows of a table component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Common;
using Perception.Components;
using Perception.ILO.Engine;
using Xunit;

// The data pool and the host program are one for the process, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Perception.Tests
{
    public static class TestKit
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The repository's root, the folder of Perception.sln.</summary>
        public static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "Perception.sln"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        /// <summary>The folder stubs/Host/samples, and a sample in it.</summary>
        public static string Samples => Path.Combine(Root, "stubs", "Host", "samples");

        public static string Sample(string name) => Path.Combine(Samples, name);

        /// <summary>A new temporary .csv path whose name starts with the prefix.</summary>
        public static string TempCsv(string prefix) => Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N").Substring(0, 8) + ".csv");

        /// <summary>A new program set as the host's, with the recording (if any) opened into the pool.</summary>
        public static HostProgram NewProgram(string recording = null)
        {
            var program = new HostProgram();
            ProgramProvider.Program = program;
            if (recording != null) Assert.True(RecordingManagerFactory.Create().OpenRecordings.OpenRecording(recording, "", out _));
            return program;
        }

        /// <summary>The pool value of that entry, or null.</summary>
        public static object Pool(string name)
        {
            PoolEntries pool = new DataManager().PoolEntries;
            return pool.EntryExists(name) ? pool[name].DataSource?.Value : null;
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

        /// <summary>The first control of that name below the root (Find: the only one).</summary>
        public static T Ctl<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>All controls below c, depth first.</summary>
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        public static object Field(object o, string name) => Field<object>(o, name);

        public static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

        /// <summary>Adds the component to the program's components, as Host.exe does, and shows it filling the form.</summary>
        public static T Show<T>(Form form, HostProgram program, T c) where T : Control, ISheetComponent
        {
            c.Dock = DockStyle.Fill;
            program.ComponentManager.Add(c);
            form.Controls.Add(c);
            form.Show();
            return c;
        }

        /// <summary>Clicks the component's dynamic menu item of that name, as the host's menu does.</summary>
        public static void Click(ISheetComponent c, string item) => c.GetDynamicMenu().First(i => i.Name == item).PerformClick();

        /// <summary>Waits until the table holds the header and n more rows, and stays so.</summary>
        public static void WaitRows(ITable t, int n, int timeoutMs = 10000)
        {
            Sta.Pump(300);
            Assert.True(Sta.PumpUntil(() => t.UserTable.RowCount == n + 1, timeoutMs), "rows: " + (t.UserTable.RowCount - 1));
            Sta.Pump(500);
            Assert.Equal(n + 1, t.UserTable.RowCount);
        }

        /// <summary>The table's texts, header first.</summary>
        public static List<string[]> Rows(ITable t)
        {
            var rows = new List<string[]>();
            for (int r = 1; r <= t.UserTable.RowCount; r++)
            {
                var cells = t.UserTable.Rows[r].Cells;
                rows.Add(Enumerable.Range(1, cells.Count).Select(c => cells[c].OriginalText).ToArray());
            }
            return rows;
        }

        public static string[] Column(ITable t, int c) => Rows(t).Skip(1).Select(r => r[c - 1]).ToArray();
    }
}
