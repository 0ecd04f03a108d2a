// The jobs of the trigger table, each run through the table's own menu, dialog and grid on the
// sample recording trigger_marks.csv (sweeps [0,1], [2,3], [4,5]; U = 1000 t).
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Components;
using Perception.Tests;
using TimeView;
using Xunit;

namespace Perception.TriggerTableEx.Tests
{
    /// <summary>
    /// Each test runs on a new STA thread, through Sta.Run or Fx.Job, and uses the process-wide
    /// recordings, pool and host program. Expected cell texts are built with F and Fx.Clock, so
    /// they follow the current culture's decimal separator and the local time zone.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Uses the current culture. For example, F(1.75, 4) gives "1.7500" with a point as
        /// separator, matching the ΔT cells the table writes.
        /// </summary>
        static string F(double v, int decimals) => v.ToString("F" + decimals);

        [Fact]
        public void ListsTriggersInTimeOrder()
        {
            // Does not use Fx.Job, because the table has to be shown before the recording opens to
            // check that it starts empty and fills once the recording opens.
            Sta.Run(() =>
            {
                // Recordings left open by an earlier test would fill the table at once and break
                // the header-only check below.
                foreach (var r in Fx.Recordings.Recordings.ToList()) Fx.Recordings.CloseRecording(r);
                HostProgram program = TestKit.NewProgram();
                using (var form = new Form())
                {
                    TriggerTableEx t = Fx.Show(form, program);
                    Sta.Pump(300);
                    // A RowCount of 1 is the header alone, since TestKit counts table rows from 1
                    // and WaitRows expects n + 1.
                    Assert.Equal(1, t.UserTable.RowCount);
                    Assert.True(Fx.Recordings.OpenRecording(Fx.Sample, "", out _));
                    // With the default settings only triggers are listed, so the four marks give
                    // four rows; event marks add the Recording Start and End rows later.
                    TestKit.WaitRows(t, 4);
                    var rows = TestKit.Rows(t);
                    Assert.Equal(new[] { "#", "Time (Local)", "ΔT (s)", "Sweep", "Type", "Info" }, rows[0]);
                    // ΔT is the gap to the previous trigger: 0.5 → 0, 1.5 − 0.5 = 1, 2.5 − 1.5 =
                    // 1, 4.25 − 2.5 = 1.75. The sweep numbers come from the sweeps [0,1], [2,3]
                    // and [4,5].
                    Assert.Equal(new[] { "1T", Fx.Clock(0.5, true), F(0, 4), "1", "External Trigger", "Trig A" }, rows[1]);
                    // The trigger at 1.5 s lies in no sweep, so its sweep cell is empty and it is
                    // numbered -1T, and the numbering of the later triggers skips it.
                    Assert.Equal(new[] { "-1T", Fx.Clock(1.5, true), F(1, 4), "", "External Trigger", "Trig C" }, rows[2]);
                    Assert.Equal(new[] { "2T", Fx.Clock(2.5, true), F(1, 4), "2", "External Trigger", "Trig B" }, rows[3]);
                    Assert.Equal(new[] { "3T", Fx.Clock(4.25, true), F(1.75, 4), "3", "External Trigger", "Trig A" }, rows[4]);
                    t.Dispose();
                }
            });
        }

        [Fact]
        public void RefreshGivesSameRows()
        {
            Fx.Job((t, p) =>
            {
                var before = TestKit.Rows(t);
                // Refresh rebuilds the rows from the recording; the comparison includes the
                // header.
                TestKit.Click(t, "dymi_Refresh");
                TestKit.WaitRows(t, 4);
                Assert.Equal(before, TestKit.Rows(t));
            });
        }

