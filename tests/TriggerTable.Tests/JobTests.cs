// The jobs of the trigger table, each through the table's own menu, dialog and grid on the sample
// triggers.csv: sweeps [0,2], [4,6], [8,10]; RecStart 0, Ch_A1 0.5, Ch_A2 4.5, Ch_A1 8.25, RecStop 10.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Components;
using Perception.ILO.Engine;
using Perception.Tests;
using RecordingInterface;
using TimeView;
using Xunit;
using static Perception.TriggerTable.Tests.Fx;
using static Perception.Tests.TestKit;

namespace Perception.TriggerTable.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Each test runs through Fx.Job, which shows a new table, opens the recording only after
        /// that and waits for the header plus five marker rows before the lambda runs, so every
        /// lambda starts from the sample's full list under default preferences.
        /// </summary>
        [Fact]
        public void LiveList_ShowsMarksInTimeOrder()
        {
            Job((t, p) =>
            {
                var rows = Rows(t);
                // Expected cells are built with Local and F, so they follow the current culture
                // and time zone. ΔT is taken from the previous mark of the same type: 2T is 4.5 -
                // 0.5 = 4, 3T is 8.25 - 4.5 = 3.75, and Recording End is 10 - 0 = 10. The first
                // mark of each type shows 0.
                Assert.Equal(new[] { "#", "Time (Local)", "ΔT (s)", "Sweep", "Type", "Info" }, rows[0]);
                Assert.Equal(new[] { "1 ", Local(0), F(0, 4), "1", "Recording Start", "" }, rows[1]);
                Assert.Equal(new[] { "1T", Local(0.5), F(0, 4), "1", "Channel Trigger", "Ch_A1" }, rows[2]);
                Assert.Equal(new[] { "2T", Local(4.5), F(4, 4), "2", "Channel Trigger", "Ch_A2" }, rows[3]);
                Assert.Equal(new[] { "3T", Local(8.25), F(3.75, 4), "3", "Channel Trigger", "Ch_A1" }, rows[4]);
                Assert.Equal(new[] { "2 ", Local(10), F(10, 4), "2", "Recording End", "" }, rows[5]);
                // UserTable rows and cells count from 1, and row 1 is the header, so Cells[6] is
                // the Info heading. Grid row 0 is the same header in the grid view, and both views
                // are expected to show it bold while data cells are not.
                Assert.True(t.UserTable.Rows[1].Cells[6].Font.Bold);
                Assert.True(Grid(t).Rows[0].Cells[0].Style.Font.Bold);
                Assert.False(t.UserTable.Rows[2].Cells[1].Font.Bold);
            });
        }

        [Fact]
        public void LateMark_AppearsAfterPoolEvent()
        {
            Job((t, p) =>
            {
                // AddMark only changes the marks source. The markers-added event on the pool entry
                // is what makes the table read the new mark, and its ΔT is 12 - 8.25 = 3.75.
                Marks.AddMark(12, "trigger", "Ch_A1");
                MarksEntry.OnTimeMarkersAdded(12, 12);
                WaitRows(t, 6);
                // The stand-in makes channel triggers only of the marks in the file.
                Assert.Equal(new[] { "4T", Local(12), F(3.75, 4), "4", "External Trigger", "Ch_A1" }, Rows(t)[6]);
            });
        }

        [Fact]
        public void AcquisitionStop_SchedulesRead()
        {
            Job((t, p) =>
            {
                // Without its timer the reader reads nothing more until the acquisition stops.
                var timer = typeof(RecordingTriggerReader).GetField("m_Timer", Any);
                ((IDisposable)timer.GetValue(Reader))?.Dispose();
                // With the field null, the reader's own periodic read cannot run, so only the
                // acquisition events below can bring the new mark in.
                timer.SetValue(Reader, null);
                Marks.AddMark(12, "trigger", "Ch_A1");
                // A plain data-changed event on the pool entry is expected not to add the row
                // while the timer is gone. After a second of pumping the table still has the
                // header and five rows.
                MarksEntry.OnDataChanged();
                Sta.Pump(1000);
                Assert.Equal(6, t.UserTable.RowCount);

                CtrlGroup group = CtrlAcquisitionSystemFactory.Create().Groups.GroupAll;
                // Two state changes are reported to the all-channels group. The test expects the
                // second of them to schedule a read rather than perform one at once.
                group.OnAcquisitionStateChanged(1, 0, 0, 0, 0);
                group.OnAcquisitionStateChanged(0, 0, 0, 0, 1);
                Sta.Pump(1500);
                // The row is still absent 1.5 s after the events, so the read runs later. WaitRows
                // then gives it up to ten more seconds.
                Assert.Equal(6, t.UserTable.RowCount);
                WaitRows(t, 6);
                Assert.Equal("4T", Rows(t)[6][0]);
            });
        }

        [Fact]
        public void SweepLookup_FindsContainingSweep()
        {
            // The recording has sweeps [1,2], [4,6] and [8,10] and no mark lines, so Job waits for
            // a table with only the header.
            string csv = Csv("#sweep,1,2", "#sweep,4,6", "#sweep,8,10");
            Job((t, p) =>
            {
                // 5 lies in [4,6], giving sweep 2. The end time 2 counts as inside sweep 1. 3
                // falls between sweeps, giving -1.
                Assert.Equal(2, Reader.FindSweepID(5, "", TimeMarkType.TimeMarkTypeEvent));
                Assert.Equal(1, Reader.FindSweepID(2, "", TimeMarkType.TimeMarkTypeEvent));
                Assert.Equal(-1, Reader.FindSweepID(3, "", TimeMarkType.TimeMarkTypeEvent));
                // Time 0 is expected to map to sweep 1, while 0.5, also before the first sweep, is
                // expected to give -1.
                Assert.Equal(1, Reader.FindSweepID(0, "", TimeMarkType.TimeMarkTypeEvent));
                Assert.Equal(-1, Reader.FindSweepID(0.5, "", TimeMarkType.TimeMarkTypeEvent));
                // A trigger's info names its channel ("Ch A2" as Ch_A2); naming none finds nothing.
                Assert.Equal(3, Reader.FindSweepID(8.25, "Ch A2 high", TimeMarkType.TimeMarkTypeCross));
                // Time 5 lies in sweep 2, but a crossing whose info names no channel is expected
                // to find no sweep.
                Assert.Equal(-1, Reader.FindSweepID(5, "Other", TimeMarkType.TimeMarkTypeCross));
            }, csv, 0);
            File.Delete(csv);
        }

        [Fact]
        public void Formats_TimeAndDeltaT()
        {
            // Relative with 2 decimals, ΔT fixed point 2.3.
            Job((t, p) =>
            {
                // The loaded preferences give relative time ("Time" heading) with 2 decimals, and
                // ΔT in fixed point with 3 decimals. Row 3 is 2T at 4.5 s, which is 4 s after 1T.
                var rows = Rows(t);
                Assert.Equal(new[] { "Time", "ΔT (s)" }, rows[0].Skip(1).Take(2));
                Assert.Equal(new[] { F(4.5, 2), F(4, 3) }, rows[3].Skip(1).Take(2));

                // Time format 2 shows UTC, DT format 1 shows ΔT as a clock, and 1 ΔT decimal
                // applies to that clock text.
                Load(t, "<TimemarkerTimeFormat>2</TimemarkerTimeFormat><DT_Format>1</DT_Format><DT_Decimals>1</DT_Decimals>");
                WaitRows(t, 5);
                rows = Rows(t);
                Assert.Equal(new[] { "Time (UTC)", "ΔT (hh:mm:ss)" }, rows[0].Skip(1).Take(2));
                var at = new DateTime(2024, 3, 1, 8, 0, 4, 500);
                // F(0.5, 2).Substring(1) yields the culture's decimal separator and "50", the 500
                // ms of 08:00:04.500 at 2 decimals. The 4 s ΔT reads 0:00:04.0 with one decimal.
                Assert.Equal(new[] { at.ToString("d") + " " + at.ToString("HH:mm:ss") + F(0.5, 2).Substring(1), "0:00:04.0" }, rows[3].Skip(1).Take(2));
                Load(t, "<TimemarkerDateFormat>4</TimemarkerDateFormat>");
                WaitRows(t, 5);
                // Date format 4 leaves only the date.
                Assert.Equal(at.ToString("d"), Rows(t)[3][1]);
                Load(t, "<TimemarkerDateFormat>5</TimemarkerDateFormat>");
                WaitRows(t, 5);
                // Date format 5 adds hours and minutes.
                Assert.Equal(at.ToString("d") + " 08:00", Rows(t)[3][1]);
                // 3725.5 s is 1 h 2 min 5.5 s. A negative value keeps the clock text and is
                // prefixed by a minus and a space.
                Assert.Equal("1:02:05.5", Reader.Seconds2String(3725.5));
                Assert.Equal("- 0:01:30.0", Reader.Seconds2String(-90));

                Load(t, "<DT_Format>2</DT_Format>");
                WaitRows(t, 5);
                // In auto mode the threshold of 60 s set by Reset decides the format. 60 s stays
                // in fixed point with 3 decimals, while 60.5 s exceeds the threshold and switches
                // to the clock format.
                Assert.Equal("ΔT (auto)", Rows(t)[0][2]);
                Assert.Equal(F(60, 3), Reader.Seconds2String(60));
                Assert.Equal("0:01:00.5", Reader.Seconds2String(60.5));
            }, prefs: "<TimemarkerTimeFormat>0</TimemarkerTimeFormat><TimemarkerDecimals>2</TimemarkerDecimals>" +
                "<DT_TrigSecondsFormat>1</DT_TrigSecondsFormat><DT_BeforeSeparator>2</DT_BeforeSeparator><DT_AfterSeparator>3</DT_AfterSeparator>");
        }

        [Fact]
        public void Refresh_RefillsWithoutDuplicates()
        {
            Job((t, p) =>
            {
                var before = Rows(t);
                Click(t, "dymi_Refresh");
                WaitRows(t, 5);
                // Refresh must rebuild the same rows, and the reader must still hold exactly the
                // five marks rather than appending them again.
                Assert.Equal(before, Rows(t));
                Assert.Equal(5, Reader.TimeMarkers.Count);
            });
        }

        [Fact]
        public void CopyToClipboard_HoldsRows()
        {
            Job((t, p) =>
            {
                Clipboard.Clear();
                Click(t, "dymi_CopyToClipboard");
                // The clipboard text is the header and five rows with tab-separated cells. Empty
                // lines are dropped so a trailing newline does not add an entry.
                string[] lines = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(6, lines.Length);
                Assert.Equal("#\tTime (Local)\tΔT (s)\tSweep\tType\tInfo", lines[0]);
                Assert.Equal("2T\t" + Local(4.5) + "\t" + F(4, 4) + "\t2\tChannel Trigger\tCh_A2", lines[3]);
            });
        }

        [Theory]
        [InlineData("dymi_PostToExcel", "Excel_T9", 1)]
        [InlineData("dymi_AppendToExcel", "Excel_T9", 2)]
        [InlineData("dymi_CopyToExcel", "Excel_T9", 2)]
        [InlineData("dymi_PostToWord", "Word_T9", 1)]
        public void OfficeExports_WriteFiles(string item, string file, int tables)
        {
            string dir = Path.Combine(Path.GetTempPath(), "tt9_office_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string path = Path.Combine(dir, file + ".txt");
            // The host's office exports write text files into the folder named by this variable,
            // one file per target such as Excel_T9.txt.
            Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", dir);
            try
            {
                Job((t, p) =>
                {
                    // The file names in the test data end in T9, which this user name supplies.
                    t.UserName = "T9";
                    // Reading fails while the file is missing or still being written. Those
                    // IOExceptions count as "not yet", so PumpUntil keeps waiting.
                    Func<int, bool> lines = n => { try { return File.ReadAllLines(path).Length == n; } catch (IOException) { return false; } };
                    // Append and copy-to-cell add to the sheet posted last.
                    if (tables == 2)
                    {
                        // A post writes the header and five rows, 6 lines. The following append or
                        // copy adds another 6, for 12 lines in all.
                        Click(t, "dymi_PostToExcel");
                        Assert.True(Sta.PumpUntil(() => lines(6)));
                    }
                    Click(t, item);
                    Assert.True(Sta.PumpUntil(() => lines(6 * tables)));
                    string[] text = File.ReadAllLines(path);
                    Assert.Equal("3T\t" + Local(8.25) + "\t" + F(3.75, 4) + "\t3\tChannel Trigger\tCh_A1", text[6 * tables - 2]);
                });
            }
            finally
            {
                // The variable and the folder are cleared even when Job throws, so later tests do
                // not write into a stale folder.
                Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", null);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Properties_UntickEventMarks_RemovesEventRows()
        {
            Job((t, p) =>
            {
                // The delegate runs on a timer while the modal dialog is open, and EditProperties
                // then clicks OK.
                EditProperties(t, d =>
                {
                    Ctl<CheckBox>(d, "chkShowEventMarks").Checked = false;
                    Ctl<RadioButton>(d, "radioRelative").Checked = true;
                });
                // Without event marks only the three channel triggers remain. Relative time shows
                // them with the default 3 decimals.
                WaitRows(t, 3);
                Assert.Equal("Time", Rows(t)[0][1]);
                Assert.Equal(new[] { "1T", "2T", "3T" }, Column(t, 1));
                Assert.Equal(new[] { F(0.5, 3), F(4.5, 3), F(8.25, 3) }, Column(t, 2));
                // The dialog writes its choice into the shared preferences, not just into this
                // table.
                Assert.False(Preferences.Instance.ShowEventMarks);
            });
        }

        [Fact]
        public void DoubleClick_MovesLinkedDisplay()
        {
            Job((t, p) =>
            {
                // Adding the display to the program's components lets the properties dialog list
                // it by its user name as a link target.
                var display = new Display { UserName = "Display 1" };
                p.ComponentManager.Add(display);
                EditProperties(t, d => Ctl<ComboBox>(d, "cbxDisplays").SelectedItem = "Display 1");
                WaitRows(t, 5);

                // The view spans 4 s (10 to 14). Double-clicking marker 3 (3T at 8.25) keeps that
                // span centred on the mark, 6.25 to 10.25, and puts the active cursor at 8.25.
                display.TimeDisplay.TimeController.StartTime = 10;
                display.TimeDisplay.TimeController.EndTime = 14;
                DoubleClick(t, 3);
                Assert.Equal(new[] { 6.25, 10.25, 8.25 }, new[] { display.TimeDisplay.TimeController.StartTime, display.TimeDisplay.TimeController.EndTime, display.TimeDisplay.CtlLayout.Cursors.ActiveItem.time });

                // In triggered review a double-click selects a sweep instead of moving the view.
                // Marker 2 (4.5 s) gives sweep 2 and marker 4 (recording end at 10 s) gives sweep
                // 3.
                display.ReviewType = ReviewModeType.Triggered;
                DoubleClick(t, 2);
                Assert.Equal(2, display.TimeDisplay.CtlLayout.SweepID);
                DoubleClick(t, 4);
                Assert.Equal(3, display.TimeDisplay.CtlLayout.SweepID);

                // Once unlinked, a double-click must leave the display alone, so the sweep stays
                // 3.
                EditProperties(t, d => Ctl<ComboBox>(d, "cbxDisplays").SelectedItem = Perception.TriggerTable.Properties.Resources.STR_NO_LINK);
                WaitRows(t, 5);
                DoubleClick(t, 1);
                Assert.Equal(3, display.TimeDisplay.CtlLayout.SweepID);
                display.Dispose();
            });
        }

        [Fact]
        public void Workbench_RoundTrip()
        {
            Job((t, p) =>
            {
                t.UserName = "Trig 9";
                Grid(t).Columns[1].Width = 150;
                // GetObjectData captures the name, the column width and the preferences into info
                // for the copy below.
                var info = new SerializationInfo(typeof(TriggerTable), new FormatterConverter());
                var context = new StreamingContext(StreamingContextStates.File);
                ((ISerializable)t).GetObjectData(info, context);
                WaitRows(t, 5);
                Assert.Equal(Local(4.5, 1), Rows(t)[3][1]);

                // Reset closes the recording and puts the decimals back to 3, so the values
                // checked on the copy can only have come from info.
                Reset();
                Assert.True(Recordings.OpenRecording(Fx.Sample, "", out _));
                using (var form = new Form())
                {
                    // The deserialization constructor is not public, so reflection finds it by its
                    // two parameter types.
                    var copy = (TriggerTable)typeof(TriggerTable).GetConstructor(Any, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null).Invoke(new object[] { info, context });
                    Show(form, p, copy);
                    WaitRows(copy, 5);
                    Assert.Equal("Trig 9", copy.UserName);
                    // Deserializing writes the saved decimals back into the shared preferences,
                    // giving 1 again.
                    Assert.Equal(1, Preferences.Instance.TimemarkerDecimals);
                    Assert.Equal(150, Grid(copy).Columns[1].Width);
                    Assert.Equal(Local(4.5, 1), Rows(copy)[3][1]);
                    copy.Dispose();
                }
            }, prefs: "<TimemarkerDecimals>1</TimemarkerDecimals>");
        }

        [Fact]
        public void DynamicMenu_CompleteAfterRebuild()
        {
            // Job cannot serve here, because it opens the recording itself. This test needs to
            // borrow the menu items before a recording opens.
            Sta.Run(() =>
            {
                Reset();
                var program = NewProgram();
                using (var form = new Form())
                {
                    TriggerTable t = Show(form, program);
                    int rebuilds = 0;
                    t.RebuildDynamicMenuRequested += (s, e) => rebuilds++;
                    string[] names = t.GetDynamicMenu().Select(i => i.Name).ToArray();
                    Assert.Equal(new[] { "dymi_Refresh", "toolStripSeparator8", "dymi_PostToExcel", "dymi_AppendToExcel", "dymi_CopyToExcel", "dymi_PostToWord",
                        "toolStripSeparator9", "dymi_CopyToClipboard", "toolStripSeparator2", "propertiesToolStripMenuItem1" }, names);
                    // With no recording open, the Word export is expected to be disabled.
                    Assert.False(t.GetDynamicMenu().First(i => i.Name == "dymi_PostToWord").Enabled);
                    Assert.Equal(11, t.GetDynamicToolBar().Length);

                    // The host borrows the items and puts them back before it asks again.
                    var menu = new MenuStrip();
                    var tools = new ToolStrip();
                    ToolStripItem[] items = t.GetDynamicMenu(), buttons = t.GetDynamicToolBar();
                    // Each item's owner and index are recorded so the items can be put back where
                    // they came from.
                    var owners = items.Concat(buttons).Select(i => Tuple.Create(i, i.Owner, i.Owner.Items.IndexOf(i))).ToList();
                    foreach (var o in owners)
                    {
                        // The items move into the host's strips the way the host shows them,
                        // leaving the table's own strips without them.
                        o.Item2.Items.Remove(o.Item1);
                        (items.Contains(o.Item1) ? (ToolStrip)menu : tools).Items.Add(o.Item1);
                    }

                    // Opening a recording is expected to raise at least one rebuild request while
                    // the items are still borrowed.
                    Assert.True(Recordings.OpenRecording(Fx.Sample, "", out _));
                    WaitRows(t, 5);
                    Assert.True(rebuilds > 0);
                    // After the items are returned, the menu must list the same names and have
                    // every item and button enabled for the open recording.
                    foreach (var o in owners) o.Item2.Items.Insert(o.Item3, o.Item1);
                    Assert.Equal(names, t.GetDynamicMenu().Select(i => i.Name).ToArray());
                    Assert.True(t.GetDynamicMenu().Where(i => i is ToolStripMenuItem).All(i => i.Enabled));
                    Assert.True(t.GetDynamicToolBar().OfType<ToolStripButton>().All(i => i.Enabled));
                    Reset();
                    t.Dispose();
                }
            });
        }
    }
}
