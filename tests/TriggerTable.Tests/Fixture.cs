// Helpers of the trigger table tests: a table shown in a form before the recording opens (the
// shared reader learns of recordings only as they open), its grid, the properties dialog driven
// by a timer, and the shared reader and preferences reset around each test.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DataSrcManager;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Tests;
using RecordingInterface;
using Xunit;
using static Perception.Tests.TestKit;

namespace Perception.TriggerTable.Tests
{
    static class Fx
    {
        public static string Sample => TestKit.Sample("triggers.csv");

        public static RmOpenRecordings Recordings => RecordingManagerFactory.Create().OpenRecordings;

        public static RecordingTriggerReader Reader => RecordingTriggerReader.Instance;

        /// <summary>The active recording's marks and their pool entry.</summary>
        public static TimeMarksDataSource Marks => Recordings.ActiveRecording.TimeMarks;

        public static PoolEntry MarksEntry => new DataManager().PoolEntries[Marks.Name];

        /// <summary>A recording like the sample (two channels, start 08:00:00 UTC) with these # lines.</summary>
        public static string Csv(params string[] lines)
        {
            string path = TempCsv("tt9_");
            var all = new List<string> { "Time [s],Ch_A1 [V],Ch_A2 [V]", "#start,2024-03-01T08:00:00Z" };
            all.AddRange(lines);
            for (int i = 0; i <= 20; i++) all.Add((i * 0.5).ToString(CultureInfo.InvariantCulture) + "," + i + "," + -i);
            File.WriteAllLines(path, all);
            return path;
        }

        /// <summary>Closes all recordings and puts the shared preferences back to their defaults.</summary>
        public static void Reset()
        {
            foreach (var r in Recordings.Recordings.ToList()) Recordings.CloseRecording(r);
            Preferences p = Preferences.Instance;
            p.TimemarkerDecimals = 3;
            p.TimemarkerTimeFormat = TrigTimeFormat.Local;
            p.TimemarkerDateFormat = DateFormat.WindowsFmt;
            p.ShowTriggers = p.ShowEventMarks = true;
            p.LinkedDisplay = Perception.TriggerTable.Properties.Resources.STR_NO_LINK;
            p.DT_Decimals = 0;
            p.DT_NumberOfDigits = 5;
            p.DT_Format = DeltaTFormat.InSeconds;
            p.DT_TrigSecondsFormat = TrigSecondsFormat.Engineering;
            p.DT_BeforeSeparator = 2;
            p.DT_AfterSeparator = 3;
            p.DT_AutoThreshold = 60;
        }

        /// <summary>
        /// Shows a new table, loads the preference elements given, opens the recording, waits for
        /// the header and n marker rows and runs the job; closes the recording after it.
        /// </summary>
        public static void Job(Action<TriggerTable, HostProgram> job, string csv = null, int rows = 5, string prefs = null)
        {
            Sta.Run(() =>
            {
                Reset();
                HostProgram program = NewProgram();
                using (var form = new Form { Width = 900, Height = 400 })
                {
                    TriggerTable t = Show(form, program);
                    try
                    {
                        if (prefs != null) Load(t, prefs);
                        Assert.True(Recordings.OpenRecording(csv ?? Sample, "", out _));
                        WaitRows(t, rows);
                        job(t, program);
                    }
                    finally
                    {
                        Reset();
                        t.Dispose();
                    }
                }
            });
        }

        public static TriggerTable Show(Form form, HostProgram program, TriggerTable table = null) =>
            TestKit.Show(form, program, table ?? new TriggerTable { UserName = TriggerTable.GetDefaultUserName() });

        /// <summary>Loads preference elements through the table's own XML loader.</summary>
        public static void Load(TriggerTable t, string prefs)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<TriggerTable_Data><TriggerTable><Preferences>" + prefs + "</Preferences></TriggerTable></TriggerTable_Data>");
            Assert.True(t.LoadFromXml(doc.DocumentElement));
        }

        public static DataGridView Grid(TriggerTable t) => (DataGridView)typeof(TriggerTableEx.TriggerBaseTableEx).GetField("dataGridView", Any).GetValue(t);

        /// <summary>Double-clicks the grid row of marker k (0-based; grid row 0 is the header).</summary>
        public static void DoubleClick(TriggerTable t, int k)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(Grid(t), new object[] { new DataGridViewCellEventArgs(1, k + 1) });
        }

        /// <summary>Opens Properties from the menu; a timer sets the dialog's controls and clicks OK.</summary>
        public static void EditProperties(TriggerTable t, Action<Form> set)
        {
            Modal<TriggerTableProperties>(d => { set(d); Ctl<Button>(d, "btnOK").PerformClick(); }, () => Click(t, "propertiesToolStripMenuItem1"));
        }

        /// <summary>The local date and clock text (Full) of the sample's start plus s seconds.</summary>
        public static string Local(double s, int decimals = 3)
        {
            DateTime d = new DateTime(2024, 3, 1, 8, 0, 0, DateTimeKind.Utc).ToLocalTime().AddSeconds(s);
            return d.ToString("d") + " " + d.ToString("HH:mm:ss") + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + (d.Ticks % TimeSpan.TicksPerSecond).ToString("0000000").Substring(0, decimals);
        }

        public static string F(double v, int decimals) => v.ToString("F" + decimals);
    }
}