        [Fact]
        public void RefreshWhileFilling_ListsEachMarkOnce()
        {
            // Writes 60 triggers, at 0.05 s to 3.00 s in steps of 0.05 with info M1 to M60, so
            // that the table is still filling when Refresh is clicked.
            string csv = Fx.Csv(Enumerable.Range(1, 60).Select(i => (i * 0.05).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ",trigger,M" + i).ToArray());
            Sta.Run(() =>
            {
                using (var form = new Form())
                {
                    TriggerTableEx t = Fx.Show(form, TestKit.NewProgram(csv));
                    // Waits only for more than five rows, so the refresh lands while the table is
                    // filling. WaitRows then requires exactly 61 rows that hold for 500 ms, which
                    // fails if any mark was listed twice.
                    Assert.True(Sta.PumpUntil(() => t.UserTable.RowCount > 5, 10000));
                    TestKit.Click(t, "dymi_Refresh");
                    TestKit.WaitRows(t, 60);
                    t.Dispose();
                }
            });
        }

        [Fact]
        public void DialogChangesFormatsAndShowsEvents()
        {
            Fx.Job((t, p) =>
            {
                // Fx.Properties sets these controls from a timer while the dialog is modal, then
                // clicks OK; the table rebuilds after the dialog closes.
                Fx.Properties(t, d =>
                {
                    TestKit.Ctl<CheckBox>(d, "chkShowEventMarks").Checked = true;
                    TestKit.Ctl<RadioButton>(d, "radioUTC").Checked = true;
                    TestKit.Ctl<RadioButton>(d, "radioDateLong").Checked = true;
                    TestKit.Ctl<NumericUpDown>(d, "nupDecimals").Value = 1;
                    TestKit.Ctl<RadioButton>(d, "radioHHMMSS").Checked = true;
                });
                // Turning on event marks adds Recording Start and Recording End, so 4 + 2 = 6
                // marker rows.
                TestKit.WaitRows(t, 6);
                var rows = TestKit.Rows(t);
                Assert.Equal(new[] { "Time (UTC)", "ΔT (hh:mm:ss)" }, rows[0].Skip(1).Take(2));
                Assert.Equal(new[] { "Recording Start", "External Trigger", "External Trigger", "External Trigger", "External Trigger", "Recording End" }, TestKit.Column(t, 5));
                string date = new DateTime(2024, 1, 1).ToString("D") + " ";
                // rows[4] is the trigger at 2.5 s, after the header, Recording Start and the
                // triggers at 0.5 and 1.5. In UTC with one decimal it reads as the long date
                // followed by 10:00:02 and the separator and 5.
                Assert.Equal(date + Fx.Clock(2.5, false, 1), rows[4][1]);
                // rows[5] is the trigger at 4.25 s, whose ΔT of 1.75 s appears as "0:00:02" in the
                // hh:mm:ss form.
                Assert.Equal("0:00:02", rows[5][2]);

                Fx.Properties(t, d =>
                {
                    // The one decimal set in the first dialog stays in effect, so relative times
                    // run from 0.0 for Recording Start to 5.0 for Recording End.
                    TestKit.Ctl<RadioButton>(d, "radioRelative").Checked = true;
                    TestKit.Ctl<RadioButton>(d, "radioSeconds").Checked = true;
                    TestKit.Ctl<ComboBox>(d, "cmbNotation").SelectedIndex = 1;
                });
                TestKit.WaitRows(t, 6);
                Assert.Equal("Time", TestKit.Rows(t)[0][1]);
                Assert.Equal(new[] { F(0, 1), F(0.5, 1), F(1.5, 1), F(2.5, 1), F(4.25, 1), F(5, 1) }, TestKit.Column(t, 2));
                // Row index 4 of the column is the trigger at 4.25 s. With notation index 1 its ΔT
                // of 1.75 s shows three decimals, "1.750".
                Assert.Equal(F(1.75, 3), TestKit.Column(t, 3)[4]);
            });
        }

        [Fact]
        public void FilterKeepsMatchingInfo()
        {
            Fx.Job((t, p) =>
            {
                Fx.Properties(t, d =>
                {
                    TestKit.Ctl<CheckBox>(d, "chkShowEventMarks").Checked = true;
                    TestKit.Ctl<CheckBox>(d, "chkFilterTypeEnabled").Checked = true;
                    // Only the two "Trig A" triggers remain, and they keep their numbers 1T and
                    // 3T, so the numbers are given before the filter drops rows.
                    TestKit.Ctl<TextBox>(d, "txtFilterTypeString").Text = "Trig A;R*";
                });
                TestKit.WaitRows(t, 2);
                Assert.Equal(new[] { "Trig A", "Trig A" }, TestKit.Column(t, 6));
                Assert.Equal(new[] { "1T", "3T" }, TestKit.Column(t, 1));
            });
        }

