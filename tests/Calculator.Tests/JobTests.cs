// The jobs of the Usertable sheet and its calculator table, run through the sheet's menus and
// dialogs on the sample recording calculator.csv (Sine: 50 Hz, amplitude 1; Pulse: 0 to 1 over
// 20-21 ms, back over 50-51 ms; 0 to 99.9 ms every 0.1 ms).
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DataSrcManager;
using Perception.CalculatorTable;
using Perception.Components;
using Perception.Sheets;
using Perception.Sheets.Calculator;
using Perception.Tests;
using RecordingInterface;
using Xunit;

namespace Perception.Calculator.Tests
{
    public class JobTests
    {
        [Fact]
        public void OpenRegistersTableAndMenu()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Assert.Same(t, p.ComponentManager.GetAllOfType<CalculatorTable.CalculatorTable>().Single());
                Assert.Equal("CalculatorTable", t.UserName);
                Assert.Equal(InitializeState.Initialized, s.InitializeState);

                // As Host.exe: take the items into its menu strip, give them back, ask again.
                ToolStripItem[] items = s.GetDynamicMenu();
                string[] names = items.Select(i => i.Name).ToArray();
                Assert.Contains("miLoadCalculatorSheet", names);
                Assert.True(Array.IndexOf(names, "dymi_Calculate") < Array.IndexOf(names, "addDisplayToolStripMenuItem"));
                var moved = new System.Collections.Generic.List<Tuple<ToolStripItem, ToolStrip, int>>();
                using (var strip = new MenuStrip())
                {
                    foreach (ToolStripItem i in items)
                    {
                        moved.Add(Tuple.Create(i, i.Owner, i.Owner?.Items.IndexOf(i) ?? -1));
                        i.Owner?.Items.Remove(i);
                        strip.Items.Add(i);
                    }
                    for (int k = moved.Count - 1; k >= 0; k--)
                        moved[k].Item2?.Items.Insert(Math.Min(moved[k].Item3, moved[k].Item2.Items.Count), moved[k].Item1);
                }
                Assert.Equal(names, s.GetDynamicMenu().Select(i => i.Name).ToArray());