        [Fact]
        public void ExtraColumnShowsValueWithUnit()
        {
            Fx.Job((t, p) =>
            {
                Fx.Properties(t, d =>
                {
                    // The extra column settings are on tab index 3; one column gives the entry
                    // extraColumnEntry1.
                    TestKit.Ctl<TabControl>(d, "tabControl1").SelectedIndex = 3;
                    TestKit.Ctl<NumericUpDown>(d, "numNumberOfColumns").Value = 1;
                    var entry = TestKit.Ctl<ExtraColumnEntry>(d, "extraColumnEntry1");
                    entry.ColumnDataSource = "U";
                    // Choosing the data source U fills the column title with the source's name.
                    Assert.Equal("U", entry.ColumnTitle);
                    entry.FormatString = "#.####k";
                    // This modal dialog opens inside the properties dialog's modal loop. The outer
                    // Modal has already stopped its timer before running this code, so only the
                    // inner timer looks for FormatEditDialog.
                    TestKit.Modal<FormatEditDialog>(f =>
                    {
                        Assert.False(TestKit.Ctl<CheckBox>(f, "chkUnits").Checked);
                        TestKit.Ctl<CheckBox>(f, "chkUnits").Checked = true;
                        TestKit.Ctl<Button>(f, "btnOK").PerformClick();
                    }, () => TestKit.Ctl<Button>(entry, "btnFormatString").PerformClick());
                    // Checking Units appends "!Units" to the format string.
                    Assert.Equal("#.####k!Units", entry.FormatString);
                });
                TestKit.WaitRows(t, 4);
                Assert.Equal("U", TestKit.Rows(t)[0][6]);
                // U = 1000 t. At 0.5 s the value is 500 and shows as "500.0000V". At 1.5 s the
                // value 1500 shows as "1.5000kV", with the k prefix.
                Assert.Equal(new[] { F(500, 4) + "V", F(1.5, 4) + "kV", F(2.5, 4) + "kV", F(4.25, 4) + "kV" }, TestKit.Column(t, 7));
            });
        }

        [Fact]
        public void DoubleClickPublishesActiveSweep()
        {
            Fx.Job((t, p) =>
            {
                // The pool names embed the table's name; "TiggerTime" is the entry name as
                // written.
                string prefix = "TimeMarker.TriggerTableName.ActiveSweep.";
                // Marker 2 is the trigger at 2.5 s, inside sweep 2 [2,3], so the pool gets index
                // 2, trigger time 2.5, start 2 and end 3, all as doubles.
                Fx.DoubleClick(t, 2);
                Assert.Equal(new object[] { 2.0, 2.5, 2.0, 3.0 }, new[] { "Index", "TiggerTime", "StartTime", "EndTime" }.Select(n => TestKit.Pool(prefix + n)));
                Fx.Properties(t, d => TestKit.Ctl<CheckBox>(d, "chkShowEventMarks").Checked = true);
                TestKit.WaitRows(t, 6);
                // With event marks shown, marker 0 is Recording Start. It is not a trigger, so the
                // pool gets index -1 and all times 0.
                Fx.DoubleClick(t, 0);
                Assert.Equal(new object[] { -1.0, 0.0, 0.0, 0.0 }, new[] { "Index", "TiggerTime", "StartTime", "EndTime" }.Select(n => TestKit.Pool(prefix + n)));
            });
        }