                TestKit.Modal<AboutBox>(d => d.Close(), () => Fx.Item(s, "miAboutCalculatorTableSheetToolStripMenuItem").PerformClick());
            }, autoConfig: false);
        }

        [Fact]
        public void AutoConfigureFillsRows()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Assert.Equal(new[] { "Active.Sine", "Active.Pulse" }, t.CalcGridManager.GridRow.Select(r => r.PoolEntry).ToArray());
                var texts = TestKit.Rows(t);
                Assert.Equal(new[] { "Channel", "RMS", "Mean", "Max", "Max pos", "Min", "Min pos", "pk-pk", "Sigma", "Area", "Energy",
                    "Period", "Freq", "Cycles", "Rise", "Fall", "Pulse", "pk-pk A", "pk-pk B" }, texts[0]);
                Assert.Equal(new[] { "Sine", "Pulse" }, texts.Skip(1).Select(r => r[0]).ToArray());
            });
        }

        [Fact]
        public void CalculatesWholeRecording()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Item(s, "dymi_Calculate").PerformClick();
                Fx.Near(t, "Sine", colType.RMS, 0.7071);
                Fx.Near(t, "Sine", colType.Max, 1);
                Fx.Near(t, "Sine", colType.MaxPos, 0.005);
                Fx.Near(t, "Sine", colType.Min, -1);
                Fx.Near(t, "Sine", colType.MinPos, 0.015);
                Fx.Near(t, "Sine", colType.Frequency, 50);
                Fx.Near(t, "Pulse", colType.Mean, 0.30);
                Fx.Near(t, "Pulse", colType.RiseTime, 0.0008);
                Fx.Near(t, "Pulse", colType.FallTime, 0.0008);
                Fx.Near(t, "Pulse", colType.PulseTime, 0.030);
                Assert.Equal("Complete recording", TestKit.Ctl<Label>(t, "lblCalculationInterval").Text);
                Assert.Equal("707.107m", TestKit.Rows(t)[1][1]);
            });
        }

        [Fact]
        public void PropertiesApplyColumnsRowsInterval()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Properties(s, d =>
                {
                    TestKit.Ctl<CheckedListBox>(d, "checkedListBoxColumns").SetItemChecked(0, false);
                    TestKit.Ctl<RadioButton>(d, "rbTimeInterval").Checked = true;
                    TestKit.Ctl<NavigatorTrees.DataSourceSelector>(d, "dssStartTime").DataSourceName = "0";
                    TestKit.Ctl<NavigatorTrees.DataSourceSelector>(d, "dssEndTime").DataSourceName = "0.01";
                    TestKit.Ctl<TabControl>(d, "tabControl").SelectedIndex = 1;
                    var list = TestKit.Ctl<ListBox>(d, "listBoxSelectedDatasources");
                    list.SelectedIndex = 1;
                    TestKit.Ctl<Button>(d, "btnRemove").PerformClick();
                    Assert.True(d.IsDirty);
                });
                Assert.Equal(1, t.CalcGridManager.RowCount);
                Assert.DoesNotContain("RMS", TestKit.Rows(t)[0]);
                Fx.Near(t, "Sine", colType.Mean, 0.63);
                Assert.Equal("From 0 s to 10ms", TestKit.Ctl<Label>(t, "lblCalculationInterval").Text);
                Assert.Equal(0.0, TestKit.Pool("CalculatorTable.CalculatorTable.BeginTime"));
                Assert.Equal(0.01, TestKit.Pool("CalculatorTable.CalculatorTable.EndTime"));
                Assert.Equal("From 0 s to 10ms", TestKit.Pool("CalculatorTable.CalculatorTable.CalculationInterval"));
            });
        }

        [Fact]
        public void BetweenCursorsFollowsDisplay()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Item(s, "addDisplayToolStripMenuItem").PerformClick();
                var display = (Display)TestKit.Field(s, "m_CalculatorDisplay");
                display.TimeDisplay.Cursors[1].time = 0.02;
                display.TimeDisplay.Cursors[2].time = 0.03;
                Fx.Properties(s, d =>
                {
                    TestKit.Ctl<RadioButton>(d, "rbDataBetweenCursors").Checked = true;
                    TestKit.Ctl<ComboBox>(d, "cbxDisplays2").SelectedItem = "Calculator_Display";
                });
                Fx.Near(t, "Sine", colType.MaxPos, 0.025);
                Fx.Near(t, "Sine", colType.Max, 1);
                Fx.Near(t, "Sine", colType.Min, 0, 0.01);
                display.TimeDisplay.Cursors[2].time = 0.04;
                Fx.Near(t, "Sine", colType.Min, -1);

                // Displayed data: the view's range.
                Fx.Properties(s, d =>
                {
                    TestKit.Ctl<RadioButton>(d, "rbDisplayedDataDisplay").Checked = true;
                    TestKit.Ctl<ComboBox>(d, "cbxDisplays1").SelectedItem = "Calculator_Display";
                });
                UserKeys.DisplayHelper.SetDisplayTime(display, 0.06, 0.07);
                Fx.Near(t, "Sine", colType.MaxPos, 0.065);
                Fx.Near(t, "Sine", colType.Min, 0, 0.01);
            });
        }

        [Fact]
        public void RecalcOnDataChanged()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Near(t, "Sine", colType.RMS, 0.7071);
                PoolEntry entry = new DataManager().PoolEntries["Active.Sine"];
                var sine = (SampledDataSource)entry.DataSource;
                for (int i = 0; i < sine.Samples.Length; i++) sine.Samples[i] *= 2;
                sine.Status = DataSourceStatus.DYNAMIC;
                entry.OnDataChanged();
                Sta.Pump(4500);
                Assert.True(Fx.Row(t, "Sine").IsDirty);
                Fx.Near(t, "Sine", colType.RMS, 0.7071);
                sine.Status = DataSourceStatus.STATIC;
                Fx.Near(t, "Sine", colType.RMS, 1.414);

                // A recording with the same channels replaces the entries' sources: the rows follow.
                string csv = TestKit.TempCsv("calc_");
                File.WriteAllLines(csv, new[] { "Time [s],Sine [V],Pulse [V]" }.Concat(Enumerable.Range(0, 1000).Select(i => i * 0.0001 + "," + 3 * Math.Sin(Math.PI * i * 0.01) + ",0")));
                Assert.True(Perception.ILO.Engine.RecordingManagerFactory.Create().OpenRecordings.OpenRecording(csv, "", out _));
                Fx.Near(t, "Sine", colType.RMS, 2.121);
            });
        }

        [Fact]
        public void CellLevelColours()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Valid(t, "Sine", colType.RMS);
                Fx.Select(t, 1, 1);
                TestKit.Modal<CalculatorCellPropertiesForm>(d =>
                {
                    Assert.Equal("#.###k", TestKit.Ctl<TextBox>(d, "txtFormat").Text);
                    TestKit.Ctl<TextBox>(d, "txtFormat").Text = "#.##";
                    TestKit.Ctl<CheckBox>(d, "chkShowUnits").Checked = true;
                    TestKit.Ctl<CheckBox>(d, "chkLevelChecking").Checked = true;
                    TestKit.Ctl<TextBox>(d, "txtHighLevel").Text = "0.5";
                    TestKit.Ctl<Button>(d, "btnOK").PerformClick();
                }, () => Fx.Click(t, "micCells"));
                CalcCell cell = Fx.Row(t, "Sine").GetCell(colType.RMS);
                Assert.Equal("0.71 V", TestKit.Rows(t)[1][1]);
                Assert.Equal(Color.Red.ToArgb(), cell.LevelFontColor.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Fx.Grid(t).Rows[1].Cells[1].Style.ForeColor.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), Fx.Grid(t).Rows[2].Cells[1].Style.ForeColor.ToArgb());
            });
        }

        [Fact]
        public void DisabledCellsShowUnderscore()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Valid(t, "Sine", colType.RMS);
                Fx.Select(t, 1, 1);
                Fx.Click(t, "disableCalculationOfSelectedCellsToolStripMenuItem");
                Assert.Equal("_", TestKit.Rows(t)[1][1]);
                Fx.Item(s, "dymi_Calculate").PerformClick();
                Fx.Valid(t, "Sine", colType.Mean);
                Assert.Equal("_", TestKit.Rows(t)[1][1]);
                Fx.Select(t, 1, 1);
                Fx.Click(t, "enableCalculationOfSelectedCellsToolStripMenuItem");
                Fx.Valid(t, "Sine", colType.RMS);
                Assert.True(Sta.PumpUntil(() => TestKit.Rows(t)[1][1] == "707.107m"));
            });
        }

        [Fact]
        public void AlignmentWithHiddenColumns()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                CalcGridManager gm = t.CalcGridManager;
                gm.GetColumn(colType.RMS).Visible = false;
                gm.GetColumn(colType.Mean).Visible = false;
                t.Reconfigure();
                Fx.Select(t, 1, 1);
                Fx.Click(t, "micAlignLeft");
                Fx.Grid(t).Columns[2].Width = 123;
                Assert.Equal(HorizontalAlign.Left, gm.GetColumn(colType.Max).Alignment);
                Assert.Equal(HorizontalAlign.Right, gm.GetColumn(colType.RMS).Alignment);
                Assert.Equal(123, gm.GetColumn(colType.MaxPos).Width);

                Fx.Item(s, "dymi_Calculate").PerformClick();
                Fx.Valid(t, "Sine", colType.Max);
                Fx.Settle(t);
                Assert.Equal(HorizontalAlign.Left, t.UserTable.Columns[2].Alignment);

                string path = Path.Combine(Path.GetTempPath(), "calc_align_" + Guid.NewGuid().ToString("N") + ".CalcSheet");
                Assert.True(((ISaveLoadSheet)s).Save(path));
                using (var form = new Form())
                {
                    SheetControl s2 = Fx.NewSheet(Fx.Open(), form);
                    Assert.True(((ISaveLoadSheet)s2).Load(path));
                    var t2 = Fx.Table(s2);
                    Assert.Equal(HorizontalAlign.Left, t2.CalcGridManager.GetColumn(colType.Max).Alignment);
                    Assert.Equal(HorizontalAlign.Left, t2.UserTable.Columns[2].Alignment);
                    Assert.Equal(HorizontalAlign.Right, t2.UserTable.Columns[3].Alignment);
                }
            });
        }

        [Fact]
        public void StatPeak2PeakAB()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Near(t, "Sine", colType.PeakPeakA, 1.99);
                Fx.Near(t, "Sine", colType.PeakPeakB, 2.0);
                Fx.Properties(s, d => TestKit.Ctl<NumericUpDown>(d, "nupPeak2PeakABins").Value = 10);
                Assert.Equal(10, t.CalcGridManager.StatPeak2PeakBinsA);
                Fx.Item(s, "dymi_Calculate").PerformClick();
                Fx.Settle(t);
                double a = Fx.Valid(t, "Sine", colType.PeakPeakA);
                Assert.True(a > 1.5 && a < 2.5, "pk-pk A with 10 bins: " + a);
            });
        }

        [Fact]
        public void ExportsWriteFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calc_office_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", dir);
            try
            {
                Fx.Sheet((s, p) =>
                {
                    var t = Fx.Table(s);
                    Fx.Valid(t, "Pulse", colType.PeakPeakB);
                    Fx.Settle(t);
                    Fx.Item(s, "dymi_PostToExcel").PerformClick();
                    Fx.Item(s, "dymi_AppendToExcel").PerformClick();
                    Fx.Item(s, "dymi_CopyToExcel").PerformClick();
                    Fx.Item(s, "dymi_PostToWord").PerformClick();
                });
                string[] excel = File.ReadAllLines(Path.Combine(dir, "Excel_CalculatorTable.txt"));
                string[] word = File.ReadAllLines(Path.Combine(dir, "Word_CalculatorTable.txt"));
                Assert.Equal(9, excel.Length);
                Assert.Equal(3, word.Length);
                Assert.Equal(new[] { "Channel", "RMS" }, word[0].Split('\t').Take(2).ToArray());
                Assert.Equal(new[] { "Sine", "707.107m" }, word[1].Split('\t').Take(2).ToArray());
                Assert.Equal(19, word[2].Split('\t').Length);
                Assert.Equal(word, excel.Skip(6).ToArray());
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", null);
            }
        }

        [Fact]
        public void CopyToClipboard()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Valid(t, "Pulse", colType.PeakPeakB);
                Fx.Settle(t);
                Fx.Item(s, "dymi_CopyToClipboard").PerformClick();
                string text = Clipboard.GetText();
                Assert.Contains("Sine\t707.107m", text);
                Assert.Contains("Pulse\t", text);

                // Ctrl-C (Edit > Copy): the selected cells.
                Fx.Select(t, 2, 2);
                Assert.True(s.CanExecute(CommonOption.Copy));
                s.Copy();
                Assert.Equal("300.000m", Clipboard.GetText().Trim());
            });
        }

        [Fact]
        public void SaveLoadWithAndWithoutDisplay()
        {
            string path = Path.Combine(Path.GetTempPath(), "calc_sheet_" + Guid.NewGuid().ToString("N") + ".CalcSheet");
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Item(s, "addDisplayToolStripMenuItem").PerformClick();
                Fx.Properties(s, d =>
                {
                    TestKit.Ctl<CheckedListBox>(d, "checkedListBoxColumns").SetItemChecked(0, false);
                    TestKit.Ctl<RadioButton>(d, "rbDataBetweenCursors").Checked = true;
                    TestKit.Ctl<ComboBox>(d, "cbxDisplays2").SelectedItem = "Calculator_Display";
                    TestKit.Ctl<TextBox>(d, "txtPeak2PeakAPercentage").Text = "90";
                });
                Fx.Row(t, "Pulse").GetCell(colType.Mean).Format = "#.##";
                Assert.True(((ISaveLoadSheet)s).Save(path));

                using (var form = new Form())
                {
                    SheetControl s2 = Fx.NewSheet(Fx.Open(), form);
                    Assert.True(((ISaveLoadSheet)s2).Load(path));
                    var t2 = Fx.Table(s2);
                    CalcGridManager gm = t2.CalcGridManager;
                    Assert.NotNull(TestKit.Field(s2, "m_CalculatorDisplay"));
                    Assert.Equal(new[] { "Sine", "Pulse" }, gm.GridRow.Select(r => r.RowHeader).ToArray());
                    Assert.False(gm.GetColumn(colType.RMS).Visible);
                    Assert.Equal(calcIntervalType.BetweenCursors, gm.CalcIntervalType);
                    Assert.Equal("Display.Calculator_Display.Cursor1.XPosition", gm.StartTimePoolVariable);
                    Assert.Equal(90.0, gm.StatPeak2PeakPercentageA);
                    Assert.Equal("#.##", Fx.Row(t2, "Pulse").GetCell(colType.Mean).Format);
                    Fx.Valid(t2, "Sine", colType.Max);
                }
            });
        }

        [Fact]
        public void WorkbenchTwoSheets()
        {
            string vwb = Path.Combine(Path.GetTempPath(), "calc_wb_" + Guid.NewGuid().ToString("N") + ".vwb");
            Fx.Sheet((s1, p) =>
            {
                s1.calculatorTable1.CalcGridManager.UpdateRows(new[] { "Active.Sine" });
                s1.calculatorTable1.Reconfigure();
                using (var form = new Form())
                {
                    SheetControl s2 = Fx.NewSheet(p, form);
                    s2.AutoConfig();
                    // As Host.exe saves a workbench: each sheet in tab order.
                    p.Workbench.CurrentVwb = vwb;
                    var context = new StreamingContext(StreamingContextStates.File, vwb);
                    foreach (SheetControl s in new[] { s1, s2 })
                        s.GetObjectData(new SerializationInfo(typeof(SheetControl), new FormatterConverter()), context);
                }
                using (var zip = ZipFile.OpenRead(vwb))
                    Assert.Equal(new[] { "CalcSheet1", "CalcSheet2" }, zip.Entries.Select(e => e.Name).OrderBy(n => n).ToArray());

                // As Host.exe opens it: deserialization constructor, SheetManager, Initialize, PostLoad.
                HostProgram p2 = Fx.Open();
                p2.Workbench.CurrentVwb = vwb;
                var ctx = new StreamingContext(StreamingContextStates.File, vwb);
                var sheets = new[] { new SheetControl(new SerializationInfo(typeof(SheetControl), new FormatterConverter()), ctx),
                                     new SheetControl(new SerializationInfo(typeof(SheetControl), new FormatterConverter()), ctx) };
                using (var form = new Form())
                {
                    foreach (SheetControl s in sheets) p2.SheetManager.Add(s);
                    foreach (SheetControl s in sheets) s.Initialize(p2);
                    foreach (SheetControl s in sheets) { s.PostLoad(); form.Controls.Add(s); }
                    form.Show();
                    Assert.Equal(new[] { "Sine" }, sheets[0].calculatorTable1.CalcGridManager.GridRow.Select(r => r.RowHeader).ToArray());
                    Assert.Equal(new[] { "Sine", "Pulse" }, sheets[1].calculatorTable1.CalcGridManager.GridRow.Select(r => r.RowHeader).ToArray());
                    Assert.Equal("CalculatorTable 2", sheets[1].calculatorTable1.UserName);
                }
            });
        }
    }
}