        [Fact]
        public void DoubleClickMovesLinkedDisplays()
        {
            Fx.Job((t, p) =>
            {
                var time = new Display { UserName = "Display 1" };
                var sweep = new Display { UserName = "Display 2", ReviewType = ReviewModeType.SweepView };
                // The time display starts at [0,1], so the double-click has to move it for the
                // assertion below to pass.
                time.TimeDisplay.TimeController.StartTime = 0;
                time.TimeDisplay.TimeController.EndTime = 1;
                p.ComponentManager.Add(time);
                p.ComponentManager.Add(sweep);
                Fx.Properties(t, d =>
                {
                    TestKit.Ctl<ComboBox>(d, "cbxDisplays").SelectedItem = "Display 1";
                    TestKit.Ctl<ComboBox>(d, "cbxDisplays2").SelectedItem = "Display 2";
                });
                TestKit.WaitRows(t, 4);
                Fx.DoubleClick(t, 2);
                // The double-click on the trigger at 2.5 s moves the time display's window to
                // sweep 2's bounds [2,3] with the active cursor at 2.5, and sets the sweep display
                // to sweep 2.
                Assert.Equal(new[] { 2.0, 3.0, 2.5 }, new[] { time.TimeDisplay.TimeController.StartTime, time.TimeDisplay.TimeController.EndTime, time.TimeDisplay.CtlLayout.Cursors.ActiveItem.time });
                Assert.Equal(2, sweep.TimeDisplay.CtlLayout.SweepID);
            });
        }

        [Fact]
        public void RenameClearsOldPoolEntries()
        {
            Fx.Job((t, p) =>
            {
                Fx.DoubleClick(t, 0);
                // Marker 0 is the trigger at 0.5 s, inside sweep 1.
                Assert.Equal(1.0, TestKit.Pool("TimeMarker.TriggerTableName.ActiveSweep.Index"));
                Fx.Properties(t, d => TestKit.Ctl<TextBox>(d, "txtTableName").Text = "Renamed Table");
                Assert.Equal("Renamed Table", t.UserName);
                // TestKit.Pool returns null for a missing entry, so this shows the entries under
                // the old name are gone after the rename.
                Assert.Null(TestKit.Pool("TimeMarker.TriggerTableName.ActiveSweep.Index"));
                Fx.DoubleClick(t, 3);
                // In the new prefix the space becomes an underscore. Marker 3 is the trigger at
                // 4.25 s, inside sweep 3.
                Assert.Equal(3.0, TestKit.Pool("TimeMarker.Renamed_Table.ActiveSweep.Index"));
            });
        }

        [Fact]
        public void CopyToClipboardHasRows()
        {
            Fx.Job((t, p) =>
            {
                Clipboard.Clear();
                TestKit.Click(t, "dymi_CopyToClipboard");
                string[] lines = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The header plus four marker rows give five lines, tab-separated; lines[3] is the
                // third marker, the trigger at 2.5 s.
                Assert.Equal(5, lines.Length);
                Assert.Equal("2T\t" + Fx.Clock(2.5, true) + "\t" + F(1, 4) + "\t2\tExternal Trigger\tTrig B", lines[3]);
            });
        }

        [Fact]
        public void OfficeExportsWriteFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ttex_office_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // The variable is set for the whole process and points the Office exports at a new
            // temporary folder, in which the asserted files Excel_<table name>.txt and Word_<table
            // name>.txt appear.
            Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", dir);
            try
            {
                Fx.Job((t, p) =>
                {
                    string excel = Path.Combine(dir, "Excel_TriggerTableName.txt"), word = Path.Combine(dir, "Word_TriggerTableName.txt");
                    Func<string, int> lines = f => File.Exists(f) ? File.ReadAllLines(f).Length : 0;
                    TestKit.Click(t, "dymi_PostToExcel");
                    // Each export writes the header and four rows, five lines in all. Post gives 5
                    // lines, and Append and Copy each add five more, giving 10 and then 15.
                    Assert.True(Sta.PumpUntil(() => lines(excel) == 5));
                    TestKit.Click(t, "dymi_AppendToExcel");
                    Assert.True(Sta.PumpUntil(() => lines(excel) == 10));
                    TestKit.Click(t, "dymi_CopyToExcel");
                    Assert.True(Sta.PumpUntil(() => lines(excel) == 15));
                    TestKit.Click(t, "dymi_PostToWord");
                    Assert.True(Sta.PumpUntil(() => lines(word) == 5));
                    Assert.Equal("3T\t" + Fx.Clock(4.25, true) + "\t" + F(1.75, 4) + "\t3\tExternal Trigger\tTrig A", File.ReadAllLines(word)[4]);
                });
            }
            finally
            {
                // Cleared in finally, so later tests in the same process no longer export to this
                // folder.
                Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", null);
            }
        }

        [Fact]
        public void WorkbenchRoundTripKeepsPreferences()
        {
            Fx.Job((t, p) =>
            {
                Fx.Properties(t, d =>
                {
                    TestKit.Ctl<RadioButton>(d, "radioUTC").Checked = true;
                    TestKit.Ctl<TextBox>(d, "txtTableName").Text = "Saved";
                });
                TestKit.WaitRows(t, 4);
                // A column width that is not the default, to check that the saved workbench keeps
                // it.
                t.dataGridView.Columns[5].Width = 150;
                var info = new SerializationInfo(typeof(TriggerTableEx), new FormatterConverter());
                var context = new StreamingContext(StreamingContextStates.File, "x.vwb");
                ((ISerializable)t).GetObjectData(info, context);
                Sta.Pump(500);
                // Saving must leave the shown table as it was, with the header and four rows.
                Assert.Equal(5, t.UserTable.RowCount);

                var copy = new SerializationInfo(typeof(TriggerTableEx), new FormatterConverter());
                // A fresh SerializationInfo holding only the saved entries is what the table's
                // deserializing constructor gets, which is reached by reflection.
                foreach (SerializationEntry e in info) copy.AddValue(e.Name, e.Value);
                var loaded = (TriggerTableEx)typeof(TriggerTableEx).GetConstructor(TestKit.Any, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null).Invoke(new object[] { copy, context });
                using (var form = new Form())
                {
                    Fx.Show(form, p, loaded);
                    TestKit.WaitRows(loaded, 4);
                    Assert.Equal("Saved", loaded.UserName);
                    // The loaded table has to list the same rows and keep UTC time, the name and
                    // the width of column 5.
                    Assert.Equal(TestKit.Rows(t), TestKit.Rows(loaded));
                    Assert.Equal("Time (UTC)", TestKit.Rows(loaded)[0][1]);
                    Assert.Equal(150, loaded.dataGridView.Columns[5].Width);
                    loaded.Dispose();
                }
            });
        }

        [Fact]
        public void MenuAndToolbarCompleteAfterRebuild()
        {
            Fx.Job((t, p) =>
            {
                var menu = new MenuStrip();
                var tools = new ToolStrip();
                string names = string.Join(",", t.GetDynamicMenu().Select(i => i.Name)), tool = string.Join(",", t.GetDynamicToolBar().Select(i => i.Name));
                // Two rounds check that the items can be lent out and rebuilt more than once.
                for (int round = 0; round < 2; round++)
                {
                    // Borrow the items as Host.exe does, then put them back before asking again.
                    var moved = new System.Collections.Generic.List<Tuple<ToolStripItem, ToolStrip, int>>();
                    foreach (ToolStripItem i in t.GetDynamicMenu().Concat(t.GetDynamicToolBar()))
                    {
                        ToolStrip owner = i.Owner;
                        moved.Add(Tuple.Create(i, owner, owner.Items.IndexOf(i)));
                        owner.Items.Remove(i);
                        (owner is ContextMenuStrip ? (ToolStrip)menu : tools).Items.Add(i);
                    }
                    // Restores in reverse because each index was taken after the earlier items
                    // were removed. For example, with [a,b]: removing a at 0 and then b at 0
                    // leaves []. Inserting b at 0 and then a at 0 gives [a,b] again, while forward
                    // order would give [b,a].
                    for (int i = moved.Count - 1; i >= 0; i--) moved[i].Item2.Items.Insert(moved[i].Item3, moved[i].Item1);
                    TestKit.Click(t, "dymi_Refresh");
                }
                Assert.Equal(names, string.Join(",", t.GetDynamicMenu().Select(i => i.Name)));
                Assert.Equal(tool, string.Join(",", t.GetDynamicToolBar().Select(i => i.Name)));
                Assert.Contains("propertiesToolStripMenuItem1", names);
                // After the rebuilds the menu still has 10 items and the toolbar 11, the same
                // names in the same order.
                Assert.Equal(10, t.GetDynamicMenu().Length);
                Assert.Equal(11, t.GetDynamicToolBar().Length);
            });
        }
    }
}
